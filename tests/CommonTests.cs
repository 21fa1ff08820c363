/*
 * Checks sampling and unit statistics against small hand-worked numbers: sample moments, a
 * zonation unit's area and moments over two rectangles, a report unit's mix of the zones it
 * overlaps, and the correlation value reached through a unit's calculator. Zones come from
 * Data.Box rectangles, all 2 high, so a zone from x0 to x1 has area 2 × (x1 − x0).
 */
using System.Collections.Generic;
using Common.SamplingUtils;
using GeoAPI.Geometries;
using SimpleSpatialCorrelationCalculator;
using Xunit;

namespace Tests
{
    public class CommonTests
    {
        private static CSampleObjects Samples(params double[] values)
        {
            var samples = new CSampleObjects();
            foreach (double v in values) samples.Add(new CSampleObject { SValue = v });
            return samples;
        }

        private static CZonationUnit Zone(string id, double x0, double x1, double mean, double variance)
        {
            var unit = new CZonationUnit { UnitID = id, Mean = mean, Variance = variance };
            unit.RegGeometries.Add(NtsGeometry.Wrap(Data.Box(x0, x1)));
            return unit;
        }

        [Fact]
        public void SampleStatistics()
        {
            var samples = Samples(2, 4);
            Assert.Equal(3, samples.CalculateMean());
            // CalculateVariance is expected to divide by n, (1 + 1) / 2 = 1, while CalculateStdv
            // and the Variance property follow the n − 1 form, √2 and 2.
            Assert.Equal(1, samples.CalculateVariance());
            Assert.Equal(System.Math.Sqrt(2), samples.CalculateStdv(), 10);
            Assert.Equal(2, samples.Variance);
            var sr = Samples(1, 3);
            sr.ER = 0;
            // 0.8 equals (1 + 3)^2 / (1^2 + 3^2) / 2, the same form as the SR worked out in
            // FormTests, here with ER 0.
            Assert.Equal(0.8, sr.CalculateSR(), 10);
            // A single sample gives a variance of 0 rather than failing.
            Assert.Equal(0, Samples(5).CalculateVariance());
        }

        [Fact]
        public void ZonationUnitStatistics()
        {
            var unit = Zone("z", 0, 3, 0, 0);
            unit.RegGeometries.Add(NtsGeometry.Wrap(Data.Box(5, 6)));
            unit.Samples = Samples(2, 4);
            unit.CalculateArea();
            unit.CalculateMean();
            unit.CalculateVariance();
            unit.CalculateStdv();
            unit.CaculateSR();
            // Area sums both rectangles, 2 × 3 + 2 × 1 = 8, and Stdv is expected as the root of
            // the unit's own Variance 1, not the √2 of the samples' CalculateStdv.
            Assert.Equal(8, unit.Area);
            Assert.Equal(3, unit.Mean);
            Assert.Equal(1, unit.Variance);
            Assert.Equal(1, unit.Stdv);
            // No calculator gives an SR of 0.
            Assert.Equal(0, unit.SR);
        }

        [Fact]
        public void ReportUnitWeightsByOverlapArea()
        {
            var report = new CReportUnit { UnitID = "r" };
            report.RegGeometries.Add(NtsGeometry.Wrap(Data.Box(0, 4)));
            // Overlaps of 6 and 2 give weights 0.75 and 0.25; the far zone is skipped.
            var zones = new List<CZonationUnit> { Zone("a", 0, 3, 2, 4), Zone("b", 3, 5, 6, 8), Zone("c", 7, 9, 1, 1) };
            report.getOverlayUnits(zones);
            // A second call rebuilds the overlays instead of adding to them.
            report.getOverlayUnits(zones);
            Assert.Equal(new[] { "a", "b" }, report.OverlayedUnits.ConvertAll(o => o.ZonationUnitID));
            Assert.Equal(new[] { 0.75, 0.25 }, report.OverlayedUnits.ConvertAll(o => o.OverlayedWeight));
            Assert.Equal(8, report.Area);
            // The mean uses the weights, 0.75 × 2 + 0.25 × 6 = 3, but the variance uses their
            // squares, 0.5625 × 4 + 0.0625 × 8 = 2.75.
            Assert.Equal(3, report.CaculateLayerMean());
            Assert.Equal(2.75, report.CaculateLayerVariance());
            Assert.Equal(System.Math.Sqrt(2.75), report.Stdv);
        }

        [Fact]
        public void SpatialCorrelationThroughZonationUnit()
        {
            var unit = new CZonationUnit { Samples = Samples(1, 3), ExpectedValue = 0 };
            unit.SCCalculator = new CSampleSpatialCorrelationCalculator();
            unit.CaculateSR();
            Assert.Equal(0.8, unit.SR, 10);
            // The unit hands the calculator its own sample list, the same object, not a copy.
            Assert.Same(unit.Samples, unit.SCCalculator.Samples);
        }
    }
}
