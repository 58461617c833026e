namespace QIEngineWrapper.Models
{
    /// <summary>
    /// Base of every reply: the engine's code and the message looked up for it.
    /// </summary>
    public class QIResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
    }
}
