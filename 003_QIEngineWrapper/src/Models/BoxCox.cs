/*
 * Sends values and a Lambda and gets transformed values back; an unset Lambda goes as 0.
 */
using System.Collections.Generic;

namespace QIEngineWrapper.Models
{
    public class BoxCoxTransformInput : QIRequest
    {
        public List<double> Data { get; set; }
        public double Lambda { get; set; }
    }

    public class BoxCoxTransformOutput : QIResponse
    {
        public List<double> Data { get; set; }
    }
}
