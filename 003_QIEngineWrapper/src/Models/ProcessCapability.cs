/*
 * Request and reply shapes for process capability. Measured data is checked against lower and
 * upper spec limits, in a normal and a nonnormal form, and defective counts are given per sample.
 * The normal reply adds Cp and Cpk to the Pp and Ppk that the nonnormal reply gives, and the
 * binomial input takes no limits.
 */
using System.Collections.Generic;

namespace QIEngineWrapper.Models
{
    public class ProcessCapabilityNormalInput : QIRequest
    {
        public List<double> Data { get; set; }
        /// <summary>
        /// LSL and USL default to 0, so leaving either unset sends a limit at zero.
        /// </summary>
        public double LSL { get; set; }
        public double USL { get; set; }
    }

    public class ProcessCapabilityNormalOutput : QIResponse
    {
        public double Cp { get; set; }
        public double Cpk { get; set; }
        public double Pp { get; set; }
        public double Ppk { get; set; }
    }

    public class ProcessCapabilityNonnormalInput : QIRequest
    {
        public List<double> Data { get; set; }
        public double LSL { get; set; }
        public double USL { get; set; }
    }

    public class ProcessCapabilityNonnormalOutput : QIResponse
    {
        public double Pp { get; set; }
        public double Ppk { get; set; }
    }

    public class ProcessCapabilityBinomialInput : QIRequest
    {
        public List<int> Defectives { get; set; }
        public List<int> SampleSizes { get; set; }
    }

    public class ProcessCapabilityBinomialOutput : QIResponse
    {
        public double PercentDefective { get; set; }
        public double PPM { get; set; }
        public double ProcessZ { get; set; }
    }
}
