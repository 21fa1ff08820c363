/*
 * Computes a correlation value from Samples and ExpectedValue, which callers such as CZonationUnit
 * set before calling Calculate.
 */
using Common.SamplingUtils;
namespace Common.Interfaces
{
    public interface ISpatialCorrelationCalculator
    {
        CSampleObjects Samples
        {
            get;
            set;
        }

        double ExpectedValue
        {
            get;
            set;
        }

        double Calculate();
    }
}
