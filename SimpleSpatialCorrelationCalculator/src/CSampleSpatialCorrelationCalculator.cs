/*
 * Computes a correlation-style ratio over the Samples collection: the sum of pairwise products of
 * deviations from ExpectedValue, divided by the sum of squared deviations and then by the sample
 * count. Samples must be set before Calculate runs, and ExpectedValue should be set first if
 * deviations are not meant to be taken from zero.
 */
namespace SimpleSpatialCorrelationCalculator
{
using Common;
using Common.SamplingUtils;
using Common.Interfaces;

	public class CSampleSpatialCorrelationCalculator : ISpatialCorrelationCalculator
    {
        #region "Fields"
        private CSampleObjects samples = null;
        private CSampleObjects population = null;
        /// <summary>
        /// Defaults to 0, so deviations are the raw SValue values until ExpectedValue is set.
        /// </summary>
        private double expectedValue = 0.0; 
        #endregion "Fields"

        #region Properties
        public CSampleObjects Samples
        {
            get { return samples; }
            set { samples = value; }
        }
        public CSampleObjects Population
        {
            get { return population; }
            set { population = value; }
        }
        #endregion Properties

     
        /// <summary>
        /// Returns 0 when Samples is empty; the nested loops take time quadratic in the sample
        /// count.
        /// </summary>
        public double Calculate()
        {
            double result = 0;
            if (samples.Count>0)
            {
                double numerator = 0;
                double denominator = 0;
                for (int i=0;i<samples.Count;i++)
                {
                    for (int j = 0; j < samples.Count; j++)
                    {
                        // Every ordered pair is counted, including i equal to j, so the numerator
                        // equals the square of the summed deviations.
                        numerator += (samples[i].SValue - expectedValue) * (samples[j].SValue - expectedValue);
                    }
                    // Accumulated in the outer loop so each sample's squared deviation is added
                    // once.
                    denominator += (samples[i].SValue - expectedValue) * (samples[i].SValue - expectedValue);
                }
                // With values 1 and 3 and ExpectedValue 0 this gives 16 / 10 / 2 = 0.8. When every
                // value equals ExpectedValue, both sums are 0 and the result stays 0.
                if (denominator > 0)
                    result = numerator / denominator / samples.Count;

            }
            return result;
            
        }
        #region "Properties"

        public double ExpectedValue
        {
            get { return expectedValue; }
            set { expectedValue = value; }
        }

        #endregion
    }
}
