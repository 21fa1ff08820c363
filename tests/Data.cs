/*
 * Builds the test fixtures: a fresh temporary folder of four shapefiles laid out along x with
 * every shape between y 0 and 2, and a helper that reads fields and calls methods by name, private
 * ones included. Parallel test runs are turned off because the form tests change
 * Environment.CurrentDirectory, which the whole process shares.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;
using NetTopologySuite.IO.Esri;
using SharpMap.Data.Providers;
using SharpMap.Layers;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Writes small shapefiles into a new folder. Zones 1 (x 0..2) and 2 (2..4) hold two samples
    /// each (values 1, 3 and 5, 9); zone 3 (4..5) holds one (100). Report unit "west" covers
    /// x 0..3; "east" has two parts, x 3..3.4 and 3.6..4, the second with a hole. Population
    /// points: three in west and zone 1, one in west and zone 2, two in east.
    /// </summary>
    public class Data
    {
        public readonly string Dir;

        public Data()
        {
            // A GUID in the folder name gives each Data instance, and so each test, its own files.
            Dir = Path.Combine(Path.GetTempPath(), "sssi-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            // east's second part is 0.4 × 2 − 0.2 × 0.2 = 0.76, the area FormTests checks for the
            // polygon with the hole.
            var east = Read("MULTIPOLYGON(((3 0,3.4 0,3.4 2,3 2,3 0)),((3.6 0,4 0,4 2,3.6 2,3.6 0),(3.7 0.5,3.9 0.5,3.9 0.7,3.7 0.7,3.7 0.5)))");
            Write("report", new[] { "RID" }, Box(0, 3), "west", east, "east");
            Write("zone", new[] { "ZID" }, Box(0, 2), 1, Box(2, 4), 2, Box(4, 5), 3);
            // Each row is a geometry and then one value per field, here four items per sample;
            // GRP's text values repeat (a, a, b, b) for the warning test.
            Write("sample", new[] { "SID", "VAL", "GRP" },
                Pt(0.5, 0.5), 1, 1.0, "a", Pt(1.5, 1.5), 2, 3.0, "a", Pt(2.5, 0.5), 3, 5.0, "b",
                Pt(3.8, 1.5), 4, 9.0, "b", Pt(4.5, 1), 5, 100.0, "c");
            Write("pop", new[] { "PID" }, Pt(0.2, 0.2), 1, Pt(1, 1), 2, Pt(1.8, 0.2), 3, Pt(2.5, 1), 4,
                Pt(3.2, 0.5), 5, Pt(3.8, 1.2), 6);
        }

        public string Shp(string name)
        {
            return Path.Combine(Dir, name + ".shp");
        }

        public VectorLayer Layer(string name)
        {
            var layer = new VectorLayer(name);
            layer.DataSource = new ShapeFile(Shp(name), true);
            return layer;
        }

        public static Geometry Read(string wkt)
        {
            return new WKTReader().Read(wkt);
        }

        public static Geometry Box(double x0, double x1)
        {
            // Invariant formatting keeps a decimal point in the WKT whatever the culture, so
            // fractional x values still parse.
            return Read(FormattableString.Invariant($"POLYGON(({x0} 0,{x1} 0,{x1} 2,{x0} 2,{x0} 0))"));
        }

        private static Geometry Pt(double x, double y)
        {
            return new Point(x, y);
        }

        private void Write(string name, string[] fields, params object[] items)
        {
            // width counts the geometry plus one value per field: "zone" has one field, so width
            // 2, and its six items make three features.
            int width = fields.Length + 1;
            // Integer division drops a trailing incomplete row.
            var features = Enumerable.Range(0, items.Length / width).Select(r =>
            {
                var table = new AttributesTable();
                for (int i = 0; i < fields.Length; i++) table.Add(fields[i], items[r * width + i + 1]);
                return (IFeature)new Feature((Geometry)items[r * width], table);
            });
            Shapefile.WriteAllFeatures(features, Shp(name));
        }
    }

    public static class Reflect
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Get<T>(object target, string field)
        {
            // GetField returns null for a name that does not exist, so a misspelt field fails here
            // with a NullReferenceException.
            return (T)target.GetType().GetField(field, Any).GetValue(target);
        }

        public static object Call(object target, string method, params object[] args)
        {
            // GetMethod by name alone throws AmbiguousMatchException for an overloaded method, and
            // Invoke wraps whatever the method throws in a TargetInvocationException.
            return target.GetType().GetMethod(method, Any).Invoke(target, args);
        }

        public static void Choose(object form, string combo, string item)
        {
            var box = Get<System.Windows.Forms.ComboBox>(form, combo);
            // IndexOf gives −1 for an item that is not listed, which clears the selection instead
            // of throwing.
            box.SelectedIndex = box.Items.IndexOf(item);
        }
    }
}
