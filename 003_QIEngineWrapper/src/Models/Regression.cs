/*
 * Request and reply shapes for linear, quadratic and multiple linear regression. The linear and
 * quadratic inputs take X as a flat list, and the multiple linear input takes it as nested lists.
 * All replies give Coefficients and RSquared.
 */
using System.Collections.Generic;

namespace QIEngineWrapper.Models
{
    public class RegressionOutput : QIResponse
    {
        public List<double> Coefficients { get; set; }
        public double RSquared { get; set; }
    }

    public class RegressionLinearInput : QIRequest
    {
        public List<double> X { get; set; }
        public List<double> Y { get; set; }
    }

    public class RegressionLinearOutput : RegressionOutput
    {
    }

    public class RegressionQuadraticInput : QIRequest
    {
        public List<double> X { get; set; }
        public List<double> Y { get; set; }
    }

    public class RegressionQuadraticOutput : RegressionOutput
    {
    }

    /// <summary>
    /// Renaming this class changes its InputType string, because that value is the runtime class
    /// name.
    /// </summary>
    public class RegressionMutipleLinearInput : QIRequest
    {
        public List<List<double>> X { get; set; }
        public List<double> Y { get; set; }
    }

    public class RegressionMutipleLinearOutput : RegressionOutput
    {
    }
}
