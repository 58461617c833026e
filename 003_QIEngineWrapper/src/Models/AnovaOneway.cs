/*
 * Request and reply shapes for a one-way analysis of variance over several groups of values.
 */
using System.Collections.Generic;

namespace QIEngineWrapper.Models
{
    public class AnovaOnewayInput : QIRequest
    {
        public List<List<double>> Groups { get; set; }
    }

    public class AnovaOnewayOutput : QIResponse
    {
        public double F { get; set; }
        public double PValue { get; set; }
    }
}
