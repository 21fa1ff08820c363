/*
 * Tests for CSMMapUtility on small fixture layers from Data, checking how point layers are grouped
 * by zone or report polygons, what each unit reports, and the helpers for attributes, SQL filters,
 * field uniqueness and map layer lists.
 */
using System.Linq;
using GISUtils;
using SharpMap.Data.Providers;
using Xunit;

namespace Tests
{
    public class GISUtilsTests
    {
        /// <summary>
        /// xUnit builds a new instance per fact, so every test gets fresh fixtures and a fresh
        /// utility and no state carries over between tests.
        /// </summary>
        private readonly Data data = new Data();
        private readonly CSMMapUtility utility = new CSMMapUtility();

        [Fact]
        public void UnitsInfoPointIdsAndAttributes()
        {
            var infos = utility.LoadZonationUnitsInfo(data.Layer("pop"), "PID", data.Layer("zone"), "ZID");
            Assert.Equal(new[] { "1", "2", "3" }, infos.Select(i => i.ID));
            // Population here counts the pop points that fall in each zone, so zone 3 contains
            // none.
            Assert.Equal(new[] { 3, 3, 0 }, infos.Select(i => i.Population));
            // The zone ID is passed as a string, and the result lists the SIDs of the sample
            // points inside zone 2.
            Assert.Equal(new[] { "3", "4" }, utility.getPointIDListByPolygonID(data.Layer("sample"), data.Layer("zone"), "SID", "ZID", "2"));
            var table = utility.getLayerAttribute(data.Layer("report"));
            Assert.Equal(new object[] { "west", "east" }, table.Rows.Cast<System.Data.DataRow>().Select(r => r["RID"]));
        }

        [Fact]
        public void ZonationUnitsBySampleDropUnitsWithFewerThanTwoSamples()
        {
            var units = utility.LoadZonationLayers(data.Layer("sample"), "VAL", "SID", data.Layer("zone"), "ZID");
            // Zone 3 holds a single sample, so it is left out and only two units come back.
            Assert.Equal(new[] { "1", "2" }, units.Select(u => u.UnitID));
            Assert.Equal(new[] { 2.0, 7.0 }, units.Select(u => u.Mean));
            Assert.Equal(new[] { 1.0, 4.0 }, units.Select(u => u.Variance));
            Assert.Equal(new[] { 4.0, 4.0 }, units.Select(u => u.Area));
            Assert.All(units[1].Samples, s => Assert.Equal("2", s.ZonationID));
        }

        [Fact]
        public void ZonationUnitsByPopulationKeepEveryUnitAndCountPoints()
        {
            // Passing the pop layer keeps every zone, including one with a single sample, and Area
            // becomes the count of population points.
            var units = utility.LoadZonationLayers(data.Layer("sample"), data.Layer("pop"), "VAL", "SID", data.Layer("zone"), "ZID");
            Assert.Equal(new[] { 3.0, 3.0, 0.0 }, units.Select(u => u.Area));
            // The pooled mean works out as 2×2 + 2×7 + 1×100 = 118 over five samples, which is
            // 23.6, assuming two samples each in zones 1 and 2.
            Assert.Equal(new[] { 2.0, 7.0, 100.0 }, units.Select(u => u.Mean));
            Assert.Equal(0.0, units[2].Variance);
            // Every unit expects the pooled mean of all five samples.
            Assert.All(units, u => Assert.Equal(23.6, u.ExpectedValue, 10));
        }

        [Fact]
        public void ReportUnitsSplitPartsAndTagSamples()
        {
            var units = utility.LoadReportLayers(data.Layer("sample"), "VAL", "SID", data.Layer("report"), "RID");
            Assert.Equal(new[] { "west", "east" }, units.Select(u => u.UnitID));
            Assert.Equal(new[] { 3, 1 }, units.Select(u => u.Samples.Count));
            // The east report unit is made of two polygon parts, and each part is kept as its own
            // geometry.
            Assert.Equal(new[] { 1, 2 }, units.Select(u => u.RegGeometries.Count));
            Assert.All(units[0].Samples, s => Assert.Equal("west", s.ReportID));

            var withPopulation = utility.LoadReportLayers(data.Layer("sample"), data.Layer("pop"), "VAL", "SID", data.Layer("report"), "RID");
            // With population given, Area again equals the number of population points per unit, 4
            // and 2.
            Assert.Equal(new[] { 4.0, 2.0 }, withPopulation.Select(u => u.Area));
            Assert.Equal(new[] { 4, 2 }, withPopulation.Select(u => u.Populations.Count));
            Assert.Equal(new[] { 1, 2 }, withPopulation.Select(u => u.RegGeometries.Count));
        }

        [Fact]
        public void SqlQuotesStringsOnlyAndEmptyValueSelectsAll()
        {
            // RID is a string field, so the value is quoted and its single quote doubled.
            Assert.Equal("RID = 'A''1'", utility.createSqlStr(data.Layer("report"), "RID", "A'1"));
            // ZID is numeric, so the value is left unquoted.
            Assert.Equal("ZID = 7", utility.createSqlStr(data.Layer("zone"), "ZID", "7"));
            Assert.Equal("", utility.createSqlStr(data.Layer("zone"), "ZID", ""));
        }

        [Fact]
        public void FieldUniqueness()
        {
            Assert.True(utility.checkFieldUnique(data.Layer("sample"), "SID"));
            // GRP repeats values across samples, so it is not unique.
            Assert.False(utility.checkFieldUnique(data.Layer("sample"), "GRP"));
        }

        [Fact]
        public void MapLayerListCarriesShapeTypes()
        {
            var map = new SharpMap.Map();
            map.Layers.Add(data.Layer("zone"));
            map.Layers.Add(data.Layer("sample"));
            var list = utility.getMapLayerList(map);
            Assert.Equal(new[] { "zone", "sample" }, list.Select(l => l.layerName));
            Assert.Equal(ShapeType.Polygon, list[0].layerType);
            Assert.Equal(ShapeType.Point, list[1].layerType);
            // Assert.Same checks that the entry holds the same layer object as the map, not a
            // copy.
            Assert.Same(map.Layers[1], list[1].layer);
        }
    }
}
