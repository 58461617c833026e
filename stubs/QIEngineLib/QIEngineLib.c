/*
 * Stand-in for the maker's native engine libQIEngineLib.so, which cannot be had.
 * It exports the one entry point that EngineImportManager calls, reads the typed request as JSON,
 * computes the analysis with Debian's GSL and writes the reply as JSON with cJSON.
 * Reply codes: 0 success, 1 invalid parameter, 2 the request does not belong to the function
 * type, 3 the input is not a JSON object.
 */
#include <cjson/cJSON.h>
#include <gsl/gsl_cdf.h>
#include <gsl/gsl_errno.h>
#include <gsl/gsl_fit.h>
#include <gsl/gsl_histogram.h>
#include <gsl/gsl_multifit.h>
#include <gsl/gsl_randist.h>
#include <gsl/gsl_rng.h>
#include <gsl/gsl_sf_gamma.h>
#include <gsl/gsl_sort_double.h>
#include <gsl/gsl_statistics_double.h>
#include <math.h>
#include <setjmp.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

typedef struct Block
{
    struct Block *next;
    double data[];
} Block;

/* One call: its request, its reply, where a failed check jumps to, and what it allocated. */
typedef struct
{
    cJSON *in;
    cJSON *out;
    jmp_buf fail;
    Block *blocks;
} Ctx;

typedef struct
{
    double *p;
    int n;
} Vec;

/* d2 and d3 for subgroup sizes 2..10 */
static const double D2[] = { 1.128, 1.693, 2.059, 2.326, 2.534, 2.704, 2.847, 2.970, 3.078 };
static const double D3[] = { 0.853, 0.888, 0.880, 0.864, 0.848, 0.833, 0.820, 0.808, 0.797 };

static void need(Ctx *c, int condition)
{
    if (!condition)
    {
        longjmp(c->fail, 1);
    }
}

static void *take(Ctx *c, size_t bytes)
{
    Block *block = calloc(1, sizeof(Block) + bytes);
    need(c, block != NULL);
    block->next = c->blocks;
    c->blocks = block;
    return block->data;
}

static cJSON *item(Ctx *c, const char *key)
{
    cJSON *value = cJSON_GetObjectItemCaseSensitive(c->in, key);
    need(c, value != NULL);
    return value;
}

static double num(Ctx *c, const char *key)
{
    cJSON *value = item(c, key);
    need(c, cJSON_IsNumber(value));
    return value->valuedouble;
}

static Vec vec_of(Ctx *c, cJSON *array)
{
    Vec v = { NULL, cJSON_GetArraySize(array) };
    cJSON *element;
    int i = 0;
    need(c, cJSON_IsArray(array) && v.n > 0);
    v.p = take(c, v.n * sizeof(double));
    cJSON_ArrayForEach(element, array)
    {
        need(c, cJSON_IsNumber(element));
        v.p[i++] = element->valuedouble;
    }
    return v;
}

static Vec vec(Ctx *c, const char *key)
{
    return vec_of(c, item(c, key));
}

/* A list of lists, each of them not empty. */
static Vec *mat(Ctx *c, const char *key, int *count)
{
    cJSON *array = item(c, key), *row;
    Vec *rows;
    int i = 0;
    *count = cJSON_GetArraySize(array);
    need(c, cJSON_IsArray(array) && *count > 0);
    rows = take(c, *count * sizeof(Vec));
    cJSON_ArrayForEach(row, array)
    {
        rows[i++] = vec_of(c, row);
    }
    return rows;
}

/* Index of each string of a list of n, in order of first appearance; count gets how many differ. */
static int *labels(Ctx *c, const char *key, int n, int *count)
{
    cJSON *array = item(c, key), *element;
    int *index = take(c, n * sizeof(int)), i = 0, j;
    const char **seen = take(c, n * sizeof(char *));
    need(c, cJSON_IsArray(array) && cJSON_GetArraySize(array) == n);
    *count = 0;
    cJSON_ArrayForEach(element, array)
    {
        need(c, cJSON_IsString(element));
        for (j = 0; j < *count && strcmp(seen[j], element->valuestring) != 0; j++)
        {
        }
        if (j == *count)
        {
            seen[(*count)++] = element->valuestring;
        }
        index[i++] = j;
    }
    return index;
}

static void same(Ctx *c, Vec a, Vec b)
{
    need(c, a.n == b.n);
}

static void put(Ctx *c, const char *key, double value)
{
    need(c, isfinite(value));
    cJSON_AddNumberToObject(c->out, key, value);
}

static void putv(Ctx *c, const char *key, const double *values, int n)
{
    int i;
    for (i = 0; i < n; i++)
    {
        need(c, isfinite(values[i]));
    }
    cJSON_AddItemToObject(c->out, key, cJSON_CreateDoubleArray(values, n));
}

static double sq(double x)
{
    return x * x;
}

static double mean(Vec v)
{
    return gsl_stats_mean(v.p, 1, v.n);
}

static double sd(Vec v)
{
    return gsl_stats_sd(v.p, 1, v.n);
}

static double sum(Vec v)
{
    return mean(v) * v.n;
}

static double clip(double x)
{
    return x < 0 ? 0 : x;
}

/* Mean absolute difference of consecutive values. */
static double moving_range(const double *x, int n)
{
    double total = 0;
    int i;
    for (i = 1; i < n; i++)
    {
        total += fabs(x[i] - x[i - 1]);
    }
    return total / (n - 1);
}

static double two_sided_t(double t, double df)
{
    return 2 * gsl_cdf_tdist_Q(fabs(t), df);
}

/* 1. BoxCoxTransform */
static void boxcox(Ctx *c, int kind)
{
    Vec x = vec(c, "Data");
    double lambda = num(c, "Lambda");
    int i;
    for (i = 0; i < x.n; i++)
    {
        need(c, x.p[i] > 0);
        x.p[i] = lambda == 0 ? log(x.p[i]) : (pow(x.p[i], lambda) - 1) / lambda;
    }
    putv(c, "Data", x.p, x.n);
}

/* 2. AttributeRNR: kind 0 Known, 1 KnownSignal, 2 Unknown (agreement with the first appraiser) */
static void attribute_rnr(Ctx *c, int kind)
{
    int m, a, i, all = 0, ones = 0, zeros = 0;
    Vec *r = mat(c, "Ratings", &m);
    Vec ref = kind < 2 ? vec(c, "Reference") : r[0];
    double *first = take(c, m * sizeof(double)), *second = take(c, m * sizeof(double));
    for (a = 0; a < m; a++)
    {
        same(c, r[a], ref);
    }
    for (i = 0; i < ref.n; i++)
    {
        int every = 1;
        ones += ref.p[i] == 1;
        zeros += ref.p[i] == 0;
        for (a = 0; a < m; a++)
        {
            every &= r[a].p[i] == ref.p[i];
            first[a] += kind == 1 ? ref.p[i] == 1 && r[a].p[i] == 0 : r[a].p[i] == ref.p[i];
            second[a] += ref.p[i] == 0 && r[a].p[i] == 1;
        }
        all += every;
    }
    for (a = 0; a < m; a++)
    {
        first[a] = 100 * first[a] / (kind == 1 ? ones : ref.n);
        second[a] = 100 * second[a] / zeros;
    }
    if (kind == 1)
    {
        need(c, ones > 0 && zeros > 0);
        putv(c, "MissRate", first, m);
        putv(c, "FalseAlarmRate", second, m);
        return;
    }
    if (kind == 0)
    {
        putv(c, "Agreement", first, m);
    }
    put(c, "AllAgreement", 100.0 * all / ref.n);
}

/* 3. BasicStatistics */
static void basic_statistics(Ctx *c, int kind)
{
    Vec x = vec(c, "Data");
    gsl_sort(x.p, 1, x.n);
    put(c, "Count", x.n);
    put(c, "Mean", mean(x));
    put(c, "StdDev", sd(x));
    put(c, "Minimum", x.p[0]);
    put(c, "Median", gsl_stats_median_from_sorted_data(x.p, 1, x.n));
    put(c, "Maximum", x.p[x.n - 1]);
}

/* 4. DistributionTest: kind 0 Normal, 1 Lognormal (normal on ln x), 2 Exponential, 3 Weibull */
static double fitted_cdf(int kind, double x, double a, double b)
{
    return kind <= 1 ? gsl_cdf_gaussian_P(x - a, b) : kind == 2 ? gsl_cdf_exponential_P(x, a) : gsl_cdf_weibull_P(x, a, b);
}

static void distribution_test(Ctx *c, int kind)
{
    Vec x = vec(c, "Data");
    int n = x.n, i, step;
    double a, b = 0, a2 = 0, lo = 0.01, hi = 100, k, top, meanlog = 0, weighted, total;
    gsl_sort(x.p, 1, n);
    need(c, kind == 0 || x.p[0] > 0 || (kind == 2 && x.p[0] == 0));
    if (kind == 1)
    {
        for (i = 0; i < n; i++)
        {
            x.p[i] = log(x.p[i]);
        }
    }
    a = mean(x);
    b = sd(x);
    if (kind == 3)
    {
        /* shape k solves sum x^k ln x / sum x^k - 1/k - mean(ln x) = 0; x^k is taken relative to the largest x */
        top = x.p[n - 1];
        for (i = 0; i < n; i++)
        {
            meanlog += log(x.p[i]) / n;
        }
        for (step = 0; step < 200; step++)
        {
            k = (lo + hi) / 2;
            weighted = total = 0;
            for (i = 0; i < n; i++)
            {
                weighted += pow(x.p[i] / top, k) * log(x.p[i]);
                total += pow(x.p[i] / top, k);
            }
            if (weighted / total - 1 / k - meanlog > 0)
            {
                hi = k;
            }
            else
            {
                lo = k;
            }
        }
        b = (lo + hi) / 2;
        for (i = 0, total = 0; i < n; i++)
        {
            total += pow(x.p[i] / top, b);
        }
        a = top * pow(total / n, 1 / b);
    }
    for (i = 0; i < n; i++)
    {
        a2 += (2 * i + 1) * (log(fitted_cdf(kind, x.p[i], a, b)) + log(1 - fitted_cdf(kind, x.p[n - 1 - i], a, b)));
    }
    put(c, "AndersonDarling", -n - a2 / n);
}

/* 5. and 6. The seven distributions: 0 Normal, 1 Exponential, 2 Lognormal, 3 Weibull, 4 Uniform, 5 Triangular, 6 Gamma */
static const char *const parameter_names[7][3] = {
    { "Mean", "StdDev" }, { "Scale" }, { "Location", "Scale" }, { "Shape", "Scale" },
    { "Lower", "Upper" }, { "Lower", "Upper", "Mode" }, { "Shape", "Scale" }
};

static void parameters(Ctx *c, int distribution, double *q)
{
    int i;
    for (i = 0; i < 3 && parameter_names[distribution][i]; i++)
    {
        q[i] = num(c, parameter_names[distribution][i]);
    }
}

/* mode 0 pdf, 1 cdf, 2 inverse cdf; q: Lower, Upper, Mode */
static double triangular(int mode, double x, const double *q)
{
    double a = q[0], b = q[1], m = q[2];
    if (mode == 0)
    {
        return x < a || x > b ? 0 : x < m ? 2 * (x - a) / ((b - a) * (m - a)) : 2 * (b - x) / ((b - a) * (b - m));
    }
    if (mode == 1)
    {
        return x <= a ? 0 : x > b ? 1 : x <= m ? sq(x - a) / ((b - a) * (m - a)) : 1 - sq(b - x) / ((b - a) * (b - m));
    }
    return x < (m - a) / (b - a) ? a + sqrt(x * (b - a) * (m - a)) : b - sqrt((1 - x) * (b - a) * (b - m));
}

/* kind = distribution * 3 + mode */
static double probability(int kind, double x, const double *q)
{
    switch (kind)
    {
        case 0: return gsl_ran_gaussian_pdf(x - q[0], q[1]);
        case 1: return gsl_cdf_gaussian_P(x - q[0], q[1]);
        case 2: return q[0] + gsl_cdf_gaussian_Pinv(x, q[1]);
        case 3: return gsl_ran_exponential_pdf(x, q[0]);
        case 4: return gsl_cdf_exponential_P(x, q[0]);
        case 5: return gsl_cdf_exponential_Pinv(x, q[0]);
        case 6: return gsl_ran_lognormal_pdf(x, q[0], q[1]);
        case 7: return x <= 0 ? 0 : gsl_cdf_lognormal_P(x, q[0], q[1]);
        case 8: return gsl_cdf_lognormal_Pinv(x, q[0], q[1]);
        case 9: return gsl_ran_weibull_pdf(x, q[1], q[0]);
        case 10: return x <= 0 ? 0 : gsl_cdf_weibull_P(x, q[1], q[0]);
        case 11: return gsl_cdf_weibull_Pinv(x, q[1], q[0]);
        case 12: return gsl_ran_flat_pdf(x, q[0], q[1]);
        case 13: return gsl_cdf_flat_P(x, q[0], q[1]);
        case 14: return gsl_cdf_flat_Pinv(x, q[0], q[1]);
        case 15: case 16: case 17: return triangular(kind - 15, x, q);
        case 18: return gsl_ran_gamma_pdf(x, q[0], q[1]);
        case 19: return gsl_cdf_gamma_P(x, q[0], q[1]);
        default: return gsl_cdf_gamma_Pinv(x, q[0], q[1]);
    }
}

static double draw(gsl_rng *rng, int distribution, const double *q)
{
    switch (distribution)
    {
        case 0: return q[0] + gsl_ran_gaussian(rng, q[1]);
        case 1: return gsl_ran_exponential(rng, q[0]);
        case 2: return gsl_ran_lognormal(rng, q[0], q[1]);
        case 3: return gsl_ran_weibull(rng, q[1], q[0]);
        case 4: return gsl_ran_flat(rng, q[0], q[1]);
        case 5: return triangular(2, gsl_rng_uniform(rng), q);
        default: return gsl_ran_gamma(rng, q[0], q[1]);
    }
}

static void random_generate(Ctx *c, int kind)
{
    static unsigned long calls;
    struct timespec now;
    gsl_rng *rng;
    double q[3], *values;
    int count = (int)num(c, "Count"), i;
    need(c, count >= 1);
    parameters(c, kind, q);
    values = take(c, count * sizeof(double));
    clock_gettime(CLOCK_REALTIME, &now);
    rng = gsl_rng_alloc(gsl_rng_mt19937);
    need(c, rng != NULL);
    gsl_rng_set(rng, (unsigned long)now.tv_sec * 1000000007UL + now.tv_nsec + __atomic_add_fetch(&calls, 1, __ATOMIC_RELAXED));
    for (i = 0; i < count; i++)
    {
        values[i] = draw(rng, kind, q);
    }
    gsl_rng_free(rng);
    putv(c, "Data", values, count);
}

static void calculate_probability(Ctx *c, int kind)
{
    double q[3], x;
    int inverse = kind % 3 == 2;
    parameters(c, kind / 3, q);
    x = num(c, inverse ? "Probability" : "X");
    need(c, !inverse || (x >= 0 && x <= 1));
    put(c, "Value", probability(kind, x, q));
}

/* 7. GageRNR: kind 0 XbarR, 1 AnovaCrossed, 2 AnovaNested; cells are (operator, part) pairs */
static void gage_rnr(Ctx *c, int kind)
{
    Vec y = vec(c, "Measurements");
    int o, parts, i, j, k, r = 0, p = 0, present;
    int *op = labels(c, "Operators", y.n, &o), *pt = labels(c, "Parts", y.n, &parts);
    double *cell = take(c, o * parts * sizeof(double)), *count = take(c, o * parts * sizeof(double));
    double *lo = take(c, o * parts * sizeof(double)), *hi = take(c, o * parts * sizeof(double));
    double *om = take(c, o * sizeof(double)), *pm = take(c, parts * sizeof(double));
    double g = mean(y), sse = 0, sso = 0, ssp = 0, sspo = 0, e, vo, vp, vpo = 0, msp, mspo, rep, repro, ptp;
    for (i = 0; i < y.n; i++)
    {
        k = op[i] * parts + pt[i];
        lo[k] = count[k] == 0 || y.p[i] < lo[k] ? y.p[i] : lo[k];
        hi[k] = count[k] == 0 || y.p[i] > hi[k] ? y.p[i] : hi[k];
        cell[k] += y.p[i];
        count[k]++;
    }
    for (i = 0; i < o; i++)
    {
        for (j = 0, present = 0; j < parts; j++)
        {
            k = i * parts + j;
            if (count[k] > 0)
            {
                r = r == 0 ? count[k] : r;
                need(c, count[k] == r);
                cell[k] /= r;
                om[i] += cell[k];
                pm[j] += cell[k] / o;
                present++;
            }
        }
        p = i == 0 ? present : p;
        need(c, present == p);
        om[i] /= p;
    }
    need(c, r >= 2 && (kind == 2 || p == parts));
    for (i = 0; i < y.n; i++)
    {
        sse += sq(y.p[i] - cell[op[i] * parts + pt[i]]);
    }
    for (i = 0; i < o; i++)
    {
        sso += p * r * sq(om[i] - g);
        for (j = 0; j < parts; j++)
        {
            k = i * parts + j;
            if (count[k] > 0)
            {
                sspo += r * sq(kind == 2 ? cell[k] - om[i] : cell[k] - pm[j] - om[i] + g);
            }
        }
    }
    for (j = 0; j < parts; j++)
    {
        ssp += o * r * sq(pm[j] - g);
    }
    e = sse / (o * p * (r - 1));
    if (kind == 0)
    {
        need(c, r <= 10 && o >= 2 && o <= 10 && p <= 10 && p >= 2);
        for (k = 0, rep = 0; k < o * p; k++)
        {
            rep += (hi[k] - lo[k]) / (o * p);
        }
        rep /= D2[r - 2];
        repro = (gsl_stats_max(om, 1, o) - gsl_stats_min(om, 1, o)) / D2[o - 2];
        ptp = (gsl_stats_max(pm, 1, p) - gsl_stats_min(pm, 1, p)) / D2[p - 2];
    }
    else if (kind == 1)
    {
        mspo = sspo / ((p - 1) * (o - 1));
        vpo = clip((mspo - e) / r);
        vo = clip((sso / (o - 1) - mspo) / (p * r));
        vp = clip((ssp / (p - 1) - mspo) / (o * r));
        rep = sqrt(e);
        repro = sqrt(vo + vpo);
        ptp = sqrt(vp);
    }
    else
    {
        msp = sspo / (o * (p - 1));
        vp = clip((msp - e) / r);
        vo = clip((sso / (o - 1) - msp) / (p * r));
        rep = sqrt(e);
        repro = sqrt(vo);
        ptp = sqrt(vp);
    }
    put(c, "Repeatability", rep);
    put(c, "Reproducibility", repro);
    put(c, "GageRNR", hypot(rep, repro));
    put(c, "PartToPart", ptp);
    put(c, "TotalVariation", hypot(hypot(rep, repro), ptp));
    put(c, "PercentGageRNR", 100 * hypot(rep, repro) / hypot(hypot(rep, repro), ptp));
}

/* 8. GageVariation: kind 0 Bias, 1 Repeatability, 2 Reproducibility, 3 Linearity, 4 Range */
static void gage_variation(Ctx *c, int kind)
{
    Vec x = vec(c, kind == 4 ? "Data1" : "Data"), other;
    int o, i, *op;
    double *means, *counts, intercept, slope, c00, c01, c11, ssr;
    if (kind == 0)
    {
        double bias = mean(x) - num(c, "Reference");
        put(c, "Bias", bias);
        put(c, "PValue", two_sided_t(bias / (sd(x) / sqrt(x.n)), x.n - 1));
    }
    else if (kind == 1)
    {
        put(c, "Repeatability", sd(x));
    }
    else if (kind == 2)
    {
        op = labels(c, "Operators", x.n, &o);
        need(c, o >= 2);
        means = take(c, o * sizeof(double));
        counts = take(c, o * sizeof(double));
        for (i = 0; i < x.n; i++)
        {
            means[op[i]] += x.p[i];
            counts[op[i]]++;
        }
        for (i = 0; i < o; i++)
        {
            means[i] /= counts[i];
        }
        put(c, "Reproducibility", gsl_stats_sd(means, 1, o));
    }
    else
    {
        other = vec(c, kind == 3 ? "References" : "Data2");
        same(c, x, other);
        for (i = 0; i < x.n; i++)
        {
            x.p[i] = kind == 3 ? x.p[i] - other.p[i] : fabs(x.p[i] - other.p[i]);
        }
        if (kind == 4)
        {
            put(c, "GageRNR", mean(x) / D2[0]);
            return;
        }
        gsl_fit_linear(other.p, 1, x.p, 1, x.n, &intercept, &slope, &c00, &c01, &c11, &ssr);
        put(c, "Slope", slope);
        put(c, "Intercept", intercept);
    }
}

/* 9. ProcessCapability: kind 0 Normal, 1 Nonnormal, 2 Binomial */
static void process_capability(Ctx *c, int kind)
{
    Vec x, sizes;
    double lsl, usl, m, within, overall, low, mid, up, pbar;
    if (kind == 2)
    {
        x = vec(c, "Defectives");
        sizes = vec(c, "SampleSizes");
        same(c, x, sizes);
        pbar = sum(x) / sum(sizes);
        put(c, "PercentDefective", 100 * pbar);
        put(c, "PPM", 1e6 * pbar);
        put(c, "ProcessZ", gsl_cdf_ugaussian_Pinv(1 - pbar));
        return;
    }
    x = vec(c, "Data");
    lsl = num(c, "LSL");
    usl = num(c, "USL");
    if (kind == 0)
    {
        need(c, x.n >= 2 && usl > lsl);
        m = mean(x);
        within = moving_range(x.p, x.n) / D2[0];
        overall = sd(x);
        put(c, "Cp", (usl - lsl) / (6 * within));
        put(c, "Cpk", fmin(usl - m, m - lsl) / (3 * within));
        put(c, "Pp", (usl - lsl) / (6 * overall));
        put(c, "Ppk", fmin(usl - m, m - lsl) / (3 * overall));
        return;
    }
    gsl_sort(x.p, 1, x.n);
    low = gsl_stats_quantile_from_sorted_data(x.p, 1, x.n, 0.00135);
    mid = gsl_stats_quantile_from_sorted_data(x.p, 1, x.n, 0.5);
    up = gsl_stats_quantile_from_sorted_data(x.p, 1, x.n, 0.99865);
    put(c, "Pp", (usl - lsl) / (up - low));
    put(c, "Ppk", fmin((usl - mid) / (up - mid), (mid - lsl) / (mid - low)));
}

/* 10. ControlChart: kind 0 XbarR, 1 XbarS, 2 XRm, 3 NP, 4 P, 5 LaneyP, 6 C, 7 U, 8 LaneyU */
static void control_chart(Ctx *c, int kind)
{
    static const char *const spread_names[2][3] = { { "RCL", "RUCL", "RLCL" }, { "SCL", "SUCL", "SLCL" } };
    Vec x = vec(c, kind <= 2 ? "Data" : kind <= 5 ? "Defectives" : "Defects"), sizes;
    double centre, spread = 0, width, lower, upper, c4, lo, hi, *sigma, *z, *ucl, *lcl, scale = 1;
    int n, k, i;
    if (kind <= 1)
    {
        n = (int)num(c, "SubgroupSize");
        need(c, n >= 2 && (kind == 1 || n <= 10) && x.n % n == 0);
        k = x.n / n;
        for (i = 0; i < k; i++)
        {
            gsl_stats_minmax(&lo, &hi, x.p + i * n, 1, n);
            spread += (kind == 0 ? hi - lo : gsl_stats_sd(x.p + i * n, 1, n)) / k;
        }
        if (kind == 0)
        {
            width = 3 / (D2[n - 2] * sqrt(n));
            lower = fmax(0, 1 - 3 * D3[n - 2] / D2[n - 2]);
            upper = 1 + 3 * D3[n - 2] / D2[n - 2];
        }
        else
        {
            c4 = sqrt(2.0 / (n - 1)) * exp(gsl_sf_lngamma(n / 2.0) - gsl_sf_lngamma((n - 1) / 2.0));
            width = 3 / (c4 * sqrt(n));
            lower = fmax(0, 1 - 3 * sqrt(1 - c4 * c4) / c4);
            upper = 1 + 3 * sqrt(1 - c4 * c4) / c4;
        }
        centre = mean(x);
        put(c, "XbarCL", centre);
        put(c, "XbarUCL", centre + width * spread);
        put(c, "XbarLCL", centre - width * spread);
        put(c, spread_names[kind][0], spread);
        put(c, spread_names[kind][1], upper * spread);
        put(c, spread_names[kind][2], lower * spread);
    }
    else if (kind == 2)
    {
        spread = moving_range(x.p, x.n);
        centre = mean(x);
        put(c, "XCL", centre);
        put(c, "XUCL", centre + 3 * spread / D2[0]);
        put(c, "XLCL", centre - 3 * spread / D2[0]);
        put(c, "MRCL", spread);
        put(c, "MRUCL", (1 + 3 * D3[0] / D2[0]) * spread);
        put(c, "MRLCL", 0);
    }
    else if (kind == 3 || kind == 6)
    {
        n = kind == 3 ? (int)num(c, "SampleSize") : 1;
        centre = sum(x) / x.n;
        width = 3 * sqrt(kind == 3 ? centre * (1 - centre / n) : centre);
        put(c, "CL", centre);
        put(c, "UCL", centre + width);
        put(c, "LCL", fmax(0, centre - width));
    }
    else
    {
        sizes = vec(c, "SampleSizes");
        same(c, x, sizes);
        k = x.n;
        sigma = take(c, k * sizeof(double));
        z = take(c, k * sizeof(double));
        ucl = take(c, k * sizeof(double));
        lcl = take(c, k * sizeof(double));
        centre = sum(x) / sum(sizes);
        for (i = 0; i < k; i++)
        {
            sigma[i] = sqrt((kind <= 5 ? centre * (1 - centre) : centre) / sizes.p[i]);
            z[i] = (x.p[i] / sizes.p[i] - centre) / sigma[i];
        }
        if (kind == 5 || kind == 8)
        {
            scale = moving_range(z, k) / D2[0];
        }
        for (i = 0; i < k; i++)
        {
            ucl[i] = centre + 3 * sigma[i] * scale;
            lcl[i] = fmax(0, centre - 3 * sigma[i] * scale);
        }
        put(c, "CL", centre);
        putv(c, "UCL", ucl, k);
        putv(c, "LCL", lcl, k);
    }
}

/* 11. SampleSize: kind 0 Z, 1 T, 2 P1, 3 P2, 4 R */
static void sample_size(Ctx *c, int kind)
{
    double alpha = num(c, "Alpha"), power = num(c, "Power"), size, ratio, p1, p2, pbar;
    double za = gsl_cdf_ugaussian_Pinv(1 - alpha / 2), zb = gsl_cdf_ugaussian_Pinv(power);
    int n;
    if (kind <= 1)
    {
        ratio = num(c, "StdDev") / num(c, "Difference");
        size = sq((za + zb) * ratio);
        for (n = 2; kind == 1 && n <= 1000000; n++)
        {
            size = n;
            if (n >= sq((gsl_cdf_tdist_Pinv(1 - alpha / 2, n - 1) + gsl_cdf_tdist_Pinv(power, n - 1)) * ratio))
            {
                break;
            }
        }
        need(c, kind == 0 || n <= 1000000);
    }
    else if (kind <= 3)
    {
        p1 = num(c, kind == 2 ? "P0" : "P1");
        p2 = num(c, kind == 2 ? "P1" : "P2");
        pbar = (p1 + p2) / 2;
        size = kind == 2 ? sq((za * sqrt(p1 * (1 - p1)) + zb * sqrt(p2 * (1 - p2))) / (p2 - p1))
                         : sq((za * sqrt(2 * pbar * (1 - pbar)) + zb * sqrt(p1 * (1 - p1) + p2 * (1 - p2))) / (p1 - p2));
    }
    else
    {
        size = sq((za + zb) / atanh(num(c, "R"))) + 3;
    }
    put(c, "SampleSize", ceil(size));
}

/* 12. Reliability, exponential life: kind 0 Total, 1 Type1, 2 Type2 */
static void reliability(Ctx *c, int kind)
{
    Vec t = vec(c, "Data");
    double total = sum(t), size;
    if (kind > 0)
    {
        size = num(c, "SampleSize");
        need(c, kind == 1 || size >= t.n);
        total += (size - t.n) * (kind == 1 ? num(c, "TestTime") : gsl_stats_max(t.p, 1, t.n));
    }
    put(c, "MTBF", total / t.n);
    put(c, "FailureRate", t.n / total);
}

/* 13. TestEstimation: kind = test * 8 + how a raw request reduces to its summary */
enum { MEAN1, PAIRED, MEAN2, VAR1, VAR2, NONC1, NONC2, PROP1, PROP2, DEF1, DEF2, RATE1, RATE2 };
enum { SUMMARY, ONE, TWO, DIFFERENCE, RATE_ONE, RATE_TWO };

/* Adds one raw sample's summary to the request: N (the count, or the sum of the sizes), Count (the sum), Mean, StdDev. */
static void summarise(Ctx *c, Vec x, const char *sizes, const char *suffix)
{
    char key[16];
    Vec units;
    double n = x.n;
    if (sizes)
    {
        units = vec(c, sizes);
        same(c, x, units);
        n = sum(units);
    }
    snprintf(key, sizeof key, "N%s", suffix);
    cJSON_AddNumberToObject(c->in, key, n);
    snprintf(key, sizeof key, "Count%s", suffix);
    cJSON_AddNumberToObject(c->in, key, sum(x));
    snprintf(key, sizeof key, "Mean%s", suffix);
    cJSON_AddNumberToObject(c->in, key, mean(x));
    snprintf(key, sizeof key, "StdDev%s", suffix);
    cJSON_AddNumberToObject(c->in, key, sd(x));
}

/* Two-sided exact p from the lower and upper tail probabilities of the observed count. */
static double exact(double lower, double upper)
{
    return fmin(1, 2 * fmin(lower, upper));
}

static double binomial_p(Ctx *c, double k, double p, double n)
{
    need(c, k >= 0 && k <= n);
    return exact(gsl_cdf_binomial_P(k, p, n), k == 0 ? 1 : gsl_cdf_binomial_Q(k - 1, p, n));
}

/* Fisher's exact test of c1 of n1 against c2 of n2. */
static double fisher(Ctx *c, double c1, double n1, double c2, double n2)
{
    double total = 0, observed;
    int k;
    need(c, c1 >= 0 && c2 >= 0 && c1 <= n1 && c2 <= n2);
    observed = gsl_ran_hypergeometric_pdf(c1, c1 + c2, n1 + n2 - c1 - c2, n1);
    for (k = (int)fmax(0, n1 - (n1 + n2 - c1 - c2)); k <= fmin(c1 + c2, n1); k++)
    {
        double p = gsl_ran_hypergeometric_pdf(k, c1 + c2, n1 + n2 - c1 - c2, n1);
        total += p <= observed * (1 + 1e-7) ? p : 0;
    }
    return fmin(1, total);
}

static void test_estimation(Ctx *c, int kind)
{
    int test = kind / 8, reduce = kind % 8, i;
    double n, n1, n2, c1, c2, estimate, p, v1, v2, z, pool;
    Vec a, b;
    if (reduce == ONE || reduce == RATE_ONE)
    {
        summarise(c, vec(c, "Data"), reduce == RATE_ONE ? "Sizes" : NULL, "");
    }
    else if (reduce == TWO || reduce == RATE_TWO)
    {
        summarise(c, vec(c, "Data1"), reduce == RATE_TWO ? "Sizes1" : NULL, "1");
        summarise(c, vec(c, "Data2"), reduce == RATE_TWO ? "Sizes2" : NULL, "2");
    }
    else if (reduce == DIFFERENCE)
    {
        a = vec(c, "Data1");
        b = vec(c, "Data2");
        same(c, a, b);
        for (i = 0; i < a.n; i++)
        {
            a.p[i] -= b.p[i];
        }
        summarise(c, a, NULL, "");
    }
    if (test == MEAN2 || test == VAR2)
    {
        n1 = num(c, "N1");
        n2 = num(c, "N2");
        v1 = sq(num(c, "StdDev1"));
        v2 = sq(num(c, "StdDev2"));
        if (test == MEAN2)
        {
            estimate = num(c, "Mean1") - num(c, "Mean2");
            p = two_sided_t(estimate / sqrt(v1 / n1 + v2 / n2), sq(v1 / n1 + v2 / n2) / (sq(v1 / n1) / (n1 - 1) + sq(v2 / n2) / (n2 - 1)));
        }
        else
        {
            estimate = v1 / v2;
            p = 2 * fmin(gsl_cdf_fdist_P(estimate, n1 - 1, n2 - 1), gsl_cdf_fdist_Q(estimate, n1 - 1, n2 - 1));
        }
    }
    else if (test == NONC2 || test == PROP2 || test == DEF2 || test == RATE2)
    {
        n1 = num(c, "N1");
        n2 = num(c, "N2");
        c1 = num(c, "Count1");
        c2 = num(c, "Count2");
        estimate = c1 / n1 - c2 / n2;
        pool = (c1 + c2) / (n1 + n2);
        z = estimate / sqrt((test == PROP2 ? pool * (1 - pool) : pool) * (1 / n1 + 1 / n2));
        p = test == NONC2 ? fisher(c, c1, n1, c2, n2) : test == DEF2 ? binomial_p(c, c1, n1 / (n1 + n2), c1 + c2) : 2 * gsl_cdf_ugaussian_Q(fabs(z));
    }
    else if (test <= VAR1)
    {
        n = num(c, "N");
        estimate = test == VAR1 ? sq(num(c, "StdDev")) : num(c, "Mean");
        if (test == VAR1)
        {
            z = (n - 1) * estimate / num(c, "Variance0");
            p = 2 * fmin(gsl_cdf_chisq_P(z, n - 1), gsl_cdf_chisq_Q(z, n - 1));
        }
        else
        {
            p = two_sided_t((estimate - (test == MEAN1 ? num(c, "Mean0") : 0)) / (num(c, "StdDev") / sqrt(n)), n - 1);
        }
    }
    else
    {
        n = num(c, "N");
        c1 = num(c, "Count");
        estimate = c1 / n;
        if (test == NONC1)
        {
            p = binomial_p(c, c1, num(c, "P0"), n);
        }
        else if (test == DEF1)
        {
            z = n * num(c, "Mean0");
            need(c, c1 >= 0);
            p = exact(gsl_cdf_poisson_P(c1, z), c1 == 0 ? 1 : gsl_cdf_poisson_Q(c1 - 1, z));
        }
        else
        {
            pool = num(c, test == PROP1 ? "P0" : "Rate0");
            p = 2 * gsl_cdf_ugaussian_Q(fabs((estimate - pool) / sqrt((test == PROP1 ? pool * (1 - pool) : pool) / n)));
        }
    }
    put(c, "Estimate", estimate);
    put(c, "PValue", p);
}

/* 14. TwoGroupsAnalysis: kind 0 Corrlation, 1 Covariance, 2 LinearRegression */
static void two_groups(Ctx *c, int kind)
{
    Vec a = vec(c, "Data1"), b = vec(c, "Data2");
    double r, intercept, slope, c00, c01, c11, ssr;
    same(c, a, b);
    if (kind == 0)
    {
        r = gsl_stats_correlation(a.p, 1, b.p, 1, a.n);
        put(c, "Correlation", r);
        put(c, "PValue", two_sided_t(r * sqrt((a.n - 2) / (1 - r * r)), a.n - 2));
    }
    else if (kind == 1)
    {
        put(c, "Covariance", gsl_stats_covariance(a.p, 1, b.p, 1, a.n));
    }
    else
    {
        gsl_fit_linear(a.p, 1, b.p, 1, a.n, &intercept, &slope, &c00, &c01, &c11, &ssr);
        put(c, "Intercept", intercept);
        put(c, "Slope", slope);
        put(c, "RSquared", 1 - ssr / gsl_stats_tss(b.p, 1, b.n));
    }
}

/* Least squares of y on an intercept and the k chosen columns of x; returns the residual sum of squares. */
static double fit(Ctx *c, const Vec *x, const int *chosen, int k, Vec y, double *coefficients)
{
    gsl_matrix *design, *covariance;
    gsl_vector *response, *b;
    gsl_multifit_linear_workspace *work;
    double sse;
    int i, j;
    need(c, y.n > k + 1);
    design = gsl_matrix_alloc(y.n, k + 1);
    covariance = gsl_matrix_alloc(k + 1, k + 1);
    response = gsl_vector_alloc(y.n);
    b = gsl_vector_alloc(k + 1);
    work = gsl_multifit_linear_alloc(y.n, k + 1);
    for (i = 0; i < y.n; i++)
    {
        gsl_matrix_set(design, i, 0, 1);
        for (j = 0; j < k; j++)
        {
            gsl_matrix_set(design, i, j + 1, x[chosen[j]].p[i]);
        }
        gsl_vector_set(response, i, y.p[i]);
    }
    gsl_multifit_linear(design, response, b, covariance, &sse, work);
    for (j = 0; coefficients && j <= k; j++)
    {
        coefficients[j] = gsl_vector_get(b, j);
    }
    gsl_multifit_linear_free(work);
    gsl_vector_free(b);
    gsl_vector_free(response);
    gsl_matrix_free(covariance);
    gsl_matrix_free(design);
    return sse;
}

/* Columns of the predictors, each as long as y. */
static Vec *predictors(Ctx *c, Vec y, int *m)
{
    Vec *x = mat(c, "X", m);
    int j;
    for (j = 0; j < *m; j++)
    {
        same(c, x[j], y);
    }
    return x;
}

static void put_fit(Ctx *c, const Vec *x, const int *chosen, int k, Vec y)
{
    double *b = take(c, (k + 1) * sizeof(double));
    double sse = fit(c, x, chosen, k, y, b);
    putv(c, "Coefficients", b, k + 1);
    put(c, "RSquared", 1 - sse / gsl_stats_tss(y.p, 1, y.n));
}

/* 15. Regression: kind 0 Linear, 1 Quadratic, 2 MutipleLinear */
static void regression(Ctx *c, int kind)
{
    Vec y = vec(c, "Y"), *x;
    int m = kind + 1, i, *chosen;
    if (kind == 2)
    {
        x = predictors(c, y, &m);
    }
    else
    {
        x = take(c, 2 * sizeof(Vec));
        x[0] = x[1] = vec(c, "X");
        same(c, x[0], y);
        x[1].p = take(c, y.n * sizeof(double));
        for (i = 0; i < y.n; i++)
        {
            x[1].p[i] = sq(x[0].p[i]);
        }
    }
    chosen = take(c, m * sizeof(int));
    for (i = 0; i < m; i++)
    {
        chosen[i] = i;
    }
    put_fit(c, x, chosen, m, y);
}

/* 16. Histogram */
static void histogram(Ctx *c, int kind)
{
    Vec x = vec(c, "Data");
    int bins = (int)num(c, "BinCount"), i;
    double lo, hi, *edges, *counts;
    gsl_histogram *h;
    gsl_stats_minmax(&lo, &hi, x.p, 1, x.n);
    need(c, bins >= 1 && hi > lo);
    edges = take(c, (bins + 1) * sizeof(double));
    counts = take(c, bins * sizeof(double));
    h = gsl_histogram_alloc(bins);
    need(c, h != NULL);
    gsl_histogram_set_ranges_uniform(h, lo, hi);
    for (i = 0; i < x.n; i++)
    {
        if (gsl_histogram_increment(h, x.p[i]) != GSL_SUCCESS)
        {
            h->bin[bins - 1]++;
        }
    }
    memcpy(edges, h->range, (bins + 1) * sizeof(double));
    memcpy(counts, h->bin, bins * sizeof(double));
    gsl_histogram_free(h);
    putv(c, "Edges", edges, bins + 1);
    putv(c, "Counts", counts, bins);
}

/* 17. AnovaOneway */
static void anova_oneway(Ctx *c, int kind)
{
    int k, i, j, total = 0;
    Vec *groups = mat(c, "Groups", &k);
    double grand = 0, between = 0, within = 0, f, m;
    for (i = 0; i < k; i++)
    {
        grand += sum(groups[i]);
        total += groups[i].n;
    }
    grand /= total;
    for (i = 0; i < k; i++)
    {
        m = mean(groups[i]);
        between += groups[i].n * sq(m - grand);
        for (j = 0; j < groups[i].n; j++)
        {
            within += sq(groups[i].p[j] - m);
        }
    }
    f = (between / (k - 1)) / (within / (total - k));
    put(c, "F", f);
    put(c, "PValue", gsl_cdf_fdist_Q(f, k - 1, total - k));
}

/* 18. RegressionStepwise: kind 0 Standard, 1 Forward, 2 Backward */
typedef struct
{
    Vec *x;
    Vec y;
    int m;
    char *in;
} Search;

/* p-value of the partial F test of predictor j in the model made of the chosen ones and j. */
static double partial_p(Ctx *c, Search *s, int j)
{
    int *with = take(c, (s->m + 1) * sizeof(int)), *without = take(c, (s->m + 1) * sizeof(int));
    int k = 0, kept = 0, i, df;
    double sse, reduced;
    for (i = 0; i < s->m; i++)
    {
        if (s->in[i] || i == j)
        {
            with[k++] = i;
            if (i != j)
            {
                without[kept++] = i;
            }
        }
    }
    sse = fit(c, s->x, with, k, s->y, NULL);
    reduced = fit(c, s->x, without, kept, s->y, NULL);
    df = s->y.n - k - 1;
    return gsl_cdf_fdist_Q((reduced - sse) / (sse / df), 1, df);
}

/* Adds the candidate with the least p (adding) or removes the member with the largest p; says whether the model changed. */
static int step(Ctx *c, Search *s, int adding, double alpha)
{
    int j, best = -1;
    double p, best_p = alpha;
    for (j = 0; j < s->m; j++)
    {
        if (s->in[j] != adding)
        {
            p = partial_p(c, s, j);
            if (adding ? p < best_p : p > best_p)
            {
                best = j;
                best_p = p;
            }
        }
    }
    if (best >= 0)
    {
        s->in[best] = adding;
    }
    return best >= 0;
}

static void regression_stepwise(Ctx *c, int kind)
{
    Search s;
    double enter = num(c, "AlphaEnter"), remove = num(c, "AlphaRemove"), *selected;
    int j, k = 0, steps, *chosen;
    s.y = vec(c, "Y");
    s.x = predictors(c, s.y, &s.m);
    s.in = take(c, s.m);
    memset(s.in, kind == 2, s.m);
    if (kind == 2)
    {
        while (step(c, &s, 0, remove))
        {
        }
    }
    for (steps = 0; kind < 2 && steps < 100 && step(c, &s, 1, enter); steps++)
    {
        if (kind == 0)
        {
            step(c, &s, 0, remove);
        }
    }
    chosen = take(c, (s.m + 1) * sizeof(int));
    selected = take(c, (s.m + 1) * sizeof(double));
    for (j = 0; j < s.m; j++)
    {
        if (s.in[j])
        {
            selected[k] = j;
            chosen[k++] = j;
        }
    }
    putv(c, "Selected", selected, k);
    put_fit(c, s.x, chosen, k, s.y);
}

/* 19. DOEAnalyzeExperiment: factors coded -1/+1 */
static void doe_analyze(Ctx *c, int kind)
{
    Vec y = vec(c, "Response");
    int m, i, j;
    Vec *factors = mat(c, "Factors", &m);
    double *effects = take(c, m * sizeof(double));
    for (j = 0; j < m; j++)
    {
        double high = 0, low = 0, highs = 0, lows = 0;
        same(c, factors[j], y);
        for (i = 0; i < y.n; i++)
        {
            if (factors[j].p[i] > 0)
            {
                high += y.p[i];
                highs++;
            }
            else
            {
                low += y.p[i];
                lows++;
            }
        }
        effects[j] = high / highs - low / lows;
    }
    putv(c, "Effects", effects, m);
}

typedef void (*Handler)(Ctx *c, int kind);

/* Every request class with the function type that EngineImportManager registers it under. */
static const struct
{
    const char *name;
    int type;
    Handler run;
    int kind;
} requests[] = {
    { "BoxCoxTransformInput", 1, boxcox, 0 },
    { "AttributeRNRKnownInput", 2, attribute_rnr, 0 },
    { "AttributeRNRKnownSignalInput", 2, attribute_rnr, 1 },
    { "AttributeRNRUnknownInput", 2, attribute_rnr, 2 },
    { "BasicStatisticsInput", 3, basic_statistics, 0 },
    { "DistributionTestNormalInput", 4, distribution_test, 0 },
    { "DistributionTestLognormalInput", 4, distribution_test, 1 },
    { "DistributionTestExponentialInput", 4, distribution_test, 2 },
    { "DistributionTestWeibullInput", 4, distribution_test, 3 },
    { "RandomGenerateNormalInput", 5, random_generate, 0 },
    { "RandomGenerateExponentialInput", 5, random_generate, 1 },
    { "RandomGenerateLognormalInput", 5, random_generate, 2 },
    { "RandomGenerateWeibullInput", 5, random_generate, 3 },
    { "RandomGenerateUniformInput", 5, random_generate, 4 },
    { "RandomGenerateTriangularInput", 5, random_generate, 5 },
    { "RandomGenerateGammaInput", 5, random_generate, 6 },
    { "CalculateProbabilityNormalPDFInput", 6, calculate_probability, 0 },
    { "CalculateProbabilityNormalCDFInput", 6, calculate_probability, 1 },
    { "CalculateProbabilityNormalInverseCDFInput", 6, calculate_probability, 2 },
    { "CalculateProbabilityExponentialPDFInput", 6, calculate_probability, 3 },
    { "CalculateProbabilityExponentialCDFInput", 6, calculate_probability, 4 },
    { "CalculateProbabilityExponentialInverseCDFInput", 6, calculate_probability, 5 },
    { "CalculateProbabilityLognormalPDFInput", 6, calculate_probability, 6 },
    { "CalculateProbabilityLognormalCDFInput", 6, calculate_probability, 7 },
    { "CalculateProbabilityLognormalInverseCDFInput", 6, calculate_probability, 8 },
    { "CalculateProbabilityWeibullPDFInput", 6, calculate_probability, 9 },
    { "CalculateProbabilityWeibullCDFInput", 6, calculate_probability, 10 },
    { "CalculateProbabilityWeibullInverseCDFInput", 6, calculate_probability, 11 },
    { "CalculateProbabilityUniformPDFInput", 6, calculate_probability, 12 },
    { "CalculateProbabilityUniformCDFInput", 6, calculate_probability, 13 },
    { "CalculateProbabilityUniformInverseCDFInput", 6, calculate_probability, 14 },
    { "CalculateProbabilityTriangularPDFInput", 6, calculate_probability, 15 },
    { "CalculateProbabilityTriangularCDFInput", 6, calculate_probability, 16 },
    { "CalculateProbabilityTriangularInverseCDFInput", 6, calculate_probability, 17 },
    { "CalculateProbabilityGammaPDFInput", 6, calculate_probability, 18 },
    { "CalculateProbabilityGammaCDFInput", 6, calculate_probability, 19 },
    { "CalculateProbabilityGammaInverseCDFInput", 6, calculate_probability, 20 },
    { "GageRNRXbarRInput", 7, gage_rnr, 0 },
    { "GageRNRAnovaCrossedInput", 7, gage_rnr, 1 },
    { "GageRNRAnovaNestedInput", 7, gage_rnr, 2 },
    { "GageVariationBiasInput", 8, gage_variation, 0 },
    { "GageVariationRepeatabilityInput", 8, gage_variation, 1 },
    { "GageVariationReproducibilityInput", 8, gage_variation, 2 },
    { "GageVariationLinearityInput", 8, gage_variation, 3 },
    { "GageVariationRangeInput", 8, gage_variation, 4 },
    { "ProcessCapabilityNormalInput", 9, process_capability, 0 },
    { "ProcessCapabilityNonnormalInput", 10, process_capability, 1 },
    { "ProcessCapabilityBinomialInput", 11, process_capability, 2 },
    { "ControlChartXbarRInput", 12, control_chart, 0 },
    { "ControlChartXbarSInput", 13, control_chart, 1 },
    { "ControlChartXRmInput", 14, control_chart, 2 },
    { "ControlChartNPInput", 15, control_chart, 3 },
    { "ControlChartPInput", 16, control_chart, 4 },
    { "ControlChartLaneyPInput", 16, control_chart, 5 },
    { "ControlChartCInput", 17, control_chart, 6 },
    { "ControlChartUInput", 18, control_chart, 7 },
    { "ControlChartLaneyUInput", 18, control_chart, 8 },
    { "SampleSizeZInput", 19, sample_size, 0 },
    { "SampleSizeTInput", 19, sample_size, 1 },
    { "SampleSizeP1Input", 19, sample_size, 2 },
    { "SampleSizeP2Input", 19, sample_size, 3 },
    { "SampleSizeRInput", 19, sample_size, 4 },
    { "ReliabilityTotalInput", 20, reliability, 0 },
    { "ReliabilityType1Input", 20, reliability, 1 },
    { "ReliabilityType2Input", 20, reliability, 2 },
    { "TestEstimation1POPMEANInput", 21, test_estimation, MEAN1 * 8 + ONE },
    { "TestEstimation1POPMEANSUMMARYInput", 21, test_estimation, MEAN1 * 8 + SUMMARY },
    { "TestEstimation2POPMEANInput", 21, test_estimation, MEAN2 * 8 + TWO },
    { "TestEstimation2POPMEANSUMMARYInput", 21, test_estimation, MEAN2 * 8 + SUMMARY },
    { "TestEstimation1POP2MEANInput", 21, test_estimation, PAIRED * 8 + DIFFERENCE },
    { "TestEstimation1POP2MEANDIFFERECEInput", 21, test_estimation, PAIRED * 8 + ONE },
    { "TestEstimation1POP2MEANSUMMARYInput", 21, test_estimation, PAIRED * 8 + SUMMARY },
    { "TestEstimation1POPVARIANCEInput", 21, test_estimation, VAR1 * 8 + ONE },
    { "TestEstimation1POPVARIANCESUMMARYInput", 21, test_estimation, VAR1 * 8 + SUMMARY },
    { "TestEstimation2POPVARIANCEInput", 21, test_estimation, VAR2 * 8 + TWO },
    { "TestEstimation2POPVARIANCESUMMARYInput", 21, test_estimation, VAR2 * 8 + SUMMARY },
    { "TestEstimation1POPNONCONFORMINGInput", 21, test_estimation, NONC1 * 8 + ONE },
    { "TestEstimation1POPNONCONFORMINGSUMMARYInput", 21, test_estimation, NONC1 * 8 + SUMMARY },
    { "TestEstimation2POPNONCONFORMINGInput", 21, test_estimation, NONC2 * 8 + TWO },
    { "TestEstimation2POPNONCONFORMINGSUMMARYInput", 21, test_estimation, NONC2 * 8 + SUMMARY },
    { "TestEstimation1POPPROPORTIONInput", 21, test_estimation, PROP1 * 8 + ONE },
    { "TestEstimation1POPPROPORTIONSUMMARYInput", 21, test_estimation, PROP1 * 8 + SUMMARY },
    { "TestEstimation2POPPROPORTIONInput", 21, test_estimation, PROP2 * 8 + TWO },
    { "TestEstimation2POPPROPORTIONSUMMARYInput", 21, test_estimation, PROP2 * 8 + SUMMARY },
    { "TestEstimation1POPDEFECTInput", 21, test_estimation, DEF1 * 8 + ONE },
    { "TestEstimation1POPDEFECTSUMMARYInput", 21, test_estimation, DEF1 * 8 + SUMMARY },
    { "TestEstimation2POPDEFECTInput", 21, test_estimation, DEF2 * 8 + TWO },
    { "TestEstimation2POPDEFECTSUMMARYInput", 21, test_estimation, DEF2 * 8 + SUMMARY },
    { "TestEstimation1POPDEFECTRATEInput", 21, test_estimation, RATE1 * 8 + RATE_ONE },
    { "TestEstimation1POPDEFECTRATESUMMARYInput", 21, test_estimation, RATE1 * 8 + SUMMARY },
    { "TestEstimation2POPDEFECTRATEInput", 21, test_estimation, RATE2 * 8 + RATE_TWO },
    { "TestEstimation2POPDEFECTRATESUMMARYInput", 21, test_estimation, RATE2 * 8 + SUMMARY },
    { "TwoGroupsAnalysisCorrlationInput", 21, two_groups, 0 },
    { "TwoGroupsAnalysisCovarianceInput", 21, two_groups, 1 },
    { "TwoGroupsAnalysisLinearRegressionInput", 21, two_groups, 2 },
    { "RegressionLinearInput", 22, regression, 0 },
    { "RegressionQuadraticInput", 22, regression, 1 },
    { "RegressionMutipleLinearInput", 22, regression, 2 },
    { "HistogramInput", 23, histogram, 0 },
    { "AnovaOnewayInput", 24, anova_oneway, 0 },
    { "RegressionStepwiseStandardInput", 25, regression_stepwise, 0 },
    { "RegressionStepwiseForwardInput", 25, regression_stepwise, 1 },
    { "RegressionStepwiseBackwardInput", 25, regression_stepwise, 2 },
    { "DOEAnalyzeExperimentInput", 26, doe_analyze, 0 },
};

/* Runs one request: 0 when it succeeded, 1 when a check failed. */
static int run(Ctx *c, size_t i)
{
    if (setjmp(c->fail) != 0)
    {
        return 1;
    }
    requests[i].run(c, requests[i].kind);
    return 0;
}

void DllExport_CallQIFunction(const char *input, char *val, int len, int nFunctionType)
{
    Ctx c = { 0 };
    cJSON *type;
    char *text;
    Block *block;
    int code = 3;
    size_t i;
    gsl_set_error_handler_off();
    c.in = cJSON_Parse(input);
    c.out = cJSON_CreateObject();
    cJSON_AddNumberToObject(c.out, "Code", 0);
    if (cJSON_IsObject(c.in))
    {
        type = cJSON_GetObjectItemCaseSensitive(c.in, "InputType");
        code = 2;
        for (i = 0; i < sizeof requests / sizeof requests[0] && cJSON_IsString(type); i++)
        {
            if (requests[i].type == nFunctionType && strcmp(requests[i].name, type->valuestring) == 0)
            {
                code = run(&c, i);
                break;
            }
        }
    }
    if (code != 0)
    {
        cJSON_Delete(c.out);
        c.out = cJSON_CreateObject();
        cJSON_AddNumberToObject(c.out, "Code", code);
    }
    text = cJSON_PrintUnformatted(c.out);
    if (len > 0)
    {
        snprintf(val, len, "%s", text ? text : "");
    }
    free(text);
    cJSON_Delete(c.out);
    cJSON_Delete(c.in);
    while (c.blocks)
    {
        block = c.blocks;
        c.blocks = block->next;
        free(block);
    }
}
