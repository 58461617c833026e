/*
 * Request and reply shapes for drawing random values from seven distributions. Each input starts
 * with an int Count and adds its own parameters, named as in the probability models. Every reply
 * reuses RandomGenerateOutput, whose Data list holds the values.
 */
using System.Collections.Generic;

namespace QIEngineWrapper.Models
{
    public class RandomGenerateOutput : QIResponse
    {
        public List<double> Data { get; set; }
    }

    /// <summary>
    /// Count is an int that defaults to 0 when unset, and no field here chooses a seed.
    /// </summary>
    public class RandomGenerateNormalInput : QIRequest
    {
        public int Count { get; set; }
        public double Mean { get; set; }
        public double StdDev { get; set; }
    }

    public class RandomGenerateNormalOutput : RandomGenerateOutput
    {
    }

    /// <summary>
    /// Scale is the only parameter besides Count.
    /// </summary>
    public class RandomGenerateExponentialInput : QIRequest
    {
        public int Count { get; set; }
        public double Scale { get; set; }
    }

    public class RandomGenerateExponentialOutput : RandomGenerateOutput
    {
    }

    public class RandomGenerateLognormalInput : QIRequest
    {
        public int Count { get; set; }
        public double Location { get; set; }
        public double Scale { get; set; }
    }

    public class RandomGenerateLognormalOutput : RandomGenerateOutput
    {
    }

    public class RandomGenerateWeibullInput : QIRequest
    {
        public int Count { get; set; }
        public double Shape { get; set; }
        public double Scale { get; set; }
    }

    public class RandomGenerateWeibullOutput : RandomGenerateOutput
    {
    }

    /// <summary>
    /// Lower and Upper both default to 0, giving a zero-width range unless they are set.
    /// </summary>
    public class RandomGenerateUniformInput : QIRequest
    {
        public int Count { get; set; }
        public double Lower { get; set; }
        public double Upper { get; set; }
    }

    public class RandomGenerateUniformOutput : RandomGenerateOutput
    {
    }

    /// <summary>
    /// Lower, Mode and Upper are independent doubles, and this type does not check that Mode lies
    /// between the other two.
    /// </summary>
    public class RandomGenerateTriangularInput : QIRequest
    {
        public int Count { get; set; }
        public double Lower { get; set; }
        public double Mode { get; set; }
        public double Upper { get; set; }
    }

    public class RandomGenerateTriangularOutput : RandomGenerateOutput
    {
    }

    public class RandomGenerateGammaInput : QIRequest
    {
        public int Count { get; set; }
        public double Shape { get; set; }
        public double Scale { get; set; }
    }

    public class RandomGenerateGammaOutput : RandomGenerateOutput
    {
    }
}
