/*
 * Request and reply shapes for three reliability cases, each replying with MTBF and FailureRate.
 * Total takes only Data, Type1 adds SampleSize and TestTime, and Type2 adds only SampleSize.
 */
using System.Collections.Generic;

namespace QIEngineWrapper.Models
{
    public class ReliabilityOutput : QIResponse
    {
        public double MTBF { get; set; }
        public double FailureRate { get; set; }
    }

    public class ReliabilityTotalInput : QIRequest
    {
        public List<double> Data { get; set; }
    }

    public class ReliabilityTotalOutput : ReliabilityOutput
    {
    }

    public class ReliabilityType1Input : QIRequest
    {
        public List<double> Data { get; set; }
        public int SampleSize { get; set; }
        /// <summary>
        /// TestTime is the one field Type1 has that Type2 lacks, and it goes as 0 if unset.
        /// </summary>
        public double TestTime { get; set; }
    }

    public class ReliabilityType1Output : ReliabilityOutput
    {
    }

    public class ReliabilityType2Input : QIRequest
    {
        public List<double> Data { get; set; }
        public int SampleSize { get; set; }
    }

    public class ReliabilityType2Output : ReliabilityOutput
    {
    }
}
