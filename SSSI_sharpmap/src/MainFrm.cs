/*
 * Keeps a SharpMap map and the layer list box in step: each shapefile picked in the open dialog,
 * several at once if wanted, becomes a vector layer named after its file and is appended to both.
 * The q-value and inference dialogs get the same map through initList and are shown modally. Only
 * after the inference dialog closes is its result layer, when there is one, added in the same way.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SharpMap.Layers;

namespace SSSI_sharpmap
{
    public partial class MainFrm : Form
    {
        private SharpMap.Map _map = new SharpMap.Map();

        public MainFrm()
        {
            InitializeComponent();
        }

        private void addLayer(VectorLayer layer)
        {
            _map.Layers.Add(layer);
            // A list box index matches a position in _map.Layers only because both are appended
            // together here and nothing removes from either.
            lbLayers.Items.Add(layer.LayerName);
        }

        private void btnAddLayer_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                addLayers(openFileDialog1.FileNames);
            }
        }

        private void addLayers(string[] fileNames)
        {
            foreach (string fileName in fileNames)
            {
                VectorLayer layer = new VectorLayer(Path.GetFileNameWithoutExtension(fileName));
                layer.DataSource = new SharpMap.Data.Providers.ShapeFile(fileName, true);
                addLayer(layer);
            }
        }

        private void btnQValue_Click(object sender, EventArgs e)
        {
            pdFrm frm = new pdFrm();
            frm.initList(_map);
            frm.ShowDialog();
        }

        private void btnInfer_Click(object sender, EventArgs e)
        {
            InferFrm frm = new InferFrm();
            frm.initList(_map);
            frm.ShowDialog();
            if (frm.resultReportLayer != null)
            {
                addLayer(frm.resultReportLayer);
            }
        }
    }
}
