// Stand-in for SharpMap (not served here): a map holding vector layers on shapefile data
// sources, read through NetTopologySuite.IO.Esri.Shapefile; no drawing.
using System;
using System.Collections.Generic;
using System.Data;
using GeoAPI.Geometries;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri.Dbf.Fields;
using SharpMap.Data;
using SharpMap.Data.Providers;

namespace SharpMap
{
    public class Map
    {
        /// <summary>
        /// A plain list of VectorLayer, where SharpMap's Map.Layers is a LayerCollection of ILayer.
        /// </summary>
        public List<SharpMap.Layers.VectorLayer> Layers = new List<SharpMap.Layers.VectorLayer>();
    }
}

namespace SharpMap.Layers
{
    public class VectorLayer
    {
        public VectorLayer(string layername)
        {
            LayerName = layername;
        }

        public string LayerName { get; set; }
        public ShapeFile DataSource { get; set; }
        public Envelope Envelope { get { return DataSource.Extents; } }

        public void ExecuteIntersectionQuery(Envelope box, FeatureDataSet ds)
        {
            DataSource.ExecuteIntersectionQuery(box, ds);
        }

        public void ExecuteIntersectionQuery(IGeometry geometry, FeatureDataSet ds)
        {
            DataSource.ExecuteIntersectionQuery(geometry, ds);
        }
    }
}

namespace SharpMap.Data
{
    public class FeatureDataSet : DataSet
    {
    }

    /// <summary>
    /// Makes its rows FeatureDataRows, so DataTable.Select hands them back with their geometry.
    /// </summary>
    public class FeatureDataTable : DataTable
    {
        protected override Type GetRowType()
        {
            return typeof(FeatureDataRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new FeatureDataRow(builder);
        }
    }

    public class FeatureDataRow : DataRow
    {
        internal FeatureDataRow(DataRowBuilder builder) : base(builder) { }

        public IGeometry Geometry { get; set; }
    }
}

namespace SharpMap.Data.Providers
{
    /// <summary>
    /// The shapefile's own shape type codes.
    /// </summary>
    public enum ShapeType
    {
        Null = 0, Point = 1, PolyLine = 3, Polygon = 5, MultiPoint = 8
    }

    /// <summary>
    /// Reads every record of a .shp and its .dbf when opened; a record's row holds the DBF fields
    /// in file order.
    /// </summary>
    public class ShapeFile
    {
        private readonly List<Geometry> geometries = new List<Geometry>();
        private readonly List<object[]> values = new List<object[]>();
        private readonly List<DataColumn> columns = new List<DataColumn>();

        /// <summary>
        /// fileBasedIndex is ignored and every record is read into memory here, unlike SharpMap,
        /// which reads shapes from the file on demand and, when the flag is true, keeps its spatial
        /// index in a file beside the shapefile.
        /// </summary>
        public ShapeFile(string filename, bool fileBasedIndex)
        {
            Filename = filename;
            Extents = new Envelope();
            using (var reader = NetTopologySuite.IO.Esri.Shapefile.OpenRead(filename))
            {
                ShapeType = (ShapeType)(int)reader.ShapeType;
                foreach (DbfField field in reader.Fields)
                {
                    columns.Add(new DataColumn(field.Name, ColumnType(field)));
                }
                while (reader.Read())
                {
                    Geometry geometry = reader.Geometry;
                    // A one-part polygon record is read as a multipolygon of one polygon.
                    if (geometry is MultiPolygon && geometry.NumGeometries == 1)
                    {
                        geometry = geometry.GetGeometryN(0);
                    }
                    geometries.Add(geometry);
                    Extents.ExpandToInclude(geometry.EnvelopeInternal);
                    var row = new object[columns.Count];
                    for (int i = 0; i < row.Length; i++)
                    {
                        row[i] = reader.Fields[i].Value ?? DBNull.Value;
                    }
                    values.Add(row);
                }
            }
        }

        public string Filename { get; private set; }
        public ShapeType ShapeType { get; private set; }
        internal Envelope Extents { get; private set; }

        private static Type ColumnType(DbfField field)
        {
            if (field is DbfCharacterField) return typeof(string);
            if (field is DbfNumericInt32Field) return typeof(int);
            if (field is DbfNumericInt64Field) return typeof(long);
            if (field is DbfLogicalField) return typeof(bool);
            if (field is DbfDateField) return typeof(DateTime);
            return typeof(double);
        }

        public int GetFeatureCount()
        {
            return geometries.Count;
        }

        public FeatureDataRow GetFeature(uint rowId)
        {
            FeatureDataTable table = NewTable();
            return AddRow(table, (int)rowId);
        }

        public void ExecuteIntersectionQuery(Envelope box, FeatureDataSet ds)
        {
            Query(g => box.Intersects(g.EnvelopeInternal), ds);
        }

        public void ExecuteIntersectionQuery(IGeometry geometry, FeatureDataSet ds)
        {
            Geometry other = ((NtsGeometry)geometry).Inner;
            Query(g => g.Intersects(other), ds);
        }

        private void Query(Func<Geometry, bool> hit, FeatureDataSet ds)
        {
            FeatureDataTable table = NewTable();
            for (int i = 0; i < geometries.Count; i++)
            {
                if (hit(geometries[i])) AddRow(table, i);
            }
            ds.Tables.Add(table);
        }

        private FeatureDataTable NewTable()
        {
            var table = new FeatureDataTable();
            foreach (DataColumn column in columns)
            {
                table.Columns.Add(column.ColumnName, column.DataType);
            }
            return table;
        }

        private FeatureDataRow AddRow(FeatureDataTable table, int index)
        {
            var row = (FeatureDataRow)table.NewRow();
            row.ItemArray = values[index];
            row.Geometry = NtsGeometry.Wrap(geometries[index]);
            table.Rows.Add(row);
            return row;
        }
    }
}
