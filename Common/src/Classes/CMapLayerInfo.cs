/*
 * Bundles a map layer's display name, its SharpMap shape type and the VectorLayer object itself as
 * a plain settable record.
 */
using SharpMap.Data.Providers;
using SharpMap.Layers;

namespace Common.Classes
{
    public class CMapLayerInfo
    {
        private string _layerName;
        private ShapeType _layerType;
        private VectorLayer _layer;

        /// <summary>
        /// Starts with a blank name and ShapeType.Null, and the layer stays null until a caller
        /// assigns one.
        /// </summary>
        public CMapLayerInfo()
        {
            _layerName = "";
            _layerType = ShapeType.Null;
            _layer = null;
        }

        public string layerName
        {
            get { return _layerName; }
            set { _layerName = value; }
        }

        public ShapeType layerType
        {
            get { return _layerType; }
            set { _layerType = value; }
        }

        public VectorLayer layer
        {
            get { return _layer; }
            set { _layer = value; }
        }
    }
}
