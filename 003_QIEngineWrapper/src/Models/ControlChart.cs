/*
 * Request and reply shapes for control charts. The charts that take a SampleSizes list (P, Laney
 * P, U and Laney U) reply through ControlChartVariableLimitOutput, which has one center line and
 * lists of upper and lower limits. NP and C reply with single limits through
 * ControlChartLimitOutput. The XbarR, XbarS and XRm charts have their own six-limit replies.
 */
using System.Collections.Generic;

namespace QIEngineWrapper.Models
{
    public class ControlChartLimitOutput : QIResponse
    {
        public double CL { get; set; }
        public double UCL { get; set; }
        public double LCL { get; set; }
    }

    /// <summary>
    /// CL stays a single value while UCL and LCL are lists, and nothing here ties their lengths to
    /// the input.
    /// </summary>
    public class ControlChartVariableLimitOutput : QIResponse
    {
        public double CL { get; set; }
        public List<double> UCL { get; set; }
        public List<double> LCL { get; set; }
    }

    /// <summary>
    /// Data is one flat list. SubgroupSize is the only grouping information sent, and as an int it
    /// goes as 0 if unset.
    /// </summary>
    public class ControlChartXbarRInput : QIRequest
    {
        public List<double> Data { get; set; }
        public int SubgroupSize { get; set; }
    }

    /// <summary>
    /// Holds two sets of center, upper and lower lines in one reply, told apart by the Xbar and R
    /// prefixes.
    /// </summary>
    public class ControlChartXbarROutput : QIResponse
    {
        public double XbarCL { get; set; }
        public double XbarUCL { get; set; }
        public double XbarLCL { get; set; }
        public double RCL { get; set; }
        public double RUCL { get; set; }
        public double RLCL { get; set; }
    }

    public class ControlChartXbarSInput : QIRequest
    {
        public List<double> Data { get; set; }
        public int SubgroupSize { get; set; }
    }

    public class ControlChartXbarSOutput : QIResponse
    {
        public double XbarCL { get; set; }
        public double XbarUCL { get; set; }
        public double XbarLCL { get; set; }
        public double SCL { get; set; }
        public double SUCL { get; set; }
        public double SLCL { get; set; }
    }

    /// <summary>
    /// Takes only Data, with no subgroup or size field.
    /// </summary>
    public class ControlChartXRmInput : QIRequest
    {
        public List<double> Data { get; set; }
    }

    public class ControlChartXRmOutput : QIResponse
    {
        public double XCL { get; set; }
        public double XUCL { get; set; }
        public double XLCL { get; set; }
        public double MRCL { get; set; }
        public double MRUCL { get; set; }
        public double MRLCL { get; set; }
    }

    /// <summary>
    /// One SampleSize serves the whole Defectives list, whereas the P input takes a SampleSizes
    /// list.
    /// </summary>
    public class ControlChartNPInput : QIRequest
    {
        public List<int> Defectives { get; set; }
        public int SampleSize { get; set; }
    }

    public class ControlChartNPOutput : ControlChartLimitOutput
    {
    }

    public class ControlChartPInput : QIRequest
    {
        public List<int> Defectives { get; set; }
        public List<int> SampleSizes { get; set; }
    }

    public class ControlChartPOutput : ControlChartVariableLimitOutput
    {
    }

    /// <summary>
    /// Has the same fields as ControlChartPInput; only the class name, sent as InputType, differs.
    /// </summary>
    public class ControlChartLaneyPInput : QIRequest
    {
        public List<int> Defectives { get; set; }
        public List<int> SampleSizes { get; set; }
    }

    public class ControlChartLaneyPOutput : ControlChartVariableLimitOutput
    {
    }

    public class ControlChartCInput : QIRequest
    {
        public List<int> Defects { get; set; }
    }

    public class ControlChartCOutput : ControlChartLimitOutput
    {
    }

    public class ControlChartUInput : QIRequest
    {
        public List<int> Defects { get; set; }
        public List<int> SampleSizes { get; set; }
    }

    public class ControlChartUOutput : ControlChartVariableLimitOutput
    {
    }

    public class ControlChartLaneyUInput : QIRequest
    {
        public List<int> Defects { get; set; }
        public List<int> SampleSizes { get; set; }
    }

    public class ControlChartLaneyUOutput : ControlChartVariableLimitOutput
    {
    }
}
