// Stand-in for EGIS.ShapeFileLib (not served here): CreateWriter makes an empty shapefile with
// the fields given, through the MapTools.ShapeLib stand-in.
using System.IO;
using MapTools;

namespace EGIS.ShapeFileLib
{
    public enum ShapeType
    {
        NullShape = 0, Point = 1, PolyLine = 3, Polygon = 5, MultiPoint = 8
    }

    public enum DbfFieldType
    {
        Character, Number, Float
    }

    public class DbfFieldDesc
    {
        public string FieldName;
        public DbfFieldType FieldType;
        public int FieldLength;
        public int RecordOffset;
    }

    public class ShapeFileWriter
    {
        private ShapeFileWriter() { }

        public static ShapeFileWriter CreateWriter(string dir, string fileName, ShapeType shapeType, DbfFieldDesc[] fields)
        {
            string path = Path.Combine(dir, fileName);
            // Both files are created and closed at once, and the writer has no members; EGIS's
            // writer stays open so records can be added.
            ShapeLib.SHPClose(ShapeLib.SHPCreate(path, (ShapeLib.ShapeType)shapeType));
            var hDBF = ShapeLib.DBFCreate(path);
            foreach (DbfFieldDesc field in fields)
            {
                var type = field.FieldType == DbfFieldType.Character ? ShapeLib.DBFFieldType.FTString
                    : field.FieldType == DbfFieldType.Number ? ShapeLib.DBFFieldType.FTInteger : ShapeLib.DBFFieldType.FTDouble;
                ShapeLib.DBFAddField(hDBF, field.FieldName, type, field.FieldLength, 0);
            }
            ShapeLib.DBFClose(hDBF);
            return new ShapeFileWriter();
        }
    }
}
