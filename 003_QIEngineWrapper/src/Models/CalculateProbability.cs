/*
 * Request and reply shapes for density, cumulative and inverse cumulative probabilities of seven
 * distributions: normal, exponential, lognormal, Weibull, uniform, triangular and gamma. Density
 * and cumulative inputs take a point X, inverse inputs take a Probability, and each adds the
 * parameters of its own distribution. Every reply derives from CalculateProbabilityOutput, so it
 * carries one Value along with the Code and Message of the base reply.
 */
namespace QIEngineWrapper.Models
{
    /// <summary>
    /// The only result field. The twenty-one empty subclasses below keep one reply type per input
    /// without changing this shape.
    /// </summary>
    public class CalculateProbabilityOutput : QIResponse
    {
        public double Value { get; set; }
    }

    /// <summary>
    /// Mean and StdDev are plain doubles that default to 0, so a request that leaves StdDev unset
    /// sends a zero spread.
    /// </summary>
    public class CalculateProbabilityNormalPDFInput : QIRequest
    {
        public double X { get; set; }
        public double Mean { get; set; }
        public double StdDev { get; set; }
    }

    /// <summary>
    /// Adds nothing to Value, Code and Message; its name mirrors
    /// CalculateProbabilityNormalPDFInput.
    /// </summary>
    public class CalculateProbabilityNormalPDFOutput : CalculateProbabilityOutput
    {
    }

    /// <summary>
    /// Has the same fields as the density input, so only the class name, sent as InputType, tells
    /// the two requests apart.
    /// </summary>
    public class CalculateProbabilityNormalCDFInput : QIRequest
    {
        public double X { get; set; }
        public double Mean { get; set; }
        public double StdDev { get; set; }
    }

    public class CalculateProbabilityNormalCDFOutput : CalculateProbabilityOutput
    {
    }

    /// <summary>
    /// Probability replaces X, and the returned Value is read as a point on the X scale; for the
    /// normal case, a Probability of 0.5 corresponds to the Mean.
    /// </summary>
    public class CalculateProbabilityNormalInverseCDFInput : QIRequest
    {
        public double Probability { get; set; }
        public double Mean { get; set; }
        public double StdDev { get; set; }
    }

    public class CalculateProbabilityNormalInverseCDFOutput : CalculateProbabilityOutput
    {
    }

    /// <summary>
    /// The exponential case has Scale as its only parameter, with no location or rate field.
    /// </summary>
    public class CalculateProbabilityExponentialPDFInput : QIRequest
    {
        public double X { get; set; }
        public double Scale { get; set; }
    }

    public class CalculateProbabilityExponentialPDFOutput : CalculateProbabilityOutput
    {
    }

    public class CalculateProbabilityExponentialCDFInput : QIRequest
    {
        public double X { get; set; }
        public double Scale { get; set; }
    }

    public class CalculateProbabilityExponentialCDFOutput : CalculateProbabilityOutput
    {
    }

    /// <summary>
    /// Holds only Probability and Scale, and both default to 0 if not set.
    /// </summary>
    public class CalculateProbabilityExponentialInverseCDFInput : QIRequest
    {
        public double Probability { get; set; }
        public double Scale { get; set; }
    }

    public class CalculateProbabilityExponentialInverseCDFOutput : CalculateProbabilityOutput
    {
    }

    /// <summary>
    /// Location and Scale take the places that Mean and StdDev hold in the normal inputs.
    /// </summary>
    public class CalculateProbabilityLognormalPDFInput : QIRequest
    {
        public double X { get; set; }
        public double Location { get; set; }
        public double Scale { get; set; }
    }

    public class CalculateProbabilityLognormalPDFOutput : CalculateProbabilityOutput
    {
    }

    public class CalculateProbabilityLognormalCDFInput : QIRequest
    {
        public double X { get; set; }
        public double Location { get; set; }
        public double Scale { get; set; }
    }

    public class CalculateProbabilityLognormalCDFOutput : CalculateProbabilityOutput
    {
    }

    public class CalculateProbabilityLognormalInverseCDFInput : QIRequest
    {
        public double Probability { get; set; }
        public double Location { get; set; }
        public double Scale { get; set; }
    }

    public class CalculateProbabilityLognormalInverseCDFOutput : CalculateProbabilityOutput
    {
    }

    /// <summary>
    /// Shape comes before Scale, the same pair of names the gamma inputs use.
    /// </summary>
    public class CalculateProbabilityWeibullPDFInput : QIRequest
    {
        public double X { get; set; }
        public double Shape { get; set; }
        public double Scale { get; set; }
    }

    public class CalculateProbabilityWeibullPDFOutput : CalculateProbabilityOutput
    {
    }

    public class CalculateProbabilityWeibullCDFInput : QIRequest
    {
        public double X { get; set; }
        public double Shape { get; set; }
        public double Scale { get; set; }
    }

    public class CalculateProbabilityWeibullCDFOutput : CalculateProbabilityOutput
    {
    }

    public class CalculateProbabilityWeibullInverseCDFInput : QIRequest
    {
        public double Probability { get; set; }
        public double Shape { get; set; }
        public double Scale { get; set; }
    }

    public class CalculateProbabilityWeibullInverseCDFOutput : CalculateProbabilityOutput
    {
    }

    /// <summary>
    /// Lower and Upper both default to 0, which leaves a zero-width range unless the caller sets
    /// them.
    /// </summary>
    public class CalculateProbabilityUniformPDFInput : QIRequest
    {
        public double X { get; set; }
        public double Lower { get; set; }
        public double Upper { get; set; }
    }

    public class CalculateProbabilityUniformPDFOutput : CalculateProbabilityOutput
    {
    }

    public class CalculateProbabilityUniformCDFInput : QIRequest
    {
        public double X { get; set; }
        public double Lower { get; set; }
        public double Upper { get; set; }
    }

    public class CalculateProbabilityUniformCDFOutput : CalculateProbabilityOutput
    {
    }

    /// <summary>
    /// Uses the same bounds as the density and cumulative uniform inputs, with Probability in place
    /// of X.
    /// </summary>
    public class CalculateProbabilityUniformInverseCDFInput : QIRequest
    {
        public double Probability { get; set; }
        public double Lower { get; set; }
        public double Upper { get; set; }
    }

    public class CalculateProbabilityUniformInverseCDFOutput : CalculateProbabilityOutput
    {
    }

    /// <summary>
    /// Lower, Mode and Upper are independent doubles, and this type does not check how they are
    /// ordered.
    /// </summary>
    public class CalculateProbabilityTriangularPDFInput : QIRequest
    {
        public double X { get; set; }
        public double Lower { get; set; }
        public double Mode { get; set; }
        public double Upper { get; set; }
    }

    public class CalculateProbabilityTriangularPDFOutput : CalculateProbabilityOutput
    {
    }

    public class CalculateProbabilityTriangularCDFInput : QIRequest
    {
        public double X { get; set; }
        public double Lower { get; set; }
        public double Mode { get; set; }
        public double Upper { get; set; }
    }

    public class CalculateProbabilityTriangularCDFOutput : CalculateProbabilityOutput
    {
    }

    /// <summary>
    /// With the other triangular inputs, this has the most fields in this file: four doubles, all
    /// defaulting to 0.
    /// </summary>
    public class CalculateProbabilityTriangularInverseCDFInput : QIRequest
    {
        public double Probability { get; set; }
        public double Lower { get; set; }
        public double Mode { get; set; }
        public double Upper { get; set; }
    }

    public class CalculateProbabilityTriangularInverseCDFOutput : CalculateProbabilityOutput
    {
    }

    /// <summary>
    /// Shape and Scale again, as in the Weibull inputs; only the class name keeps the two apart.
    /// </summary>
    public class CalculateProbabilityGammaPDFInput : QIRequest
    {
        public double X { get; set; }
        public double Shape { get; set; }
        public double Scale { get; set; }
    }

    public class CalculateProbabilityGammaPDFOutput : CalculateProbabilityOutput
    {
    }

    public class CalculateProbabilityGammaCDFInput : QIRequest
    {
        public double X { get; set; }
        public double Shape { get; set; }
        public double Scale { get; set; }
    }

    public class CalculateProbabilityGammaCDFOutput : CalculateProbabilityOutput
    {
    }

    /// <summary>
    /// The last inverse input, holding Probability with the gamma Shape and Scale.
    /// </summary>
    public class CalculateProbabilityGammaInverseCDFInput : QIRequest
    {
        public double Probability { get; set; }
        public double Shape { get; set; }
        public double Scale { get; set; }
    }

    public class CalculateProbabilityGammaInverseCDFOutput : CalculateProbabilityOutput
    {
    }
}
