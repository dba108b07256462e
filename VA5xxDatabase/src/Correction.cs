/*
 * Turns a value Qb into a correction by piecewise-linear lookup in one of two fixed tables:
 * GetRpdCorr reads _tab, GetVenturiCorr reads _venttab, and both go through the shared
 * Interpolate. Inside a table's range the result lies on the straight line between the two rows
 * that bracket Qb. Outside the range the nearest end row's value is returned unchanged. The tables
 * are static and never written, so calls need no particular order and share no changing state.
 */
using System;
using System.Linq;
 
namespace VA5xxDatabase
{
    /// <summary>
    /// One row of a lookup table: dfQb is the position along the Qb axis and dfKorr is the value
    /// returned at exactly that position. Rows in a table must ascend by dfQb with no two
    /// neighbours equal, because Interpolate divides by their difference.
    /// </summary>
    public class CorrTab
    {
        public double dfQb;
        public double dfKorr;
    }

    static public class Correction
    {
        /// <summary>
        /// Fourteen rows ascending from 0.183817 to 14.6992. A Qb below the first row returns
        /// -0.00184804, and one above the last returns 0.997011.
        /// </summary>
        static CorrTab[] _tab =
        {
            new CorrTab() { dfQb =   0.183817,   dfKorr = -0.00184804},
            new CorrTab() { dfQb =   0.342164,   dfKorr = 0.0195386},
            new CorrTab() { dfQb =   0.540849,   dfKorr = 0.0126697},
            new CorrTab() { dfQb =   0.721589,   dfKorr = 0.0104424},
            new CorrTab() { dfQb =   0.898914,   dfKorr = 0.0132875},
            new CorrTab() { dfQb =   1.07108,    dfKorr = 0.0313498},
            new CorrTab() { dfQb =   1.44993,    dfKorr = 0.0220561},
            new CorrTab() { dfQb =   1.8116,     dfKorr = 0.0310545},
            new CorrTab() { dfQb =   3.61115,    dfKorr = 0.0756972},
            new CorrTab() { dfQb =   5.35456,    dfKorr = 0.0689645},
            new CorrTab() { dfQb =   7.02764,    dfKorr = 0.218639},
            new CorrTab() { dfQb =   10.5609,    dfKorr = 0.310489},
            new CorrTab() { dfQb =   13.6887,    dfKorr = 0.798017},
            new CorrTab() { dfQb =   14.6992,    dfKorr = 0.997011}
        };
        /// <summary>
        /// Rows ascend to a final row of 48.0 with value 0.0. Between 47.9953 and 48.0 the result
        /// climbs from -1.68515 to 0, for example about -0.84 at the midpoint 47.99765. Any Qb
        /// above 48.0 also gives 0.0, and a Qb below 7.32776 gives -0.12648.
        /// </summary>
        static CorrTab[] _venttab =
        {
            new CorrTab() { dfQb =7.32776,dfKorr = -0.12648 },
            new CorrTab() { dfQb =8.64324,dfKorr = -0.151912 },
            new CorrTab() { dfQb =9.66332,dfKorr = -0.0153656 },
            new CorrTab() { dfQb =10.9271,dfKorr = -0.20083 },
            new CorrTab() { dfQb =12.0951,dfKorr = -0.142915 },
            new CorrTab() { dfQb =13.4368,dfKorr = 0.0136967 },
            new CorrTab() { dfQb =14.7644,dfKorr = -0.131307 },
            new CorrTab() { dfQb =15.7847,dfKorr = 0.0714331 },
            new CorrTab() { dfQb =17.0445,dfKorr = -0.14526 },
            new CorrTab() { dfQb =18.2886,dfKorr = 0.0280952 },
            new CorrTab() { dfQb =19.8615,dfKorr = -0.248018 },
            new CorrTab() { dfQb =20.9617,dfKorr = -0.0670261 },
            new CorrTab() { dfQb =22.3035,dfKorr = -0.11692 },
            new CorrTab() { dfQb =23.2446,dfKorr = -0.347853 },
            new CorrTab() { dfQb =24.7961,dfKorr = -0.00834084 },
            new CorrTab() { dfQb =26.0593,dfKorr = -0.0593338 },
            new CorrTab() { dfQb =27.6015,dfKorr = -0.116882 },
            new CorrTab() { dfQb =28.8639,dfKorr = -0.251316 },
            new CorrTab() { dfQb =30.0589,dfKorr = -0.459652 },
            new CorrTab() { dfQb =31.3193,dfKorr = -0.337313 },
            new CorrTab() { dfQb =32.6427,dfKorr = -0.371822 },
            new CorrTab() { dfQb =33.8738,dfKorr = 0.0186768 },
            new CorrTab() { dfQb =35.2954,dfKorr = -0.389606 },
            new CorrTab() { dfQb =36.3396,dfKorr = -0.173004 },
            new CorrTab() { dfQb =37.8761,dfKorr = -0.749538 },
            new CorrTab() { dfQb =39.4337,dfKorr = -0.484371 },
            new CorrTab() { dfQb =40.7719,dfKorr = -0.997787 },
            new CorrTab() { dfQb =42.977,dfKorr = -1.59221 },
            new CorrTab() { dfQb =43.9613,dfKorr = -1.29628 },
            new CorrTab() { dfQb =45.5977,dfKorr = -2.05462 },
            new CorrTab() { dfQb =47.0711,dfKorr = -1.78235 },
            new CorrTab() { dfQb =47.9953,dfKorr = -1.68515 },
            new CorrTab() { dfQb = 48.0, dfKorr = 0.0 }
        };

        static public float GetRpdCorr(float Qb, float Press_mbar, string CalRef, string Messstr, string CalSystem)
        {
            // The value comes from Qb and _tab alone. It is echoed to the console, formatted with
            // the current culture, before being returned.
            float fKorr = Interpolate(_tab, Qb);
            Console.WriteLine("RPD-Korrektur = " + fKorr.ToString());
            return(fKorr);
        }

        /// <summary>
        /// Interpolates linearly between the two rows of tab around Qb.
        /// </summary>
        static float Interpolate(CorrTab[] tab, float Qb)
        {
            bool bFound = false;
            float fKorr = float.NaN;

            // Scans adjacent pairs in order and stops at the first pair whose closed interval
            // contains Qb. At a shared row both neighbouring lines give that row's own value, so
            // which pair wins does not change the result. A table with fewer than two rows skips
            // the loop entirely.
            for(int i = 0; i < tab.Count() - 1; i++)
            {
                if ((Qb >= tab[i].dfQb) && (Qb <= tab[i + 1].dfQb))
                {
                    // Builds the line through the two bracketing rows as slope times Qb plus
                    // intercept. Example with _tab and Qb = 1.0: rows 0.898914/0.0132875 and
                    // 1.07108/0.0313498 give a slope of 0.0180623 / 0.172166 ≈ 0.10491, an
                    // intercept of about -0.08102 and a result of about 0.0239.
                    double dfDiff1 = tab[i + 1].dfKorr - tab[i].dfKorr;
                    double dfDiff2 = tab[i + 1].dfQb - tab[i].dfQb;

                    double dfDiv = dfDiff1 / dfDiff2;

                    double dfOffs = tab[i].dfKorr - dfDiv * tab[i].dfQb;
                    double dfKorr = dfDiv * Qb + dfOffs;
                   
                    fKorr = (float)dfKorr;

                    bFound = true;
                    break;
                   
                }
            }
            // Reached when Qb lies outside the table or is NaN. A NaN fails both tests below and
            // is returned as NaN, while an out-of-range value takes the end row's value. An empty
            // table throws here on tab[0].
            if(!bFound)
            {
                if (Qb < tab[0].dfQb)
                    fKorr = (float)tab[0].dfKorr;

                if (Qb > tab[tab.Count() - 1].dfQb)
                    fKorr = (float)tab[tab.Count() - 1].dfKorr;

            }
            return(fKorr);
        }

        /// <summary>
        /// Interpolates the venturi table as GetRpdCorr does the RPD table; the other arguments do
        /// not affect the result.
        /// </summary>
        static public double GetVenturiCorr(float Qb, float Press_mbar, string CalRef, string Messstr, string CalSystem)
        {
            // The float from Interpolate is widened to double here, whereas GetRpdCorr returns the
            // float itself.
            return (Interpolate(_venttab, Qb));

        }
    }
}
