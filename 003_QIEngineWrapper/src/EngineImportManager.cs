/*
 * Runs statistical engine functions in a native library. It turns a typed input object into JSON,
 * picks a numeric function type from the input's runtime type name, and reads the JSON reply back
 * into a typed response. The static constructor builds two shared read-only tables before any
 * member runs: response codes to message text, loaded from QIResponseCode.json, and input type
 * names to EFunctionType. RunEngineMethod is the main path: it checks by reflection that the
 * response type has Code and Message properties, looks up the function type, and calls the native
 * entry point through a logging wrapper with a fixed-size text buffer. It then deserializes the
 * buffer and replaces Message with the table text for the returned Code. A missing function type
 * or an unreadable reply comes back as a fresh response whose Code is a QIResponseCode value.
 */
using CommonLibrary.Enums;
using CommonLibrary.Utils;
using Newtonsoft.Json;
using NLog;
using QIEngineWrapper.Models;
using QIEngineWrapper.Models.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Reflection;

namespace QIEngineWrapper
{
    public class EngineImportManager
    {
        /// <summary>
        /// Character capacity of the reply buffer. RunEngineMethod passes the builder's capacity,
        /// 102400, as len, so the native side is told the buffer holds that many characters.
        /// </summary>
        private static readonly int BUFFER_CAPACITY = 102400;

        private static readonly Logger log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Maps engine response codes to message text. The static constructor fills it once and it
        /// is only read afterwards, and GetEngineErrorMessage is its only reader.
        /// </summary>
        private static readonly Dictionary<int, string> responseMessage;

        /// <summary>
        /// Keyed by Type.ToString(), the full type name including namespace, so a lookup matches
        /// only the exact runtime type and not a subclass. Many input types share one
        /// EFunctionType, which is the value passed to the native entry point as nFunctionType.
        /// </summary>
        private static readonly Dictionary<string, EFunctionType> engineFunctionType;

        // desc : dll track start
        [DllImport("libQIEngineLib.so", EntryPoint = "DllExport_CallQIFunction", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]

        protected static extern void DllExport_CallQIFunction(string input, StringBuilder val, int len, int nFunctionType);

        // desc : platform invoke shim
        public static void DllExport_CallQIFunctionWrapper(string input, StringBuilder output, int len, int nFunctionType, QIIdentifier qiIdentifier, out string ErrorMessage)
        {
            // Starts empty, so callers see an empty string unless the native call throws.
            ErrorMessage = string.Empty;
            // The cast does not check the number against the defined members; here the value is
            // used only for logging.
            EFunctionType eFunctionType = (EFunctionType)nFunctionType;

            Guid uuid = Guid.Empty;

            // A supplied Uuid is reused so these log lines match the caller's request id.
            // Guid.Parse throws on text that is not a GUID, and that exception is not caught here,
            // so it reaches the caller before the native call is made.
            if (qiIdentifier != null && !string.IsNullOrEmpty(qiIdentifier.Uuid))
            {
                uuid = Guid.Parse(qiIdentifier.Uuid);
            }
            else
            {
                // With no identifier, a new id ties together the before and after trace lines of
                // this one call. RunEngineMethod logs qiIdentifier?.Uuid, so its own entries show
                // no id in that case.
                uuid = Guid.NewGuid();
            }

            log.Trace("{0} | {1} | {2}", uuid, eFunctionType, input);

            try
            {
                // The StringBuilder is marshalled as a writable ANSI buffer. len tells the native
                // function how much room it has, and the reply is read from output after the call
                // returns.
                DllExport_CallQIFunction(input, output, len, nFunctionType);
            }
            catch (Exception exception)
            {
                // Any exception from the call is caught here, including a library or entry point
                // that cannot be loaded. The full text goes to ErrorMessage and the Fatal log
                // keeps only the message. output keeps whatever it held at that point.
                ErrorMessage = exception.ToString();
                log.Fatal("DllExport Exception : {0} | {1} | {2} | {3}", uuid, eFunctionType, input, exception.Message);
            }

            // Logged after a failure as well, so every call leaves a pair of trace entries, and
            // the second one holds the reply text.
            log.Trace("{0} | {1} | {2} | {3}", uuid, eFunctionType, input, output);
        }

        // desc : platform invoke shim
        public static void DllExport_CallQIFunctionWrapper(string input, StringBuilder output, int len, int nFunctionType, QIIdentifier qiIdentifier)
        {
            // Overload for callers that do not need the exception text. RunEngineMethod uses it,
            // so a failed native call reaches RunEngineMethod only as an empty or unreadable
            // buffer, which step 5 turns into JSON_FORMAT_INVALID.
            string ErrorMessage = string.Empty;

            DllExport_CallQIFunctionWrapper(input, output, len, nFunctionType, qiIdentifier, out ErrorMessage);
        }

        // desc : dll track end

        static EngineImportManager()
        {
            responseMessage = new Dictionary<int, string>();

            // Runs once, before the first use of the class. An unreadable file, or a key that
            // int.Parse rejects, throws here, and every later use of the type then fails with
            // TypeInitializationException.
            Dictionary<string, string> dic = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(CommonUtils.GetCurrentFilePath("QIResponseCode.json")));
            foreach (KeyValuePair<string, string> item in dic)
            {
                // JSON keys are text and become ints here. Two keys that parse to the same number,
                // such as "7" and "07", make Add throw.
                responseMessage.Add(int.Parse(item.Key), item.Value);
            }

            engineFunctionType = new Dictionary<string, EFunctionType>();
            // Each entry maps one input model's full type name to its function family. Add throws
            // on a repeated type, so each model may appear only once. A family such as
            // NF_ATTRIBUTE_RNR_TYPE takes several models, and the same nFunctionType is sent for
            // each of them.
            engineFunctionType.Add(typeof(BoxCoxTransformInput).ToString(), EFunctionType.NF_BOXCOX_TYPE);
            engineFunctionType.Add(typeof(AttributeRNRKnownInput).ToString(), EFunctionType.NF_ATTRIBUTE_RNR_TYPE);
            engineFunctionType.Add(typeof(AttributeRNRKnownSignalInput).ToString(), EFunctionType.NF_ATTRIBUTE_RNR_TYPE);
            engineFunctionType.Add(typeof(AttributeRNRUnknownInput).ToString(), EFunctionType.NF_ATTRIBUTE_RNR_TYPE);

            engineFunctionType.Add(typeof(BasicStatisticsInput).ToString(), EFunctionType.NF_BASIC_STATS_TYPE);
            engineFunctionType.Add(typeof(DistributionTestNormalInput).ToString(), EFunctionType.NF_DISTRIBUTION_TEST_TYPE);
            engineFunctionType.Add(typeof(DistributionTestLognormalInput).ToString(), EFunctionType.NF_DISTRIBUTION_TEST_TYPE);
            engineFunctionType.Add(typeof(DistributionTestExponentialInput).ToString(), EFunctionType.NF_DISTRIBUTION_TEST_TYPE);
            engineFunctionType.Add(typeof(DistributionTestWeibullInput).ToString(), EFunctionType.NF_DISTRIBUTION_TEST_TYPE);


            engineFunctionType.Add(typeof(RandomGenerateNormalInput).ToString(), EFunctionType.NF_RANDOM_GENERATE_TYPE);
            engineFunctionType.Add(typeof(RandomGenerateExponentialInput).ToString(), EFunctionType.NF_RANDOM_GENERATE_TYPE);
            engineFunctionType.Add(typeof(RandomGenerateLognormalInput).ToString(), EFunctionType.NF_RANDOM_GENERATE_TYPE);
            engineFunctionType.Add(typeof(RandomGenerateWeibullInput).ToString(), EFunctionType.NF_RANDOM_GENERATE_TYPE);
            engineFunctionType.Add(typeof(RandomGenerateUniformInput).ToString(), EFunctionType.NF_RANDOM_GENERATE_TYPE);
            engineFunctionType.Add(typeof(RandomGenerateTriangularInput).ToString(), EFunctionType.NF_RANDOM_GENERATE_TYPE);
            engineFunctionType.Add(typeof(RandomGenerateGammaInput).ToString(), EFunctionType.NF_RANDOM_GENERATE_TYPE);

            
            engineFunctionType.Add(typeof(CalculateProbabilityNormalPDFInput).ToString(), EFunctionType.NF_CALCULATE_PROBABILITY_TYPE);
            engineFunctionType.Add(typeof(CalculateProbabilityNormalCDFInput).ToString(), EFunctionType.NF_CALCULATE_PROBABILITY_TYPE);
            engineFunctionType.Add(typeof(CalculateProbabilityNormalInverseCDFInput).ToString(), EFunctionType.NF_CALCULATE_PROBABILITY_TYPE);

            engineFunctionType.Add(typeof(CalculateProbabilityExponentialPDFInput).ToString(), EFunctionType.NF_CALCULATE_PROBABILITY_TYPE);
            engineFunctionType.Add(typeof(CalculateProbabilityExponentialCDFInput).ToString(), EFunctionType.NF_CALCULATE_PROBABILITY_TYPE);
            engineFunctionType.Add(typeof(CalculateProbabilityExponentialInverseCDFInput).ToString(), EFunctionType.NF_CALCULATE_PROBABILITY_TYPE);

            engineFunctionType.Add(typeof(CalculateProbabilityLognormalPDFInput).ToString(), EFunctionType.NF_CALCULATE_PROBABILITY_TYPE);
            engineFunctionType.Add(typeof(CalculateProbabilityLognormalCDFInput).ToString(), EFunctionType.NF_CALCULATE_PROBABILITY_TYPE);
            engineFunctionType.Add(typeof(CalculateProbabilityLognormalInverseCDFInput).ToString(), EFunctionType.NF_CALCULATE_PROBABILITY_TYPE);

            engineFunctionType.Add(typeof(CalculateProbabilityWeibullPDFInput).ToString(), EFunctionType.NF_CALCULATE_PROBABILITY_TYPE);
            engineFunctionType.Add(typeof(CalculateProbabilityWeibullCDFInput).ToString(), EFunctionType.NF_CALCULATE_PROBABILITY_TYPE);
            engineFunctionType.Add(typeof(CalculateProbabilityWeibullInverseCDFInput).ToString(), EFunctionType.NF_CALCULATE_PROBABILITY_TYPE);

            engineFunctionType.Add(typeof(CalculateProbabilityUniformPDFInput).ToString(), EFunctionType.NF_CALCULATE_PROBABILITY_TYPE);
            engineFunctionType.Add(typeof(CalculateProbabilityUniformCDFInput).ToString(), EFunctionType.NF_CALCULATE_PROBABILITY_TYPE);
            engineFunctionType.Add(typeof(CalculateProbabilityUniformInverseCDFInput).ToString(), EFunctionType.NF_CALCULATE_PROBABILITY_TYPE);

            engineFunctionType.Add(typeof(CalculateProbabilityTriangularPDFInput).ToString(), EFunctionType.NF_CALCULATE_PROBABILITY_TYPE);
            engineFunctionType.Add(typeof(CalculateProbabilityTriangularCDFInput).ToString(), EFunctionType.NF_CALCULATE_PROBABILITY_TYPE);
            engineFunctionType.Add(typeof(CalculateProbabilityTriangularInverseCDFInput).ToString(), EFunctionType.NF_CALCULATE_PROBABILITY_TYPE);

            engineFunctionType.Add(typeof(CalculateProbabilityGammaPDFInput).ToString(), EFunctionType.NF_CALCULATE_PROBABILITY_TYPE);
            engineFunctionType.Add(typeof(CalculateProbabilityGammaCDFInput).ToString(), EFunctionType.NF_CALCULATE_PROBABILITY_TYPE);
            engineFunctionType.Add(typeof(CalculateProbabilityGammaInverseCDFInput).ToString(), EFunctionType.NF_CALCULATE_PROBABILITY_TYPE);

            engineFunctionType.Add(typeof(GageRNRXbarRInput).ToString(), EFunctionType.NF_GAGE_RNR_TYPE);
            engineFunctionType.Add(typeof(GageRNRAnovaCrossedInput).ToString(), EFunctionType.NF_GAGE_RNR_TYPE);
            engineFunctionType.Add(typeof(GageRNRAnovaNestedInput).ToString(), EFunctionType.NF_GAGE_RNR_TYPE);

            engineFunctionType.Add(typeof(GageVariationBiasInput).ToString(), EFunctionType.NF_GAGE_VARIATION_TYPE);
            engineFunctionType.Add(typeof(GageVariationRepeatabilityInput).ToString(), EFunctionType.NF_GAGE_VARIATION_TYPE);
            engineFunctionType.Add(typeof(GageVariationReproducibilityInput).ToString(), EFunctionType.NF_GAGE_VARIATION_TYPE);
            engineFunctionType.Add(typeof(GageVariationLinearityInput).ToString(), EFunctionType.NF_GAGE_VARIATION_TYPE);
            engineFunctionType.Add(typeof(GageVariationRangeInput).ToString(), EFunctionType.NF_GAGE_VARIATION_TYPE);

            // Each process capability model has its own type value, unlike the grouped families
            // above.
            engineFunctionType.Add(typeof(ProcessCapabilityNormalInput).ToString(), EFunctionType.NF_PROCESS_CAPABILITY_NORMAL_TYPE);
            engineFunctionType.Add(typeof(ProcessCapabilityNonnormalInput).ToString(), EFunctionType.NF_PROCESS_CAPABILITY_NONNORMAL_TYPE);
            engineFunctionType.Add(typeof(ProcessCapabilityBinomialInput).ToString(), EFunctionType.NF_PROCESS_CAPABILITY_BINOMIAL_TYPE);

            // desc : Control Chart
            engineFunctionType.Add(typeof(ControlChartXbarRInput).ToString(), EFunctionType.NF_CONTROLCHART_XBARR_TYPE);
            engineFunctionType.Add(typeof(ControlChartXbarSInput).ToString(), EFunctionType.NF_CONTROLCHART_XBARS_TYPE);
            engineFunctionType.Add(typeof(ControlChartXRmInput).ToString(), EFunctionType.NF_CONTROLCHART_XRM_TYPE);
            engineFunctionType.Add(typeof(ControlChartNPInput).ToString(), EFunctionType.NF_CONTROLCHART_NP_TYPE);
            engineFunctionType.Add(typeof(ControlChartPInput).ToString(), EFunctionType.NF_CONTROLCHART_P_TYPE);
            // The Laney P and Laney U models reuse the plain P and U chart values.
            engineFunctionType.Add(typeof(ControlChartLaneyPInput).ToString(), EFunctionType.NF_CONTROLCHART_P_TYPE);
            engineFunctionType.Add(typeof(ControlChartCInput).ToString(), EFunctionType.NF_CONTROLCHART_C_TYPE);
            engineFunctionType.Add(typeof(ControlChartUInput).ToString(), EFunctionType.NF_CONTROLCHART_U_TYPE);
            engineFunctionType.Add(typeof(ControlChartLaneyUInput).ToString(), EFunctionType.NF_CONTROLCHART_U_TYPE);

            // desc : SampleSize
            engineFunctionType.Add(typeof(SampleSizeZInput).ToString(), EFunctionType.NF_SAMPLESIZE_TYPE);
            engineFunctionType.Add(typeof(SampleSizeTInput).ToString(), EFunctionType.NF_SAMPLESIZE_TYPE);
            engineFunctionType.Add(typeof(SampleSizeP1Input).ToString(), EFunctionType.NF_SAMPLESIZE_TYPE);
            engineFunctionType.Add(typeof(SampleSizeP2Input).ToString(), EFunctionType.NF_SAMPLESIZE_TYPE);
            engineFunctionType.Add(typeof(SampleSizeRInput).ToString(), EFunctionType.NF_SAMPLESIZE_TYPE);

            // desc : Reliability
            engineFunctionType.Add(typeof(ReliabilityTotalInput).ToString(), EFunctionType.NF_RELIABILIY_TYPE);
            engineFunctionType.Add(typeof(ReliabilityType1Input).ToString(), EFunctionType.NF_RELIABILIY_TYPE);
            engineFunctionType.Add(typeof(ReliabilityType2Input).ToString(), EFunctionType.NF_RELIABILIY_TYPE);


            // desc : Test Estimation
            engineFunctionType.Add(typeof(TestEstimation1POPMEANInput).ToString(), EFunctionType.NF_TEST_ESTIMATION_TYPE);
            engineFunctionType.Add(typeof(TestEstimation1POPMEANSUMMARYInput).ToString(), EFunctionType.NF_TEST_ESTIMATION_TYPE);

            engineFunctionType.Add(typeof(TestEstimation2POPMEANInput).ToString(), EFunctionType.NF_TEST_ESTIMATION_TYPE);
            engineFunctionType.Add(typeof(TestEstimation2POPMEANSUMMARYInput).ToString(), EFunctionType.NF_TEST_ESTIMATION_TYPE);

            engineFunctionType.Add(typeof(TestEstimation1POP2MEANInput).ToString(), EFunctionType.NF_TEST_ESTIMATION_TYPE);
            engineFunctionType.Add(typeof(TestEstimation1POP2MEANDIFFERECEInput).ToString(), EFunctionType.NF_TEST_ESTIMATION_TYPE);
            engineFunctionType.Add(typeof(TestEstimation1POP2MEANSUMMARYInput).ToString(), EFunctionType.NF_TEST_ESTIMATION_TYPE);

            engineFunctionType.Add(typeof(TestEstimation1POPVARIANCEInput).ToString(), EFunctionType.NF_TEST_ESTIMATION_TYPE);
            engineFunctionType.Add(typeof(TestEstimation1POPVARIANCESUMMARYInput).ToString(), EFunctionType.NF_TEST_ESTIMATION_TYPE);

            engineFunctionType.Add(typeof(TestEstimation2POPVARIANCEInput).ToString(), EFunctionType.NF_TEST_ESTIMATION_TYPE);
            engineFunctionType.Add(typeof(TestEstimation2POPVARIANCESUMMARYInput).ToString(), EFunctionType.NF_TEST_ESTIMATION_TYPE);

            engineFunctionType.Add(typeof(TestEstimation1POPNONCONFORMINGInput).ToString(), EFunctionType.NF_TEST_ESTIMATION_TYPE);
            engineFunctionType.Add(typeof(TestEstimation1POPNONCONFORMINGSUMMARYInput).ToString(), EFunctionType.NF_TEST_ESTIMATION_TYPE);

            engineFunctionType.Add(typeof(TestEstimation2POPNONCONFORMINGInput).ToString(), EFunctionType.NF_TEST_ESTIMATION_TYPE);
            engineFunctionType.Add(typeof(TestEstimation2POPNONCONFORMINGSUMMARYInput).ToString(), EFunctionType.NF_TEST_ESTIMATION_TYPE);

            engineFunctionType.Add(typeof(TestEstimation1POPPROPORTIONInput).ToString(), EFunctionType.NF_TEST_ESTIMATION_TYPE);
            engineFunctionType.Add(typeof(TestEstimation1POPPROPORTIONSUMMARYInput).ToString(), EFunctionType.NF_TEST_ESTIMATION_TYPE);

            engineFunctionType.Add(typeof(TestEstimation2POPPROPORTIONInput).ToString(), EFunctionType.NF_TEST_ESTIMATION_TYPE);
            engineFunctionType.Add(typeof(TestEstimation2POPPROPORTIONSUMMARYInput).ToString(), EFunctionType.NF_TEST_ESTIMATION_TYPE);

            engineFunctionType.Add(typeof(TestEstimation1POPDEFECTInput).ToString(), EFunctionType.NF_TEST_ESTIMATION_TYPE);
            engineFunctionType.Add(typeof(TestEstimation1POPDEFECTSUMMARYInput).ToString(), EFunctionType.NF_TEST_ESTIMATION_TYPE);

            engineFunctionType.Add(typeof(TestEstimation2POPDEFECTInput).ToString(), EFunctionType.NF_TEST_ESTIMATION_TYPE);
            engineFunctionType.Add(typeof(TestEstimation2POPDEFECTSUMMARYInput).ToString(), EFunctionType.NF_TEST_ESTIMATION_TYPE);

            engineFunctionType.Add(typeof(TestEstimation1POPDEFECTRATEInput).ToString(), EFunctionType.NF_TEST_ESTIMATION_TYPE);
            engineFunctionType.Add(typeof(TestEstimation1POPDEFECTRATESUMMARYInput).ToString(), EFunctionType.NF_TEST_ESTIMATION_TYPE);

            engineFunctionType.Add(typeof(TestEstimation2POPDEFECTRATEInput).ToString(), EFunctionType.NF_TEST_ESTIMATION_TYPE);
            engineFunctionType.Add(typeof(TestEstimation2POPDEFECTRATESUMMARYInput).ToString(), EFunctionType.NF_TEST_ESTIMATION_TYPE);

            // The two-group analysis models are sent under the test-estimation value.
            engineFunctionType.Add(typeof(TwoGroupsAnalysisCorrlationInput).ToString(), EFunctionType.NF_TEST_ESTIMATION_TYPE);
            engineFunctionType.Add(typeof(TwoGroupsAnalysisCovarianceInput).ToString(), EFunctionType.NF_TEST_ESTIMATION_TYPE);
            engineFunctionType.Add(typeof(TwoGroupsAnalysisLinearRegressionInput).ToString(), EFunctionType.NF_TEST_ESTIMATION_TYPE);


            // desc : Regression
            engineFunctionType.Add(typeof(RegressionLinearInput).ToString(), EFunctionType.NF_REGRESSION);
            engineFunctionType.Add(typeof(RegressionQuadraticInput).ToString(), EFunctionType.NF_REGRESSION);
            engineFunctionType.Add(typeof(RegressionMutipleLinearInput).ToString(), EFunctionType.NF_REGRESSION);

            engineFunctionType.Add(typeof(HistogramInput).ToString(), EFunctionType.NF_HISTOGRAM_TYPE);

            engineFunctionType.Add(typeof(AnovaOnewayInput).ToString(), EFunctionType.NF_ANOVA_ONEWAY_TYPE);

            engineFunctionType.Add(typeof(RegressionStepwiseStandardInput).ToString(), EFunctionType.NF_REGRESSION_STEPWISE_TYPE);
            engineFunctionType.Add(typeof(RegressionStepwiseForwardInput).ToString(), EFunctionType.NF_REGRESSION_STEPWISE_TYPE);
            engineFunctionType.Add(typeof(RegressionStepwiseBackwardInput).ToString(), EFunctionType.NF_REGRESSION_STEPWISE_TYPE);

            // A new input model must be added to this table; otherwise RunEngineMethod answers
            // NOT_FOUND_FUNCTION_TYPE without calling the engine.
            engineFunctionType.Add(typeof(DOEAnalyzeExperimentInput).ToString(), EFunctionType.NF_DOE_ANALYZE_EXPERIMENT_TYPE);
        }

        public static string GetEngineErrorMessage(int nCode, LanguageCode languageCode = LanguageCode.En)
        {
            string errorMessage = string.Empty;

            // The success code is read outside the try, so the table must contain it; if it does
            // not, KeyNotFoundException reaches the caller.
            if (nCode == Constant.QI_SUCCESS)
            {
                return responseMessage[nCode];
            }
            try
            {
                // For any other code, a missing entry is logged and the empty string is returned,
                // so Message ends up blank instead of the call failing.
                errorMessage = responseMessage[nCode];

            }
            catch (Exception e)
            {
                log.Error("ResponseMessage is invalid. {0} | {1} | {2}", nCode, languageCode, e.Message);
            }
            return errorMessage;
        }


        protected static EFunctionType GetFunctionType(Type type)
        {
            // NF_ETC is the not-found result that RunEngineMethod checks for.
            EFunctionType eFunctionType = EFunctionType.NF_ETC;

            try
            {
                // A type name not in the table throws KeyNotFoundException, which is logged and
                // leaves NF_ETC. A null type ends the same way, through the exception thrown by
                // ToString.
                eFunctionType = engineFunctionType[type.ToString()];
            }
            catch (Exception e)
            {
                log.Error(e);
            }

            return eFunctionType;
        }

        protected static TOutput NewResponseObject<TOutput>(PropertyInfo codePropertyInfo, PropertyInfo messagePropertyInfo, QIResponseCode responseCode)
        {
            // Requires TOutput to have a public parameterless constructor. The new object carries
            // only a code and that code's table message; every other property keeps its default.
            TOutput response = Activator.CreateInstance<TOutput>();

            // Code must be an int property for SetValue to accept the boxed int.
            codePropertyInfo.SetValue(response, (int)responseCode);
            messagePropertyInfo.SetValue(response, GetEngineErrorMessage((int)responseCode));

            return response;
        }

        public static TOutput RunEngineMethod<TInput, TOutput>(TInput input, QIIdentifier qiIdentifier = null)
        {
            // desc : 1. if response class is normal, formed by QIResponse class
            Type responseClassType = typeof(TOutput);
            // The reflection runs on every call. GetProperty matches names exactly, case included,
            // so the response type needs properties named Code and Message.
            PropertyInfo codePropertyInfo = responseClassType.GetProperty("Code");
            if (codePropertyInfo == null)
            {
                log.Fatal("Code is null {0}", input.GetType().ToString());
                // Without Code there is nowhere to put a result code, so the caller gets
                // default(TOutput), which is null for a class.
                return default(TOutput);
            }

            // desc : 2. if response class is normal, formed by QIResponse class
            PropertyInfo messagePropertyInfo = responseClassType.GetProperty("Message");
            if (messagePropertyInfo == null)
            {
                log.Fatal("Message is null {0}", input.GetType().ToString());
                return default(TOutput);
            }

            // desc : 3. set FunctionType, Not Found FunctioType Return
            EFunctionType eFunctionType = GetFunctionType(input.GetType());
            // Unknown inputs stop here, and the engine is never called.
            if (eFunctionType == EFunctionType.NF_ETC)
            {
                return NewResponseObject<TOutput>(codePropertyInfo, messagePropertyInfo, QIResponseCode.NOT_FOUND_FUNCTION_TYPE);
            }

            // desc : 4. Call Dll Function
            string serializeInput = JsonConvert.SerializeObject(input);

            // A new buffer is made for each call, so no two calls share reply text.
            StringBuilder output = new StringBuilder(BUFFER_CAPACITY);
            // qiIdentifier is passed on so the wrapper's trace lines carry the same id as this
            // method's log entries.
            DllExport_CallQIFunctionWrapper(serializeInput, output, output.Capacity, (int)eFunctionType, qiIdentifier);

            // desc : 5. Deserialize (native)string to Output type
            TOutput result = default(TOutput);
            try
            {
                result = JsonConvert.DeserializeObject<TOutput>(output.ToString());
            }
            catch (JsonException)
            {
                // An unreadable reply, such as one cut at the buffer's length, leaves result null.
            }
            // Example: an engine that wrote nothing leaves output empty, deserialization yields no
            // object, and the caller gets a new response with JSON_FORMAT_INVALID.
            if (result == null) 
            {
                // Only non-empty text is logged here; an empty buffer still gets the same response
                // code, but without a Fatal entry.
                if (output.Length > 0)
                {
                    log.Fatal("DllExport Json Deserialize Fail : {0} | {1}", qiIdentifier?.Uuid, eFunctionType);
                }

                return NewResponseObject<TOutput>(codePropertyInfo, messagePropertyInfo, QIResponseCode.JSON_FORMAT_INVALID);
            }

            // desc : 6. Apply error message
            int nCode = (int)codePropertyInfo.GetValue(result);
            messagePropertyInfo.SetValue(result, GetEngineErrorMessage(nCode));


            // A non-success code is an ordinary result. It is logged at Info with the full input
            // JSON and still returned to the caller.
            if (nCode != Constant.QI_SUCCESS)
            {
                log.Info("DllExport Fail : {0} | {1} | {2} | code : {3}", qiIdentifier?.Uuid, eFunctionType, serializeInput, nCode);
            }

            return result;
        }
    }
}
