/*
 * Holds the success code, zero, the same value as QIResponseCode.SUCCESS.
 */
namespace QIEngineWrapper.Models
{
    public class Constant
    {
        public const int QI_SUCCESS = 0;
    }
}
