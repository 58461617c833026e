/*
 * Request payload carrying a single Key string, with no validation of its own.
 */
namespace CommonLibrary.Models.Request
{
    public class CommonRequestDTO
    {
        public string Key { get; set; }
    }
}
