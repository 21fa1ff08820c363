/*
 * Models a zonation region built from one or more geometries, with its own samples and statistics
 * derived from them. The Calculate methods fill the cached fields one step at a time and depend on
 * order: CalculateMean must come before CalculateVariance, which measures spread around the
 * samples' stored mean, and CalculateStdv takes the root of whatever variance is stored.
 * CaculateSR hands the samples and ExpectedValue to the plugged-in correlation calculator.
 * CReportUnit later copies Mean and Variance from these units when it builds overlays.
 */
using System;
using System.Collections.Generic;
using Common.Interfaces;
using GeoAPI.Geometries;

namespace Common.SamplingUtils
{
    public class CZonationUnit:IUnit
    {
        private List<IGeometry> _regGeometries = new List<IGeometry>();
        private String unitID = "";
        private CSampleObjects populations = new CSampleObjects();
        private CSampleObjects samples = new CSampleObjects();
        private double weight;
        private double area;
        private double mean;
        private double variance;
        private double stdv;
        private double sr;
        private ISpatialCorrelationCalculator scCalculator;
        private double expectedValue;
        
        public List<IGeometry> RegGeometries
        {
            set { _regGeometries = value; }
            get { return _regGeometries; }
        }

        public string UnitID
        {
            set { unitID = value; }
            get { return unitID; }
        }

        public CSampleObjects Populations
        {
            set { populations = value; }
            get { return populations; }
        }

        public CSampleObjects Samples
        {
            set { samples = value; }
            get { return samples; }
        }

        public double Weight
        {
            get { return weight; }
            set { weight = value; }
        }

        public double Area
        {
            get { return area; }
            set { area = value; }
        }

        public double Mean
        {
            get { return mean; }
            set { mean = value; }
        }

        public double Variance
        {
            get { return variance; }
            set { variance = value; }
        }

        public double Stdv
        {
            get { return stdv; }
            set { stdv = value; }
        }

        public double SR
        {
            get { return sr; }
            set { sr = value; }
        }

        /// <summary>
        /// Adds up the areas of the unit's own geometries; with no geometries Area is 0.
        /// </summary>
        public void CalculateArea()
        {
            area = 0;

            foreach (IGeometry g in _regGeometries)
            {
                area += g.Area;
            }
        }

        public void CalculateMean()
        {
            mean = samples.CalculateMean();
        }

        /// <summary>
        /// Population variance that divides by the sample count and is 0 with fewer than two
        /// samples; the samples' Mean must already be current.
        /// </summary>
        public void CalculateVariance()
        {
            variance = samples.CalculateVariance();
        }

        /// <summary>
        /// Uses the stored variance, so the result is the population form unless Variance was set
        /// directly; it does not call samples.CalculateStdv.
        /// </summary>
        public void CalculateStdv()
        {
            stdv = Math.Sqrt(variance);
        }

        /// <summary>
        /// Without a calculator or without samples, SR is reset to 0. The calculator's Samples and
        /// ExpectedValue are overwritten on each call, so a calculator shared by several units
        /// holds only the last unit's inputs.
        /// </summary>
        public void CaculateSR()
        {
            if (scCalculator != null&&samples.Count>0)
            {
                scCalculator.Samples = samples;
                scCalculator.ExpectedValue = expectedValue;
                sr = scCalculator.Calculate();
            }
            else 
            {
                sr = 0;
            }
        }

        #region IUnit Members

        public ISpatialCorrelationCalculator SCCalculator
        {
            get
            {
                return scCalculator;
            }
            set
            {
                scCalculator = value;
            }
        }

        public double ExpectedValue
        {
            get
            {
                return expectedValue;
            }
            set
            {
                expectedValue = value;
            }
        }
        #endregion
    }
}
