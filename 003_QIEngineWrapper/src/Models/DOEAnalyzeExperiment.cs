/*
 * Sends Factors as nested lists together with one Response list, and receives a list of Effects.
 */
using System.Collections.Generic;

namespace QIEngineWrapper.Models
{
    public class DOEAnalyzeExperimentInput : QIRequest
    {
        public List<List<double>> Factors { get; set; }
        public List<double> Response { get; set; }
    }

    public class DOEAnalyzeExperimentOutput : QIResponse
    {
        public List<double> Effects { get; set; }
    }
}
