using System;
using Common.Classes;
using Common.Enum;

namespace Common.Interfaces
{
    /// <summary>
    /// A sample-size algorithm whose inputs come from Parameters and whose results are read back
    /// through SampleSize and Cost.
    /// </summary>
    public interface ISampleSizeCalculator
    {
        int Caculate();

        bool CanCalculate();

        CParameters Parameters
        {
            get;
            set;
        }

        /// <summary>
        /// The algorithm name will be displayed
        /// </summary>
        String Name { get; set; }

        /// <summary>
        /// The description of this algorithm and its inputs
        /// </summary>
        String Description { get; set; }

        /// <summary>
        /// Read-only through this interface; callers cannot set the result, only read what the
        /// calculator produced.
        /// </summary>
        int SampleSize
        {
            get;
        }

        double Cost{
            get;
        }

        /// <summary>
        /// Read-only here, while ISampleSize lets callers set its value type.
        /// </summary>
        SampleValueType ValueType { get; }
    }
}
