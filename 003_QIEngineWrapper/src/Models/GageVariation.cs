/*
 * Request and reply shapes for five measurement-system checks: bias against one reference,
 * repeatability, reproducibility across operators, linearity against several references, and a
 * range method over two lists. Each check has its own reply holding one or two figures.
 */
using System.Collections.Generic;

namespace QIEngineWrapper.Models
{
    public class GageVariationBiasInput : QIRequest
    {
        /// <summary>
        /// One double Reference covers the whole Data list, while the linearity input takes a list
        /// of References.
        /// </summary>
        public double Reference { get; set; }
        public List<double> Data { get; set; }
    }

    public class GageVariationBiasOutput : QIResponse
    {
        public double Bias { get; set; }
        public double PValue { get; set; }
    }

    public class GageVariationRepeatabilityInput : QIRequest
    {
        public List<double> Data { get; set; }
    }

    public class GageVariationRepeatabilityOutput : QIResponse
    {
        public double Repeatability { get; set; }
    }

    public class GageVariationReproducibilityInput : QIRequest
    {
        public List<string> Operators { get; set; }
        public List<double> Data { get; set; }
    }

    public class GageVariationReproducibilityOutput : QIResponse
    {
        public double Reproducibility { get; set; }
    }

    public class GageVariationLinearityInput : QIRequest
    {
        public List<double> References { get; set; }
        public List<double> Data { get; set; }
    }

    public class GageVariationLinearityOutput : QIResponse
    {
        public double Slope { get; set; }
        public double Intercept { get; set; }
    }

    public class GageVariationRangeInput : QIRequest
    {
        /// <summary>
        /// Data1 and Data2 are independent lists, and this type does not check their lengths.
        /// </summary>
        public List<double> Data1 { get; set; }
        public List<double> Data2 { get; set; }
    }

    public class GageVariationRangeOutput : QIResponse
    {
        public double GageRNR { get; set; }
    }
}
