/*
 * Represents the part of a report unit that overlaps one zonation unit.
 * CReportUnit.getOverlayUnits fills it with the zonation unit's mean and variance, both unit IDs
 * and the overlap area, then sets OverlayedWeight to that area's share of the report unit's total
 * overlap. CReportUnit then combines these parts by weight into its own mean and variance. Every
 * field here is plain storage that this class never recomputes.
 */
using System;
using Common.Interfaces;


namespace Common.SamplingUtils
{
    public class COverlayedUnit:IUnit
    {
        /// <summary>
        /// Set by CReportUnit to the two source units; UnitID below is separate and is not derived
        /// from them.
        /// </summary>
        private String reportUnitID = "";
        private String zonationUnitID = "";
        private String unitID = "";
        private CSampleObjects samples = new CSampleObjects();
        /// <summary>
        /// Fraction of the owning report unit's total overlap area; for the parts built by one
        /// getOverlayUnits call the weights add up to 1.
        /// </summary>
        private double overlayedWeight;
        private double mean;
        private double variance;
        private double area;
        private ISpatialCorrelationCalculator scCalculator;
        private double expectedValue;
        private double stdv;

        public string ReportUnitID {
            set { reportUnitID = value; }
            get { return reportUnitID; }
        }

        public string ZonationUnitID {
            set { zonationUnitID = value; }
            get { return zonationUnitID; }
        }

        public double OverlayedWeight {
            get { return overlayedWeight; }
            set { overlayedWeight = value; }
        }

        public double Mean {
            get { return mean; }
            set { mean = value; }
        }

        public double Variance {
            get { return variance; }
            set { variance = value; }
        }

        public double Area {
            get { return area; }
            set { area = value; }
        }

        public CSampleObjects Samples {
            get { return samples; }
            set { samples = value; }
        }

        #region IUnit Members

        public string UnitID {
            get {
                return unitID;
            }
            set {
                unitID = value;
            }
        }

        public ISpatialCorrelationCalculator SCCalculator {
            get {
                return scCalculator;
            }
            set {
                scCalculator = value;
            }
        }

        public double ExpectedValue {
            get {
                return expectedValue;
            }
            set {
                expectedValue = value;
            }
        }

        public double Stdv {
            get { return stdv; }
        }

        #endregion
    }
}
