/*
 * Models a reporting region made of one or more geometries whose mean and variance come from the
 * zonation units it overlaps. getOverlayUnits intersects every region geometry with every geometry
 * of each zonation unit, keeps one COverlayedUnit per zonation unit with positive overlap, and
 * weights each by its share of the total overlap area. CaculateLayerMean and CaculateLayerVariance
 * read those weights and the copied zonation statistics, so they must run after the overlays are
 * built, and each zonation unit's Mean and Variance must already be computed when getOverlayUnits
 * copies them.
 */
using System;
using System.Collections.Generic;
using Common.Interfaces;
using GeoAPI.Geometries;

namespace Common.SamplingUtils
{
    public class CReportUnit:IUnit
    {
        private List<IGeometry> _regGeometries = new List<IGeometry>();
        private String unitID = "";
        private double area;
        private double stdv;

        private List<COverlayedUnit> overlayedUnits = new List<COverlayedUnit>();
        private double mean;
        private double variance;

        private CSampleObjects samples = new CSampleObjects();
        private CSampleObjects populations = new CSampleObjects();

        private ISpatialCorrelationCalculator scCalculator;
        private double expectedValue;
       
        /// <summary>
        /// Geometries forming the report unit; getOverlayUnits reads them, so they must be set
        /// before it is called.
        /// </summary>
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

        public double Area
        {
            get { return area; }
            set { area = value; }
        }

        public List<COverlayedUnit> OverlayedUnits
        {
            get { return overlayedUnits; }
            set { overlayedUnits = value; }
        }

        /// <summary>
        /// Adds up the intersection area of one report geometry with each geometry of the zonation
        /// unit; a zonation unit with no geometries gives 0.
        /// </summary>
        private double getOverlayArea(CZonationUnit zoneU, IGeometry regGeo)
        {
            double sArea = 0;

            for (int j = 0; j < zoneU.RegGeometries.Count; j++)
            {
                sArea += regGeo.Intersection(zoneU.RegGeometries[j]).Area;
            }

            return sArea;
        }

        public void getOverlayUnits(List<CZonationUnit> zoneUnits)
        {
            COverlayedUnit oUnit;
            double oArea = 0;
            // Overlays and Area are rebuilt on each call; Area ends up as the sum of the overlap
            // areas added here, not the area of the unit's own geometries.
            overlayedUnits.Clear();
            area = 0;
            for (int i = 0; i < zoneUnits.Count; i++)
            {
                oArea = 0;
                for (int j = 0; j < _regGeometries.Count; j++)
                {
                    oArea += getOverlayArea(zoneUnits[i], _regGeometries[j]);
                }

                // Zonation units that only touch or miss the report unit have zero overlap and get
                // no COverlayedUnit, so they carry no weight.
                if (oArea > 0)
                {
                    oUnit = new COverlayedUnit();
                    oUnit.Mean = zoneUnits[i].Mean;
                    oUnit.Variance = zoneUnits[i].Variance;
                    oUnit.ReportUnitID = unitID;
                    oUnit.ZonationUnitID = zoneUnits[i].UnitID;
                    oUnit.Area = oArea;
                    
                    overlayedUnits.Add(oUnit);
                    area += oUnit.Area;
                }
            }

            for (int i = 0; i < overlayedUnits.Count; i++)
            {
                // For overlaps of 30 and 10, area is 40 and the weights become 0.75 and 0.25; with
                // no overlaps the list is empty and no division runs.
                overlayedUnits[i].OverlayedWeight = overlayedUnits[i].Area / area;
            }
        }

        /// <summary>
        /// Same weighting as the end of getOverlayUnits, but summing areas from the list as it
        /// currently stands; a zero total returns early and leaves the existing weights unchanged.
        /// </summary>
        public void CalculateOverlayedUnitsWeight()
        {
            double aArea = 0;

            for (int i = 0; i < overlayedUnits.Count; i++)
            {
                aArea += overlayedUnits[i].Area;
            }

            if (aArea == 0)
            {
                return;
            }
            else
            {
                for (int i = 0; i < overlayedUnits.Count; i++)
                {
                    overlayedUnits[i].OverlayedWeight = overlayedUnits[i].Area / aArea;
                }
            }
        }

        /// <summary>
        /// Weighted mean of the zonation means, also stored in Mean: weights 0.75 and 0.25 with
        /// means 4 and 8 give 3 + 2 = 5. An empty overlay list gives 0.
        /// </summary>
        public double CaculateLayerMean()
        {
            double aMean = 0;

            for (int i = 0; i < overlayedUnits.Count; i++)
            {
                aMean += overlayedUnits[i].OverlayedWeight * overlayedUnits[i].Mean;
            }

            this.Mean = aMean;

            return aMean;
        }

        /// <summary>
        /// Weights enter squared, as for a weighted sum of independent parts: weights 0.75 and 0.25
        /// with variances 4 and 8 give 0.5625 * 4 + 0.0625 * 8 = 2.75, and Stdv becomes its square
        /// root, about 1.658.
        /// </summary>
        public double CaculateLayerVariance()
        {
            double vSum = 0;
            for (int i = 0; i < overlayedUnits.Count; i++)
            {
                vSum += overlayedUnits[i].OverlayedWeight * overlayedUnits[i].OverlayedWeight * overlayedUnits[i].Variance;
            }
            this.Variance = vSum;
            this.stdv = Math.Sqrt(vSum);

            return vSum;
        }

        public double Stdv
        {
            set
            {
                stdv = value;
            }
            get
            {
                return stdv;
            }
        }

        public double Mean
        {
            set
            {
                mean = value;
            }
            get
            {
                return mean;
            }
        }


        public double Variance
        {
            set
            {
                variance = value;
            }
            get
            {
                return variance;
            }
        }

        public CSampleObjects Samples
        {
            get { return samples; }
            set { samples = value; }
        }

        public CSampleObjects Populations
        {
            get { return populations; }
            set { populations = value; }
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
