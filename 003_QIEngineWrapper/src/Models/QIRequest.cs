namespace QIEngineWrapper.Models
{
    /// <summary>
    /// Base of every request. The JSON body names its own class, so the engine can tell apart
    /// requests that share one function type.
    /// </summary>
    public class QIRequest
    {
        public string InputType => GetType().Name;
    }
}
