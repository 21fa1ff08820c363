/*
 * One sampled point: its X and Y coordinates, the measured value SValue and string identifiers for
 * the sample and for the layer, report unit and zonation unit it belongs to. The statistics in
 * CSampleObjects read only SValue, and all the IDs start empty rather than null.
 */
namespace Common.SamplingUtils
{
    public class CSampleObject
    {
        double x;
        double y;
        double sValue;
        string id = "";
        string layerID = "";
        string reportID = "";
        string zonationID = "";

        public double X
        {
            get { return x; }
            set { x = value; }
        }

        public double Y
        {
            get { return y; }
            set { y = value; }
        }

        public double SValue
        {
            get { return sValue; }
            set { sValue = value; }
        }

        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        public string LayerID
        {
            get { return layerID; }
            set { layerID = value; }
        }

        public string ReportID
        {
            get { return reportID; }
            set { reportID = value; }
        }

        public string ZonationID
        {
            get { return zonationID; }
            set { zonationID = value; }
        }
    }
}
