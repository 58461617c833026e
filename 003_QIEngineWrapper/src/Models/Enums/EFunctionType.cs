/*
 * Assigns fixed integers 0 through 26 to the calculation families, from Box-Cox and basic
 * statistics through control charts, regression and designed experiments.
 */
namespace QIEngineWrapper.Models.Enums
{
    /// <summary>
    /// Function type numbers of the native entry point.
    /// </summary>
    public enum EFunctionType
    {
        /// <summary>
        /// Every member states its value, so reordering or inserting members leaves the existing
        /// numbers unchanged.
        /// </summary>
        NF_ETC = 0,
        NF_BOXCOX_TYPE = 1,
        NF_ATTRIBUTE_RNR_TYPE = 2,
        NF_BASIC_STATS_TYPE = 3,
        NF_DISTRIBUTION_TEST_TYPE = 4,
        NF_RANDOM_GENERATE_TYPE = 5,
        NF_CALCULATE_PROBABILITY_TYPE = 6,
        NF_GAGE_RNR_TYPE = 7,
        NF_GAGE_VARIATION_TYPE = 8,
        NF_PROCESS_CAPABILITY_NORMAL_TYPE = 9,
        NF_PROCESS_CAPABILITY_NONNORMAL_TYPE = 10,
        NF_PROCESS_CAPABILITY_BINOMIAL_TYPE = 11,
        NF_CONTROLCHART_XBARR_TYPE = 12,
        NF_CONTROLCHART_XBARS_TYPE = 13,
        NF_CONTROLCHART_XRM_TYPE = 14,
        NF_CONTROLCHART_NP_TYPE = 15,
        NF_CONTROLCHART_P_TYPE = 16,
        NF_CONTROLCHART_C_TYPE = 17,
        NF_CONTROLCHART_U_TYPE = 18,
        NF_SAMPLESIZE_TYPE = 19,
        NF_RELIABILIY_TYPE = 20,
        NF_TEST_ESTIMATION_TYPE = 21,
        NF_REGRESSION = 22,
        NF_HISTOGRAM_TYPE = 23,
        NF_ANOVA_ONEWAY_TYPE = 24,
        NF_REGRESSION_STEPWISE_TYPE = 25,
        /// <summary>
        /// A new member needs a number not yet used, with 27 next; a duplicate would make two names
        /// equal.
        /// </summary>
        NF_DOE_ANALYZE_EXPERIMENT_TYPE = 26,
    }
}
