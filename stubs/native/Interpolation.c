/* Stand-in for the native Interpolation library that the COMTRADE viewer loads with
 * LoadLibrary:
 *  - GetInterpolatedArray fills lost samples (the COMTRADE 99999 marker) of a channel in place
 *    by linear interpolation between the nearest recorded samples;
 *  - SinusoidalRegression fits y = A*sin(B*(x - C)) + D through the given points and writes
 *    "|A|B|C|D" into the caller's buffer. */
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define LOST_SAMPLE 99999.0
#define NO_VALUE 1e300

int GetInterpolatedArray(const double *x, double *y, int count)
{
    int prev = -1;
    if (!x || !y || count <= 0)
        return 0;
    for (int i = 0; i <= count; i++)
    {
        if (i < count && y[i] == LOST_SAMPLE)
            continue;
        /* Samples prev+1 .. i-1 are lost. */
        for (int k = prev + 1; k < i; k++)
        {
            if (prev < 0 && i >= count)
                return 0;
            if (prev < 0)
                y[k] = y[i];
            else if (i >= count || x[i] == x[prev])
                y[k] = y[prev];
            else
                y[k] = y[prev] + (y[i] - y[prev]) * (x[k] - x[prev]) / (x[i] - x[prev]);
        }
        prev = i;
    }
    return 1;
}

/* Least squares of y against sin(bx), cos(bx), 1 for a fixed b; returns the squared error. */
static double fit_at(const double *x, const double *y, int n, double b, double coef[3])
{
    double m[3][4] = {{0}};
    for (int i = 0; i < n; i++)
    {
        double f[3] = {sin(b * x[i]), cos(b * x[i]), 1.0};
        for (int r = 0; r < 3; r++)
        {
            for (int c = 0; c < 3; c++)
                m[r][c] += f[r] * f[c];
            m[r][3] += f[r] * y[i];
        }
    }
    for (int c = 0; c < 3; c++)
    {
        int piv = c;
        for (int r = c + 1; r < 3; r++)
            if (fabs(m[r][c]) > fabs(m[piv][c]))
                piv = r;
        if (fabs(m[piv][c]) < 1e-12)
            return INFINITY;
        for (int k = 0; k < 4; k++)
        {
            double t = m[c][k]; m[c][k] = m[piv][k]; m[piv][k] = t;
        }
        for (int r = 0; r < 3; r++)
        {
            if (r == c)
                continue;
            double f = m[r][c] / m[c][c];
            for (int k = c; k < 4; k++)
                m[r][k] -= f * m[c][k];
        }
    }
    for (int r = 0; r < 3; r++)
        coef[r] = m[r][3] / m[r][r];
    double err = 0;
    for (int i = 0; i < n; i++)
    {
        double d = y[i] - (coef[0] * sin(b * x[i]) + coef[1] * cos(b * x[i]) + coef[2]);
        err += d * d;
    }
    return err;
}

/* Numbers arrive as text in the caller's number format; a decimal comma is read as a point. */
static double parse_number(const char *s, int *comma)
{
    char buf[64];
    size_t n = strlen(s);
    if (n >= sizeof(buf))
        n = sizeof(buf) - 1;
    memcpy(buf, s, n);
    buf[n] = '\0';
    for (char *c = buf; *c; c++)
        if (*c == ',')
        {
            *c = '.';
            *comma = 1;
        }
    return strtod(buf, NULL);
}

void SinusoidalRegression(char **xStr, char **yStr, int count, char *result)
{
    double *x, *y, span, step = INFINITY, best = INFINITY, bestB = 0, coef[3] = {0};
    int n = 0, comma = 0;
    if (!result)
        return;
    result[0] = '\0';
    if (!xStr || !yStr || count < 4)
        return;
    x = malloc(sizeof(double) * count);
    y = malloc(sizeof(double) * count);
    for (int i = 0; i < count; i++)
    {
        if (!xStr[i] || !yStr[i])
            continue;
        double yv = parse_number(yStr[i], &comma);
        if (fabs(yv) >= NO_VALUE || isnan(yv))
            continue;
        x[n] = parse_number(xStr[i], &comma);
        y[n] = yv;
        n++;
    }
    if (n >= 4)
    {
        double xmin = x[0], xmax = x[0];
        for (int i = 1; i < n; i++)
        {
            if (x[i] < xmin) xmin = x[i];
            if (x[i] > xmax) xmax = x[i];
            if (fabs(x[i] - x[i - 1]) > 0 && fabs(x[i] - x[i - 1]) < step)
                step = fabs(x[i] - x[i - 1]);
        }
        span = xmax - xmin;
        if (span > 0 && isfinite(step))
        {
            /* Scan angular frequencies from a quarter cycle over the span up to Nyquist, then
             * narrow the best one down by golden section. */
            double lo = M_PI / (2 * span), hi = M_PI / step;
            const int steps = 400;
            int bestIdx = 0;
            double ratio = pow(hi / lo, 1.0 / steps);
            for (int k = 0; k <= steps; k++)
            {
                double b = lo * pow(ratio, k), c[3];
                double e = fit_at(x, y, n, b, c);
                if (e < best)
                {
                    best = e;
                    bestIdx = k;
                }
            }
            double a = lo * pow(ratio, bestIdx - 1), d = lo * pow(ratio, bestIdx + 1), c[3];
            const double g = (sqrt(5.0) - 1) / 2;
            for (int it = 0; it < 60; it++)
            {
                double m1 = d - g * (d - a), m2 = a + g * (d - a);
                if (fit_at(x, y, n, m1, c) < fit_at(x, y, n, m2, c))
                    d = m2;
                else
                    a = m1;
            }
            bestB = (a + d) / 2;
            fit_at(x, y, n, bestB, coef);
        }
    }
    if (bestB > 0)
    {
        /* a*sin(Bx) + b*cos(Bx) = A*sin(B(x - C)) with A = |(a, b)| and B*C = atan2(-b, a). */
        double A = hypot(coef[0], coef[1]);
        double C = atan2(-coef[1], coef[0]) / bestB;
        snprintf(result, 500, "OK|%.15g|%.15g|%.15g|%.15g", A, bestB, C, coef[2]);
        if (comma)
            for (char *p = result; *p; p++)
                if (*p == '.')
                    *p = ',';
    }
    free(x);
    free(y);
}
