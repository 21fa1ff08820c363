using System;

namespace Common.Enum
{
    /// <summary>
    /// This enum is for sample value type
    /// </summary>
    public enum SampleValueType
    {
        /// <summary>
        /// Continuous is 0, so a field of this type defaults to it.
        /// </summary>
        Continuous,       
        Ratio
    }
}
