/*
 * Request and reply shapes for stepwise regression in standard, forward and backward modes. All
 * three inputs hold X as nested lists, Y, AlphaEnter and AlphaRemove. All replies return a
 * Selected list of integers with Coefficients and RSquared.
 */
using System.Collections.Generic;

namespace QIEngineWrapper.Models
{
    public class RegressionStepwiseOutput : QIResponse
    {
        public List<int> Selected { get; set; }
        public List<double> Coefficients { get; set; }
        public double RSquared { get; set; }
    }

    public class RegressionStepwiseStandardInput : QIRequest
    {
        public List<List<double>> X { get; set; }
        public List<double> Y { get; set; }
        /// <summary>
        /// Both thresholds start at 0.15, so a request that sets only X and Y sends AlphaEnter =
        /// AlphaRemove = 0.15. Doubles in the other inputs start at 0.
        /// </summary>
        public double AlphaEnter { get; set; } = 0.15;
        public double AlphaRemove { get; set; } = 0.15;
    }

    public class RegressionStepwiseStandardOutput : RegressionStepwiseOutput
    {
    }

    public class RegressionStepwiseForwardInput : QIRequest
    {
        public List<List<double>> X { get; set; }
        public List<double> Y { get; set; }
        public double AlphaEnter { get; set; } = 0.15;
        public double AlphaRemove { get; set; } = 0.15;
    }

    public class RegressionStepwiseForwardOutput : RegressionStepwiseOutput
    {
    }

    public class RegressionStepwiseBackwardInput : QIRequest
    {
        public List<List<double>> X { get; set; }
        public List<double> Y { get; set; }
        public double AlphaEnter { get; set; } = 0.15;
        public double AlphaRemove { get; set; } = 0.15;
    }

    public class RegressionStepwiseBackwardOutput : RegressionStepwiseOutput
    {
    }
}
