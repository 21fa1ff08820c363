/*
 * Lets the user choose a point sample layer, with a unique key field and a numeric value field,
 * and a polygon zonation layer with a key field, then computes a q-value from them. initList must
 * run first. It fills mapLayerList, and both layer combo boxes are filled in the same order, so a
 * combo box's selected index is also a position in that list. The selection handlers reload the
 * dependent field lists and reset choices they reject. The calculate button runs validate, loads
 * zonation units through CSMMapUtility, passes them to calPD and writes the result to resultBox.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SharpMap;
using SharpMap.Layers;

namespace SSSI_sharpmap
{
    public partial class pdFrm : Form
    {
        SharpMap.Map _map;
        /// <summary>
        /// Index-aligned with the items of cbZonationLayer and cbSampleLayer; null until initList
        /// runs.
        /// </summary>
        List<Common.Classes.CMapLayerInfo> mapLayerList;
        public pdFrm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Stores the map and fills both layer combo boxes with the same layer names, so the later
        /// lookups by SelectedIndex line up with mapLayerList.
        /// </summary>
        public void initList(SharpMap.Map map)
        {            
            this._map = map;
            GISUtils.CSMMapUtility mu = new GISUtils.CSMMapUtility();
            this.mapLayerList = mu.getMapLayerList(map);

            this.cbZonationLayer.Items.Clear();
            this.cbSampleLayer.Items.Clear();
            for (int i = 0; i < this.mapLayerList.Count; i++)
            {
                this.cbZonationLayer.Items.Add(this.mapLayerList[i].layerName);
                this.cbSampleLayer.Items.Add(this.mapLayerList[i].layerName);
            }
            this.cbZonationLayer.SelectedIndex = -1;
            this.cbSampleLayer.SelectedIndex = -1;            
        }

        private void cbSampleLayer_SelectedIndexChanged(object sender, EventArgs e)
        {
            GISUtils.CSMMapUtility mu = new GISUtils.CSMMapUtility();
            // The field lists are cleared before the -1 check, so clearing the layer choice also
            // empties the ID and value choices.
            this.cbSampleID.Items.Clear();
            this.cbSampleValue.Items.Clear();
            if (this.cbSampleLayer.SelectedIndex == -1) return;

            if (this.mapLayerList[this.cbSampleLayer.SelectedIndex].layerType == SharpMap.Data.Providers.ShapeType.Point)
            {
                // The same field names feed both the ID and the value combo boxes; each choice is
                // checked separately by its own handler.
                List<string> fieldList = mu.getFieldList(this.mapLayerList[this.cbSampleLayer.SelectedIndex].layer, true);
                for (int i = 0; i < fieldList.Count; i++)
                {
                    this.cbSampleID.Items.Add(fieldList[i]);
                    this.cbSampleValue.Items.Add(fieldList[i]);
                }
                this.cbSampleID.SelectedIndex = -1;
                this.cbSampleValue.SelectedIndex = -1;
            }
            else
            {
                MessageBox.Show("Sample layer must be point");
                // Resetting to -1 re-enters this handler, which clears the field lists and returns
                // at the -1 check.
                this.cbSampleLayer.SelectedIndex = -1;
            }            
        }

        private void cbSampleID_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbSampleID.SelectedIndex == -1) return;
            GISUtils.CSMMapUtility mu = new GISUtils.CSMMapUtility();            
            // On a non-unique key the index is reset to -1, which re-enters this handler and
            // returns at once, leaving no key chosen.
            if (!mu.checkFieldUnique(this.mapLayerList[this.cbSampleLayer.SelectedIndex].layer, this.cbSampleID.Text))
            {
                MessageBox.Show("The key field of sample layer must be unique");
                this.cbSampleID.SelectedIndex = -1;
                return;
            }
        }

        private void cbSampleValue_SelectedIndexChanged(object sender, EventArgs e)
        {            
            if (this.cbSampleValue.SelectedIndex == -1) return;
            GISUtils.CSMMapUtility mu = new GISUtils.CSMMapUtility();            
            Type fieldType = mu.getFieldType(this.mapLayerList[this.cbSampleLayer.SelectedIndex].layer, this.cbSampleValue.Text);
            // Only int, long, float and double pass; any other field is cleared, so validate
            // reports the missing value field.
            if (fieldType != typeof(int) && fieldType != typeof(double) &&
                fieldType != typeof(long) && fieldType != typeof(float))
            {
                MessageBox.Show("The value field of sample layer must be numeric");
                this.cbSampleValue.SelectedIndex = -1;
                return;
            }            
        }

        private void cbZonationLayer_SelectedIndexChanged(object sender, EventArgs e)
        {
            GISUtils.CSMMapUtility mu = new GISUtils.CSMMapUtility();
            this.cbZonationID.Items.Clear();
            if (this.cbZonationLayer.SelectedIndex == -1) return;

            // Unlike the sample handler, a non-polygon layer stays selected here; only its field
            // list stays empty, and validate reports the layer type later.
            if (this.mapLayerList[this.cbZonationLayer.SelectedIndex].layerType == SharpMap.Data.Providers.ShapeType.Polygon)
            {                
                List<string> fieldList = mu.getFieldList(this.mapLayerList[this.cbZonationLayer.SelectedIndex].layer, false);
                for (int i = 0; i < fieldList.Count; i++)
                {
                    this.cbZonationID.Items.Add(fieldList[i]);
                }
                this.cbZonationID.SelectedIndex = -1;                
            }
            else
            {
                MessageBox.Show("Zonation layer must be polygon");                
            }            
        }

        private void cbZonationID_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Computes q = 1 - sum(area_i * variance_i) / (totalArea * pooled variance of all
        /// samples). For example, units with areas 2 and 3 and variances 1 and 4 give partInner = 2
        /// + 12 = 14 and area = 5; with a pooled variance of 5, q = 1 - 14/25 = 0.44. If the total
        /// area or the pooled variance is zero, the double division gives infinity or NaN instead
        /// of throwing.
        /// </summary>
        private double calPD(List<Common.SamplingUtils.CZonationUnit> zoneUnits)
        {
            double pd = 0;

            double area = 0;
            double partInner = 0;
            // Samples from every unit are pooled, so the mean and variance below are taken across
            // the whole layer, not per zone.
            Common.SamplingUtils.CSampleObjects sampleObjects = new Common.SamplingUtils.CSampleObjects();
            foreach (Common.SamplingUtils.CZonationUnit unit in zoneUnits)
            {
                area += unit.Area;
                partInner += unit.Area * unit.Variance;
                sampleObjects.AddRange(unit.Samples);
            }
            sampleObjects.CalculateMean();
            sampleObjects.CalculateVariance();

            pd = 1 - partInner / (area * sampleObjects.Variance);
            return pd;
        }
        
        private void button1_Click(object sender, EventArgs e)
        {
            List<Common.SamplingUtils.CZonationUnit> zoneUnits = new List<Common.SamplingUtils.CZonationUnit>();                        
            GISUtils.CSMMapUtility mu = new GISUtils.CSMMapUtility();
            double pd = 0;

            // An empty string from validate means every check passed.
            string validateStr = validate();
            if (validateStr == "")
            {
                this.resultBox.Clear();            
                zoneUnits = mu.LoadZonationLayers(this.mapLayerList[this.cbSampleLayer.SelectedIndex].layer, this.cbSampleValue.Text, this.cbSampleID.Text,
                    this.mapLayerList[this.cbZonationLayer.SelectedIndex].layer, this.cbZonationID.Text);

                // With no units, pd stays 0. The "#.####" format renders 0 as an empty string, so
                // the text reads "q-value = ". It also drops the leading zero, so 0.44 shows as
                // ".44".
                if (zoneUnits.Count > 0)
                {
                    pd = calPD(zoneUnits);
                }
                this.resultBox.Text = "q-value = " + pd.ToString("#.####");
            }
            else
            {
                this.resultBox.Text = validateStr;
            }
        }

        /// <summary>
        /// Collects one line per failed check and returns them together. An empty result means the
        /// selections are usable.
        /// </summary>
        public string validate()
        {
            string validateStr = "";

            GISUtils.CSMMapUtility mu = new GISUtils.CSMMapUtility();
            try
            {
                if (this.cbZonationLayer.SelectedIndex == -1)
                {
                    validateStr = "You must select a zonation layer\r\n";
                }
                // When no zonation layer is selected, indexing the list with -1 throws
                // ArgumentOutOfRangeException. The catch appends that message, and the checks
                // after this point do not run.
                if (this.mapLayerList[this.cbZonationLayer.SelectedIndex].layerType != SharpMap.Data.Providers.ShapeType.Polygon)
                {
                    validateStr += "The selected zonation layer must be polygon\r\n";
                }

                if (this.cbZonationID.SelectedIndex == -1)
                {
                    validateStr += "You must select a key field of zonation layer\r\n";
                }

                if (this.cbSampleLayer.SelectedIndex == -1)
                {
                    validateStr += "You must select a sample layer\r\n";
                }
                // The same -1 lookup applies here when no sample layer is chosen.
                if (this.mapLayerList[this.cbSampleLayer.SelectedIndex].layerType != SharpMap.Data.Providers.ShapeType.Point)
                {
                    validateStr += "The selected sample layer must be point\r\n";
                }
                if (this.cbSampleID.SelectedIndex == -1)
                {
                    validateStr += "You must select a key field of sample layer\r\n";
                }
                else
                {
                    // The uniqueness check is repeated here because the layer's data can differ
                    // from when the field was first chosen in cbSampleID_SelectedIndexChanged.
                    if (!mu.checkFieldUnique(this.mapLayerList[this.cbSampleLayer.SelectedIndex].layer, this.cbSampleID.Text))
                    {
                        validateStr += "The values of selected key field of sample layer must be uniquely\r\n";
                    }
                }
                if (this.cbSampleValue.SelectedIndex == -1)
                {
                    validateStr += "You must select a field of sample value\r\n";
                }
            }
            catch (Exception E)
            {
                // Any exception, including one raised inside CSMMapUtility, becomes part of the
                // message text instead of escaping the click handler.
                validateStr += E.Message;
            }

            return validateStr;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
