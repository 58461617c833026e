/*
 * Pairs a serial string with a flag telling whether it is in use.
 */
namespace CommonLibrary.Models
{
    public class SerialModel
    {
        public string Serial { get; set; }
        public bool IsUse { get; set; }
    }
}
