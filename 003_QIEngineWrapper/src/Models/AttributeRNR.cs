/*
 * Request and reply shapes for attribute agreement studies. Ratings travel as nested lists of
 * integer codes. The known-reference inputs add a Reference list, and the known-signal reply gives
 * miss and false-alarm rates instead of agreement.
 */
using System.Collections.Generic;

namespace QIEngineWrapper.Models
{
    public class AttributeRNRKnownInput : QIRequest
    {
        public List<List<int>> Ratings { get; set; }
        public List<int> Reference { get; set; }
    }

    public class AttributeRNRKnownOutput : QIResponse
    {
        public List<double> Agreement { get; set; }
        public double AllAgreement { get; set; }
    }

    public class AttributeRNRKnownSignalInput : QIRequest
    {
        public List<List<int>> Ratings { get; set; }
        public List<int> Reference { get; set; }
    }

    public class AttributeRNRKnownSignalOutput : QIResponse
    {
        public List<double> MissRate { get; set; }
        public List<double> FalseAlarmRate { get; set; }
    }

    /// <summary>
    /// Has no Reference field, and its reply holds only AllAgreement.
    /// </summary>
    public class AttributeRNRUnknownInput : QIRequest
    {
        public List<List<int>> Ratings { get; set; }
    }

    public class AttributeRNRUnknownOutput : QIResponse
    {
        public double AllAgreement { get; set; }
    }
}
