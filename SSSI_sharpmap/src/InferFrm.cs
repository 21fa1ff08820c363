/*
 * A dialog that gathers a polygon report layer, a polygon zonation layer, a point sample layer
 * with key and value fields, and an optional point population layer. It runs an inference that
 * turns per-zone sample statistics into a mean and variance for each report unit. initList fills
 * the layer lists from the map, and the selection handlers fill the field lists and reject wrong
 * geometry or field types. The OK handler then calls validate, one of the two Infer overloads, and
 * CreateReportLayer. It also writes a text summary. Every layer combo's SelectedIndex is used
 * directly as an index into mapLayerList, so the combo items and that list must stay in the same
 * order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SharpMap.Data.Providers;
using SharpMap.Layers;
using System.IO;
using System.Diagnostics;
using SharpMap.Data;
using SharpMap;
using Common.Interfaces;
using Common.SamplingUtils;
using SSSI_sharpmap;
using SimpleSpatialCorrelationCalculator;
using Common.Classes;
using EGIS.ShapeFileLib;
using MapTools;
using GeoAPI.Geometries;
using GISUtils;

namespace SSSI_sharpmap
{
    public partial class InferFrm : Form
    {
        /// <summary>
        /// Holds the polygon layer written by CreateReportLayer after a successful OK; it stays
        /// null if the dialog is cancelled or writing fails.
        /// </summary>
        public VectorLayer resultReportLayer;
        private SharpMap.Map _map;
        /// <summary>
        /// Replaced with a new calculator whenever the population overload of Infer runs, so a
        /// value set through SCCalculator does not survive that call.
        /// </summary>
        private ISpatialCorrelationCalculator scCalculator;
        /// <summary>
        /// Layer descriptors in the order returned by getMapLayerList; combo positions map
        /// one-to-one onto this list, except for the extra last population entry.
        /// </summary>
        private List<CMapLayerInfo> mapLayerList;
        /// <summary>
        /// Last inference result; set by button1_Click or calculate and read by outputResult, so
        /// outputResult needs one of those to have run first.
        /// </summary>
        private List<CReportUnit> reportUnits;
        private List<CZonationUnit> zonationUnits;
         
        public InferFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gives access to the same map field that initList assigns.
        /// </summary>
        public SharpMap.Map sMap
        {
            get
            {
               return _map;
            }
            set
            {
                _map = value;
            }
        }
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

        /// <summary>
        /// Runs the same Infer dispatch as the OK button without validating or writing files. The
        /// last population item is the "area" choice with no layer behind it, so only lower indexes
        /// select the population overload.
        /// </summary>
        public void calculate()
        {
            if (cbPopulationLayer.SelectedIndex < cbPopulationLayer.Items.Count - 1)
            {
                reportUnits = this.Infer(mapLayerList[cbReportLayer.SelectedIndex].layer, mapLayerList[cbZonationLayer.SelectedIndex].layer, mapLayerList[cbSampleLayer.SelectedIndex].layer, mapLayerList[cbPopulationLayer.SelectedIndex].layer, cbReportKeyField.Text, cbZonationKeyField.Text, cbSampleKeyField.Text, cbSampleValueField.Text);
            }
            else
            {
                reportUnits = this.Infer(mapLayerList[cbReportLayer.SelectedIndex].layer, mapLayerList[cbZonationLayer.SelectedIndex].layer, mapLayerList[cbSampleLayer.SelectedIndex].layer, cbReportKeyField.Text, cbZonationKeyField.Text, cbSampleKeyField.Text, cbSampleValueField.Text);
            }

        }

        /// <summary>
        /// Produces a CSV-style list with a header row and then one row per report unit, in
        /// reportUnits order; it needs calculate or OK to have filled reportUnits.
        /// </summary>
        public List<String> outputResult()
        {
            List<String> result = new List<string>();
            result.Add("unit id,mean,standard deviation,variance");
            for (int i = 0; i < reportUnits.Count; i++)
            {
                result.Add(reportUnits[i].UnitID + "," + reportUnits[i].Mean.ToString() + "," + reportUnits[i].Stdv.ToString() + "," + reportUnits[i].Variance.ToString());
            }
            return result;
        }

        /// <summary>
        /// Each check shows its own message and returns false at the first failure. The -1 checks
        /// come before each mapLayerList lookup because indexing with -1 would throw. The sample
        /// key's uniqueness is checked again here, even though its selection handler also tests it.
        /// </summary>
        public bool validate()
        {
            //1. Check parameter
            CSMMapUtility utility = new CSMMapUtility();
            if (cbReportLayer.SelectedIndex == -1)
            {
                MessageBox.Show("You must select a report layer");
                return false;
            }
            if (mapLayerList[cbReportLayer.SelectedIndex].layerType != SharpMap.Data.Providers.ShapeType.Polygon)
            {
                MessageBox.Show("Report layer must polygon");
                return false;
            }
            if (cbReportKeyField.SelectedIndex == -1)
            {
                MessageBox.Show("You must select a key field of report layer");
                return false;
            }
            if (cbZonationLayer.SelectedIndex == -1)
            {
                MessageBox.Show("You must select a zonation layer");
                return false;
            }
            if (mapLayerList[cbZonationLayer.SelectedIndex].layerType != SharpMap.Data.Providers.ShapeType.Polygon)
            {
                MessageBox.Show("The selected zonation layer must be polygon");
                return false;
            }
            if (cbZonationKeyField.SelectedIndex == -1)
            {
                MessageBox.Show("You must select a key field of zonation layer");
                return false;
            }
            if (cbSampleLayer.SelectedIndex == -1)
            {
                MessageBox.Show("You must select a sample layer");
                return false;
            }
            if (mapLayerList[cbSampleLayer.SelectedIndex].layerType != SharpMap.Data.Providers.ShapeType.Point)
            {
                MessageBox.Show("The selected sample layer must be point");
                return false;
            }
            if (cbSampleKeyField.SelectedIndex == -1)
            {
                MessageBox.Show("You must select a key field of sample layer");
                return false;
            }
            if (!utility.checkFieldUnique(mapLayerList[cbSampleLayer.SelectedIndex].layer, cbSampleKeyField.Text))
            {
                MessageBox.Show("The values of selected key field of sample layer must be uniquely");
                return false;
            }
            if (cbSampleValueField.SelectedIndex == -1)
            {
                MessageBox.Show("You must select a field of sample value");
                return false;
            }
            if (cbPopulationLayer.SelectedIndex == -1)
            {
                MessageBox.Show("You must select a population layer");
                return false;
            }
            // The population geometry is checked only when a real layer is chosen; the last item
            // ("Taking area as population") has no mapLayerList entry and skips the check.
            if (cbPopulationLayer.SelectedIndex < cbPopulationLayer.Items.Count - 1)
                if (mapLayerList[cbPopulationLayer.SelectedIndex].layerType != SharpMap.Data.Providers.ShapeType.Point)
                {
                    MessageBox.Show("The selected population layer must be point");
                    return false;
                }
            return true;
        }
        /// <summary>
        /// Must be called before the dialog is used, because every handler indexes mapLayerList.
        /// All four layer combos receive the same names in the same order as mapLayerList.
        /// </summary>
        public void initList(Map map)
        {
            this._map = map;
            CSMMapUtility map_utility = new CSMMapUtility();
            mapLayerList = map_utility.getMapLayerList(map);
            cbReportLayer.Items.Clear();
            cbZonationLayer.Items.Clear();
            cbSampleLayer.Items.Clear();
            cbPopulationLayer.Items.Clear();
            for (int i = 0; i < mapLayerList.Count; i++)
            {
                cbReportLayer.Items.Add(mapLayerList[i].layerName);
                cbZonationLayer.Items.Add(mapLayerList[i].layerName);
                cbSampleLayer.Items.Add(mapLayerList[i].layerName);
                cbPopulationLayer.Items.Add(mapLayerList[i].layerName);
            }
            // Clearing the selection raises SelectedIndexChanged, and those handlers empty the
            // dependent field combos and then return early.
            cbReportLayer.SelectedIndex = -1;
            cbZonationLayer.SelectedIndex = -1;
            cbSampleLayer.SelectedIndex = -1;
            // The extra "area" item is added after the loop, so it is always the last index, and
            // it is selected by default.
            cbPopulationLayer.Items.Add("Taking area as population");
            cbPopulationLayer.SelectedIndex = cbPopulationLayer.Items.Count - 1;
        }

        /// <summary>
        /// Refills the report key field list from the chosen layer. A non-polygon choice only shows
        /// a warning and keeps the selection, leaving validate to reject it.
        /// </summary>
        private void cbReportLayer_SelectedIndexChanged(object sender, EventArgs e)
        {
            CSMMapUtility map_utility = new CSMMapUtility();
            cbReportKeyField.Items.Clear();
            if (cbReportLayer.SelectedIndex == -1)
                return;
            if (mapLayerList[cbReportLayer.SelectedIndex].layerType == SharpMap.Data.Providers.ShapeType.Polygon)
            {
                // The false argument here differs from the true passed for the sample layer; the
                // field list is whatever getFieldList returns for that flag.
                List<String> fieldList = map_utility.getFieldList(mapLayerList[cbReportLayer.SelectedIndex].layer, false);
                for (int i = 0; i < fieldList.Count; i++)
                {
                    cbReportKeyField.Items.Add(fieldList[i]);
                }
                cbReportKeyField.SelectedIndex = -1;
            }
            else
            {
                MessageBox.Show("Report layer must be polygon");
            }

        }
        private void cbSampleValueField_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Same pattern as the report layer handler: the key field list is cleared first, so a
        /// change of layer never leaves stale field names.
        /// </summary>
        private void cbZonationLayer_SelectedIndexChanged(object sender, EventArgs e)
        {
            CSMMapUtility map_utility = new CSMMapUtility();
            cbZonationKeyField.Items.Clear();
            if (cbZonationLayer.SelectedIndex == -1)
                return;
            if (mapLayerList[cbZonationLayer.SelectedIndex].layerType == SharpMap.Data.Providers.ShapeType.Polygon)
            {
                List<String> fieldList = map_utility.getFieldList(mapLayerList[cbZonationLayer.SelectedIndex].layer, false);
                for (int i = 0; i < fieldList.Count; i++)
                {
                    cbZonationKeyField.Items.Add(fieldList[i]);
                }
                cbZonationKeyField.SelectedIndex = -1;
            }
            else
            {
                MessageBox.Show("Zonation layer must be polygon");
            }
        }

        /// <summary>
        /// Refills both sample field lists from one field query. Unlike the polygon handlers, a
        /// non-point layer is deselected here.
        /// </summary>
        private void cbSampleLayer_SelectedIndexChanged(object sender, EventArgs e)
        {
            CSMMapUtility map_utility = new CSMMapUtility();
            cbSampleKeyField.Items.Clear();
            cbSampleValueField.Items.Clear();
            if (cbSampleLayer.SelectedIndex == -1)
                return;
            if (mapLayerList[cbSampleLayer.SelectedIndex].layerType == SharpMap.Data.Providers.ShapeType.Point)
            {
                List<string> fieldList = map_utility.getFieldList(mapLayerList[cbSampleLayer.SelectedIndex].layer, true);
                for (int i = 0; i < fieldList.Count; i++)
                {
                    cbSampleKeyField.Items.Add(fieldList[i]);
                    cbSampleValueField.Items.Add(fieldList[i]);
                }
                cbSampleKeyField.SelectedIndex = -1;
                cbSampleValueField.SelectedIndex = -1;
            }
            else
            {
                MessageBox.Show("Sample layer must be point");
                // Resetting to -1 raises this handler again, which clears both field lists and
                // returns at the -1 check.
                cbSampleLayer.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Rejects a key field whose values are not unique in the sample layer; clearing the
        /// selection raises this handler again, which returns at once on -1.
        /// </summary>
        private void cbSampleKeyField_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbSampleKeyField.SelectedIndex == -1)
                return;
            CSMMapUtility utility = new CSMMapUtility();
            if (!utility.checkFieldUnique(mapLayerList[cbSampleLayer.SelectedIndex].layer, cbSampleKeyField.Text))
            {
                MessageBox.Show("The key field of sample layer must be unique");
                cbSampleKeyField.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Accepts only int, double, long and float fields; other numeric types such as decimal or
        /// short are also rejected by this test.
        /// </summary>
        private void cbSampleValueField_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbSampleValueField.SelectedIndex == -1)
                return;
            CSMMapUtility utility = new CSMMapUtility();
            Type fieldType = utility.getFieldType(mapLayerList[cbSampleLayer.SelectedIndex].layer, cbSampleValueField.Text);
            // A non-numeric field is cleared, so validate() rejects it.
            if(fieldType!=typeof(int)&&fieldType!=typeof(Double)&&fieldType!=typeof(long)&&fieldType!=typeof(float))
            {
                MessageBox.Show("The value field of sample layer must be numeric");
                cbSampleValueField.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Used when a point population layer is chosen. Zonation units are loaded first, and each
        /// one computes its spatial-correlation result with a fresh shared calculator. Report units
        /// are loaded next, and loadOverlayUnits pairs them with the zones. Each report then gets
        /// its overlays and computes its mean and variance. Every report unit runs the mean and
        /// variance calls, even one with no overlays.
        /// </summary>
        public List<CReportUnit> Infer(SharpMap.Layers.VectorLayer reportLayer, SharpMap.Layers.VectorLayer zonationLayer, SharpMap.Layers.VectorLayer sampleLayer, SharpMap.Layers.VectorLayer populationLayer, String reportIdName, String zonationIdName, String sampleIdName, String sampleValueName)
        {
            CSMMapUtility mapUtility = new CSMMapUtility();
            scCalculator = new CSampleSpatialCorrelationCalculator();
            zonationUnits = mapUtility.LoadZonationLayers(sampleLayer, populationLayer, sampleValueName, sampleIdName, zonationLayer, zonationIdName);
            foreach (CZonationUnit zUnit in zonationUnits)
            {
                zUnit.SCCalculator = scCalculator;
                zUnit.CaculateSR();
            }
            List<CReportUnit> reportUnits = mapUtility.LoadReportLayers(sampleLayer, populationLayer, sampleValueName, sampleIdName, reportLayer, reportIdName);
            // loadOverlayUnits removes matched points from each report unit's Populations list, so
            // those lists are smaller after this call.
            List<COverlayedUnit> overlays = loadOverlayUnits(reportUnits, zonationUnits);
            for (int i = 0; i < reportUnits.Count; i++)
            {
                CReportUnit report = reportUnits[i];
                // Overlays are matched to a report by UnitID alone, so each report collects one
                // overlay for each zone it shares population points with.
                for (int j = 0; j < overlays.Count; j++)
                {
                    if (overlays[j].ReportUnitID == report.UnitID)
                    {
                        report.OverlayedUnits.Add(overlays[j]);
                    }
                }
                report.CaculateLayerMean();
                report.CaculateLayerVariance();
            }
            return reportUnits;
        }

        /// <summary>
        /// Used for the "area as population" choice. The load calls take no population layer, and
        /// each report finds its own overlaps through getOverlayUnits. Mean and variance are
        /// computed only for reports with at least one overlay; the others are returned as loaded.
        /// </summary>
        public List<CReportUnit> Infer(SharpMap.Layers.VectorLayer reportLayer, SharpMap.Layers.VectorLayer zonationLayer, SharpMap.Layers.VectorLayer sampleLayer, String reportIdName, String zonationIdName, String sampleIdName, String sampleValueName)
        {
            CSMMapUtility mapUtility = new CSMMapUtility();
            List<CZonationUnit> zonationUnits = mapUtility.LoadZonationLayers(sampleLayer, sampleValueName, sampleIdName, zonationLayer, zonationIdName);
            List<CReportUnit> reportUnits = mapUtility.LoadReportLayers(sampleLayer, sampleValueName, sampleIdName, reportLayer, reportIdName);
            for (int i = reportUnits.Count - 1; i >= 0; i--)
            {
                reportUnits[i].getOverlayUnits(zonationUnits);
                if (reportUnits[i].OverlayedUnits.Count > 0)
                {
                    reportUnits[i].CaculateLayerMean();
                    reportUnits[i].CaculateLayerVariance();
                }
            }
            return reportUnits;
        }
        /// <summary>
        /// Linear scan that returns true when an entry has both the same report ID and the same
        /// zonation ID as the given overlay.
        /// </summary>
        private bool isOverlayExist(List<COverlayedUnit> overlays, COverlayedUnit overlay)
        {
            for (int i = 0; i < overlays.Count; i++)
            {
                if (overlays[i].ReportUnitID == overlay.ReportUnitID && overlays[i].ZonationUnitID == overlay.ZonationUnitID)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Same test as the other overload, but it takes the two IDs directly instead of an overlay
        /// object.
        /// </summary>
        private bool isOverlayExist(List<COverlayedUnit> overlays, String rid, String zid)
        {
            for (int i = 0; i < overlays.Count; i++)
            {
                if (overlays[i].ReportUnitID == rid && overlays[i].ZonationUnitID == zid)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Builds one overlay for each zone and report pair that share population points. Points
        /// count as shared only when both X and Y are exactly equal. Each overlay copies the zone's
        /// mean and variance. Its Area is the count of shared points, and its weight is that count
        /// divided by the report's Area.
        /// </summary>
        private List<COverlayedUnit> loadOverlayUnits(List<CReportUnit> reportUnits, List<CZonationUnit> zonationUnits)
        {
            List<COverlayedUnit> overlays = new List<COverlayedUnit>();
            for (int i = 0; i < zonationUnits.Count; i++)
            {
                for (int j = 0; j < reportUnits.Count; j++)
                {
                    COverlayedUnit overlay = new COverlayedUnit();
                    overlay.ReportUnitID = reportUnits[j].UnitID;
                    overlay.ZonationUnitID = zonationUnits[i].UnitID;
                    overlay.Mean = zonationUnits[i].Mean;
                    overlay.Variance = zonationUnits[i].Variance;
                    for (int ii = 0; ii < zonationUnits[i].Populations.Count; ii++)
                    {
                        // The inner loop runs backwards so RemoveAt does not shift entries still
                        // to be visited. The break stops a zone point from matching more than one
                        // report point.
                        for (int jj = reportUnits[j].Populations.Count - 1; jj >= 0; jj--)
                        {
                            if (zonationUnits[i].Populations[ii].X == reportUnits[j].Populations[jj].X && zonationUnits[i].Populations[ii].Y == reportUnits[j].Populations[jj].Y)
                            {
                                // A matched report point is removed, so zones earlier in
                                // zonationUnits claim shared points first and later zones cannot
                                // count them again.
                                reportUnits[j].Populations.RemoveAt(jj);
                                overlay.Area = overlay.Area + 1;
                                break;
                            }
                        }
                    }
                    // Pairs with no shared points are dropped, so the result holds only real
                    // overlaps.
                    if (overlay.Area > 0)
                    {
                        overlay.OverlayedWeight = overlay.Area / reportUnits[j].Area;
                        overlays.Add(overlay);
                    }
                }
            }
            return overlays;
        }
        /// <summary>
        /// Picks the first column name of the form val1, val2 and so on that the layer's attribute
        /// table does not already use, comparing names in lower case. It then adds that column as a
        /// double and copies each report's Mean into the row whose report key field matches the
        /// report's UnitID. The key compare trims and lowercases both sides.
        /// </summary>
        private VectorLayer addFieldInShp(string fileName, List<CReportUnit> reports)
        {
            int iId = 1;
            string fieldName = "val" + iId.ToString();
            bool flag = false;
            VectorLayer layer = new VectorLayer(Path.GetFileNameWithoutExtension(fileName));
            layer.DataSource = new SharpMap.Data.Providers.ShapeFile(fileName, true);
            FeatureDataSet ds = new FeatureDataSet();
            layer.ExecuteIntersectionQuery(layer.Envelope, ds);
            FeatureDataTable dt = (FeatureDataTable)ds.Tables[0];
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                if (dt.Columns[i].ColumnName.ToLower() == fieldName)
                {
                    flag = true;
                    break;
                }
            }
            // Example: if the table has VAL1 and val2, the first test flags val1, and the loop
            // then tries val2 and finally settles on val3.
            while (flag)
            {
                #region loop
                iId++;
                fieldName = "val" + iId.ToString();
                flag = false;
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (dt.Columns[i].ColumnName.ToLower() == fieldName)
                    {
                        flag = true;
                        break;
                    }
                }
                #endregion
            }

            #region addcolompart2

            DbfFieldDesc[] fds ={ new DbfFieldDesc{FieldName = "ID", FieldType = DbfFieldType.Number , FieldLength = 2, RecordOffset = 0},
                                          new DbfFieldDesc{FieldName = "KeyField", FieldType = DbfFieldType.Character , FieldLength = 100, RecordOffset = 2},
                                          new DbfFieldDesc{FieldName = "Mean", FieldType = DbfFieldType.Float, FieldLength = 4, RecordOffset = 100},
                                          new DbfFieldDesc{FieldName = "Variance", FieldType = DbfFieldType.Float, FieldLength = 4, RecordOffset = 4},
                                        new DbfFieldDesc{FieldName = "Stdv", FieldType = DbfFieldType.Float, FieldLength = 4, RecordOffset = 4}};
            ShapeFileWriter.CreateWriter(Path.GetDirectoryName(fileName),
                                 layer.LayerName,
                                 EGIS.ShapeFileLib.ShapeType.Polygon,
                                 fds);
            #endregion
            // Only the in-memory table gets the new column; AcceptChanges marks the edits as
            // committed on the DataSet and writes nothing to disk.
            dt.Columns.Add(fieldName, typeof(Double));
            for (int i = 0; i < reports.Count; i++)
            {
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    // The first row that matches wins, and reports with no matching row are
                    // skipped.
                    if (dt.Rows[j][cbReportKeyField.Text].ToString().Trim().ToLower() == reports[i].UnitID.Trim().ToLower())
                    {
                        dt.Rows[j][fieldName] = reports[i].Mean;
                        break;
                    }
                }
            }
            dt.AcceptChanges();
            ds.AcceptChanges();
            return layer;
        }
        /// <summary>
        /// Writes a new polygon shapefile and its DBF with ID, KeyField, Mean and Variance columns,
        /// then opens it as a SharpMap layer. It returns null if either file cannot be created or
        /// an exception occurs; the exception message is shown in a message box.
        /// </summary>
        public VectorLayer CreateReportLayer(string FileName, List<CReportUnit> reports)
        {
            VectorLayer layer = null;
            IntPtr hSHP = IntPtr.Zero;
            IntPtr hDBF = IntPtr.Zero;
            try
            {
                ShapeLib.ShapeType shpType = ShapeLib.ShapeType.Polygon;
                hSHP = ShapeLib.SHPCreate(FileName, shpType);
                if (hSHP.Equals(IntPtr.Zero)) return null;
                hDBF = ShapeLib.DBFCreate(FileName);
                if (hDBF.Equals(IntPtr.Zero)) return null;

                // The DBF field order fixes the column indexes 0 to 3 used by the attribute writes
                // below.
                ShapeLib.DBFAddField(hDBF, "ID", ShapeLib.DBFFieldType.FTInteger, 4, 0);
                ShapeLib.DBFAddField(hDBF, "KeyField", ShapeLib.DBFFieldType.FTString, 100, 0);
                ShapeLib.DBFAddField(hDBF, "Mean", ShapeLib.DBFFieldType.FTDouble, 8, 8);
                ShapeLib.DBFAddField(hDBF, "Variance", ShapeLib.DBFFieldType.FTDouble, 8, 8);
                // Counts records across all reports; a report with several geometries gets several
                // records, each with its own ID but the same KeyField, Mean and Variance.
                int feaIndex = 0;
                foreach (CReportUnit report in reports)
                {
                    foreach (IGeometry selectGeo in report.RegGeometries)
                    {
                        IntPtr shpWrt;
                        IPolygon poly = selectGeo as IPolygon;
                        // For a polygon with holes, every ring goes into one multi-part shape.
                        // panPartStart holds the offset of each ring in xs and ys. Example: an
                        // exterior of 5 points and holes of 4 and 4 give starts [0, 5, 9], three
                        // ring types and a total of 13 vertices.
                        if (poly.NumInteriorRings > 0)
                        {
                            int cnt = 0;
                            List<int> panPartStart = new List<int>();
                            List<ShapeLib.PartType> panPartType = new List<ShapeLib.PartType>();
                            List<double> xs = new List<double>();
                            List<double> ys = new List<double>();
                            panPartStart.Add(cnt);
                            panPartType.Add(ShapeLib.PartType.Ring);
                            cnt += poly.ExteriorRing.Coordinates.Length;
                            for (int i = 0; i < poly.ExteriorRing.Coordinates.Length; i++)
                            {
                                xs.Add(poly.ExteriorRing.Coordinates[i].X);
                                ys.Add(poly.ExteriorRing.Coordinates[i].Y);
                            }
                            panPartStart.Add(cnt);
                            for (int n = 0; n < poly.NumInteriorRings; n++)
                            {
                                for (int i = 0; i < poly.InteriorRings[n].Coordinates.Length; i++)
                                {
                                    xs.Add(poly.InteriorRings[n].Coordinates[i].X);
                                    ys.Add(poly.InteriorRings[n].Coordinates[i].Y);
                                }
                                cnt += poly.InteriorRings[n].Coordinates.Length;
                                // The start offset of each ring after the first hole is added at
                                // the end of the hole before it. The last hole needs no extra
                                // start, which keeps the start count at one plus the number of
                                // holes.
                                if (n + 1 != poly.NumInteriorRings)
                                {
                                    panPartStart.Add(cnt);
                                }
                                panPartType.Add(ShapeLib.PartType.Ring);
                            }
                            shpWrt = ShapeLib.SHPCreateObject(shpType, -1, panPartStart.Count, panPartStart.ToArray(), panPartType.ToArray(), cnt, xs.ToArray(), ys.ToArray(), null, null);
                        }
                        else
                        {
                            List<double> xs = new List<double>();
                            List<double> ys = new List<double>();
                            for (int i = 0; i < poly.ExteriorRing.Coordinates.Length; i++)
                            {
                                xs.Add(poly.ExteriorRing.Coordinates[i].X);
                                ys.Add(poly.ExteriorRing.Coordinates[i].Y);
                            }
                            // A polygon with no holes is written as a single-part shape from its
                            // exterior ring.
                            shpWrt = ShapeLib.SHPCreateSimpleObject(shpType, poly.ExteriorRing.Coordinates.Length, xs.ToArray(), ys.ToArray(), null);
                        }

                        // An index of -1 appends a new record. The attribute writes use feaIndex
                        // as the record number, which assumes records are appended in the same
                        // order.
                        ShapeLib.SHPWriteObject(hSHP, -1, shpWrt);
                        ShapeLib.DBFWriteIntegerAttribute(hDBF, feaIndex, 0, feaIndex);
                        ShapeLib.DBFWriteStringAttribute(hDBF, feaIndex, 1, report.UnitID);
                        ShapeLib.DBFWriteDoubleAttribute(hDBF, feaIndex, 2, report.Mean);
                        ShapeLib.DBFWriteDoubleAttribute(hDBF, feaIndex, 3, report.Variance);
                        // The shape object is freed once written; the file handles stay open until
                        // every geometry has been added.
                        ShapeLib.SHPDestroyObject(shpWrt);
                        feaIndex++;
                    }
                }
                ShapeLib.SHPClose(hSHP);
                ShapeLib.DBFClose(hDBF);
                // Zeroing the handles after closing stops the finally block from closing them a
                // second time.
                hSHP = hDBF = IntPtr.Zero;
                layer = new VectorLayer(Path.GetFileNameWithoutExtension(FileName));
                layer.DataSource = new SharpMap.Data.Providers.ShapeFile(FileName, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // An early return or a record that fails to write still leaves both files closed.
                if (!hSHP.Equals(IntPtr.Zero)) ShapeLib.SHPClose(hSHP);
                if (!hDBF.Equals(IntPtr.Zero)) ShapeLib.DBFClose(hDBF);
            }
            return layer;
        }

        /// <summary>
        /// Runs only when validate passes. The population choice picks the Infer overload, and the
        /// report layer's directory receives a new shapefile. The result layer is kept in
        /// resultReportLayer, a text summary is written and opened, and then the dialog closes. If
        /// validate fails, the dialog stays open.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (validate())
            {
                if (cbPopulationLayer.SelectedIndex < cbPopulationLayer.Items.Count - 1)
                {
                    reportUnits = this.Infer(mapLayerList[cbReportLayer.SelectedIndex].layer, mapLayerList[cbZonationLayer.SelectedIndex].layer, mapLayerList[cbSampleLayer.SelectedIndex].layer, mapLayerList[cbPopulationLayer.SelectedIndex].layer, cbReportKeyField.Text, cbZonationKeyField.Text, cbSampleKeyField.Text, cbSampleValueField.Text);
                }
                else
                {
                    reportUnits = this.Infer(mapLayerList[cbReportLayer.SelectedIndex].layer, mapLayerList[cbZonationLayer.SelectedIndex].layer, mapLayerList[cbSampleLayer.SelectedIndex].layer, cbReportKeyField.Text, cbZonationKeyField.Text, cbSampleKeyField.Text, cbSampleValueField.Text);
                }
                VectorLayer layer = mapLayerList[cbReportLayer.SelectedIndex].layer;
                // The report layer must be backed by a SharpMap ShapeFile provider, because its
                // file name sets the output directory.
                string fileName = (layer.DataSource as SharpMap.Data.Providers.ShapeFile).Filename;
                string path = Path.GetDirectoryName(fileName);
                // The integer 1 is joined as text, giving names like "Roads1.shp". The loop then
                // counts up to the first name that does not exist, so with Roads1 and Roads2
                // already present the output is Roads3.shp.
                string filename=path + "\\" + cbReportLayer.Text + 1 + ".shp";
                int paramAdd = 1;
                while (File.Exists(filename))
                {
                    paramAdd += 1;
                    filename = path + "\\" + cbReportLayer.Text + paramAdd + ".shp";
                }
                // The path is rebuilt from paramAdd, so it names the same free file the loop
                // found.
                this.resultReportLayer = this.CreateReportLayer(path + "\\" + cbReportLayer.Text + paramAdd + ".shp", reportUnits);
                #region write result to file
                List<string> outString = new List<string>();
                // This summary has no standard deviation column, unlike the rows built by
                // outputResult.
                outString.Add("unit id,mean,variance");
                for (int i = 0; i < reportUnits.Count; i++)
                {
                    outString.Add(reportUnits[i].UnitID + "," + reportUnits[i].Mean.ToString() + "," + reportUnits[i].Variance.ToString());
                }
                // The summary goes to the machine's temp folder and is then opened with the shell's
                // default program for .txt files.
                string resultFile = Path.Combine(Path.GetTempPath(), "result.txt");
                // An existing result.txt in the temp folder is overwritten.
                StreamWriter sw = new StreamWriter(resultFile);
                for (int i = 0; i < outString.Count; i++)
                {
                    sw.WriteLine(outString[i]);
                }
                sw.Close();
                Process p = new Process();
                p.StartInfo.FileName = resultFile;
                p.Start();
                #endregion
                this.Close();
            }
        }

        /// <summary>
        /// Left empty; a population choice takes effect only when OK or calculate reads the combo.
        /// </summary>
        private void cbPopulationLayer_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
