/*
 * Request and reply models for three analyses of two groups: correlation, covariance and linear
 * regression. Each input carries two lists of doubles, Data1 and Data2, on top of QIRequest. Each
 * output adds its result values to QIResponse, so callers also read a Code and Message from the
 * reply.
 */
using System.Collections.Generic;

namespace QIEngineWrapper.Models
{
    public class TwoGroupsAnalysisCorrlationInput : QIRequest
    {
        public List<double> Data1 { get; set; }
        public List<double> Data2 { get; set; }
    }

    public class TwoGroupsAnalysisCorrlationOutput : QIResponse
    {
        public double Correlation { get; set; }
        public double PValue { get; set; }
    }

    public class TwoGroupsAnalysisCovarianceInput : QIRequest
    {
        public List<double> Data1 { get; set; }
        public List<double> Data2 { get; set; }
    }

    public class TwoGroupsAnalysisCovarianceOutput : QIResponse
    {
        public double Covariance { get; set; }
    }

    /// <summary>
    /// The regression reply gives one intercept, one slope and RSquared for the two groups; the
    /// tests do not exercise this pair.
    /// </summary>
    public class TwoGroupsAnalysisLinearRegressionInput : QIRequest
    {
        public List<double> Data1 { get; set; }
        public List<double> Data2 { get; set; }
    }

    public class TwoGroupsAnalysisLinearRegressionOutput : QIResponse
    {
        public double Intercept { get; set; }
        public double Slope { get; set; }
        public double RSquared { get; set; }
    }
}
