/*
 * Wraps a single string Uuid as its own type.
 */
namespace QIEngineWrapper.Models
{
    public class QIIdentifier
    {
        public string Uuid { get; set; }
    }
}
