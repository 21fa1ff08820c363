/*
 * Public-field record of a unit's ID, variance, population, size, cost and ratio, all zero or
 * empty after construction.
 */
using System;

namespace Common.Classes
{
    public class CUnitInfo
    {
        public String ID;
        public double Variance;
        public int Population;
        public int Size;
        public double Cost;
        public double Ratio;

        public CUnitInfo() {
            ID = "";
            Variance = 0;
            Population = 0;
            Size = 0;
            Cost = 0;
            Ratio = 0;
        }
    }
}
