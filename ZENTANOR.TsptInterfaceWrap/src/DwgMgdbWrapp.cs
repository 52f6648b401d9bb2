/*
 * Reads a drawing into a flat list of plain entity records and offers ways to filter and group
 * them. ReadDwgFile raises an event whose handler copies the drawing to the temp folder and reads
 * model space through Teigha. It converts each supported entity type (text, line, arc, polyline,
 * circle, solid) into a matching Tdd record and sorts the records by handle into listAll. The
 * filter and grouping methods work on that list or on any list passed in, and DeleteTempFile
 * removes the copy the read left behind. Errors during reading are shown in a message box rather
 * than thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using ZENTANOR.DotNetDll;
using ZENTANOR.TsptEntityData.DatabaseServices;
using System.Windows.Forms;
using System.IO;
using ZENTANOR.DotNetDll.Geometry;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace ZENTANOR.TsptInterfaceWrap
{
    public class DwgMgdbWrapp
    {

        /// <summary>
        /// Holds the result of the last read that reached conversion; a read that fails earlier
        /// leaves the previous list in place.
        /// </summary>
        private List<TddEntity> listAll = new List<TddEntity>();
        /// <summary>
        /// The copy of the drawing that the last read made in the temp folder, for DeleteTempFile.
        /// </summary>
        private string m_TempFile;
        /// <summary>
        /// Returns the live list, so changes made by the caller affect later filters and groupings.
        /// </summary>
        public List<TddEntity> DwgEntity
        {
            get { return listAll; }
        }
        /// <summary>
        /// The event is raised synchronously, so listAll is already updated when this returns;
        /// exceptions are caught and displayed, so callers cannot detect a failed read through an
        /// exception.
        /// </summary>
        public void ReadDwgFile(string strDwgFile)
        {
            try
            {
                DwgMgdbOpenDwg openDwg = new DwgMgdbOpenDwg();
                // A new event source is made per call and the handler is attached before raising,
                // so handlers never accumulate across reads.
                openDwg.OpenDwgFileEvent +=new OpenDwgFileHandler(openDwg_OpenDwgFileEvent);
                openDwg.OnOpenDwgFile(strDwgFile);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message + ex.StackTrace);
            }
        }
        /// <summary>
        /// Services must stay alive while the Database is used, hence the nesting. The database is
        /// created without default contents because ReadDwgFile fills it. It is disposed after
        /// conversion, so the Tdd records hold copied values rather than references into it.
        /// </summary>
        private void openDwg_OpenDwgFileEvent(object sender, string strDwgFile)
        {
            try
            {
                using (Teigha.Runtime.Services service = new Teigha.Runtime.Services())
                {
                    using (Database pDb = new Database(false, false))
                    {
                        string strNewFile = "";
                        try
                        {
                            // Any failure to remove the temp folder is ignored, and the copy is
                            // still attempted.
                            try
                            {
                                Directory.Delete(AppBaseInfo.TempPath);
                            }
                            catch (Exception)
                            {
                            }
                            // The copy keeps the file name and overwrites an earlier copy of the
                            // same name; m_TempFile is set only once the copy has succeeded.
                            strNewFile = Path.Combine(AppBaseInfo.TempPath, Path.GetFileName(strDwgFile));
                            File.Copy(strDwgFile, strNewFile, true);
                            m_TempFile = strNewFile;
                        }
                        catch (Exception)
                        {
                            // If building the path or copying fails, the original file is read
                            // directly and m_TempFile keeps whatever value it already had.
                            strNewFile = strDwgFile;

                        }
                        pDb.ReadDwgFile(strNewFile, FileShare.Read, true, "");
                        // Only the block table record named *Model_Space is read (matched
                        // case-insensitively), so paper space and block definitions are not
                        // included.
                        listAll = GetTddEntity(DwgMgdbUtil.GetAllEntity(pDb,"*Model_Space"));
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message + ex.StackTrace);
            }
        }
        /// <summary>
        /// Deletes the temp copy of the drawing last read; the drawing itself is never deleted.
        /// </summary>
        public void DeleteTempFile()
        {
            // Clearing the field makes a second call do nothing until another read makes a copy.
            if (m_TempFile != null)
            {
                File.Delete(m_TempFile);
                m_TempFile = null;
            }
        }
        /// <summary>
        /// Matches the layer name exactly and case-sensitively against the entities of the last
        /// read.
        /// </summary>
        public List<TddEntity> GetTddEntityLayer(string strLayer)
        {
            return GetEntityLayer(listAll, strLayer);
        }
        /// <summary>
        /// Keeps entities whose layer appears in listLayer; an empty listLayer gives an empty
        /// result.
        /// </summary>
        public List<TddEntity> GetTddEntityLayer(List<string> listLayer)
        {
            return GetEntityLayer(listAll, listLayer);
        }
        /// <summary>
        /// Splits a list into runs of consecutive handles, closing a row whenever the next handle
        /// minus the current one is more than one. For the last entity handleNext defaults to
        /// handleCur + 2, so the gap test always closes the final row. E.g. handles 10,11,12,20,21
        /// give [10,11,12] and [20,21]; an empty list gives no rows.
        /// </summary>
        public List<List<TddEntity>> GetTddEntityGroupHandle(List<TddEntity> listEntity)
        {
            List<List<TddEntity>> listResult = new List<List<TddEntity>>();
            List<TddEntity> listRow = new List<TddEntity>();
            for (int i = 0; i < listEntity.Count; i++)
            {
                TddEntity entCur = listEntity[i];
                long handleCur = entCur.Handle;
                long handleNext = handleCur + 2;
                if (i < listEntity.Count - 1)
                {
                    handleNext = listEntity[i + 1].Handle;
                }
                listRow.Add(entCur);
                if (handleNext - handleCur > 1)
                {
                    listResult.Add(listRow);
                    listRow = new List<TddEntity>();
                }
            }
            return listResult;
        }
        /// <summary>
        /// Starts a new row before every entity whose runtime type name equals type.Name, except
        /// the first entity, and always adds the final row, so an empty input yields one empty row.
        /// E.g. Line, Text, Text, Line, Arc with TddLine gives [Line, Text, Text] and [Line, Arc].
        /// Only the simple type name is compared, not the namespace or base types.
        /// </summary>
        public List<List<TddEntity>> GetTddEntityGroupType(List<TddEntity> listEntity, Type type)
        {
            List<List<TddEntity>> listResult = new List<List<TddEntity>>();
            List<TddEntity> listRow = new List<TddEntity>();
            for (int i = 0; i < listEntity.Count; i++)
            {
                TddEntity entCur = listEntity[i];
                if (i != 0 && entCur.GetType().Name == type.Name)
                {
                    listResult.Add(listRow);
                    listRow = new List<TddEntity>();
                }
                listRow.Add(entCur);
            }
            listResult.Add(listRow);
            return listResult;
        }
        /// <summary>
        /// First splits into handle runs, then splits each run before every TddLine, and flattens
        /// all resulting rows into one list.
        /// </summary>
        public List<List<TddEntity>> GetTddEntityGroup(List<TddEntity> listEntity, Type type)
        {
            List<List<TddEntity>> listResult = new List<List<TddEntity>>();
            List<List<TddEntity>> listRow = GetTddEntityGroupHandle(listEntity);
            foreach (List<TddEntity> row in listRow)
            {
                List<List<TddEntity>> listGroupByType = GetTddEntityGroupType(row, typeof(TddLine));
                foreach (List<TddEntity> rowResult in listGroupByType)
                {
                    listResult.Add(rowResult);
                }
            }
            return listResult;
        }
        /// <summary>
        /// Entities of unsupported classes convert to null and are dropped; the result is sorted by
        /// ascending handle with TddEntityComparer, the order in which GetTddEntityGroupHandle
        /// measures gaps.
        /// </summary>
        private List<TddEntity> GetTddEntity(IEnumerable<Entity> listEntity)
        {
            List<TddEntity> listResult = new List<TddEntity>();
            foreach (Entity ent in listEntity)
            {
                TddEntity tEnt = GetTddEntity(ent);
                if (tEnt != null)
                {
                    listResult.Add(tEnt);
                }
            }
            listResult.Sort(new TddEntityComparer());
            return listResult;
        }
        private ZentanorXYZ GetTddXyz(Point3d pt)
        {
            return new ZentanorXYZ(pt.X, pt.Y, pt.Z);
        }
        private ZentanorVector GetTddXyz(Vector3d pt)
        {
            return new ZentanorVector(pt.X, pt.Y, pt.Z);
        }
        /// <summary>
        /// The text string is rewritten by DealRebarText before copying; the shared fields are
        /// filled last by GetTddEntity, which returns the same object, cast back here.
        /// </summary>
        private TddText GetTddText(DBText pText)
        {
            TddText tText = new TddText();
            
            tText.TextString = DealRebarText(pText.TextString);
            tText.Position = GetTddXyz(pText.Position);
            tText.IsDefaultAlignment = pText.IsDefaultAlignment;
            tText.AlignmentPoint = GetTddXyz(pText.AlignmentPoint);
            tText.Height = pText.Height;
            tText.Rotation = pText.Rotation;
            tText.IsMirroredInX = pText.IsMirroredInX;
            tText.IsMirroredInY = pText.IsMirroredInY;
            tText.Oblique = pText.Oblique;
            tText.TextStyleName = pText.TextStyleName;
            tText.WidthFactor = pText.WidthFactor;
            tText.Normal = GetTddXyz(pText.Normal);
            tText.Thickness = pText.Thickness;
            return GetTddEntity(pText,tText) as TddText;
        }
        /// <summary>
        /// Same pattern as the other converters: type-specific fields first, then the shared fields
        /// via GetTddEntity.
        /// </summary>
        private TddLine GetTddLine(Line pLine)
        {
            TddLine pTLine = new TddLine();
            pTLine.StartPoint = GetTddXyz(pLine.StartPoint);
            pTLine.EndPoint = GetTddXyz(pLine.EndPoint);
            pTLine.Normal = GetTddXyz(pLine.Normal);
            pTLine.Thickness = pLine.Thickness;
            return GetTddEntity(pLine, pTLine) as TddLine;
        }
        /// <summary>
        /// Arc fields are copied here; GetTddCurve then fills the curve fields, rewriting
        /// StartPoint and EndPoint from the same values, and finally the shared entity fields.
        /// </summary>
        private TddArc GetTddArc(Arc pArc)
        {
            TddArc pTArc = new TddArc();
            pTArc.StartPoint = GetTddXyz(pArc.StartPoint);
            pTArc.EndPoint = GetTddXyz(pArc.EndPoint);
            pTArc.Center = GetTddXyz(pArc.Center);
            pTArc.Radius = pArc.Radius;
            pTArc.StartAngle = pArc.StartAngle;
            pTArc.EndAngle = pArc.EndAngle;
            pTArc.Normal = GetTddXyz(pArc.Normal);
            pTArc.Thickness = pArc.Thickness;
            return GetTddCurve(pArc, pTArc) as TddArc;
        }
        private TddCircle GetTddCircle(Circle pCircle)
        {
            TddCircle pTCircle = new TddCircle();
            pTCircle.Center = GetTddXyz(pCircle.Center);
            pTCircle.Radius = pCircle.Radius;
            pTCircle.Normal = GetTddXyz(pCircle.Normal);
            pTCircle.Thickness = pCircle.Thickness;
            return GetTddCurve(pCircle, pTCircle) as TddCircle;
        }
        /// <summary>
        /// The reads that can throw for some curve kinds (start and end points, area) are each
        /// wrapped separately, so a failure leaves only those fields at their defaults while the
        /// rest are still filled. Passing null creates a plain TddCurve.
        /// </summary>
        private TddCurve GetTddCurve(Curve pCurve,TddCurve tCurve)
        {
            if (tCurve == null)
            {
                tCurve = new TddCurve();

            }
            try
            {
                tCurve.StartPoint = GetTddXyz(pCurve.StartPoint);
                tCurve.EndPoint = GetTddXyz(pCurve.EndPoint);
            }
            catch (Exception)
            {
                
               
            }
            tCurve.Closed = pCurve.Closed;
            tCurve.IsPeriodic = pCurve.IsPeriodic;
            try
            {
                tCurve.Area = pCurve.Area;
            }
            catch (Exception)
            {


            }
            return GetTddEntity(pCurve, tCurve) as TddCurve;
        }
        /// <summary>
        /// Per-vertex lists are filled only for the data the polyline has: the width lists stay
        /// empty unless HasWidth, and the bulge list stays empty unless HasBulges, so each has
        /// either NumberOfVertices entries or none.
        /// </summary>
        private TddPolyline GetTddPolyline(Polyline pPolyline)
        {
            TddPolyline pTPolyline=new TddPolyline() ;
            pTPolyline.HasWidth = pPolyline.HasWidth;
            pTPolyline.ConstantWidth = pPolyline.ConstantWidth;
            pTPolyline.Closed = pPolyline.Closed;
            pTPolyline.HasBulges = pPolyline.HasBulges;
            pTPolyline.Elevation = pPolyline.Elevation;
            pTPolyline.Normal = GetTddXyz(pPolyline.Normal);
            pTPolyline.Thickness = pPolyline.Thickness;
            pTPolyline.NumberOfVertices = pPolyline.NumberOfVertices;

            List<TddSegmentType> listSegmentType = new List<TddSegmentType>();
            List<ZentanorXYZ> listPoint = new List<ZentanorXYZ>();
            List<double> liststartWidth = new List<double>();
            List<double> liststendWidth = new List<double>();
            List<double> listbulge = new List<double>();
            for (int i = 0; i < pPolyline.NumberOfVertices; i++)
            {
                // The segment type is converted to TddSegmentType by its numeric value.
                listSegmentType.Add((TddSegmentType)pPolyline.GetSegmentType(i));
                listPoint.Add(GetTddXyz(pPolyline.GetPoint3dAt(i)));
                if (pPolyline.HasWidth)
                {
                    liststartWidth.Add(pPolyline.GetStartWidthAt(i));
                    liststendWidth.Add(pPolyline.GetEndWidthAt(i));
                }
                if (pPolyline.HasBulges)
                    listbulge.Add(pPolyline.GetBulgeAt(i));
            }
            
            pTPolyline.SetSegmentType(listSegmentType);
            pTPolyline.SetPoint3d(listPoint);
            pTPolyline.SetStartWidth(liststartWidth);
            pTPolyline.SetEndWidth(liststendWidth);
            pTPolyline.SetBulge(listbulge);
            return GetTddEntity(pPolyline, pTPolyline) as TddPolyline;
        }
        private TddSolid GetTddSolid(Solid pSolid)
        {
            TddSolid tSolid = new TddSolid();
            tSolid.Thickness = pSolid.Thickness;
            tSolid.Normal = GetTddXyz(pSolid.Normal);
            List<ZentanorXYZ> listPoint = new List<ZentanorXYZ>();
            // Reads the four corner points of the solid, stopping early only if the index throws.
            short i = 0;
            try
            {
                while (i < 4)
                {
                    Point3d ptCur = pSolid.GetPointAt(i);
                    listPoint.Add(GetTddXyz(ptCur));
                    i++;
                }
            }
            catch (System.Exception)
            {

                
            }
            tSolid.SetPoint(listPoint);
            // NumberOfPoints is taken from the points actually read, so it is below four if
            // reading stopped early.
            tSolid.NumberOfPoints = listPoint.Count;
            return GetTddEntity(pSolid, tSolid) as TddSolid;
        }
        /// <summary>
        /// Fills the fields every entity shares and returns the object it was given, or a new base
        /// TddEntity when given null. Handle keeps the numeric value used for sorting and grouping,
        /// and HandleHx the handle's string form.
        /// </summary>
        private TddEntity GetTddEntity(Entity pEnt,TddEntity tEntity)
        {
            if (tEntity == null)
            {
                tEntity = new TddEntity();
            }
            tEntity.RXClassName = pEnt.GetRXClass().Name;
            tEntity.Handle = pEnt.Handle.Value;
            tEntity.HandleHx = pEnt.Handle.ToString();
            // Geometric extents can throw for entities without computable bounds; the extents then
            // stay unset and the remaining fields are still copied.
            try
            {
                Extents3d entExtents = pEnt.GeometricExtents;
                tEntity.MinExtents = GetTddXyz(entExtents.MinPoint);
                tEntity.MaxExtents = GetTddXyz(entExtents.MaxPoint);
            }
            catch (Exception)
            {
                
            }
            
            tEntity.Layer = pEnt.Layer;
            tEntity.ColorIndex = pEnt.ColorIndex;
            // Color and LineWeight are stored as their string forms.
            tEntity.Color = pEnt.Color.ToString();
            tEntity.Linetype = pEnt.Linetype;
            tEntity.LinetypeScale = pEnt.LinetypeScale;
            tEntity.LineWeight = pEnt.LineWeight.ToString();
            tEntity.PlotStyleName = pEnt.PlotStyleName;
            tEntity.Visible = pEnt.Visible;
            tEntity.IsPlanar = pEnt.IsPlanar;
            return tEntity;
        }
        /// <summary>
        /// Dispatches on the exact RX class name, so only these six classes convert; any other
        /// class, including one derived from them, returns null.
        /// </summary>
        private TddEntity GetTddEntity(Entity pEnt)
        {
            TddEntity tEnt = null;
            switch (pEnt.GetRXClass().Name)
            {
                case "AcDbText":
                    DBText pText = pEnt as DBText;
                    tEnt = GetTddText(pText);
                    break;
                case "AcDbLine":
                    Line pLine = pEnt as Line;
                    tEnt = GetTddLine(pLine);
                    break;
                case "AcDbArc":
                    Arc pArc = pEnt as Arc;
                    tEnt = GetTddArc(pArc);
                    break;
                case "AcDbPolyline":
                    Polyline pPolyline = pEnt as Polyline;
                    tEnt = GetTddPolyline(pPolyline);
                    break;
                case "AcDbCircle":
                    Circle pCircle = pEnt as Circle;
                    tEnt = GetTddCircle(pCircle);
                    break;
                case "AcDbSolid":
                    Solid pSolid = pEnt as Solid;
                    tEnt = GetTddSolid(pSolid);
                    break;
                default:
                    break;
            }
            return tEnt;
        }
        /// <summary>
        /// Replaces each listed %% code with a character built from the given code point, in the
        /// order shown; %%129 and %%130 map to the same character. The multiplication sign is
        /// turned into the letter x.
        /// </summary>
        private string DealRebarText(string strText)
        {
            strText = strText.Replace("%%129", ComMethod.GetUnicodeString(0xe530));
            strText = strText.Replace("%%130", ComMethod.GetUnicodeString(0xe530));
            strText = strText.Replace("%%131", ComMethod.GetUnicodeString(0xe531));
            strText = strText.Replace("%%132", ComMethod.GetUnicodeString(0xe532));
            strText = strText.Replace("%%133", ComMethod.GetUnicodeString(0xe539));
            strText = strText.Replace("%%134", ComMethod.GetUnicodeString(0xe537));
            strText = strText.Replace("%%139", ComMethod.GetUnicodeString(0xe533));
            strText = strText.Replace("×", "x");
            return strText;
        }
        /// <summary>
        /// Explodes the entity into new sub-entities and converts each one; unlike the list
        /// conversion, unsupported sub-entities are kept as null entries and the result is not
        /// sorted.
        /// </summary>
        private List<TddEntity> TddExplode(Entity entity)
        {
            List<TddEntity> result = new List<TddEntity>();
            DBObjectCollection m_pSubEntitys = new DBObjectCollection();
            entity.Explode(m_pSubEntitys);
            foreach (Entity pEnt in m_pSubEntitys)
            {
                result.Add(GetTddEntity(pEnt));
            }
            return result;
        }
        #region 过滤图元
        /// <summary>
        /// Returns a new list of the entities whose RX class name equals strClass exactly, e.g.
        /// "AcDbLine".
        /// </summary>
        public static List<TddEntity> GetEntityClass(List<TddEntity> listAll,string strClass)
        {
            return listAll.FindAll(delegate(TddEntity p) { return p.RXClassName == strClass; });
        }
        public static List<TddEntity> GetEntityLayer(List<TddEntity> listAll, string strLayer)
        {
            return listAll.FindAll(delegate(TddEntity p) { return p.Layer == strLayer; });
            
        }
        public static List<TddEntity> GetEntityLayer(List<TddEntity> listAll, List<string> listLayer)
        {
            return listAll.FindAll(delegate(TddEntity p) { return listLayer.Contains(p.Layer); });

        }
        /// <summary>
        /// Both the class name and the layer must match exactly.
        /// </summary>
        public static List<TddEntity> GetEntityList(List<TddEntity> listAll, string strClass, string strLayer)
        {
            return listAll.FindAll(delegate(TddEntity p) { return p.RXClassName == strClass && p.Layer == strLayer; });
        } 
        #endregion

    }
    /// <summary>
    /// 图元排序
    /// </summary>
    public class TddEntityComparer : IComparer<TddEntity>
    {
        /// <summary>
        /// Orders by ascending handle; the handles are compared as doubles, and equal handles count
        /// as equal.
        /// </summary>
        public int Compare(TddEntity pt1, TddEntity pt2)
        {
            double h1 = pt1.Handle;
            double h2 = pt2.Handle;
            if (h1 == h2) return 0;
            if (h1 > h2) return 1;
            return -1;
        }
    }
}
