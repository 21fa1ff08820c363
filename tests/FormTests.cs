/*
 * Drives the main window and its two dialogs over the Data shapefiles, reaching private fields and
 * handlers by reflection instead of clicking. xUnit builds a new instance per test, so each test
 * gets fresh files and a MainFrm already holding report, zone, sample and pop in that order. Modal
 * windows are handled by a WinForms Timer whose ticks run inside the modal loop, so the test acts
 * while ShowDialog or a message box blocks. Zone 1's samples 1 and 3 give mean 2 and variance 1,
 * zone 2's 5 and 9 give mean 7 and variance 4.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GeoAPI.Geometries;
using SSSI_sharpmap;
using Xunit;

namespace Tests
{
    public class FormTests
    {
        private readonly Data data = new Data();
        private readonly MainFrm main = new MainFrm();

        public FormTests()
        {
            // addLayers is private, so it is called with the full .shp paths; the layer names come
            // from the file names.
            Reflect.Call(main, "addLayers", new object[] { new[] { "report", "zone", "sample", "pop" }.Select(data.Shp).ToArray() });
            Environment.CurrentDirectory = data.Dir;
        }

        private SharpMap.Map Map { get { return Reflect.Get<SharpMap.Map>(main, "_map"); } }

        private static void Fill(InferFrm frm, string population)
        {
            // Choose sets −1 for an entry that is not listed, so a wrong name leaves that combo
            // empty instead of failing here.
            Reflect.Choose(frm, "cbReportLayer", "report");
            Reflect.Choose(frm, "cbReportKeyField", "RID");
            Reflect.Choose(frm, "cbZonationLayer", "zone");
            Reflect.Choose(frm, "cbZonationKeyField", "ZID");
            Reflect.Choose(frm, "cbSampleLayer", "sample");
            Reflect.Choose(frm, "cbSampleKeyField", "SID");
            Reflect.Choose(frm, "cbSampleValueField", "VAL");
            Reflect.Choose(frm, "cbPopulationLayer", population);
        }

        private InferFrm NewInferFrm(string population)
        {
            var frm = new InferFrm();
            frm.initList(Map);
            Fill(frm, population);
            return frm;
        }

        /// <summary>
        /// OK ends in Process.Start on result.txt, which Mono cannot shell-open: it throws after
        /// the outputs are written.
        /// </summary>
        private static Exception ClickOk(InferFrm frm)
        {
            var ex = Record.Exception(() => Reflect.Call(frm, "button1_Click", null, EventArgs.Empty));
            // Invoke wraps what the handler throws, so the inner exception is returned; null means
            // the handler finished without throwing.
            return ex is TargetInvocationException ? ex.InnerException : ex;
        }

        /// <summary>
        /// One record per polygon: west, then east's two parts, the second keeping its hole.
        /// </summary>
        private static void AssertResultLayer(SharpMap.Layers.VectorLayer layer, double westMean, double westVariance)
        {
            DataTable table = new GISUtils.CSMMapUtility().getLayerAttribute(layer);
            Assert.Equal(new object[] { "west", "east", "east" }, table.Rows.Cast<DataRow>().Select(r => r["KeyField"]));
            Assert.Equal(new object[] { 0, 1, 2 }, table.Rows.Cast<DataRow>().Select(r => r["ID"]));
            Assert.Equal(westMean, (double)table.Rows[0]["Mean"], 5);
            Assert.Equal(westVariance, (double)table.Rows[0]["Variance"], 5);
            // east lies wholly inside zone 2 (x 2 to 4), so both population choices give it zone
            // 2's mean 7 and variance 4 with weight 1.
            Assert.Equal(7.0, (double)table.Rows[2]["Mean"], 5);
            Assert.Equal(4.0, (double)table.Rows[2]["Variance"], 5);
            var hole = (IPolygon)((SharpMap.Data.FeatureDataRow)table.Rows[2]).Geometry;
            Assert.Equal(1, hole.NumInteriorRings);
            // 0.76 is the outer 0.4 × 2 minus the 0.2 × 0.2 hole.
            Assert.Equal(0.76, hole.Area, 6);
        }

        [Fact]
        public void MainWindowListsAddedLayers()
        {
            Assert.Equal(new object[] { "report", "zone", "sample", "pop" }, Reflect.Get<ListBox>(main, "lbLayers").Items.Cast<object>());
            Assert.Equal(Map.Layers.Select(l => l.LayerName), new[] { "report", "zone", "sample", "pop" });
            // A layer's data source keeps the full path it was opened with.
            Assert.Equal(data.Shp("zone"), Map.Layers[1].DataSource.Filename);
        }

        private pdFrm NewPdFrm()
        {
            var frm = new pdFrm();
            frm.initList(Map);
            Reflect.Choose(frm, "cbZonationLayer", "zone");
            Reflect.Choose(frm, "cbSampleLayer", "sample");
            return frm;
        }

        [Fact]
        public void QValueOfZonation()
        {
            var frm = NewPdFrm();
            Reflect.Choose(frm, "cbZonationID", "ZID");
            Reflect.Choose(frm, "cbSampleID", "SID");
            Reflect.Choose(frm, "cbSampleValue", "VAL");
            Reflect.Call(frm, "button1_Click", null, EventArgs.Empty);
            // Zone 3 has one sample and is left out. Zones 1 and 2: area 4 each, variances 1 and 4;
            // pooled 1, 3, 5, 9 has variance 8.75: q = 1 - (4 + 16) / (8 * 8.75) = 0.714285...
            Assert.Equal("q-value = .7143", Reflect.Get<RichTextBox>(frm, "resultBox").Text);
        }

        [Fact]
        public void RepeatedSampleKeyAndTextSampleValueAreWarnedAndCleared()
        {
            int warnings = 0;
            // Every 50 ms the timer counts and closes forms whose type is named MessageBoxForm, so
            // each warning is dismissed while Choose is still blocked on it.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    warnings++;
                    box.Close();
                }
            };
            timer.Start();
            var pd = NewPdFrm();
            // GRP gives repeated keys and text values, so each of the four choices below is
            // expected to raise one warning and then clear its combo to −1.
            Reflect.Choose(pd, "cbSampleID", "GRP");
            Reflect.Choose(pd, "cbSampleValue", "GRP");
            var infer = NewInferFrm("Taking area as population");
            Reflect.Choose(infer, "cbSampleKeyField", "GRP");
            Reflect.Choose(infer, "cbSampleValueField", "GRP");
            timer.Stop();

            Assert.Equal(4, warnings);
            Assert.Equal(-1, Reflect.Get<ComboBox>(pd, "cbSampleID").SelectedIndex);
            Assert.Equal(-1, Reflect.Get<ComboBox>(pd, "cbSampleValue").SelectedIndex);
            Assert.Equal(-1, Reflect.Get<ComboBox>(infer, "cbSampleKeyField").SelectedIndex);
            Assert.Equal(-1, Reflect.Get<ComboBox>(infer, "cbSampleValueField").SelectedIndex);
        }

        [Fact]
        public void QValueDialogListsMissingChoices()
        {
            var frm = NewPdFrm();
            // With only the layers chosen, validate lists each missing field choice on its own
            // line ending in \r\n.
            Assert.Equal("You must select a key field of zonation layer\r\nYou must select a key field of sample layer\r\n" +
                "You must select a field of sample value\r\n", frm.validate());
        }

        [Fact]
        public void MainWindowInfersByAreaAndListsTheResult()
        {
            var timer = new Timer { Interval = 50 };
            Exception thrown = null;
            timer.Tick += (s, e) =>
            {
                var frm = Application.OpenForms.OfType<InferFrm>().FirstOrDefault();
                // Stopping the timer before acting keeps later ticks from filling and clicking the
                // same dialog again.
                if (frm == null) return;
                timer.Stop();
                Fill(frm, "Taking area as population");
                thrown = ClickOk(frm);
                // Closing the dialog ends ShowDialog inside btnInfer_Click, which then adds the
                // result layer to both the map and the list.
                frm.Close();
            };
            timer.Start();
            string summary = Path.Combine(Path.GetTempPath(), "result.txt");
            // The summary is read from result.txt in the temp folder, so an old copy is removed
            // first.
            File.Delete(summary);
            Reflect.Call(main, "btnInfer_Click", null, EventArgs.Empty);

            Assert.IsType<Win32Exception>(thrown);
            Assert.Equal(5, Map.Layers.Count);
            Assert.Equal(Map.Layers[4].LayerName, Reflect.Get<ListBox>(main, "lbLayers").Items[4]);
            Assert.EndsWith("report1", Map.Layers[4].LayerName);
            // west overlaps zone 1 by area 4 and zone 2 by area 2: weights 2/3 and 1/3.
            AssertResultLayer(Map.Layers[4], 11.0 / 3, 8.0 / 9);
            // 11/3 = 2/3 × 2 + 1/3 × 7 and 8/9 = (2/3)^2 × 1 + (1/3)^2 × 4; the CSV holds them to
            // 15 significant digits.
            Assert.Equal(new[] { "unit id,mean,variance", "west,3.66666666666667,0.888888888888889", "east,7,4" },
                File.ReadAllLines(summary));
        }

        [Fact]
        public void InfersByPopulation()
        {
            // By population, west weighs zone 1 by 3/4 and zone 2 by 1/4: mean 0.75 × 2 + 0.25 × 7
            // = 3.25, variance 0.5625 × 1 + 0.0625 × 4 = 0.8125.
            var frm = NewInferFrm("pop");
            Assert.IsType<Win32Exception>(ClickOk(frm));
            // west holds four population points: three shared with zone 1, one with zone 2.
            AssertResultLayer(frm.resultReportLayer, 0.75 * 2 + 0.25 * 7, 0.5625 * 1 + 0.0625 * 4);
            // The dialog's calculator reaches the zonation units: zone 1 (1, 3) against the pooled
            // mean 23.6 gives (-43.2)^2 / (22.6^2 + 20.6^2) / 2.
            var zones = Reflect.Get<System.Collections.Generic.List<Common.SamplingUtils.CZonationUnit>>(frm, "zonationUnits");
            // 23.6 is the mean of all five sample values, (1 + 3 + 5 + 9 + 100) / 5, so zone 1's
            // SR is taken against the whole set's mean.
            Assert.Equal(1866.24 / 935.12 / 2, zones[0].SR, 10);
        }

        [Fact]
        public void CalculateThenOutputResult()
        {
            var frm = NewInferFrm("Taking area as population");
            // Listing the layers again keeps one area entry, the last.
            frm.initList(Map);
            Fill(frm, "Taking area as population");
            // calculate and outputResult are called directly, without the OK handler, and are
            // expected to return without throwing; the returned lines add a standard deviation
            // column, east's √4 = 2.
            frm.calculate();
            Assert.Equal(new[] { "unit id,mean,standard deviation,variance",
                "west," + (11.0 / 3) + "," + Math.Sqrt(8.0 / 9) + "," + (8.0 / 9), "east,7,2,4" }, frm.outputResult());
        }
    }
}
