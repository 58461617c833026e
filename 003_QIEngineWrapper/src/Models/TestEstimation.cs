/*
 * Request and reply shapes for hypothesis tests and estimates, with each reply giving an Estimate
 * and a PValue through TestEstimationOutput. Most raw-data inputs have a SUMMARY twin that takes
 * counts, means or standard deviations already worked out. The paired-mean case has a third input
 * that takes one list. The cases cover one or two populations for means, variances, nonconforming
 * counts, proportions, defects and defect rates. Since every reply has the same shape, the input
 * class name is what separates the calls.
 */
using System.Collections.Generic;

namespace QIEngineWrapper.Models
{
    /// <summary>
    /// The shared result shape; every TestEstimation output below adds nothing to it.
    /// </summary>
    public class TestEstimationOutput : QIResponse
    {
        public double Estimate { get; set; }
        public double PValue { get; set; }
    }

    /// <summary>
    /// Data holds raw values and Mean0 a single comparison mean, which goes as 0 if unset.
    /// </summary>
    public class TestEstimation1POPMEANInput : QIRequest
    {
        public List<double> Data { get; set; }
        public double Mean0 { get; set; }
    }

    public class TestEstimation1POPMEANOutput : TestEstimationOutput
    {
    }

    /// <summary>
    /// The summary form of the input above: N, Mean and StdDev replace the Data list, and Mean0
    /// stays.
    /// </summary>
    public class TestEstimation1POPMEANSUMMARYInput : QIRequest
    {
        public int N { get; set; }
        public double Mean { get; set; }
        public double StdDev { get; set; }
        public double Mean0 { get; set; }
    }

    public class TestEstimation1POPMEANSUMMARYOutput : TestEstimationOutput
    {
    }

    /// <summary>
    /// Two independent lists; nothing here requires Data1 and Data2 to have equal lengths.
    /// </summary>
    public class TestEstimation2POPMEANInput : QIRequest
    {
        public List<double> Data1 { get; set; }
        public List<double> Data2 { get; set; }
    }

    public class TestEstimation2POPMEANOutput : TestEstimationOutput
    {
    }

    /// <summary>
    /// Each population gets its own N, mean and standard deviation, in two matching triples.
    /// </summary>
    public class TestEstimation2POPMEANSUMMARYInput : QIRequest
    {
        public int N1 { get; set; }
        public double Mean1 { get; set; }
        public double StdDev1 { get; set; }
        public int N2 { get; set; }
        public double Mean2 { get; set; }
        public double StdDev2 { get; set; }
    }

    public class TestEstimation2POPMEANSUMMARYOutput : TestEstimationOutput
    {
    }

    /// <summary>
    /// Has the same two-list shape as TestEstimation2POPMEANInput; only the class name, and so
    /// InputType, differs.
    /// </summary>
    public class TestEstimation1POP2MEANInput : QIRequest
    {
        public List<double> Data1 { get; set; }
        public List<double> Data2 { get; set; }
    }

    public class TestEstimation1POP2MEANOutput : TestEstimationOutput
    {
    }

    /// <summary>
    /// Takes one list instead of two, and the class name, spelling included, is the InputType
    /// string sent.
    /// </summary>
    public class TestEstimation1POP2MEANDIFFERECEInput : QIRequest
    {
        public List<double> Data { get; set; }
    }

    public class TestEstimation1POP2MEANDIFFERECEOutput : TestEstimationOutput
    {
    }

    /// <summary>
    /// Has no reference mean field, unlike TestEstimation1POPMEANSUMMARYInput, so no comparison
    /// value travels with N, Mean and StdDev.
    /// </summary>
    public class TestEstimation1POP2MEANSUMMARYInput : QIRequest
    {
        public int N { get; set; }
        public double Mean { get; set; }
        public double StdDev { get; set; }
    }

    public class TestEstimation1POP2MEANSUMMARYOutput : TestEstimationOutput
    {
    }

    /// <summary>
    /// Variance0 is given as a variance, while the summary form below supplies StdDev for the
    /// sample side.
    /// </summary>
    public class TestEstimation1POPVARIANCEInput : QIRequest
    {
        public List<double> Data { get; set; }
        public double Variance0 { get; set; }
    }

    public class TestEstimation1POPVARIANCEOutput : TestEstimationOutput
    {
    }

    /// <summary>
    /// Mixes scales: the sample side is given as StdDev and the reference as Variance0.
    /// </summary>
    public class TestEstimation1POPVARIANCESUMMARYInput : QIRequest
    {
        public int N { get; set; }
        public double StdDev { get; set; }
        public double Variance0 { get; set; }
    }

    public class TestEstimation1POPVARIANCESUMMARYOutput : TestEstimationOutput
    {
    }

    public class TestEstimation2POPVARIANCEInput : QIRequest
    {
        public List<double> Data1 { get; set; }
        public List<double> Data2 { get; set; }
    }

    public class TestEstimation2POPVARIANCEOutput : TestEstimationOutput
    {
    }

    /// <summary>
    /// Unlike the two-mean summary, there are no mean fields; each side is just N and StdDev.
    /// </summary>
    public class TestEstimation2POPVARIANCESUMMARYInput : QIRequest
    {
        public int N1 { get; set; }
        public double StdDev1 { get; set; }
        public int N2 { get; set; }
        public double StdDev2 { get; set; }
    }

    public class TestEstimation2POPVARIANCESUMMARYOutput : TestEstimationOutput
    {
    }

    /// <summary>
    /// Data is a list of ints here, unlike the double lists of the mean and variance tests.
    /// </summary>
    public class TestEstimation1POPNONCONFORMINGInput : QIRequest
    {
        public List<int> Data { get; set; }
        public double P0 { get; set; }
    }

    public class TestEstimation1POPNONCONFORMINGOutput : TestEstimationOutput
    {
    }

    /// <summary>
    /// Count and N are both ints, and P0 is the single double reference.
    /// </summary>
    public class TestEstimation1POPNONCONFORMINGSUMMARYInput : QIRequest
    {
        public int N { get; set; }
        public int Count { get; set; }
        public double P0 { get; set; }
    }

    public class TestEstimation1POPNONCONFORMINGSUMMARYOutput : TestEstimationOutput
    {
    }

    public class TestEstimation2POPNONCONFORMINGInput : QIRequest
    {
        public List<int> Data1 { get; set; }
        public List<int> Data2 { get; set; }
    }

    public class TestEstimation2POPNONCONFORMINGOutput : TestEstimationOutput
    {
    }

    /// <summary>
    /// Has the same four fields as TestEstimation2POPPROPORTIONSUMMARYInput and
    /// TestEstimation2POPDEFECTSUMMARYInput; only InputType tells them apart.
    /// </summary>
    public class TestEstimation2POPNONCONFORMINGSUMMARYInput : QIRequest
    {
        public int N1 { get; set; }
        public int Count1 { get; set; }
        public int N2 { get; set; }
        public int Count2 { get; set; }
    }

    public class TestEstimation2POPNONCONFORMINGSUMMARYOutput : TestEstimationOutput
    {
    }

    /// <summary>
    /// Identical field for field to TestEstimation1POPNONCONFORMINGInput.
    /// </summary>
    public class TestEstimation1POPPROPORTIONInput : QIRequest
    {
        public List<int> Data { get; set; }
        public double P0 { get; set; }
    }

    public class TestEstimation1POPPROPORTIONOutput : TestEstimationOutput
    {
    }

    public class TestEstimation1POPPROPORTIONSUMMARYInput : QIRequest
    {
        public int N { get; set; }
        public int Count { get; set; }
        public double P0 { get; set; }
    }

    public class TestEstimation1POPPROPORTIONSUMMARYOutput : TestEstimationOutput
    {
    }

    public class TestEstimation2POPPROPORTIONInput : QIRequest
    {
        public List<int> Data1 { get; set; }
        public List<int> Data2 { get; set; }
    }

    public class TestEstimation2POPPROPORTIONOutput : TestEstimationOutput
    {
    }

    public class TestEstimation2POPPROPORTIONSUMMARYInput : QIRequest
    {
        public int N1 { get; set; }
        public int Count1 { get; set; }
        public int N2 { get; set; }
        public int Count2 { get; set; }
    }

    public class TestEstimation2POPPROPORTIONSUMMARYOutput : TestEstimationOutput
    {
    }

    /// <summary>
    /// The defect tests compare against Mean0, where the nonconforming and proportion tests use P0.
    /// </summary>
    public class TestEstimation1POPDEFECTInput : QIRequest
    {
        public List<int> Data { get; set; }
        public double Mean0 { get; set; }
    }

    public class TestEstimation1POPDEFECTOutput : TestEstimationOutput
    {
    }

    public class TestEstimation1POPDEFECTSUMMARYInput : QIRequest
    {
        public int N { get; set; }
        public int Count { get; set; }
        public double Mean0 { get; set; }
    }

    public class TestEstimation1POPDEFECTSUMMARYOutput : TestEstimationOutput
    {
    }

    public class TestEstimation2POPDEFECTInput : QIRequest
    {
        public List<int> Data1 { get; set; }
        public List<int> Data2 { get; set; }
    }

    public class TestEstimation2POPDEFECTOutput : TestEstimationOutput
    {
    }

    public class TestEstimation2POPDEFECTSUMMARYInput : QIRequest
    {
        public int N1 { get; set; }
        public int Count1 { get; set; }
        public int N2 { get; set; }
        public int Count2 { get; set; }
    }

    public class TestEstimation2POPDEFECTSUMMARYOutput : TestEstimationOutput
    {
    }

    /// <summary>
    /// Sizes is a list of doubles beside the int Data list, so the type accepts fractional sizes
    /// such as 2.5. Rate0 is the single reference.
    /// </summary>
    public class TestEstimation1POPDEFECTRATEInput : QIRequest
    {
        public List<int> Data { get; set; }
        public List<double> Sizes { get; set; }
        public double Rate0 { get; set; }
    }

    public class TestEstimation1POPDEFECTRATEOutput : TestEstimationOutput
    {
    }

    /// <summary>
    /// N is a double here, unlike the int N of the other summaries, matching the double Sizes of
    /// the raw-data form.
    /// </summary>
    public class TestEstimation1POPDEFECTRATESUMMARYInput : QIRequest
    {
        public double N { get; set; }
        public int Count { get; set; }
        public double Rate0 { get; set; }
    }

    public class TestEstimation1POPDEFECTRATESUMMARYOutput : TestEstimationOutput
    {
    }

    /// <summary>
    /// Four independent lists, an int list and a double list per population, with no length checks
    /// in this type.
    /// </summary>
    public class TestEstimation2POPDEFECTRATEInput : QIRequest
    {
        public List<int> Data1 { get; set; }
        public List<double> Sizes1 { get; set; }
        public List<int> Data2 { get; set; }
        public List<double> Sizes2 { get; set; }
    }

    public class TestEstimation2POPDEFECTRATEOutput : TestEstimationOutput
    {
    }

    /// <summary>
    /// N1 and N2 are doubles while Count1 and Count2 stay ints.
    /// </summary>
    public class TestEstimation2POPDEFECTRATESUMMARYInput : QIRequest
    {
        public double N1 { get; set; }
        public int Count1 { get; set; }
        public double N2 { get; set; }
        public int Count2 { get; set; }
    }

    public class TestEstimation2POPDEFECTRATESUMMARYOutput : TestEstimationOutput
    {
    }
}
