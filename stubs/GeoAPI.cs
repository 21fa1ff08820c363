// Stand-in for GeoAPI.Geometries (not served here): the geometry interfaces the project calls,
// handing every operation on to NetTopologySuite.
using Nts = NetTopologySuite.Geometries;

namespace GeoAPI.Geometries
{
    public enum OgcGeometryType
    {
        Point = 1, LineString, Polygon, MultiPoint, MultiLineString, MultiPolygon, GeometryCollection
    }

    public interface IGeometry
    {
        double Area { get; }
        /// <summary>
        /// Centroid gives NetTopologySuite's Point here, and the rings below give its LineString,
        /// where GeoAPI's interfaces give IPoint and ILineString.
        /// </summary>
        Nts.Point Centroid { get; }
        int NumGeometries { get; }
        OgcGeometryType OgcGeometryType { get; }
        IGeometry GetGeometryN(int n);
        IGeometry Intersection(IGeometry other);
    }

    public interface IPolygon : IGeometry
    {
        Nts.LineString ExteriorRing { get; }
        Nts.LineString[] InteriorRings { get; }
        int NumInteriorRings { get; }
    }

    /// <summary>
    /// Wraps a NetTopologySuite geometry; Wrap gives an IPolygon for a polygon.
    /// </summary>
    public class NtsGeometry : IGeometry
    {
        public readonly Nts.Geometry Inner;

        protected NtsGeometry(Nts.Geometry inner)
        {
            Inner = inner;
        }

        public static IGeometry Wrap(Nts.Geometry inner)
        {
            return inner is Nts.Polygon ? new NtsPolygon((Nts.Polygon)inner) : new NtsGeometry(inner);
        }

        public double Area { get { return Inner.Area; } }
        public Nts.Point Centroid { get { return Inner.Centroid; } }
        public int NumGeometries { get { return Inner.NumGeometries; } }
        public OgcGeometryType OgcGeometryType { get { return (OgcGeometryType)(int)Inner.OgcGeometryType; } }

        public IGeometry GetGeometryN(int n)
        {
            return Wrap(Inner.GetGeometryN(n));
        }

        public IGeometry Intersection(IGeometry other)
        {
            return Wrap(Inner.Intersection(((NtsGeometry)other).Inner));
        }
    }

    public class NtsPolygon : NtsGeometry, IPolygon
    {
        public NtsPolygon(Nts.Polygon inner) : base(inner) { }

        public Nts.LineString ExteriorRing { get { return ((Nts.Polygon)Inner).ExteriorRing; } }
        public Nts.LineString[] InteriorRings { get { return ((Nts.Polygon)Inner).InteriorRings; } }
        public int NumInteriorRings { get { return ((Nts.Polygon)Inner).NumInteriorRings; } }
    }
}
