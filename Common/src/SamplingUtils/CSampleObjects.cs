/*
 * A list of samples that also caches summary statistics of their SValue in public fields. The
 * methods depend on each other through those fields: CalculateVariance and CalculateStdv measure
 * spread around the stored Mean, so CalculateMean must run first, and CalculateSR measures
 * deviations from ER, which the caller sets beforehand.
 */
using System;
using System.Collections.Generic;

namespace Common.SamplingUtils
{
    public class CSampleObjects:List<CSampleObject>
    {
        public double Mean;
        public double Variance;
        public double Stdv;
        public double SR;
        public double ER;

        /// <summary>
        /// Population form, dividing by Count: values 1 and 3 with Mean 2 give (1 + 1) / 2 = 1.
        /// With fewer than two samples the result is 0.
        /// </summary>
        public double CalculateVariance()
        {
            Variance = 0;
            if (Count > 1)
            {
                for (int i = 0; i < Count; i++)
                {
                    Variance += (this[i].SValue - Mean) * (this[i].SValue - Mean);
                    
                }

                Variance /= Count;
            }

            return Variance;
        }

        /// <summary>
        /// Sample form, dividing by Count - 1, and it overwrites Variance with that value: values 1
        /// and 3 give 2 / 1 = 2 and Stdv about 1.414.
        /// </summary>
        public double CalculateStdv()
        {
            Stdv = 0;
            Variance = 0;
            if (Count > 1)
            {
                for (int i = 0; i < Count; i++)
                {
                    Variance += (this[i].SValue - Mean) * (this[i].SValue - Mean);

                }

                Variance /= (Count - 1);
            }

            Stdv = Math.Sqrt(Variance);

            return Stdv;
        }

        public double CalculateMean() {
            Mean = 0;

            if (Count > 0)
            {
                for (int i = 0; i < Count; i++)
                {
                    Mean += this[i].SValue;

                }

                Mean /= Count;
            }

            return Mean;
        }

        public double CalculateSR()
        {
            SR = 0;
            if (Count > 0)
            {
                double D1, D2;
                D1 = 0;
                D2 = 0;
                // D1 sums the products over every ordered pair, which equals the square of the
                // total deviation from ER; D2 is the sum of squared deviations.
                for (int i = 0; i < Count; i++)
                {
                    for (int j = 0; j < Count; j++)
                    {
                        D1 += (this[i].SValue - ER) * (this[j].SValue - ER);
                    }
                    
                    D2+=(this[i].SValue-ER)*(this[i].SValue-ER);
                }

                // For values 1 and 3 with ER 0, D1 is 16 and D2 is 10, so SR is 16 / 10 / 2 = 0.8.
                // When every value equals ER, D2 is 0 and SR stays 0.
                if (D2 > 0)
                    SR = D1 / D2 / Count;
            }

            return SR;
        }
    }
}
