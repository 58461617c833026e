/*
 * Request and reply shapes for testing one list of values against normal, lognormal, exponential
 * or Weibull distributions. All four inputs hold just Data, and all four replies reuse
 * DistributionTestOutput, so the class name is the only thing that tells the requests apart.
 */
using System.Collections.Generic;

namespace QIEngineWrapper.Models
{
    public class DistributionTestOutput : QIResponse
    {
        public double AndersonDarling { get; set; }
    }

    public class DistributionTestNormalInput : QIRequest
    {
        public List<double> Data { get; set; }
    }

    public class DistributionTestNormalOutput : DistributionTestOutput
    {
    }

    public class DistributionTestLognormalInput : QIRequest
    {
        public List<double> Data { get; set; }
    }

    public class DistributionTestLognormalOutput : DistributionTestOutput
    {
    }

    public class DistributionTestExponentialInput : QIRequest
    {
        public List<double> Data { get; set; }
    }

    public class DistributionTestExponentialOutput : DistributionTestOutput
    {
    }

    public class DistributionTestWeibullInput : QIRequest
    {
        public List<double> Data { get; set; }
    }

    public class DistributionTestWeibullOutput : DistributionTestOutput
    {
    }
}
