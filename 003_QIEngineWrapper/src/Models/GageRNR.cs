/*
 * Request and reply shapes for three gage repeatability and reproducibility methods: XbarR,
 * crossed ANOVA and nested ANOVA. The three inputs carry the same Parts, Operators and
 * Measurements lists, and the replies share the six figures of GageRNROutput, so only the class
 * name separates the requests.
 */
using System.Collections.Generic;

namespace QIEngineWrapper.Models
{
    public class GageRNROutput : QIResponse
    {
        public double Repeatability { get; set; }
        public double Reproducibility { get; set; }
        public double GageRNR { get; set; }
        public double PartToPart { get; set; }
        public double TotalVariation { get; set; }
        public double PercentGageRNR { get; set; }
    }

    /// <summary>
    /// Parts and Operators are string labels kept in lists separate from Measurements, and nothing
    /// here checks that the lengths match.
    /// </summary>
    public class GageRNRXbarRInput : QIRequest
    {
        public List<string> Parts { get; set; }
        public List<string> Operators { get; set; }
        public List<double> Measurements { get; set; }
    }

    public class GageRNRXbarROutput : GageRNROutput
    {
    }

    public class GageRNRAnovaCrossedInput : QIRequest
    {
        public List<string> Parts { get; set; }
        public List<string> Operators { get; set; }
        public List<double> Measurements { get; set; }
    }

    public class GageRNRAnovaCrossedOutput : GageRNROutput
    {
    }

    public class GageRNRAnovaNestedInput : QIRequest
    {
        public List<string> Parts { get; set; }
        public List<string> Operators { get; set; }
        public List<double> Measurements { get; set; }
    }

    public class GageRNRAnovaNestedOutput : GageRNROutput
    {
    }
}
