/*
 * Shared shape of report, zonation and overlaid units: an ID, a sample set, mean, variance,
 * standard deviation and a pluggable correlation calculator.
 */
using System;
using Common.SamplingUtils;

namespace Common.Interfaces
{
    public interface IUnit
    {
        String UnitID
        {
            set;
            get;
        }

        CSampleObjects Samples
        {
            get;
            set;
        }

        double Mean { get; }
        double Variance { get; }
        double Stdv { get; }

        ISpatialCorrelationCalculator SCCalculator
        {
            get;
            set;
        }
    }
}
