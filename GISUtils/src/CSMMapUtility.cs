/*
 * Bridges SharpMap vector layers and the sampling classes. It picks polygon features by an
 * attribute value, reads the features of a point layer that intersect those polygons, and packs
 * the results into sample collections, zonation units, report units and per-unit counts. Most
 * routines follow the same path: query the polygon layer over its whole envelope, filter the
 * resulting table with a string built by createSqlStr, then run one intersection query per
 * matching polygon. getUniqueValue supplies the list of unit IDs and their order, and
 * getGeometries flattens each unit's polygons into plain parts. The class keeps no state, so calls
 * can come in any order, but each one reads the layers again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SharpMap.Layers;
using Common.SamplingUtils;
using SharpMap.Data.Providers;
using SharpMap.Data;
using SharpMap;
using GeoAPI.Geometries;
using System.Data;
using Common.Classes;

namespace GISUtils
{
    public class CSMMapUtility
    {
        public CSMMapUtility()
        {

        }
        /// <summary>
        /// Collects samples from sampleObjectsLayer that fall in the polygons of polygonLayer whose
        /// polygonIdName equals polygonIdValue, walking the polygons in the order of that field.
        /// Any exception from parsing or querying propagates, and no partial collection is
        /// returned.
        /// </summary>
        public CSampleObjects LoadSampleObjects(VectorLayer sampleObjectsLayer, string SampleValueFieldName, string SampleIDFieldName,
            VectorLayer polygonLayer, string polygonIdName,string polygonIdValue)
        {
             
            CSampleObjects samples = new CSampleObjects();
            CSampleObject sample;

            FeatureDataSet res = new FeatureDataSet();
            // The whole-envelope query returns every polygon feature with its attributes, and only
            // the first table of the result is used.
            polygonLayer.ExecuteIntersectionQuery(polygonLayer.Envelope, res);
            DataTable datatable = res.Tables[0];
            
            FeatureDataSet res2;
            FeatureDataRow row;
            // An empty polygonIdValue makes createSqlStr return an empty filter, which
            // DataTable.Select treats as no filter, so every polygon is taken; rows come back
            // sorted by the ID field.
            DataRow[] drs = datatable.Select(createSqlStr(polygonLayer, polygonIdName, polygonIdValue), polygonIdName);
            foreach ( DataRow dr in drs     )
            {
                row = dr as FeatureDataRow;
                res2 = new FeatureDataSet();
                // Each sample feature that intersects this polygon becomes one sample, so a point
                // lying in two selected polygons, for example on a shared edge, is added once per
                // polygon.
                sampleObjectsLayer.ExecuteIntersectionQuery(row.Geometry, res2);

                for (int i = 0; i < res2.Tables[0].Rows.Count; i++)
                {
                    sample = new CSampleObject();
                    // With an empty ID field name neither ID nor value is read, so the sample
                    // carries only coordinates; the population loads depend on this by passing
                    // empty names.
                    if (SampleIDFieldName != "")
                    {
                        sample.ID = res2.Tables[0].Rows[i][SampleIDFieldName].ToString();
                        // The value is parsed from its text form with the current culture, so an
                        // empty or non-numeric cell makes double.Parse throw and the whole load
                        // stops.
                        sample.SValue = double.Parse(res2.Tables[0].Rows[i][SampleValueFieldName].ToString());
                    }
                    // Coordinates are the geometry's centroid, so a point feature gives the point
                    // itself and a line or polygon gives its centre of mass.
                    sample.X = (res2.Tables[0].Rows[i] as FeatureDataRow).Geometry.Centroid.X;
                    sample.Y =(res2.Tables[0].Rows[i] as FeatureDataRow).Geometry.Centroid.Y;
                    
                    samples.Add(sample);

                }
            
            }
              return samples; 
        }
        public CSampleObjects LoadPopulationObjects(VectorLayer popObjectsLayer, string popValueFieldName, string popIDFieldName,
            VectorLayer reportLayer,string reportIdName,VectorLayer zoneLayer,string zoneIdName)
        {
            CSampleObjects samples = new CSampleObjects();
            return samples;
        }
        /// <summary>
        /// Counts features of pointLayer that intersect the selected polygons, using the same
        /// selection rules as LoadSampleObjects.
        /// </summary>
        public int getPointCountInRegion(VectorLayer pointLayer, VectorLayer polygonLayer, string polygonIdName, string polygonIdValue)
        {
            FeatureDataSet res = new FeatureDataSet();
            FeatureDataSet res2 = new FeatureDataSet();
            int total = 0;
            polygonLayer.ExecuteIntersectionQuery(polygonLayer.Envelope, res);
            DataRow[] drs = res.Tables[0].Select(createSqlStr(polygonLayer, polygonIdName, polygonIdValue), polygonIdName);
            FeatureDataRow row;
            foreach (DataRow dr in drs)
            {
                row = dr as FeatureDataRow;
                res2 = new FeatureDataSet();
                pointLayer.ExecuteIntersectionQuery(row.Geometry, res2);
                for (int i = 0; i < res2.Tables[0].Rows.Count; i++)
                {
                    // Adds one per intersecting feature, so total grows by each polygon's row
                    // count; a point on a boundary shared by two selected polygons is counted
                    // twice.
                    total += 1;
                }

            }
            return total;
        }
        /// <summary>
        /// Builds a DataTable.Select filter of the form field = value, quoting by the column's
        /// type; an empty value returns an empty string, which means no filter.
        /// </summary>
        public string createSqlStr(VectorLayer feaLayer,string fieldName,string fieldValue)
        {
            string str = "";
            if(fieldValue == "")
            {
                return ""; 
            }
            // getFieldType runs its own whole-envelope query, so every filter built here costs a
            // full read of the layer.
            Type type = getFieldType(feaLayer, fieldName);
            if (type == typeof(System.String))
            {
                // String columns get quotes, with embedded quotes doubled: field Name and value
                // O'Hara give Name = 'O''Hara'.
                str = fieldName + " = '" + fieldValue.Replace("'", "''") + "'";
            }
            if(type !=  typeof(System.String))
            {
                // Any other type is written without quotes, e.g. field ZoneID and value 5 give
                // ZoneID = 5; the value must already be valid literal text for that column.
                str = fieldName + " = " + fieldValue;
            }
            return str;
        }
        /// <summary>
        /// Builds one zonation unit per distinct ID in the zonation layer, with its samples,
        /// population points and statistics. Population points are read through LoadSampleObjects
        /// with empty field names, so they carry only coordinates.
        /// </summary>
        public List<CZonationUnit> LoadZonationLayers(VectorLayer sampleLayer,VectorLayer popLayer,string SampleValueFieldName,string SampleIDFieldName,
            VectorLayer zonationLayer,string ZonationIDFieldName)
        {
            List<CZonationUnit> retVal = new List<CZonationUnit>();
            CZonationUnit zUnit;
            // Passing an empty ID value loads the samples of every zonation polygon at once; here
            // they serve only for the layer-wide mean.
            CSampleObjects allSamples = LoadSampleObjects(sampleLayer,SampleValueFieldName,SampleIDFieldName,zonationLayer,ZonationIDFieldName,"");
            double mean = allSamples.CalculateMean();
             List<string> UniqueValue = getUniqueValue(zonationLayer, ZonationIDFieldName);
             for (int i = 0; i < UniqueValue.Count; i++)
             {
                 zUnit = new CZonationUnit();
                 zUnit.UnitID = UniqueValue[i];
                
                 zUnit.Samples = LoadSampleObjects(sampleLayer, SampleValueFieldName, SampleIDFieldName, zonationLayer, ZonationIDFieldName, UniqueValue[i]);
                 zUnit.Populations = LoadSampleObjects(popLayer, "", "",
                     zonationLayer, ZonationIDFieldName, UniqueValue[i]);
                 
                 // Area here is the number of population features in the unit, not a geometric
                 // area.
                 zUnit.Area = zUnit.Populations.Count;
                 for (int j = 0; j < zUnit.Samples.Count; j++)
                 {
                     // Each sample is tagged with its unit's ID before the statistics are run.
                     zUnit.Samples[j].ZonationID = zUnit.UnitID;
                 }
                 // ExpectedValue is the mean over all zonation polygons, not over this unit alone.
                 zUnit.ExpectedValue = mean;
                 zUnit.CalculateMean();
                 zUnit.CaculateSR();
                 zUnit.CalculateVariance();
                 retVal.Add(zUnit);
             }
             return retVal;
            
        }
        public List<CZonationUnit> LoadZonationLayers(VectorLayer sampleLayer, string SampleValueFieldName,
            string SampleIDFieldName,VectorLayer zonationLayer,string ZonationIDFieldName)
        {
            List<CZonationUnit> retVal = new List<CZonationUnit>();
            CZonationUnit zUnit;
            List<string> UniqueValue = getUniqueValue(zonationLayer, ZonationIDFieldName);
            FeatureDataSet res1 = new FeatureDataSet();
             zonationLayer.ExecuteIntersectionQuery(zonationLayer.Envelope, res1);
            DataTable dt1 = res1.Tables[0];
            FeatureDataRow drow;
             for (int i = 0; i < UniqueValue.Count; i++)
             {
                 zUnit = new CZonationUnit();
                 zUnit.UnitID = UniqueValue[i];
               
                 zUnit.Samples = LoadSampleObjects(sampleLayer, SampleValueFieldName, SampleIDFieldName, zonationLayer, ZonationIDFieldName, UniqueValue[i]);
                 // Units with zero or one sample are left out entirely, so the returned list can
                 // be shorter than the list of unique IDs.
                 if( zUnit.Samples.Count  > 1  )
                 {
                     for (int j = 0; j < zUnit.Samples.Count; j++)
                     {
                         zUnit.Samples[j].ZonationID = zUnit.UnitID;
                     }
                     zUnit.CalculateMean();
                     zUnit.CaculateSR();
                     zUnit.CalculateVariance();
                     // Several polygons may share one ID, and the parts of all of them go into
                     // RegGeometries.
                     DataRow[] drs = dt1.Select(createSqlStr(zonationLayer, ZonationIDFieldName, UniqueValue[i]), ZonationIDFieldName);
                     
                     foreach (DataRow dr in drs)
                     {
                         drow = dr as FeatureDataRow;
                         zUnit.RegGeometries.AddRange(getGeometries(drow.Geometry));
                     }
                     // Unlike the overload above, Area is computed by CalculateArea once
                     // RegGeometries is filled, instead of from a population count.
                     zUnit.CalculateArea();
                     retVal.Add(zUnit);
                 }
                 
             }
             return retVal;
        
        }


        /// <summary>
        /// Builds one report unit per distinct ID in the report layer, with its samples, population
        /// points and the polygon parts of every feature sharing that ID; no statistics are
        /// computed here.
        /// </summary>
        public List<CReportUnit> LoadReportLayers(VectorLayer sampleLayer, VectorLayer popLayer,string SampleValueFieldName,string SampleIDFieldName,
          VectorLayer ReportLayer,string ReportIDFieldName)
        {
            List<CReportUnit> retVal = new List<CReportUnit>();
            CReportUnit rUnit;
            List<string> UniqueValue = getUniqueValue(ReportLayer, ReportIDFieldName);
            FeatureDataSet res1 = new FeatureDataSet();
            ReportLayer.ExecuteIntersectionQuery(ReportLayer.Envelope, res1);
            DataTable dt1 = res1.Tables[0];
            FeatureDataRow drow;
            for (int i = 0; i < UniqueValue.Count; i++)
            {
                rUnit = new CReportUnit();
                rUnit.UnitID = UniqueValue[i];
                rUnit.Samples = LoadSampleObjects(sampleLayer, SampleValueFieldName, SampleIDFieldName, ReportLayer, ReportIDFieldName, UniqueValue[i]);
                rUnit.Populations = LoadSampleObjects(popLayer, "", "",
                    ReportLayer, ReportIDFieldName, UniqueValue[i]);
                // As with zonation units, Area is the population feature count.
                rUnit.Area = rUnit.Populations.Count;
                for (int j = 0; j < rUnit.Samples.Count; j++)
                {
                    // Samples get ReportID here, not ZonationID, so one sample can carry both tags
                    // when both loads run.
                    rUnit.Samples[j].ReportID = rUnit.UnitID;
                }
                
                DataRow[] drs = dt1.Select(createSqlStr(ReportLayer, ReportIDFieldName, UniqueValue[i]), ReportIDFieldName);

                foreach (DataRow dr in drs)
                {
                    drow = dr as FeatureDataRow;
                    rUnit.RegGeometries.AddRange(getGeometries(drow.Geometry));
                }
                retVal.Add(rUnit);
            }
                return retVal;
         }
         /// <summary>
         /// Same as the previous overload without populations: Area is left unset, and every unique
         /// ID yields a unit, even one with no samples.
         /// </summary>
         public List<CReportUnit> LoadReportLayers(VectorLayer sampleLayer, string SampleValueFieldName, string SampleIDFieldName,
           VectorLayer ReportLayer, string ReportIDFieldName)
         {
             List<CReportUnit> retVal = new List<CReportUnit>();
             CReportUnit rUnit;
             List<string> UniqueValue = getUniqueValue(ReportLayer, ReportIDFieldName);
             FeatureDataSet res1 = new FeatureDataSet();
             ReportLayer.ExecuteIntersectionQuery(ReportLayer.Envelope, res1);
             DataTable dt1 = res1.Tables[0];
             FeatureDataRow drow;
             for (int i = 0; i < UniqueValue.Count; i++)
             {
                 rUnit = new CReportUnit();
                 rUnit.UnitID = UniqueValue[i];
                 rUnit.Samples = LoadSampleObjects(sampleLayer, SampleValueFieldName, SampleIDFieldName, ReportLayer, ReportIDFieldName, UniqueValue[i]);
                 for (int j = 0; j < rUnit.Samples.Count; j++)
                 {
                     rUnit.Samples[j].ReportID = rUnit.UnitID;
                 }
                 DataRow[] drs = dt1.Select(createSqlStr(ReportLayer, ReportIDFieldName, UniqueValue[i]), ReportIDFieldName);

                 foreach (DataRow dr in drs)
                 {
                     drow = dr as FeatureDataRow;
                     rUnit.RegGeometries.AddRange(getGeometries(drow.Geometry));
                 }
                 retVal.Add(rUnit);
             }
             return retVal;

         }
        /// <summary>
        /// Splits a feature geometry into a flat list of polygon parts; a MultiPolygon of three
        /// polygons yields three entries.
        /// </summary>
        private List<IGeometry> getGeometries(IGeometry geoColl)
        {
            List<IGeometry> geos = new List<IGeometry>();
            // Only multi-part geometries are split; a single-part geometry, including a one-part
            // multipolygon, is added as it is.
            if (geoColl.NumGeometries > 1 )
            {
                // is geometry aggregation
                for (int i = 0; i < geoColl.NumGeometries; i++)
                {
                    // Parts that are neither Polygon nor MultiPolygon, such as lines or points,
                    // are dropped, and nested multipolygons are flattened recursively.
                    if (geoColl.GetGeometryN(i).OgcGeometryType == OgcGeometryType.Polygon)
                    {
                        geos.Add(geoColl.GetGeometryN(i));
                    }
                    else if (geoColl.GetGeometryN(i).OgcGeometryType == OgcGeometryType.MultiPolygon)
                    {
                        geos.AddRange(getGeometries(geoColl.GetGeometryN(i)));
                    }
                }
            }
            else
            {
                geos.Add(geoColl);
            }
            return geos;
        }

        private List<COverlayedUnit> getOverlayUnitsOfReportUnit(List<CZonationUnit> zonationUnits, 
            CReportUnit reportUnit)
        {
            List<COverlayedUnit> overlayedUnits = new List<COverlayedUnit>();
            return overlayedUnits;
        }

        #region zonation related methods
        /// <summary>
        /// Gives each distinct zonation ID a population equal to the number of point features
        /// intersecting its polygons; each call to getPointCountInRegion queries the zonation layer
        /// again.
        /// </summary>
        public List<CUnitInfo> LoadZonationUnitsInfo(VectorLayer pointLayer,string pointIDFieldName,
            VectorLayer zonationLayer,string ZonationIDFieldName)
        {
            List<CUnitInfo> unitInfos = new List<CUnitInfo>();
            CUnitInfo unitInfo;
            List<string> UniqueValue = getUniqueValue(zonationLayer, ZonationIDFieldName);
            for (int i = 0; i < UniqueValue.Count; i++)
            {
                unitInfo = new CUnitInfo();
                unitInfo.ID = UniqueValue[i];
                unitInfo.Population =getPointCountInRegion(pointLayer, zonationLayer, ZonationIDFieldName,
                     UniqueValue[i] );
                unitInfos.Add(unitInfo);
            }
            return unitInfos;
        }
        #endregion
        #region map related methods
        /// <summary>
        /// Appends one entry for the layer, naming it prefix/name when a prefix is given, e.g.
        /// prefix Base and layer Roads give Base/Roads.
        /// </summary>
        private void getLayerInfo(List<CMapLayerInfo> layerList, VectorLayer layer,string prefixName)
        {
            CMapLayerInfo info = new CMapLayerInfo();
            if (prefixName == "")
            {
                info.layerName = layer.LayerName;
            }
            else
            {
                info.layerName = prefixName + "/" + layer.LayerName;
            }
            // The data source must be a ShapeFile; with any other provider the cast yields null
            // and this line throws.
            info.layerType = (layer.DataSource as ShapeFile).ShapeType;
            info.layer = layer;
            layerList.Add(info);
        }
        /// <summary>
        /// Every map layer is expected to be a VectorLayer backed by a shapefile, and the names
        /// come without a prefix.
        /// </summary>
        public List<CMapLayerInfo> getMapLayerList(Map map)
        {
            List<CMapLayerInfo> retVal = new List<CMapLayerInfo>();
            for (int i = 0; i < map.Layers.Count; i++)
            {
                getLayerInfo(retVal, (map.Layers[i] as VectorLayer), "");
            }
            return retVal;
            
        }
        #endregion
        #region layer related methods
        /// <summary>
        /// Field names are read from the table of feature 0, so the layer must hold at least one
        /// feature; the list keeps column order.
        /// </summary>
        public List<string> getFieldList(VectorLayer layer,bool hasOID)
        {
            List<string> fieldnames = new List<string>();
            FeatureDataRow first = layer.DataSource.GetFeature(0);
            DataColumn dataColumn;
            for (int i = 0; i < first.Table.Columns.Count; i++)
            {
                dataColumn = first.Table.Columns[i];
                fieldnames.Add(dataColumn.ColumnName);
            }

            return fieldnames; 
        }
        /// <summary>
        /// Queries the data source directly over the layer envelope and returns the first table,
        /// which holds every feature's attributes.
        /// </summary>
        public DataTable getLayerAttribute(VectorLayer layer)
        {
            DataTable retVal;
            FeatureDataSet fds = new FeatureDataSet();
            layer.DataSource.ExecuteIntersectionQuery(layer.Envelope, fds);
            retVal = fds.Tables[0];
            return retVal;
        }
        #endregion
        #region field related methods
        /// <summary>
        /// Values are compared as trimmed strings, so ' A' and 'A' count as duplicates. It returns
        /// false at the first repeat and true for an empty layer. Each lookup is a linear list
        /// search, so time grows with the square of the feature count.
        /// </summary>
        public bool checkFieldUnique(VectorLayer layer,string fieldName)
        {
            List<string> strFields = new List<string>();
            FeatureDataSet ds = new FeatureDataSet();
            layer.DataSource.ExecuteIntersectionQuery(layer.Envelope,ds);
            FeatureDataTable dt = ds.Tables[0] as FeatureDataTable;
            foreach (FeatureDataRow row in dt.Rows)
            {
                if (strFields.Contains(row[fieldName].ToString().Trim()))
                {
                    return false;
                }
                else
                {
                    strFields.Add(row[fieldName].ToString().Trim());
                }
            }
            strFields.Clear();
            return true;
        }
        /// <summary>
        /// Unlike checkFieldUnique, values are not trimmed, and the comparison is ordinal and
        /// case-sensitive, so 'A', 'a' and 'A ' are three values. Order is first appearance by
        /// feature index, and that order decides the order of the units built from it.
        /// </summary>
        public List<string> getUniqueValue(VectorLayer layer,string strField)
        {
            List<string> UniqueStr = new List<string>();
            int count = layer.DataSource.GetFeatureCount();
            FeatureDataRow row;

            for (uint i = 0; i < count; i++)
            {
                row = layer.DataSource.GetFeature(i);
                if (!UniqueStr.Contains(row[strField].ToString()))
                {
                    UniqueStr.Add(row[strField].ToString());
                }
            }
            return UniqueStr;
        }

        /// <summary>
        /// Reads the column type from a whole-envelope query; a field name missing from the table
        /// makes the indexer return null, and the DataType access throws.
        /// </summary>
        public System.Type getFieldType(VectorLayer layer, string fieldName)
        {
            FeatureDataSet fd = new FeatureDataSet();
            layer.ExecuteIntersectionQuery(layer.Envelope, fd);
            System.Type retVal = fd.Tables[0].Columns[fieldName].DataType;
            return retVal;
        }
        /// <summary>
        /// Returns the point-ID text of each point intersecting the selected polygons, in
        /// polygon-ID sort order. A point touching several of them appears more than once, and an
        /// empty polygonID selects every polygon.
        /// </summary>
        public List<string> getPointIDListByPolygonID(VectorLayer pointLayer, VectorLayer polygonLayer, string pointIdFieldName,
            string polygonIdFieldName, string polygonID)
        {
            List<string> retVal = new List<string>();
            FeatureDataSet res = new FeatureDataSet();
            FeatureDataSet res1 = new FeatureDataSet();
                
            FeatureDataRow row;
            polygonLayer.ExecuteIntersectionQuery(polygonLayer.Envelope, res);
            DataRow[] drs = res.Tables[0].Select(createSqlStr(polygonLayer, polygonIdFieldName, polygonID ), polygonIdFieldName);
            foreach (DataRow dr in drs)
            {
                row = dr as FeatureDataRow;
                res1 = new FeatureDataSet();
                pointLayer.ExecuteIntersectionQuery(row.Geometry, res1);
                for (int i = 0; i < res1.Tables[0].Rows.Count; i++)
                {
                    retVal.Add(res1.Tables[0].Rows[i][pointIdFieldName].ToString());
                }

            }
            return retVal;
        }
        #endregion
    }
}
