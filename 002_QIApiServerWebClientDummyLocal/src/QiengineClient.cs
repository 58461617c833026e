/*
 * Runs each statistical operation in-process and returns it as a task. Every public method passes
 * its input model to EngineImportManager.RunEngineMethod, typed by that operation's input and
 * output model pair, inside Task.Factory.StartNew, and returns the task that call produces. No
 * HTTP request is made anywhere, and the constructor keeps neither of its arguments. The class has
 * no fields, so instances share nothing and can be created and called in any order. Every call
 * takes the same path: the caller builds an input model, a scheduler thread runs the engine call,
 * and the caller awaits either the output model or the exception the engine threw.
 */
using QIEngineWrapper;
using QIEngineWrapper.Models;
using System.Net.Http;
using System.Threading.Tasks;

namespace QIApiServer.WebClientDummyLocal
{
    /// <summary>
    /// Each public method takes one input model and returns a Task of the matching output model.
    /// The base URL and HttpClient exist only as constructor parameters, and no method reads them.
    /// </summary>
    public class QiengineClient 
    {
        /// <summary>
        /// Both arguments are discarded. baseUrl may be null or any string, and httpClient defaults
        /// to null, but neither affects later calls because the body is empty and there are no
        /// fields to store them. Construction therefore does no I/O and cannot fail because of
        /// these arguments.
        /// </summary>
        public QiengineClient(string baseUrl, HttpClient httpClient = null)
        {
        }

        
        /// <summary>
        /// Schedules the engine call and returns at once with a task that is already started. The
        /// method is not marked async and contains no await. Because RunEngineMethod runs only
        /// inside the lambda, any exception it throws never escapes synchronously from this method.
        /// Failures appear only when the returned task is observed.
        /// </summary>
        public Task<BoxCoxTransformOutput> BoxCoxTransformAsync(BoxCoxTransformInput body)
        {
            // Task.Factory.StartNew with only a delegate uses TaskScheduler.Current, not
            // TaskScheduler.Default. When the caller is itself running inside a task on a custom
            // scheduler, the engine work runs on that scheduler; otherwise it runs on the thread
            // pool. No cancellation token or creation options are passed, so this method offers no
            // way to cancel the task.
            return Task.Factory.StartNew(() => {
                // Only the two type arguments and body reach RunEngineMethod; the method name is
                // not passed. The pair BoxCoxTransformInput/BoxCoxTransformOutput is therefore
                // what distinguishes this call from the others. The return value becomes the
                // task's Result unchanged. An exception is stored in the task: await rethrows it,
                // while Result or Wait() wrap it in an AggregateException.
                return EngineImportManager.RunEngineMethod<BoxCoxTransformInput, BoxCoxTransformOutput>(body);
            });
        }

        /// <summary>
        /// AttributeRNRKnownAsync, AttributeRNRKnownSignalAsync and AttributeRNRUnknownAsync differ
        /// only in their model pair. Each call starts its own task, so awaiting one does not wait
        /// for another. Two calls started one after the other may finish in either order.
        /// </summary>
        public Task<AttributeRNRKnownOutput> AttributeRNRKnownAsync(AttributeRNRKnownInput body)
        {
            return Task.Factory.StartNew(() => {
                // The lambda captures the parameter body and reads it when the task runs, not when
                // this method is called. If the input model is a class, changes the caller makes
                // to it before the engine reads it can reach the engine.
                return EngineImportManager.RunEngineMethod<AttributeRNRKnownInput, AttributeRNRKnownOutput>(body);
            });
        }

        public Task<AttributeRNRKnownSignalOutput> AttributeRNRKnownSignalAsync(AttributeRNRKnownSignalInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<AttributeRNRKnownSignalInput, AttributeRNRKnownSignalOutput>(body);
            });
        }

        public Task<AttributeRNRUnknownOutput> AttributeRNRUnknownAsync(AttributeRNRUnknownInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<AttributeRNRUnknownInput, AttributeRNRUnknownOutput>(body);
            });
        }

        /// <summary>
        /// RunEngineMethod runs synchronously inside the lambda, so the scheduler thread stays
        /// occupied for the whole engine run. Starting many of these calls at once keeps that many
        /// pool threads busy until each engine run returns.
        /// </summary>
        public Task<BasicStatisticsOutput> BasicStatisticsAsync(BasicStatisticsInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<BasicStatisticsInput, BasicStatisticsOutput>(body);
            });
        }

        /// <summary>
        /// The four DistributionTest methods (Normal, Lognormal, Exponential, Weibull) follow the
        /// same shape. A null body is passed through unchanged because nothing here checks it.
        /// Whatever the engine then does, or throws, shows up only through the returned task.
        /// </summary>
        public Task<DistributionTestNormalOutput> DistributionTestNormalAsync(DistributionTestNormalInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<DistributionTestNormalInput, DistributionTestNormalOutput>(body);
            });
        }

        public Task<DistributionTestLognormalOutput> DistributionTestLognormalAsync(DistributionTestLognormalInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<DistributionTestLognormalInput, DistributionTestLognormalOutput>(body);
            });
        }

        public Task<DistributionTestExponentialOutput> DistributionTestExponentialAsync(DistributionTestExponentialInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<DistributionTestExponentialInput, DistributionTestExponentialOutput>(body);
            });
        }

        public Task<DistributionTestWeibullOutput> DistributionTestWeibullAsync(DistributionTestWeibullInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<DistributionTestWeibullInput, DistributionTestWeibullOutput>(body);
            });
        }

        /// <summary>
        /// The RandomGenerate methods return whatever the engine produces for the given input. This
        /// class keeps no cache or earlier result, so two calls with the same input are two
        /// separate engine runs.
        /// </summary>
        public Task<RandomGenerateNormalOutput> RandomGenerateNormalAsync(RandomGenerateNormalInput body)
        {
            return Task.Factory.StartNew(() => {
                // StartNew captures the caller's ExecutionContext. AsyncLocal values and other
                // ambient data set by the caller are therefore visible while RunEngineMethod runs
                // on the worker thread.
                return EngineImportManager.RunEngineMethod<RandomGenerateNormalInput, RandomGenerateNormalOutput>(body);
            });
        }

        public Task<RandomGenerateExponentialOutput> RandomGenerateExponentialAsync(RandomGenerateExponentialInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<RandomGenerateExponentialInput, RandomGenerateExponentialOutput>(body);
            });
        }

        public Task<RandomGenerateLognormalOutput> RandomGenerateLognormalAsync(RandomGenerateLognormalInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<RandomGenerateLognormalInput, RandomGenerateLognormalOutput>(body);
            });
        }

        public Task<RandomGenerateWeibullOutput> RandomGenerateWeibullAsync(RandomGenerateWeibullInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<RandomGenerateWeibullInput, RandomGenerateWeibullOutput>(body);
            });
        }

        public Task<RandomGenerateUniformOutput> RandomGenerateUniformAsync(RandomGenerateUniformInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<RandomGenerateUniformInput, RandomGenerateUniformOutput>(body);
            });
        }

        public Task<RandomGenerateTriangularOutput> RandomGenerateTriangularAsync(RandomGenerateTriangularInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<RandomGenerateTriangularInput, RandomGenerateTriangularOutput>(body);
            });
        }

        public Task<RandomGenerateGammaOutput> RandomGenerateGammaAsync(RandomGenerateGammaInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<RandomGenerateGammaInput, RandomGenerateGammaOutput>(body);
            });
        }

        /// <summary>
        /// The CalculateProbability methods come in threes per distribution (PDF, CDF and
        /// InverseCDF) for Normal, Exponential, Lognormal, Weibull, Uniform, Triangular and Gamma,
        /// ending with CalculateProbabilityGammaInverseCDFAsync. For example,
        /// CalculateProbabilityNormalCDFAsync(x) yields a
        /// Task&lt;CalculateProbabilityNormalCDFOutput&gt; whose Result is
        /// RunEngineMethod&lt;CalculateProbabilityNormalCDFInput,
        /// CalculateProbabilityNormalCDFOutput&gt;(x).
        /// </summary>
        public Task<CalculateProbabilityNormalPDFOutput> CalculateProbabilityNormalPDFAsync(CalculateProbabilityNormalPDFInput body)
        {
            return Task.Factory.StartNew(() => {
                // The explicit type arguments fix the lambda's return type. StartNew uses that
                // type as the task's TResult, so it matches the declared
                // Task<CalculateProbabilityNormalPDFOutput> without a cast. Changing only one of
                // the two type arguments makes the method stop compiling.
                return EngineImportManager.RunEngineMethod<CalculateProbabilityNormalPDFInput, CalculateProbabilityNormalPDFOutput>(body);
            });
        }

        public Task<CalculateProbabilityNormalCDFOutput> CalculateProbabilityNormalCDFAsync(CalculateProbabilityNormalCDFInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<CalculateProbabilityNormalCDFInput, CalculateProbabilityNormalCDFOutput>(body);
            });
        }

        public Task<CalculateProbabilityNormalInverseCDFOutput> CalculateProbabilityNormalInverseCDFAsync(CalculateProbabilityNormalInverseCDFInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<CalculateProbabilityNormalInverseCDFInput, CalculateProbabilityNormalInverseCDFOutput>(body);
            });
        }

        public Task<CalculateProbabilityExponentialPDFOutput> CalculateProbabilityExponentialPDFAsync(CalculateProbabilityExponentialPDFInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<CalculateProbabilityExponentialPDFInput, CalculateProbabilityExponentialPDFOutput>(body);
            });
        }

        public Task<CalculateProbabilityExponentialCDFOutput> CalculateProbabilityExponentialCDFAsync(CalculateProbabilityExponentialCDFInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<CalculateProbabilityExponentialCDFInput, CalculateProbabilityExponentialCDFOutput>(body);
            });
        }

        public Task<CalculateProbabilityExponentialInverseCDFOutput> CalculateProbabilityExponentialInverseCDFAsync(CalculateProbabilityExponentialInverseCDFInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<CalculateProbabilityExponentialInverseCDFInput, CalculateProbabilityExponentialInverseCDFOutput>(body);
            });
        }

        public Task<CalculateProbabilityLognormalPDFOutput> CalculateProbabilityLognormalPDFAsync(CalculateProbabilityLognormalPDFInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<CalculateProbabilityLognormalPDFInput, CalculateProbabilityLognormalPDFOutput>(body);
            });
        }

        public Task<CalculateProbabilityLognormalCDFOutput> CalculateProbabilityLognormalCDFAsync(CalculateProbabilityLognormalCDFInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<CalculateProbabilityLognormalCDFInput, CalculateProbabilityLognormalCDFOutput>(body);
            });
        }

        public Task<CalculateProbabilityLognormalInverseCDFOutput> CalculateProbabilityLognormalInverseCDFAsync(CalculateProbabilityLognormalInverseCDFInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<CalculateProbabilityLognormalInverseCDFInput, CalculateProbabilityLognormalInverseCDFOutput>(body);
            });
        }

        public Task<CalculateProbabilityWeibullPDFOutput> CalculateProbabilityWeibullPDFAsync(CalculateProbabilityWeibullPDFInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<CalculateProbabilityWeibullPDFInput, CalculateProbabilityWeibullPDFOutput>(body);
            });
        }

        public Task<CalculateProbabilityWeibullCDFOutput> CalculateProbabilityWeibullCDFAsync(CalculateProbabilityWeibullCDFInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<CalculateProbabilityWeibullCDFInput, CalculateProbabilityWeibullCDFOutput>(body);
            });
        }

        public Task<CalculateProbabilityWeibullInverseCDFOutput> CalculateProbabilityWeibullInverseCDFAsync(CalculateProbabilityWeibullInverseCDFInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<CalculateProbabilityWeibullInverseCDFInput, CalculateProbabilityWeibullInverseCDFOutput>(body);
            });
        }

        public Task<CalculateProbabilityUniformPDFOutput> CalculateProbabilityUniformPDFAsync(CalculateProbabilityUniformPDFInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<CalculateProbabilityUniformPDFInput, CalculateProbabilityUniformPDFOutput>(body);
            });
        }

        public Task<CalculateProbabilityUniformCDFOutput> CalculateProbabilityUniformCDFAsync(CalculateProbabilityUniformCDFInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<CalculateProbabilityUniformCDFInput, CalculateProbabilityUniformCDFOutput>(body);
            });
        }

        public Task<CalculateProbabilityUniformInverseCDFOutput> CalculateProbabilityUniformInverseCDFAsync(CalculateProbabilityUniformInverseCDFInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<CalculateProbabilityUniformInverseCDFInput, CalculateProbabilityUniformInverseCDFOutput>(body);
            });
        }

        public Task<CalculateProbabilityTriangularPDFOutput> CalculateProbabilityTriangularPDFAsync(CalculateProbabilityTriangularPDFInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<CalculateProbabilityTriangularPDFInput, CalculateProbabilityTriangularPDFOutput>(body);
            });
        }

        public Task<CalculateProbabilityTriangularCDFOutput> CalculateProbabilityTriangularCDFAsync(CalculateProbabilityTriangularCDFInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<CalculateProbabilityTriangularCDFInput, CalculateProbabilityTriangularCDFOutput>(body);
            });
        }

        public Task<CalculateProbabilityTriangularInverseCDFOutput> CalculateProbabilityTriangularInverseCDFAsync(CalculateProbabilityTriangularInverseCDFInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<CalculateProbabilityTriangularInverseCDFInput, CalculateProbabilityTriangularInverseCDFOutput>(body);
            });
        }

        public Task<CalculateProbabilityGammaPDFOutput> CalculateProbabilityGammaPDFAsync(CalculateProbabilityGammaPDFInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<CalculateProbabilityGammaPDFInput, CalculateProbabilityGammaPDFOutput>(body);
            });
        }

        public Task<CalculateProbabilityGammaCDFOutput> CalculateProbabilityGammaCDFAsync(CalculateProbabilityGammaCDFInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<CalculateProbabilityGammaCDFInput, CalculateProbabilityGammaCDFOutput>(body);
            });
        }

        public Task<CalculateProbabilityGammaInverseCDFOutput> CalculateProbabilityGammaInverseCDFAsync(CalculateProbabilityGammaInverseCDFInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<CalculateProbabilityGammaInverseCDFInput, CalculateProbabilityGammaInverseCDFOutput>(body);
            });
        }

        /// <summary>
        /// GageRNRXbarRAsync, GageRNRAnovaCrossedAsync and GageRNRAnovaNestedAsync each take their
        /// own input type. The compiler therefore rejects a body built for a different operation.
        /// The routing to the engine comes entirely from these declared types.
        /// </summary>
        public Task<GageRNRXbarROutput> GageRNRXbarRAsync(GageRNRXbarRInput body)
        {
            return Task.Factory.StartNew(() => {
                // The task is hot. The engine runs even if the caller drops the task without
                // awaiting it. If such a task faults and is never observed, the exception is not
                // rethrown to any caller and surfaces only through
                // TaskScheduler.UnobservedTaskException.
                return EngineImportManager.RunEngineMethod<GageRNRXbarRInput, GageRNRXbarROutput>(body);
            });
        }

        public Task<GageRNRAnovaCrossedOutput> GageRNRAnovaCrossedAsync(GageRNRAnovaCrossedInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<GageRNRAnovaCrossedInput, GageRNRAnovaCrossedOutput>(body);
            });
        }

        public Task<GageRNRAnovaNestedOutput> GageRNRAnovaNestedAsync(GageRNRAnovaNestedInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<GageRNRAnovaNestedInput, GageRNRAnovaNestedOutput>(body);
            });
        }

        /// <summary>
        /// The GageVariation methods (Bias, Repeatability, Reproducibility, Linearity, Range) keep
        /// no results between calls. A caller that wants several of them for one data set starts
        /// each one separately. Since none depends on another here, the caller can await them
        /// together with Task.WhenAll.
        /// </summary>
        public Task<GageVariationBiasOutput> GageVariationBiasAsync(GageVariationBiasInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<GageVariationBiasInput, GageVariationBiasOutput>(body);
            });
        }

        public Task<GageVariationRepeatabilityOutput> GageVariationRepeatabilityAsync(GageVariationRepeatabilityInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<GageVariationRepeatabilityInput, GageVariationRepeatabilityOutput>(body);
            });
        }

        public Task<GageVariationReproducibilityOutput> GageVariationReproducibilityAsync(GageVariationReproducibilityInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<GageVariationReproducibilityInput, GageVariationReproducibilityOutput>(body);
            });
        }

        public Task<GageVariationLinearityOutput> GageVariationLinearityAsync(GageVariationLinearityInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<GageVariationLinearityInput, GageVariationLinearityOutput>(body);
            });
        }

        public Task<GageVariationRangeOutput> GageVariationRangeAsync(GageVariationRangeInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<GageVariationRangeInput, GageVariationRangeOutput>(body);
            });
        }

        /// <summary>
        /// ProcessCapabilityNormalAsync, ProcessCapabilityNonnormalAsync and
        /// ProcessCapabilityBinomialAsync are independent entry points. No method in this class
        /// calls another, so the caller alone decides which capability operation runs.
        /// </summary>
        public Task<ProcessCapabilityNormalOutput> ProcessCapabilityNormalAsync(ProcessCapabilityNormalInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<ProcessCapabilityNormalInput, ProcessCapabilityNormalOutput>(body);
            });
        }

        public Task<ProcessCapabilityNonnormalOutput> ProcessCapabilityNonnormalAsync(ProcessCapabilityNonnormalInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<ProcessCapabilityNonnormalInput, ProcessCapabilityNonnormalOutput>(body);
            });
        }

        public Task<ProcessCapabilityBinomialOutput> ProcessCapabilityBinomialAsync(ProcessCapabilityBinomialInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<ProcessCapabilityBinomialInput, ProcessCapabilityBinomialOutput>(body);
            });
        }

        /// <summary>
        /// The ControlChart methods, XbarR through LaneyU, follow the same pattern. Called from
        /// ordinary code on a UI thread, the engine work runs off that thread. If the caller is
        /// itself inside a task scheduled with TaskScheduler.FromCurrentSynchronizationContext,
        /// however, TaskScheduler.Current is that scheduler and the engine runs on the UI thread.
        /// </summary>
        public Task<ControlChartXbarROutput> ControlChartXbarRAsync(ControlChartXbarRInput body)
        {
            return Task.Factory.StartNew(() => {
                // After await, the caller's code resumes on its own captured context as usual.
                // Only the engine call itself is moved onto the scheduler chosen at the StartNew
                // line.
                return EngineImportManager.RunEngineMethod<ControlChartXbarRInput, ControlChartXbarROutput>(body);
            });
        }

        public Task<ControlChartXbarSOutput> ControlChartXbarSAsync(ControlChartXbarSInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<ControlChartXbarSInput, ControlChartXbarSOutput>(body);
            });
        }

        public Task<ControlChartXRmOutput> ControlChartXRmAsync(ControlChartXRmInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<ControlChartXRmInput, ControlChartXRmOutput>(body);
            });
        }

        public Task<ControlChartNPOutput> ControlChartNPAsync(ControlChartNPInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<ControlChartNPInput, ControlChartNPOutput>(body);
            });
        }

        public Task<ControlChartPOutput> ControlChartPAsync(ControlChartPInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<ControlChartPInput, ControlChartPOutput>(body);
            });
        }

        public Task<ControlChartLaneyPOutput> ControlChartLaneyPAsync(ControlChartLaneyPInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<ControlChartLaneyPInput, ControlChartLaneyPOutput>(body);
            });
        }

        public Task<ControlChartCOutput> ControlChartCAsync(ControlChartCInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<ControlChartCInput, ControlChartCOutput>(body);
            });
        }

        public Task<ControlChartUOutput> ControlChartUAsync(ControlChartUInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<ControlChartUInput, ControlChartUOutput>(body);
            });
        }

        public Task<ControlChartLaneyUOutput> ControlChartLaneyUAsync(ControlChartLaneyUInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<ControlChartLaneyUInput, ControlChartLaneyUOutput>(body);
            });
        }

        /// <summary>
        /// The SampleSize methods Z, T, P1, P2 and R map one-to-one onto their model pairs. A
        /// CancellationToken held by the caller has no effect on a task started here. The caller
        /// can stop waiting, but the engine run continues until RunEngineMethod returns.
        /// </summary>
        public Task<SampleSizeZOutput> SampleSizeZAsync(SampleSizeZInput body)
        {
            return Task.Factory.StartNew(() => {
                // Calling Result or Wait() on this task blocks the calling thread until the engine
                // finishes. On failure, the stored exception arrives wrapped in an
                // AggregateException rather than as the original type.
                return EngineImportManager.RunEngineMethod<SampleSizeZInput, SampleSizeZOutput>(body);
            });
        }

        public Task<SampleSizeTOutput> SampleSizeTAsync(SampleSizeTInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<SampleSizeTInput, SampleSizeTOutput>(body);
            });
        }

        public Task<SampleSizeP1Output> SampleSizeP1Async(SampleSizeP1Input body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<SampleSizeP1Input, SampleSizeP1Output>(body);
            });
        }

        public Task<SampleSizeP2Output> SampleSizeP2Async(SampleSizeP2Input body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<SampleSizeP2Input, SampleSizeP2Output>(body);
            });
        }

        public Task<SampleSizeROutput> SampleSizeRAsync(SampleSizeRInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<SampleSizeRInput, SampleSizeROutput>(body);
            });
        }

        /// <summary>
        /// When the engine throws for ReliabilityTotalAsync, ReliabilityType1Async or
        /// ReliabilityType2Async, the task ends with IsFaulted true. Task.Exception then holds an
        /// AggregateException, which a caller can inspect instead of catching around await.
        /// </summary>
        public Task<ReliabilityTotalOutput> ReliabilityTotalAsync(ReliabilityTotalInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<ReliabilityTotalInput, ReliabilityTotalOutput>(body);
            });
        }

        public Task<ReliabilityType1Output> ReliabilityType1Async(ReliabilityType1Input body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<ReliabilityType1Input, ReliabilityType1Output>(body);
            });
        }

        public Task<ReliabilityType2Output> ReliabilityType2Async(ReliabilityType2Input body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<ReliabilityType2Input, ReliabilityType2Output>(body);
            });
        }

        /// <summary>
        /// Most TestEstimation methods come in pairs: a base form and one whose name ends in
        /// SUMMARY, each with its own input and output types. The two members of a pair are not
        /// linked here, so calling one never runs the other. The group continues through
        /// TestEstimation2POPDEFECTRATESUMMARYAsync.
        /// </summary>
        public Task<TestEstimation1POPMEANOutput> TestEstimation1POPMEANAsync(TestEstimation1POPMEANInput body)
        {
            return Task.Factory.StartNew(() => {
                // The engine reads body on a worker thread while the calling thread continues. If
                // the input model is a class, writes the caller makes to it before this task
                // completes race with that read.
                return EngineImportManager.RunEngineMethod<TestEstimation1POPMEANInput, TestEstimation1POPMEANOutput>(body);
            });
        }

        public Task<TestEstimation1POPMEANSUMMARYOutput> TestEstimation1POPMEANSUMMARYAsync(TestEstimation1POPMEANSUMMARYInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<TestEstimation1POPMEANSUMMARYInput, TestEstimation1POPMEANSUMMARYOutput>(body);
            });
        }

        public Task<TestEstimation2POPMEANOutput> TestEstimation2POPMEANAsync(TestEstimation2POPMEANInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<TestEstimation2POPMEANInput, TestEstimation2POPMEANOutput>(body);
            });
        }

        public Task<TestEstimation2POPMEANSUMMARYOutput> TestEstimation2POPMEANSUMMARYAsync(TestEstimation2POPMEANSUMMARYInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<TestEstimation2POPMEANSUMMARYInput, TestEstimation2POPMEANSUMMARYOutput>(body);
            });
        }

        public Task<TestEstimation1POP2MEANOutput> TestEstimation1POP2MEANAsync(TestEstimation1POP2MEANInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<TestEstimation1POP2MEANInput, TestEstimation1POP2MEANOutput>(body);
            });
        }

        public Task<TestEstimation1POP2MEANDIFFERECEOutput> TestEstimation1POP2MEANDIFFERECEAsync(TestEstimation1POP2MEANDIFFERECEInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<TestEstimation1POP2MEANDIFFERECEInput, TestEstimation1POP2MEANDIFFERECEOutput>(body);
            });
        }

        public Task<TestEstimation1POP2MEANSUMMARYOutput> TestEstimation1POP2MEANSUMMARYAsync(TestEstimation1POP2MEANSUMMARYInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<TestEstimation1POP2MEANSUMMARYInput, TestEstimation1POP2MEANSUMMARYOutput>(body);
            });
        }

        /// <summary>
        /// The VARIANCE methods, for one and two populations and their SUMMARY forms, are four
        /// separate model pairs. None of them shares an input type with another, so each body type
        /// fits exactly one method.
        /// </summary>
        public Task<TestEstimation1POPVARIANCEOutput> TestEstimation1POPVARIANCEAsync(TestEstimation1POPVARIANCEInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<TestEstimation1POPVARIANCEInput, TestEstimation1POPVARIANCEOutput>(body);
            });
        }

        public Task<TestEstimation1POPVARIANCESUMMARYOutput> TestEstimation1POPVARIANCESUMMARYAsync(TestEstimation1POPVARIANCESUMMARYInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<TestEstimation1POPVARIANCESUMMARYInput, TestEstimation1POPVARIANCESUMMARYOutput>(body);
            });
        }

        public Task<TestEstimation2POPVARIANCEOutput> TestEstimation2POPVARIANCEAsync(TestEstimation2POPVARIANCEInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<TestEstimation2POPVARIANCEInput, TestEstimation2POPVARIANCEOutput>(body);
            });
        }

        public Task<TestEstimation2POPVARIANCESUMMARYOutput> TestEstimation2POPVARIANCESUMMARYAsync(TestEstimation2POPVARIANCESUMMARYInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<TestEstimation2POPVARIANCESUMMARYInput, TestEstimation2POPVARIANCESUMMARYOutput>(body);
            });
        }

        /// <summary>
        /// There are two ways to combine NONCONFORMING runs. Awaiting each call in turn runs them
        /// one after another from the caller's view. Starting several and then awaiting lets them
        /// overlap, since each task is queued as soon as its method returns.
        /// </summary>
        public Task<TestEstimation1POPNONCONFORMINGOutput> TestEstimation1POPNONCONFORMINGAsync(TestEstimation1POPNONCONFORMINGInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<TestEstimation1POPNONCONFORMINGInput, TestEstimation1POPNONCONFORMINGOutput>(body);
            });
        }

        public Task<TestEstimation1POPNONCONFORMINGSUMMARYOutput> TestEstimation1POPNONCONFORMINGSUMMARYAsync(TestEstimation1POPNONCONFORMINGSUMMARYInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<TestEstimation1POPNONCONFORMINGSUMMARYInput, TestEstimation1POPNONCONFORMINGSUMMARYOutput>(body);
            });
        }

        public Task<TestEstimation2POPNONCONFORMINGOutput> TestEstimation2POPNONCONFORMINGAsync(TestEstimation2POPNONCONFORMINGInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<TestEstimation2POPNONCONFORMINGInput, TestEstimation2POPNONCONFORMINGOutput>(body);
            });
        }

        public Task<TestEstimation2POPNONCONFORMINGSUMMARYOutput> TestEstimation2POPNONCONFORMINGSUMMARYAsync(TestEstimation2POPNONCONFORMINGSUMMARYInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<TestEstimation2POPNONCONFORMINGSUMMARYInput, TestEstimation2POPNONCONFORMINGSUMMARYOutput>(body);
            });
        }

        /// <summary>
        /// For example, starting TestEstimation1POPPROPORTIONAsync(a) and
        /// TestEstimation2POPPROPORTIONAsync(b) and then awaiting Task.WhenAll on both gives both
        /// outputs once the slower engine run ends. If one faults, WhenAll rethrows that exception,
        /// while the other result stays readable from its own task.
        /// </summary>
        public Task<TestEstimation1POPPROPORTIONOutput> TestEstimation1POPPROPORTIONAsync(TestEstimation1POPPROPORTIONInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<TestEstimation1POPPROPORTIONInput, TestEstimation1POPPROPORTIONOutput>(body);
            });
        }

        public Task<TestEstimation1POPPROPORTIONSUMMARYOutput> TestEstimation1POPPROPORTIONSUMMARYAsync(TestEstimation1POPPROPORTIONSUMMARYInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<TestEstimation1POPPROPORTIONSUMMARYInput, TestEstimation1POPPROPORTIONSUMMARYOutput>(body);
            });
        }

        public Task<TestEstimation2POPPROPORTIONOutput> TestEstimation2POPPROPORTIONAsync(TestEstimation2POPPROPORTIONInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<TestEstimation2POPPROPORTIONInput, TestEstimation2POPPROPORTIONOutput>(body);
            });
        }

        public Task<TestEstimation2POPPROPORTIONSUMMARYOutput> TestEstimation2POPPROPORTIONSUMMARYAsync(TestEstimation2POPPROPORTIONSUMMARYInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<TestEstimation2POPPROPORTIONSUMMARYInput, TestEstimation2POPPROPORTIONSUMMARYOutput>(body);
            });
        }

        /// <summary>
        /// The DEFECT methods return a new task on every call. Awaiting one returned task more than
        /// once gives the same stored result without rerunning the engine, while calling the method
        /// again starts a fresh engine run.
        /// </summary>
        public Task<TestEstimation1POPDEFECTOutput> TestEstimation1POPDEFECTAsync(TestEstimation1POPDEFECTInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<TestEstimation1POPDEFECTInput, TestEstimation1POPDEFECTOutput>(body);
            });
        }

        public Task<TestEstimation1POPDEFECTSUMMARYOutput> TestEstimation1POPDEFECTSUMMARYAsync(TestEstimation1POPDEFECTSUMMARYInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<TestEstimation1POPDEFECTSUMMARYInput, TestEstimation1POPDEFECTSUMMARYOutput>(body);
            });
        }

        public Task<TestEstimation2POPDEFECTOutput> TestEstimation2POPDEFECTAsync(TestEstimation2POPDEFECTInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<TestEstimation2POPDEFECTInput, TestEstimation2POPDEFECTOutput>(body);
            });
        }

        public Task<TestEstimation2POPDEFECTSUMMARYOutput> TestEstimation2POPDEFECTSUMMARYAsync(TestEstimation2POPDEFECTSUMMARYInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<TestEstimation2POPDEFECTSUMMARYInput, TestEstimation2POPDEFECTSUMMARYOutput>(body);
            });
        }

        /// <summary>
        /// The DEFECTRATE and DEFECTRATESUMMARY methods for one and two populations close the
        /// TestEstimation group. Like the rest, each passes body through without inspecting or
        /// copying any of its fields.
        /// </summary>
        public Task<TestEstimation1POPDEFECTRATEOutput> TestEstimation1POPDEFECTRATEAsync(TestEstimation1POPDEFECTRATEInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<TestEstimation1POPDEFECTRATEInput, TestEstimation1POPDEFECTRATEOutput>(body);
            });
        }

        public Task<TestEstimation1POPDEFECTRATESUMMARYOutput> TestEstimation1POPDEFECTRATESUMMARYAsync(TestEstimation1POPDEFECTRATESUMMARYInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<TestEstimation1POPDEFECTRATESUMMARYInput, TestEstimation1POPDEFECTRATESUMMARYOutput>(body);
            });
        }

        public Task<TestEstimation2POPDEFECTRATEOutput> TestEstimation2POPDEFECTRATEAsync(TestEstimation2POPDEFECTRATEInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<TestEstimation2POPDEFECTRATEInput, TestEstimation2POPDEFECTRATEOutput>(body);
            });
        }

        public Task<TestEstimation2POPDEFECTRATESUMMARYOutput> TestEstimation2POPDEFECTRATESUMMARYAsync(TestEstimation2POPDEFECTRATESUMMARYInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<TestEstimation2POPDEFECTRATESUMMARYInput, TestEstimation2POPDEFECTRATESUMMARYOutput>(body);
            });
        }

        /// <summary>
        /// If RunEngineMethod returns null for TwoGroupsAnalysisCorrlationAsync,
        /// TwoGroupsAnalysisCovarianceAsync or TwoGroupsAnalysisLinearRegressionAsync, the task
        /// still completes successfully with a null Result. Nothing here turns that into an error,
        /// so callers check the output themselves.
        /// </summary>
        public Task<TwoGroupsAnalysisCorrlationOutput> TwoGroupsAnalysisCorrlationAsync(TwoGroupsAnalysisCorrlationInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<TwoGroupsAnalysisCorrlationInput, TwoGroupsAnalysisCorrlationOutput>(body);
            });
        }

        public Task<TwoGroupsAnalysisCovarianceOutput> TwoGroupsAnalysisCovarianceAsync(TwoGroupsAnalysisCovarianceInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<TwoGroupsAnalysisCovarianceInput, TwoGroupsAnalysisCovarianceOutput>(body);
            });
        }

        public Task<TwoGroupsAnalysisLinearRegressionOutput> TwoGroupsAnalysisLinearRegressionAsync(TwoGroupsAnalysisLinearRegressionInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<TwoGroupsAnalysisLinearRegressionInput, TwoGroupsAnalysisLinearRegressionOutput>(body);
            });
        }

        /// <summary>
        /// RegressionLinearAsync, RegressionQuadraticAsync and RegressionMutipleLinearAsync have no
        /// link to TwoGroupsAnalysisLinearRegressionAsync at this level. Each passes its own model
        /// pair to RunEngineMethod separately.
        /// </summary>
        public Task<RegressionLinearOutput> RegressionLinearAsync(RegressionLinearInput body)
        {
            return Task.Factory.StartNew(() => {
                // The engine's output object is returned as the Result without mapping or
                // post-processing. What the caller receives is exactly what RunEngineMethod
                // produced.
                return EngineImportManager.RunEngineMethod<RegressionLinearInput, RegressionLinearOutput>(body);
            });
        }

        public Task<RegressionQuadraticOutput> RegressionQuadraticAsync(RegressionQuadraticInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<RegressionQuadraticInput, RegressionQuadraticOutput>(body);
            });
        }

        public Task<RegressionMutipleLinearOutput> RegressionMutipleLinearAsync(RegressionMutipleLinearInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<RegressionMutipleLinearInput, RegressionMutipleLinearOutput>(body);
            });
        }

        /// <summary>
        /// Nothing here catches or translates exceptions. The exception type seen by await is
        /// whatever RunEngineMethod threw, not a wrapper defined by this class.
        /// </summary>
        public Task<HistogramOutput> HistogramAsync(HistogramInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<HistogramInput, HistogramOutput>(body);
            });
        }

        /// <summary>
        /// No TaskCreationOptions.LongRunning hint is given, so a slow one-way analysis is queued
        /// like ordinary short work. It occupies a pool thread rather than a dedicated thread.
        /// </summary>
        public Task<AnovaOnewayOutput> AnovaOnewayAsync(AnovaOnewayInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<AnovaOnewayInput, AnovaOnewayOutput>(body);
            });
        }

        /// <summary>
        /// Standard, Forward and Backward are separate model pairs. The caller chooses among them
        /// by which method it invokes, since this class has no option or flag that switches between
        /// them.
        /// </summary>
        public Task<RegressionStepwiseStandardOutput> RegressionStepwiseStandardAsync(RegressionStepwiseStandardInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<RegressionStepwiseStandardInput, RegressionStepwiseStandardOutput>(body);
            });
        }

        public Task<RegressionStepwiseForwardOutput> RegressionStepwiseForwardAsync(RegressionStepwiseForwardInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<RegressionStepwiseForwardInput, RegressionStepwiseForwardOutput>(body);
            });
        }

        public Task<RegressionStepwiseBackwardOutput> RegressionStepwiseBackwardAsync(RegressionStepwiseBackwardInput body)
        {
            return Task.Factory.StartNew(() => {
                return EngineImportManager.RunEngineMethod<RegressionStepwiseBackwardInput, RegressionStepwiseBackwardOutput>(body);
            });
        }

        /// <summary>
        /// This entry point is built the same way as the others. A new operation is added by
        /// writing another method of this form with its own input and output types. Nothing else in
        /// the class needs to change, because there is no registration table or switch here.
        /// </summary>
        public Task<DOEAnalyzeExperimentOutput> DOEAnalyzeExperimentAsync(DOEAnalyzeExperimentInput body)
        {
            return Task.Factory.StartNew(() => {
                // If the returned task has already finished by the time it is awaited, the await
                // completes immediately. It then yields the stored output or rethrows the stored
                // exception.
                return EngineImportManager.RunEngineMethod<DOEAnalyzeExperimentInput, DOEAnalyzeExperimentOutput>(body);
            });
        }

    }

}
