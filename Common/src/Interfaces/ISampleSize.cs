using System;
using System.Collections.Generic;
using Common.Classes;
using Common.Enum;

namespace Common.Interfaces
{
    /// <summary>
    /// A sample size determination method, which contains ISampleSizeCalculator algorithms
    /// </summary>
    public interface ISampleSize
    {
        /// <summary>
        /// Shared named inputs, keyed by string, for the calculators in this method.
        /// </summary>
        CParameters Parameters
        {
            get;
            set;
        }

        /// <summary>
        /// Sample value type
        /// SampleValueType.Continuous is for continuous value
        /// SampleValueType.Ratio is for presence-absence data /ratio type of data
        /// </summary>
        SampleValueType ValueType
        {
            get;
            set;
        }

        /// <summary>
        /// A sample size determination method contains a list of ISampleSizeCalculator algorithms
        /// </summary>
        List<ISampleSizeCalculator> SampleSizeCalculators
        {
            get;
            set;
        }
        
        /// <summary>
        /// These four members define the lifecycle for this method's parameters; their rules are
        /// left to each implementation.
        /// </summary>
        bool validate();
        void loadParameters();
        void saveParameters();
        bool checkParamsChanged();
    }
}
