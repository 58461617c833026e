/*
 * Names four result codes: zero for success and three error cases.
 */
namespace QIEngineWrapper.Models.Enums
{
    public enum QIResponseCode
    {
        SUCCESS = 0,
        INVALID_PARAMETER = 1,
        NOT_FOUND_FUNCTION_TYPE = 2,
        JSON_FORMAT_INVALID = 3,
    }
}
