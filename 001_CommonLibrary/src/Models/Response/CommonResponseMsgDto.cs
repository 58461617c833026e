/*
 * Response message carrying an integer code and a description that starts empty, not null.
 */
namespace CommonLibrary.Models.Response
{
    public class CommonResponseMsgDto
    {
        public int ResponseMsgCode { get; set; }

        public string Desc { get; set; } = string.Empty;
    }
}
