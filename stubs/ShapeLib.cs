// Stand-in for the MapTools shapelib wrapper (not on NuGet): the calls the project makes,
// through DllImport on the system's shapelib (Debian package libshp-dev).
using System;
using System.Runtime.InteropServices;

namespace MapTools
{
    public class ShapeLib
    {
        private const string Lib = "shp";

        public enum ShapeType
        {
            NullShape = 0, Point = 1, PolyLine = 3, Polygon = 5, MultiPoint = 8
        }

        public enum PartType
        {
            TriangleStrip = 0, TriangleFan = 1, OuterRing = 2, InnerRing = 3, FirstRing = 4, Ring = 5
        }

        public enum DBFFieldType
        {
            FTString = 0, FTInteger = 1, FTDouble = 2, FTLogical = 3, FTInvalid = 4
        }

        [DllImport(Lib)]
        public static extern IntPtr SHPCreate(string pszShapeFile, ShapeType nShapeType);

        [DllImport(Lib)]
        public static extern IntPtr SHPCreateObject(ShapeType nSHPType, int nShapeId, int nParts, int[] panPartStart,
            PartType[] paPartType, int nVertices, double[] adfX, double[] adfY, double[] padfZ, double[] padfM);

        [DllImport(Lib)]
        public static extern IntPtr SHPCreateSimpleObject(ShapeType nSHPType, int nVertices, double[] adfX, double[] adfY,
            double[] padfZ);

        [DllImport(Lib)]
        public static extern int SHPWriteObject(IntPtr hSHP, int iShape, IntPtr psObject);

        [DllImport(Lib)]
        public static extern void SHPDestroyObject(IntPtr psObject);

        [DllImport(Lib)]
        public static extern void SHPClose(IntPtr hSHP);

        [DllImport(Lib)]
        public static extern IntPtr DBFCreate(string szDBFFile);

        [DllImport(Lib)]
        public static extern int DBFAddField(IntPtr hDBF, string szFieldName, DBFFieldType eType, int nWidth, int nDecimals);

        [DllImport(Lib)]
        public static extern int DBFWriteIntegerAttribute(IntPtr hDBF, int iShape, int iField, int nFieldValue);

        [DllImport(Lib)]
        public static extern int DBFWriteDoubleAttribute(IntPtr hDBF, int iShape, int iField, double dFieldValue);

        [DllImport(Lib)]
        public static extern int DBFWriteStringAttribute(IntPtr hDBF, int iShape, int iField, string szFieldValue);

        [DllImport(Lib)]
        public static extern void DBFClose(IntPtr hDBF);
    }
}
