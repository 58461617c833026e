/*
 * Request and reply shapes for working out a sample size. Each of the five inputs sets Alpha and
 * Power plus its own effect fields, and every reply is the single int of SampleSizeOutput.
 */
namespace QIEngineWrapper.Models
{
    public class SampleSizeOutput : QIResponse
    {
        public int SampleSize { get; set; }
    }

    /// <summary>
    /// SampleSizeZInput and SampleSizeTInput carry the same four fields, so only their InputType
    /// values differ.
    /// </summary>
    public class SampleSizeZInput : QIRequest
    {
        public double Alpha { get; set; }
        public double Power { get; set; }
        public double StdDev { get; set; }
        public double Difference { get; set; }
    }

    public class SampleSizeZOutput : SampleSizeOutput
    {
    }

    public class SampleSizeTInput : QIRequest
    {
        public double Alpha { get; set; }
        public double Power { get; set; }
        public double StdDev { get; set; }
        public double Difference { get; set; }
    }

    public class SampleSizeTOutput : SampleSizeOutput
    {
    }

    public class SampleSizeP1Input : QIRequest
    {
        public double Alpha { get; set; }
        public double Power { get; set; }
        public double P0 { get; set; }
        public double P1 { get; set; }
    }

    public class SampleSizeP1Output : SampleSizeOutput
    {
    }

    /// <summary>
    /// Holds P1 and P2, while SampleSizeP1Input holds P0 and P1, so the shared name P1 sits in
    /// different pairs.
    /// </summary>
    public class SampleSizeP2Input : QIRequest
    {
        public double Alpha { get; set; }
        public double Power { get; set; }
        public double P1 { get; set; }
        public double P2 { get; set; }
    }

    public class SampleSizeP2Output : SampleSizeOutput
    {
    }

    public class SampleSizeRInput : QIRequest
    {
        public double Alpha { get; set; }
        public double Power { get; set; }
        public double R { get; set; }
    }

    public class SampleSizeROutput : SampleSizeOutput
    {
    }
}
