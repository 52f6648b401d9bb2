/*
 * Turns column annotations read from a drawing into Revit column parameters, tags, a filled
 * outline and rebar elements. GetPerColumnNote splits the layer-sorted annotation entities into
 * one group per column. GetColumnNodeNote then pairs each group with a solid column outline, finds
 * the plan node points inside it, parses the note texts and derives a stirrup layout, keeping the
 * results in ColumnProxy objects in m_ColumnProxList. SetColumnData drives the whole run: it
 * matches each proxy to a Revit column of the given level and writes data from one representative
 * proxy per serial number. CreateRebar then builds dimensions and rebar and stores their ids on
 * the column. The base class supplies the shared progress form and the m_Cancel flag, which every
 * loop checks.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.TsptEntityData.DatabaseServices;
using ZENTANOR.TsptInterfaceWrap;

#endregion

namespace ZENTANOR.TsptToRevit.Column
{
    /// <summary>
    /// 柱集中标类
    /// </summary>
    public class ColumnNoteClass : TsptBaseDeal
    {
        /// <summary>
        /// 楼层索引
        /// </summary>
        private int levelIndex = 1;

        /// <summary>
        /// 柱集中标列表
        /// </summary>
        private List<ColumnProxy> m_ColumnProxList = new List<ColumnProxy>();

        /// <summary>
        /// 每根柱截面标注数据
        /// </summary>
        private List<List<TddEntity>> m_PerColumnNote = new List<List<TddEntity>>();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="wrappDwg">TddWrapp</param>
        /// <param name="wrappRvt">ExternalDataWrapper</param>
        /// <param name="levelIndex">楼层索引</param>
        public ColumnNoteClass( DwgMgdbWrapp wrappDwg, ExternalDataWrapper wrappRvt, int levelIndex )
            : base( wrappDwg, wrappRvt )
        {
            // The level index is passed to ColumnDataWrap.GetColumnByPoint, so only columns of
            // this level are matched to notes.
            this.levelIndex = levelIndex;
        }

        /// <summary>
        /// 生成柱标注及配筋
        /// </summary>
        /// <returns>执行结果</returns>
        public Result SetColumnData()
        {
            // Any exception in the run closes the progress form, shows the exception and returns
            // Failed.
            try
            {
                // This must run before GetColumnNodeNote, because MatchColumnNotes reads
                // m_PerColumnNote to build the proxies.
                m_PerColumnNote = GetPerColumnNote();
                // Fills m_ColumnProxList with proxies and, for each one, its node points, parsed
                // texts and stirrup type; the list is only ever appended to.
                GetColumnNodeNote();

                // No note group matched a column outline, so there is nothing to place.
                if( m_ColumnProxList.Count == 0 )
                {
                    return Result.Failed;
                }

                // Proxies with the same serial share one representative, so every column with that
                // serial gets the data of the first proxy that has a stirrup type.
                Dictionary<string, ColumnProxy> dctColNote = GetRepresentColumn();

                // 保存生成的列标注
                List<ElementId> ColumnTagList = new List<ElementId>();

                // 族模板路径
                string familyTemelateFile1 = Path.Combine( AppBaseInfo.AppRunPath, @"ZentanorFamily\结构施工图\柱标注\柱集中标.rfa" );
                string familyTemelateFile2 = Path.Combine( AppBaseInfo.AppRunPath, @"ZentanorFamily\结构施工图\柱标注\柱原位标.rfa" );

                // 创建族
                FamilySymbol ColumnNoteS = rvtWrapp.Doc.GetFamilySymbol( BuiltInCategory.OST_StructuralColumnTags, "柱集中标", "" );
                // The tag symbol is first looked up by category and family name in the document;
                // the family file is loaded only when no such symbol is found.
                if( ColumnNoteS == null )
                {
                    ColumnNoteS = rvtWrapp.Doc.GetFamilySymbol( familyTemelateFile1, BuiltInCategory.OST_StructuralColumnTags );
                }

                // Advances one step per proxy, including proxies that are skipped below.
                NewProgressForm( m_ColumnProxList.Count, "正在生成柱标注..." );

                // Holds, for each Revit column, the section-note, stirrup and longitudinal-bar
                // entities of its first matched note; CreateRebar consumes it after the loop.
                Dictionary<FamilyInstance, List<TddEntity>> dctColumnRebar = new Dictionary<FamilyInstance, List<TddEntity>>();
                foreach( ColumnProxy columnNote in m_ColumnProxList )
                {
                    // Cancelling stops before any further columns are handled; columns already
                    // handled keep what was written to them.
                    if( m_Cancel == true )
                    {
                        return Result.Cancelled;
                    }

                    m_ProgressForm.UpdateProgressBar();

                    // An empty node list means no plan node point lay inside this outline (see
                    // GetColumnNode), so no Revit column can be found for it.
                    if( columnNote.ContainsNode.Count == 0 )
                    {
                        continue;
                    }

                    // 通过标注点匹配柱
                    FamilyInstance column = null;
                    // Nodes are tried in order, and the first node for which ColumnDataWrap
                    // returns a column decides the match.
                    foreach( XYZ pt in columnNote.ContainsNode )
                    {
                        column = ColumnDataWrap.GetColumnByPoint( levelIndex, pt );

                        if( column != null )
                        {
                            break;
                        }
                    }

                    // A column that an earlier note already filled keeps that note; a later note
                    // matched to the same column is passed over.
                    if( column == null || dctColumnRebar.ContainsKey( column ) )
                    {
                        continue;
                    }

                    // 判断是否有数据
                    string serialNo = columnNote.SerialNo;

                    // classTypeName is only used to build the progress message.
                    string classTypeName = string.Empty;
                    // A note with an empty serial skips the parameter and tag block but still
                    // contributes its rebar entities for the column.
                    if( serialNo.Length > 0 )
                    {
                        // A serial with no representative (no proxy of that serial has a stirrup
                        // type) skips the column entirely, including its rebar.
                        if( dctColNote.ContainsKey( serialNo ) == false )
                        {
                            continue;
                        }

                        ColumnProxy repreColumn = dctColNote[serialNo];
                        // ClassType and ClassTypeNo come from the trailing-digit split in
                        // AnalysisColumnNote; for example, serial "A12" gives "A" and "12", joined
                        // back here to "A12".
                        classTypeName = repreColumn.ClassType + repreColumn.ClassTypeNo;
                        SetTipMessage( "正在生成" + classTypeName + "标注..." );

                        // All values come from the representative proxy and not from this note, so
                        // columns sharing a serial receive identical parameters; B and H are
                        // converted with ConvertToAPI before they are stored.
                        column.SetParameter( "柱编号", repreColumn.ClassType );
                        column.SetParameter( "柱序号", repreColumn.ClassTypeNo );
                        column.SetParameter( "柱箍筋类型", repreColumn.HoopRebarType );
                        column.SetParameter( "柱截面宽", repreColumn.B.ConvertToAPI() );
                        column.SetParameter( "柱截面高", repreColumn.H.ConvertToAPI() );
                        column.SetParameter( "柱箍筋", repreColumn.HoopRebar );
                        column.SetParameter( "柱角筋", repreColumn.MainRebarC );
                        column.SetParameter( "截面B边中部筋", repreColumn.MainRebarB );
                        column.SetParameter( "截面H边中部筋", repreColumn.MainRebarH );
                        column.SetParameter( "柱纵筋", repreColumn.MainRebar );

                        // 标注
                        XYZ ptTemp = column.GetLocationPoint();
                        // The tag is placed at the column location; its type is changed below and
                        // its head is moved to the note's leader line at the end of this block.
                        IndependentTag tag = rvtWrapp.DocCreater.NewTag( rvtWrapp.Doc.ActiveView, column, false, TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, column.GetLocationPoint() );

                        // A group with more than two entities is handled as a full note, with a
                        // filled outline, the full-note symbol and in-place middle-bar tags. A
                        // smaller group only gets the in-place symbol that shows the column
                        // number.
                        if( columnNote.RefDimEnt.Count > 2 )
                        {
                            // These offsets are in drawing units and are converted with
                            // ConvertToAPI where they are used to shift the 90-degree variants of
                            // the in-place tags.
                            double unitChange1 = 330;
                            double unitChange2 = 950;
                            double wValHText = 340;
                            double tnValHText = 200;

                            ColumnTagList.Add( column.Id );
                            // The outline becomes yellow detail curves plus a filled region, and
                            // the region id is stored in TagIdList. CreateRebar later reads that
                            // list back and adds its own ids to it.
                            FilledRegion fr = CreateFillRegion( columnNote );
                            column.SetElementData<int>( DataEnum.柱标注TagIdList, new List<int>() { fr.Id.IntegerValue } );

                            // Switches the main tag to the full-note symbol found or loaded above.
                            tag.ChangeTypeId( ColumnNoteS.Id );

                            // 记录信息
                            ColumnDataWrap.SetLabelType( column, 1 );

                            //中部筋
                            // A column with one in-place text has no text on its other side and gets
                            // no in-place tags; its middle bars are in the parameters set above.
                            if( repreColumn.BText != null && repreColumn.HText != null )
                            {
                                // 矩形
                                IndependentTag bTextTag = CreateYwTag( repreColumn.BText, column );
                                // Both tags start at the column; CreateYwTag moves each head next
                                // to the position of its drawing text.
                                IndependentTag hTextTag = CreateYwTag( repreColumn.HText, column );

                                // Converts the text rotation from radians to degrees and folds B
                                // texts in [90, 180) down by 90; for example, 120 becomes 30.
                                double BRotation = repreColumn.BText.Rotation * 180 / Math.PI;
                                if( BRotation.IsThanEq( 90 ) && BRotation.IsLess( 180 ) )
                                {
                                    BRotation -= 90;
                                }
                                // H texts strictly between 270 and 360 are folded down by 270; for
                                // example, 300 becomes 30, while 270 itself stays 270.
                                double HRotation = repreColumn.HText.Rotation * 180 / Math.PI;
                                if( HRotation.IsThan( 270 ) && HRotation.IsLess( 360 ) )
                                {
                                    HRotation -= 270;
                                }


                                // The B symbol is chosen by angle band: exactly 0 takes the plain
                                // or 90 variant, then come bands near 30, 45 and 60, and anything
                                // left takes the 75 variant.
                                if( BRotation.IsEqual( 0 ) )
                                {
                                    FamilySymbol ytBSymbol = GetBHYwSymbol( "B边原位标注", "B边中部筋" );
                                    // At 0 degrees, a B text that differs from the B middle-bar
                                    // string picked by edge direction gets the 90 variant, and its
                                    // head is moved 330 left and 950 up in drawing units.
                                    if( repreColumn.BText.TextString != repreColumn.MainRebarB )
                                    {
                                        ytBSymbol = GetBHYwSymbol( "B边原位标注90", "B边中部筋90" );
                                        bTextTag.TagHeadPosition = bTextTag.TagHeadPosition - XYZ.BasisX * unitChange1.ConvertToAPI() + XYZ.BasisY * unitChange2.ConvertToAPI();
                                    }
                                    bTextTag.ChangeTypeId( ytBSymbol.Id );
                                }
                                else if( ( BRotation - 30 ).IsThan( -30 ) && ( BRotation - 30 ).IsLessEq( 8 ) )
                                {
                                    // This band is (BRotation - 30) greater than -30 and at most
                                    // 8, that is, just above 0 up to 38; for example, 30 gives 0
                                    // and lands here.
                                    FamilySymbol ytBSymbol = GetBHYwSymbol( "B边原位标注30", "B边中部筋30" );
                                    bTextTag.ChangeTypeId( ytBSymbol.Id );
                                }
                                else if( ( BRotation - 45 ).IsThan( -7 ) && ( BRotation - 45 ).IsLessEq( 8 ) )
                                {
                                    // Reached only above 38, so this band covers up to 53; for
                                    // example, 50 gives 5 and lands here.
                                    FamilySymbol ytBSymbol = GetBHYwSymbol( "B边原位标注45", "B边中部筋45" );
                                    bTextTag.ChangeTypeId( ytBSymbol.Id );
                                }
                                else if( ( BRotation - 60 ).IsThanEq( -7 ) && ( Math.Abs( BRotation - 60 ) ).IsLessEq( 8 ) )
                                {
                                    // This band covers 53 up to 68; any angle beyond that falls
                                    // through to the 75 variant.
                                    FamilySymbol ytBSymbol = GetBHYwSymbol( "B边原位标注60", "B边中部筋60" );
                                    bTextTag.ChangeTypeId( ytBSymbol.Id );
                                }
                                else
                                {
                                    // Catch-all for B angles past the 60 band.
                                    FamilySymbol ytBSymbol = GetBHYwSymbol( "B边原位标注75", "B边中部筋75" );
                                    bTextTag.ChangeTypeId( ytBSymbol.Id );
                                }

                                // The H bands test at most 8 degrees above each centre. Because
                                // this first test includes -30, an HRotation of exactly 0 lands in
                                // the 30 band.
                                if( ( HRotation - 30 ).IsThanEq( -30 ) && ( HRotation - 30 ).IsLessEq( 8 ) )
                                {
                                    FamilySymbol ytHSymbol = GetBHYwSymbol( "H边原位标注30", "H边中部筋30" );
                                    hTextTag.ChangeTypeId( ytHSymbol.Id );
                                }
                                else if( ( Math.Abs( HRotation - 45 ) ).IsLessEq( 8 ) )
                                {
                                    // Covers 37 up to 53, since lower angles were taken by the 30
                                    // band.
                                    FamilySymbol ytHSymbol = GetBHYwSymbol( "H边原位标注45", "H边中部筋45" );
                                    hTextTag.ChangeTypeId( ytHSymbol.Id );
                                }
                                else if( ( Math.Abs( HRotation - 60 ) ).IsLessEq( 8 ) )
                                {
                                    // Covers 53 up to 68.
                                    FamilySymbol ytHSymbol = GetBHYwSymbol( "H边原位标注60", "H边中部筋60" );
                                    hTextTag.ChangeTypeId( ytHSymbol.Id );
                                }
                                else if( ( Math.Abs( HRotation - 75 ) ).IsLessEq( 8 ) )
                                {
                                    // Covers 67 up to 83; angles above that, such as 90 or an
                                    // unfolded 270, fall to the text comparison below.
                                    FamilySymbol ytHSymbol = GetBHYwSymbol( "H边原位标注75", "H边中部筋75" );
                                    hTextTag.ChangeTypeId( ytHSymbol.Id );
                                }
                                else if( repreColumn.HText.TextString != repreColumn.MainRebarH )
                                {
                                    // An H text that differs from the H middle-bar string gets the
                                    // 90 variant, and its head is moved 340 right and 200 down in
                                    // drawing units.
                                    FamilySymbol ytHSymbol = GetBHYwSymbol( "H边原位标注90", "H边中部筋90" );
                                    hTextTag.ChangeTypeId( ytHSymbol.Id );
                                    hTextTag.TagHeadPosition += XYZ.BasisX * wValHText.ConvertToAPI() - tnValHText.ConvertToAPI() * XYZ.BasisY;
                                }
                                else
                                {
                                    // An H text equal to the H middle-bar string keeps the plain
                                    // variant.
                                    FamilySymbol ytHSymbol = GetBHYwSymbol( "H边原位标注", "H边中部筋" );
                                    hTextTag.ChangeTypeId( ytHSymbol.Id );
                                }
                            }
                        }
                        else
                        {
                            // Short notes get the in-place type whose only visible label is the
                            // column number (see GetBHYwSymbol).
                            FamilySymbol ytSymbol = GetBHYwSymbol( "原位标注", "柱编号" );
                            tag.ChangeTypeId( ytSymbol.Id );
                            // 记录信息
                            ColumnDataWrap.SetLabelType( column, 0 );
                        }

                        // 调整标注位置
                        TddLine tddLine = columnNote.RefDimEnt.First( p => p.RXClassName == "AcDbLine" && p.Layer == "柱集中标注" ) as TddLine;
                        // MatchColumnNotes only builds proxies from groups that hold a 柱集中标注 line,
                        // so First finds one. The head goes to that line's start point, at the
                        // column's elevation.
                        tag.TagHeadPosition = tddLine.StartPoint.ToXYZ().NewZ( ptTemp.Z );
                    }

                    // 保存柱箍筋 主筋
                    List<TddEntity> colRebar = columnNote.RefDimEnt.FindAll( p => p.Layer == "柱平法箍筋" || p.Layer == "柱平法纵筋" || p.Layer == "柱截面标注" );
                    // Each column appears only once in this map, with the rebar of its first note.
                    dctColumnRebar.Add( column, colRebar );
                }

                // 生成柱标注 箍筋 纵筋
                this.CreateRebar( dctColumnRebar );
            }
            catch( Exception ex )
            {
                // The form may be null if the failure came before any progress form was opened.
                if( m_ProgressForm != null )
                {
                    m_ProgressForm.Close();
                }
                MessageShow.Show( ex );

                return Result.Failed;
            }

            // On success the current progress form, the one last opened by CreateRebar, is closed
            // once here.
            m_ProgressForm.Close();

            return Result.Succeeded;
        }

        /// <summary>
        /// 获取每根柱对应的数据
        /// </summary>
        /// <returns>每根柱的数据列表</returns>
        public List<List<TddEntity>> GetPerColumnNote()
        {
            // 每根柱的数据列表列表
            List<List<TddEntity>> lstPerCol = new List<List<TddEntity>>();
            // lstCol is the group being built; it is pushed onto lstPerCol whenever a new group
            // starts and once more after the loop.
            List<TddEntity> lstCol = new List<TddEntity>();

            // 被图层排序后，每根柱的图元连续，以截面标注为开始
            List<string> layers = new List<string>() { "柱集中标注", "柱原位标注", "柱平法箍筋", "柱平法纵筋", "柱截面标注" };
            // The per-column grouping below relies on entities of one column arriving one after
            // another in this layer-sorted order.
            List<TddEntity> ents = dwgWrapp.GetTddEntityLayer( layers );
            // j is the index of the current entity in ents, used to look back at the previous
            // entity.
            int j = 0;
            // nextFlag is true when the next section-annotation entity should open a new group; it
            // is cleared after such a group opens and set again by each leader line.
            bool nextFlag = true;
            foreach( TddEntity ent in ents )
            {
                if( ent.Layer == "柱截面标注" )
                {
                    // Only the first section entity after a leader line (or at the very start)
                    // opens a group, so consecutive section entities stay together.
                    if( nextFlag )
                    {
                        if( lstCol != null && lstCol.Count > 0 )
                        {
                            lstPerCol.Add( lstCol );
                        }

                        lstCol = new List<TddEntity>();
                        nextFlag = false;
                    }
                }

                if( ent.RXClassName == "AcDbLine" && ent.Layer == "柱集中标注" )
                {
                    // A leader line opens its own group unless it directly follows a section
                    // entity. For example, the sequence S1 S2 L T H S3 gives the groups [S1 S2 L T
                    // H] and [S3 …], because L follows S2.
                    if( j == 0 || ents[j - 1].Layer != "柱截面标注" )
                    {
                        if( lstCol != null && lstCol.Count > 0 )
                        {
                            lstPerCol.Add( lstCol );
                        }

                        lstCol = new List<TddEntity>();
                    }

                    nextFlag = true;
                }

                lstCol.Add( ent );
                j++;
            }

            // Pushes the last open group, which no later boundary entity would close.
            if( lstCol != null && lstCol.Count > 0 )
            {
                lstPerCol.Add( lstCol );
            }

            #region 输出调试信息

            // Debug dump: the file is deleted and rewritten on every call, with one numbered block
            // per group listing each entity's layer, handle and first point.
            string txt = Path.Combine( AppBaseInfo.TempPath, "t.txt" );
            if( File.Exists( txt ) )
            {
                File.Delete( txt );
            }

            int i = 0;
            foreach( List<TddEntity> ls in lstPerCol )
            {
                File.AppendAllText( txt, ( ++i ).ToString() + Environment.NewLine );
                foreach( TddEntity t in ls )
                {
                    File.AppendAllText( txt, t.Layer + ":" + t.Handle + " " );

                    if( t is TddPolyline )
                    {
                        TddPolyline poly = ( ( t as TddPolyline ) );
                        // Polyline points are converted with ConvertFromAPI before printing,
                        // whereas line start points are printed as stored.
                        File.AppendAllText( txt, TddEntityConvert.GetPoints( poly )[0].ConvertFromAPI().ToString() );
                    }

                    if( t is TddLine )
                    {
                        TddLine line = ( t as TddLine );
                        File.AppendAllText( txt, ( line.StartPoint ).ToString() );
                    }

                    File.AppendAllText( txt, Environment.NewLine );
                }
            }

            #endregion

            return lstPerCol;
        }

        #region 生成柱标注

        /// <summary>
        /// 每个柱标注对应的信息
        /// </summary>
        /// <returns>每个柱标注对应的信息</returns>
        private Dictionary<string, ColumnProxy> GetRepresentColumn()
        {
            // Keys are serial numbers; the value is the first qualifying proxy, and later proxies
            // with the same serial are ignored.
            Dictionary<string, ColumnProxy> dictColumn = new Dictionary<string, ColumnProxy>();
            foreach( ColumnProxy proxy in m_ColumnProxList )
            {
                // Notes without a serial never act as representatives.
                if( proxy.SerialNo.Length == 0 )
                {
                    continue;
                }

                // Requires a stirrup type from GetAnalysisRebars; proxies whose outline held no
                // stirrup polylines have an empty type and are excluded.
                if( proxy.HoopRebarType == null || proxy.HoopRebarType.Length <= 0 )
                {
                    continue;
                }

                if( !dictColumn.ContainsKey( proxy.SerialNo ) )
                {
                    dictColumn.Add( proxy.SerialNo, proxy );
                }
            }

            return dictColumn;
        }

        /// <summary>
        /// 柱平法数据 集中标注数据匹配
        /// </summary>
        private void MatchColumnNotes()
        {
            // 获取柱平面图
            List<TddEntity> listColEntity = dwgWrapp.GetTddEntityLayer( "柱涂实" );

            // Every group is tested against every outline, so one group can yield several proxies
            // and one outline can appear in several proxies.
            foreach( List<TddEntity> entlistperColumn in m_PerColumnNote )
            {
                // 查找集中标注
                TddLine lineConNote = entlistperColumn.Find( p => p.Layer == "柱集中标注" && p.RXClassName == "AcDbLine" ) as TddLine;
                // Groups without a leader line cannot be located and are skipped.
                if( lineConNote == null )
                {
                    continue;
                }

                // Both ends of the leader line are tried, because either end may touch the column
                // outline.
                XYZ pointorgin = lineConNote.StartPoint.ToXYZ(), pointend = lineConNote.EndPoint.ToXYZ();
                foreach( TddEntity entCol in listColEntity )
                {
                    List<XYZ> lsciPt = new List<XYZ>();
                    List<Curve> lsNode = new List<Curve>();

                    // Dispatch is on the runtime type name; other entity types leave the point
                    // list empty and are skipped below.
                    switch( entCol.GetType().Name )
                    {
                        case "TddSolid":

                            TddSolid solid = entCol as TddSolid;
                            lsciPt = TddEntityConvert.GetPoints( solid );
                            lsNode = TddEntityConvert.GetCurves( solid );

                            break;
                        case "TddPolyline":

                            TddPolyline polyline = entCol as TddPolyline;
                            lsNode = TddEntityConvert.GetCurves( polyline );
                            // Polyline outlines are treated as circles, with the first curve taken
                            // as their arc.
                            Arc arc = lsNode[0] as Arc;
                            lsciPt = TddEntityConvert.GetPoints( polyline );
                            XYZ addLength = new XYZ( arc.Radius, 0, 0 );
                            List<XYZ> tempList = new List<XYZ>();
                            // Each polyline point is shifted by one radius along X before the
                            // distance test.
                            lsciPt.ForEach( p => tempList.Add( p.Add( addLength ) ) );
                            lsciPt = tempList;

                            break;
                    }

                    if( lsciPt.Count <= 0 )
                    {
                        continue;
                    }

                    //! 匹配相距距离
                    List<double> disntance = new List<double>();
                    foreach( XYZ point in lsciPt )
                    {
                        // Distances are measured from the leader start only; the leader end is
                        // used only in the exact-point test.
                        disntance.Add( pointorgin.FindDistance2( point ) );
                    }

                    // A group matches an outline when either leader end is one of the outline
                    // points, or when the nearest outline point lies within 1.0 of the leader
                    // start.
                    if( !pointorgin.ExsitsInlist( lsciPt ) && !pointend.ExsitsInlist( lsciPt ) && disntance.Min() >= 1.0 )
                    {
                        continue;
                    }

                    // The proxy shares the group list itself as RefDimEnt, so all proxies built
                    // from one group see the same entities.
                    ColumnProxy columnPr = new ColumnProxy() { ColumnEntity = entCol, Borders = lsNode, RefDimEnt = entlistperColumn };
                    this.m_ColumnProxList.Add( columnPr );
                }
            }
        }

        /// <summary>
        /// 获取柱节点对应的柱标注
        /// </summary>
        private void GetColumnNodeNote()
        {
            // 柱平法数据 集中标注数据匹配
            MatchColumnNotes();

            // 获取柱节点
            List<XYZ> listNodePt = this.GetNodePoint( true );

            // 获取箍筋数据
            List<TddEntity> listHoopRebar = dwgWrapp.GetTddEntityLayer( "柱平法箍筋" );

            // One progress step per proxy.
            this.NewProgressForm( m_ColumnProxList.Count, "正在分析柱配筋..." );
            foreach( ColumnProxy columnProxy in m_ColumnProxList )
            {
                if( m_Cancel )
                {
                    // Cancelling here leaves the remaining proxies unanalysed; SetColumnData then
                    // carries on and skips them, since they have no nodes.
                    return;
                }

                m_ProgressForm.UpdateProgressBar();

                // 获取集中标注箍筋
                columnProxy.ContainsNode = new List<XYZ>();
                // Called after ContainsNode is reset. AnalysisColumnNote must run before
                // GetAnalysisRebars, because the stirrup orientation compares the B and H it
                // parses.
                this.GetColumnNode( columnProxy, listNodePt );

                // 分析柱标注
                this.AnalysisColumnNote( columnProxy );

                // 获取箍筋
                List<TddPolyline> listHoopPoly = GetColumnHoop( columnProxy, listHoopRebar );

                this.GetAnalysisRebars( columnProxy, listHoopPoly );
            }
        }

        /// <summary>
        /// 获取柱节点
        /// </summary>
        /// <param name="columnProxy">柱标注代理类</param>
        /// <param name="listNodePt">平面图对应的柱标注位置</param>
        private void GetColumnNode( ColumnProxy columnProxy, List<XYZ> listNodePt )
        {
            List<Curve> curveList = columnProxy.Borders;

            switch( columnProxy.ColumnEntity.GetType().Name )
            {
                case "TddSolid":

                    // A node counts as inside when any one of the four point-in-shape tests
                    // accepts it.
                    List<XYZ> listFindNode = listNodePt.FindAll( xyz => xyz.PointInPoly( curveList ) || xyz.PointInPolygon2( curveList ) || xyz.PointInPolygon( curveList ) || xyz.PointInCircle( curveList ) );
                    if( listFindNode.Count <= 0 )
                    {
                        return;
                    }
                    columnProxy.ContainsNode.AddRange( listFindNode );
                    break;

                case "TddPolyline":

                    //对于图元是圆的情况，暂时用圆心来做
                    Arc arc = curveList[0] as Arc;

                    // For circular outlines, any node within twice the radius of the centre is
                    // accepted.
                    List<XYZ> listFindCircle = listNodePt.FindAll( p => arc.Center.DistanceTo( p ).IsLessEq( arc.Radius * 2 ) );
                    if( listFindCircle.Count > 0 )
                    {
                        columnProxy.ContainsNode.AddRange( listFindCircle );
                    }

                    break;
            }
        }

        /// <summary>
        /// 获取柱箍筋
        /// </summary>
        /// <param name="columnProxy">柱标注代理类</param>
        /// <param name="listHoopRebar">图层为"柱平法箍筋"的线</param>
        /// <returns>位于柱内的箍筋</returns>
        private List<TddPolyline> GetColumnHoop( ColumnProxy columnProxy, List<TddEntity> listHoopRebar )
        {
            List<TddPolyline> listHoopPoly = new List<TddPolyline>();

            foreach( TddEntity hoop in listHoopRebar )
            {
                List<Curve> curveList = columnProxy.Borders;
                // Each stirrup entity is read as a polyline, and only the start point of its curve
                // is tested against the outline.
                Curve hoopCurve = TddEntityConvert.GetCurve( hoop as TddPolyline );
                XYZ startPoint = hoopCurve.StartPoint();

                switch( columnProxy.ColumnEntity.GetType().Name )
                {
                    case "TddSolid":

                        // Same fourfold containment test as GetColumnNode, applied to the stirrup
                        // start point.
                        if( !startPoint.PointInPoly( curveList ) && !startPoint.PointInPolygon2( curveList ) && !startPoint.PointInPolygon( curveList ) && !startPoint.PointInCircle( curveList ) )
                        {
                            continue;
                        }

                        listHoopPoly.Add( hoop as TddPolyline );

                        break;

                    case "TddPolyline":

                        //对于图元是圆的情况，暂时用圆心来做
                        Arc arc = curveList[0] as Arc;
                        // Round columns accept a stirrup whose start point lies within twice the
                        // radius of the centre.
                        if( startPoint.DistanceTo( arc.Center ).IsLessEq( arc.Radius * 2 ) )
                        {
                            listHoopPoly.Add( hoop as TddPolyline );
                        }

                        break;
                }
            }

            return listHoopPoly;
        }

        /// <summary>
        /// 获取箍筋
        /// </summary>
        /// <param name="columnProxy">柱标注代理类</param>
        /// <param name="listRebar">箍筋列表</param>
        private void GetAnalysisRebars( ColumnProxy columnProxy, List<TddPolyline> listRebar )
        {
            List<Curve> curveList = columnProxy.Borders;
            // With no stirrup polylines inside the outline, the type is set to empty, which later
            // keeps the proxy from being a representative.
            if( listRebar.Count > 0 )
            {
                string entityType = columnProxy.ColumnEntity.GetType().Name;
                if( entityType == "TddPolyline" )
                {
                    // 圆柱
                    columnProxy.HoopRebarType = listRebar.Count == 3 ? "8(2x2)" : "8(1x1)";
                    return;
                }

                if( entityType != "TddSolid" )
                {
                    return;
                }

                List<XYZ> listParallelXYZ = new List<XYZ>();
                List<XYZ> listVerticalXYZ = new List<XYZ>();

                XYZ point1 = null;
                XYZ point2 = null;
                // These lines join the midpoints of edges 0 and 2 and of edges 1 and 3; on a
                // four-edge outline they are the two centre lines, and stirrup legs crossing them
                // are counted.
                Line lineSide1 = curveList[0].MiddlePoint().NewLine( curveList[2].MiddlePoint() );
                Line lineSide2 = curveList[1].MiddlePoint().NewLine( curveList[3].MiddlePoint() );

                foreach( TddPolyline tddPolyline in listRebar )
                {
                    List<Curve> curveListRebar = TddEntityConvert.GetCurves( tddPolyline );
                    switch( curveListRebar.Count )
                    {
                        case 5:

                            //后面一段为箍筋
                            Line lineHoop = curveListRebar[2].GetLine();

                            // A five-curve polyline is a single-leg tie. Its curve at index 2 is
                            // intersected with both centre lines, and each point not already
                            // listed is recorded.
                            point1 = lineSide1.GetIntersection( lineHoop );
                            if( point1 != null && !listParallelXYZ.ExsitsInlist( point1 ) )
                            {
                                listParallelXYZ.Add( point1 );
                            }

                            point2 = lineSide2.GetIntersection( lineHoop );
                            if( point2 != null && !listVerticalXYZ.ExsitsInlist( point2 ) )
                            {
                                listVerticalXYZ.Add( point2 );
                            }

                            break;

                        case 11:

                            Line lineUp = null;
                            Line lineRight = null, lineDown = null, lineLeft = null;
                            
                            // An 11-curve polyline is a closed hoop. If its second curve is an
                            // arc, the straight sides are at indices 2, 4, 6 and 8; otherwise they
                            // are at 4 to 7.
                            Arc arcMiddle = curveListRebar[1].GetArc();
                            if( arcMiddle != null )
                            {
                                // Each side is extended by the length of a hook-side segment so
                                // that neighbouring sides reach each other and their corner
                                // intersections exist.
                                double trimLength = curveListRebar[3].Length;

                                //! 延长直线，求交点

                                lineUp = curveListRebar[2].ExtendLength( trimLength ).GetLine();
                                lineRight = curveListRebar[4].ExtendLength( trimLength ).GetLine();
                                lineDown = curveListRebar[6].ExtendLength( trimLength ).GetLine();
                                lineLeft = curveListRebar[8].ExtendLength( trimLength ).GetLine();
                            }
                            else
                            {
                                double trimLength = curveListRebar[0].Length;


                                //! 延长直线，求交点
                                lineUp = curveListRebar[4].ExtendLength( trimLength ).GetLine();
                                lineRight = curveListRebar[5].ExtendLength( trimLength ).GetLine();
                                lineDown = curveListRebar[6].ExtendLength( trimLength ).GetLine();
                                lineLeft = curveListRebar[7].ExtendLength( trimLength ).GetLine();
                            }

                            // Only corners that were actually found are collected; fewer than four
                            // means the hoop is ignored.
                            List<XYZ> listHoopPoint = new List<XYZ>();
                            XYZ ptUpRighit = lineUp.GetIntersection( lineRight );
                            XYZ ptRightDown = lineRight.GetIntersection( lineDown );
                            XYZ ptDownLeft = lineDown.GetIntersection( lineLeft );
                            XYZ ptLeftUp = lineLeft.GetIntersection( lineUp );
                            if( ptUpRighit != null )
                            {
                                listHoopPoint.Add( ptUpRighit );
                            }
                            if( ptRightDown != null )
                            {
                                listHoopPoint.Add( ptRightDown );
                            }
                            if( ptDownLeft != null )
                            {
                                listHoopPoint.Add( ptDownLeft );
                            }
                            if( ptLeftUp != null )
                            {
                                listHoopPoint.Add( ptLeftUp );
                            }

                            bool foundRectHoop = false;
                            if( listHoopPoint.Count == 4 )//矩形箍筋
                            {
                                //判断四个点所组线条方向
                                listHoopPoint.Sort( new XYZComparer() );
                                // After sorting, the direction of the first two points decides how
                                // the four points are rearranged into a closed loop order.
                                Line tempLine = listHoopPoint[0].NewLine( listHoopPoint[1] );
                                double angle = tempLine.UnitVector().QuadrantAngle();
                                if( angle.IsLess( Math.PI / 2 ) )
                                {
                                    ptUpRighit = listHoopPoint[0];
                                    ptRightDown = listHoopPoint[1];
                                    ptDownLeft = listHoopPoint[3];
                                    ptLeftUp = listHoopPoint[2];
                                }
                                else
                                {
                                    ptUpRighit = listHoopPoint[0];
                                    ptRightDown = listHoopPoint[2];
                                    ptDownLeft = listHoopPoint[3];
                                    ptLeftUp = listHoopPoint[1];
                                }

                                lineUp = ptUpRighit.NewLine( ptRightDown );
                                lineRight = ptRightDown.NewLine( ptDownLeft );
                                lineDown = ptDownLeft.NewLine( ptLeftUp );
                                lineLeft = ptLeftUp.NewLine( ptUpRighit );

                                CurveArray curves = new CurveArray();
                                {
                                    curves.Append( lineUp );
                                    curves.Append( lineRight );
                                    curves.Append( lineDown );
                                    curves.Append( lineLeft );
                                }
                                CurveLoop curveLp = CurveLoop.Create( curves.ToList() );

                                // Only a rectangular hoop adds crossing points; each of its four
                                // sides is intersected with both centre lines below.
                                foundRectHoop = curves.IsRectangular();
                                if( foundRectHoop )
                                {
                                    // The existence check means a crossing shared with an earlier
                                    // tie or hoop is counted once.
                                    point1 = lineSide1.GetIntersection( lineUp );
                                    if( point1 != null && !listParallelXYZ.ExsitsInlist( point1 ) )
                                    {
                                        listParallelXYZ.Add( point1 );
                                    }
                                    point1 = lineSide1.GetIntersection( lineRight );
                                    if( point1 != null && !listParallelXYZ.ExsitsInlist( point1 ) )
                                    {
                                        listParallelXYZ.Add( point1 );
                                    }
                                    point1 = lineSide1.GetIntersection( lineDown );
                                    if( point1 != null && !listParallelXYZ.ExsitsInlist( point1 ) )
                                    {
                                        listParallelXYZ.Add( point1 );
                                    }
                                    point1 = lineSide1.GetIntersection( lineLeft );
                                    if( point1 != null && !listParallelXYZ.ExsitsInlist( point1 ) )
                                    {
                                        listParallelXYZ.Add( point1 );
                                    }

                                    point2 = lineSide2.GetIntersection( lineUp );
                                    if( point2 != null && !listVerticalXYZ.ExsitsInlist( point2 ) )
                                    {
                                        listVerticalXYZ.Add( point2 );
                                    }
                                    point2 = lineSide2.GetIntersection( lineRight );
                                    if( point2 != null && !listVerticalXYZ.ExsitsInlist( point2 ) )
                                    {
                                        listVerticalXYZ.Add( point2 );
                                    }
                                    point2 = lineSide2.GetIntersection( lineDown );
                                    if( point2 != null && !listVerticalXYZ.ExsitsInlist( point2 ) )
                                    {
                                        listVerticalXYZ.Add( point2 );
                                    }
                                    point2 = lineSide2.GetIntersection( lineLeft );
                                    if( point2 != null && !listVerticalXYZ.ExsitsInlist( point2 ) )
                                    {
                                        listVerticalXYZ.Add( point2 );
                                    }
                                }
                            }

                            break;
                    }
                }

                // Centre-line lengths are converted back to drawing units so they can be compared
                // with B and H.
                double distance1 = ( lineSide1 as Curve ).Length.ConvertFromAPI();
                double distance2 = ( lineSide2 as Curve ).Length.ConvertFromAPI();
                string hoopRebarType = "";

                //! 判断截面x边长于y边长
                if( columnProxy.B.IsThan( columnProxy.H ) && distance1.IsLess( distance2 ) )
                {
                    // Crossings with side1 count the legs in one direction, and crossings with
                    // side2 in the other. For example, 4 on side1 and 3 on side2 give "1(4x3)",
                    // which becomes "1(3x4)" when B exceeds H while side1 is shorter.
                    hoopRebarType = "1(" + listVerticalXYZ.Count + "x" + listParallelXYZ.Count + ")";
                }
                else
                {
                    hoopRebarType = "1(" + listParallelXYZ.Count + "x" + listVerticalXYZ.Count + ")";
                }
                columnProxy.HoopRebarType = hoopRebarType;
            }
            else
            {
                columnProxy.HoopRebarType = "";
            }
        }

        /// <summary>
        /// 分析柱标注
        /// </summary>
        /// <param name="columnProxy">柱标注代理类</param>
        private void AnalysisColumnNote( ColumnProxy columnProxy )
        {
            // 分离纵筋编号 纵筋数量
            string regexStr = @"\d+\z";
            // Matches the run of digits at the very end of the serial string.
            Regex regex = new Regex( regexStr );

            // Text order in the group is fixed: index 0 is the serial, 1 the section size, 2 the
            // longitudinal or corner bars, and 3 the stirrups. Groups of two or three texts keep
            // only the serial and the section size.
            List<TddEntity> listText = columnProxy.RefDimEnt.FindAll( p => p.RXClassName == "AcDbText" && p.Layer == "柱集中标注" );

            // A group with one text or none leaves the proxy unchanged.
            if( listText.Count <= 1 )
            {
                return;
            }

            // For example, serial "A12" gives ClassType "A" and ClassTypeNo "12"; a serial with no
            // trailing digits leaves both unset.
            if( regex.IsMatch( columnProxy.SerialNo ) )
            {
                Match mth = regex.Match( columnProxy.SerialNo );
                columnProxy.ClassType = columnProxy.SerialNo.Replace( mth.Value, string.Empty ).Trim();
                columnProxy.ClassTypeNo = mth.Value;
            }

            //截面
            TddText textSection = null;

            if( listText.Count > 1 )
            {
                textSection = listText[1] as TddText;
            }

            // The section text is split on a lowercase 'x'; for example, "600x500" gives B 600 and
            // H 500. Text without an 'x' leaves B and H unchanged.
            string[] bhStr = textSection.TextString.Split( 'x' );
            if( bhStr.Length > 1 )
            {
                double b = bhStr[0].ToDouble();
                double h = bhStr[1].ToDouble();
                columnProxy.B = b;
                columnProxy.H = h;
            }

            // With only two or three texts, no bar or stirrup data is parsed.
            if( listText.Count < 4 )
            {
                return;
            }

            //箍筋
            TddText textHoop = listText[2] as TddText;
            // The fourth text holds the stirrup description, while the third serves either as the
            // corner bars or as the full longitudinal bars, depending on the branch below.
            TddText textHoopCalculation = listText[3] as TddText;
            columnProxy.HoopRebar = textHoopCalculation.TextString;

            //! 中部筋
            List<TddText> listTextYw = columnProxy.RefDimEnt.FindAll( p => p.RXClassName == "AcDbText" && p.Layer == "柱原位标注" ).Cast<TddText>().ToList();
            // These stay null when the group has no in-place texts, and are then stored as null
            // BText and HText.
            TddText textBYw = null;
            TddText textHYw = null;
            string middleBar = null;
            string middleHar = null;

            if( listTextYw.Count > 0 )
            {
                // With in-place texts present, the third text is taken as the corner bars and the
                // middle bars come from the in-place texts.
                columnProxy.MainRebarC = textHoop.TextString;
                // The two overloads work independently: this one picks text objects by text run
                // direction, and the next picks strings by edge direction, so they can disagree.
                this.GetBHYwNote( listTextYw, ref textBYw, ref textHYw );
                // With one in-place text, the side it does not run along gets no text and no
                // middle bars.
                this.GetBHYwNote( columnProxy, listTextYw, ref middleBar, ref middleHar );
                columnProxy.MainRebarB = middleBar;
                columnProxy.MainRebarH = middleHar;
            }
            else
            {
                // Without in-place texts, the third text is the whole longitudinal bar string.
                columnProxy.MainRebar = textHoop.TextString;
            }

            columnProxy.BText = textBYw;
            columnProxy.HText = textHYw;
        }

        /// <summary>
        /// 获取柱B H边对应的原位标注信息
        /// </summary>
        /// <param name="ywList">集合</param>
        /// <param name="bText">B边</param>
        /// <param name="hText">H边</param>
        private void GetBHYwNote( List<TddText> ywList, ref TddText bText, ref TddText hText )
        {
            // Only the first text's rotation is used; a rotation of 90 degrees or more is reduced
            // by 90, so 100 degrees becomes 10.
            TddText t = ywList[0];
            double rotation = ywList[0].Rotation;
            if( rotation.IsThanEq( Math.PI / 2 ) )
            {
                rotation = rotation - Math.PI / 2;
            }

            // The vector from the insert position to the alignment point gives the direction in
            // which the text runs.
            XYZ vec = t.AlignmentPoint.ToXYZ() - t.Position.ToXYZ();
            XYZ vecb = XYZ.BasisX.VectorRotate( rotation );
            XYZ vech = XYZ.BasisY.VectorRotate( rotation );

            double vecCompare = ( vec.AngleTo( vecb ) );
            // A text running within 30° of the rotated X axis is taken as the B side text, and the
            // other text, if any, as the H side text.
            if( vecCompare.IsLess( Math.PI / 6 ) )
            {
                // When only one text exists, ElementAtOrDefault gives null for the other side.
                bText = ywList[0];
                hText = ywList.ElementAtOrDefault( 1 );
            }
            else
            {
                bText = ywList.ElementAtOrDefault( 1 );
                hText = ywList[0];
            }
        }

        /// <summary>
        /// 获取柱B H边对应的原位标注信息
        /// </summary>
        /// <param name="columnProxy">柱标注代理类</param>
        /// <param name="ywList">集合</param>
        /// <param name="bText">B边</param>
        /// <param name="hText">H边</param>
        private void GetBHYwNote( ColumnProxy columnProxy, List<TddText> ywList, ref string bText, ref string hText )
        {
            //! 确定B,H边线
            Line BLine = columnProxy.Borders[0].GetLine();
            Line HLine = columnProxy.Borders[1].GetLine();
            // The B edge is edge 0 only when B is greater than H and edge 0 is longer than edge 1;
            // otherwise edges 0 and 1 swap roles. For example, B 600, H 500 with edge 0 longer
            // keeps edge 0 as B.
            if( !columnProxy.B.IsThan( columnProxy.H ) || !BLine.Length.IsThan( HLine.Length ) )
            {
                BLine = columnProxy.Borders[1].GetLine();
                HLine = columnProxy.Borders[0].GetLine();
            }

            TddText yw1 = ywList[0];
            TddText yw2 = ywList.ElementAtOrDefault( 1 );

            //纵筋1方向与B方向平行
            XYZ yw1Dir = XYZ.BasisX.VectorRotate( yw1.Rotation );
            // The first text's direction comes from its rotation about X; if it is parallel to the
            // B edge, it supplies the B string and the second text (or null) supplies the H
            // string.
            if( BLine.Direction.IsParallel( yw1Dir ) )
            {
                bText = yw1.TextString;
                hText = yw2?.TextString;
            }
            else
            {
                bText = yw2?.TextString;
                hText = yw1.TextString;
            } 
        }

        /// <summary>
        /// 创建原位标注
        /// </summary>
        /// <param name="tddText">标注</param>
        /// <param name="column">柱子</param>
        /// <returns>创建的标记</returns>
        private IndependentTag CreateYwTag( TddText tddText, FamilyInstance column )
        {
            // The column point gives the elevation for the tag head and the reference for deciding
            // which side of the text the column lies on.
            XYZ ptColumn = column.GetLocationPoint();
            XYZ textPosition = tddText.Position.ToXYZ();
            XYZ textMiddlePosition = tddText.AlignmentPoint.ToXYZ();
            XYZ vec = textMiddlePosition - textPosition;
            // The column point is flattened to Z 0 so the side test stays in plan.
            XYZ vecColumn = ptColumn.NewZ( 0 ) - textPosition;

            // Rotating the alignment point 90 degrees about the text position gives a direction
            // perpendicular to the text.
            Transform trans = PubMethodR.CreateRotation( textPosition, XYZ.BasisZ, Math.PI / 2 );
            XYZ pointMiddleChange = trans.OfPoint( textMiddlePosition );
            //! 在同一个坐标系下计算
            XYZ vecY = ( pointMiddleChange - textPosition ).Normalize();

            // The sign of the VectorProduct tells which side of the text the column lies on, and
            // so picks an offset of 0.7 or 1 model unit opposite the perpendicular.
            if( vecColumn.VectorProduct( vec ) > 0 )
            {
                vecY *= -0.7;
            }
            else
            {
                vecY *= -1;
            }

            // The head sits at the midpoint of the text, at the column's elevation, shifted by the
            // perpendicular offset.
            XYZ tagPoint = textPosition.MiddlePoint( textMiddlePosition ).NewZ( ptColumn.Z ) + vecY;

            // The tag is created at the column location and only then has its head moved to the
            // computed point.
            IndependentTag tag = rvtWrapp.DocCreater.NewTag( rvtWrapp.Doc.ActiveView, column, false, TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, column.GetLocationPoint() );
            tag.TagHeadPosition = tagPoint;

            return tag;
        }

        /// <summary>
        /// 获取原位标注对应的族类型
        /// </summary>
        /// <param name="symbolName">符号的名字</param>
        /// <param name="paramName">参数名</param>
        /// <returns>族类型</returns>
        private FamilySymbol GetBHYwSymbol( string symbolName, string paramName )
        {
            // These are the thirteen label-visibility parameters of the in-place family; the
            // requested one is set to 1 and every other one to 0.
            List<string> ywAction = new List<string> { "柱编号", "B边中部筋", "B边中部筋30", "B边中部筋45",
                                                        "B边中部筋60", "B边中部筋75" , "B边中部筋90",
                                                        "H边中部筋", "H边中部筋30", "H边中部筋45",
                                                        "H边中部筋60", "H边中部筋75" , "H边中部筋90"};

            // Used only when the document does not yet contain the in-place family.
            string ywFamilyPath = Path.Combine( AppBaseInfo.AppRunPath, @"ZentanorFamily\结构施工图\柱标注\柱原位标.rfa" );

            // The base symbol serves only as the source to duplicate when the named type is
            // missing.
            FamilySymbol ywSymbol = rvtWrapp.Doc.GetFamilySymbol( BuiltInCategory.OST_StructuralColumnTags, "柱原位标", "" );
            if( ywSymbol == null )
            {
                ywSymbol = rvtWrapp.Doc.GetFamilySymbol( ywFamilyPath, BuiltInCategory.OST_StructuralColumnTags );
            }

            FamilySymbol newTypeSymbol = rvtWrapp.Doc.GetFamilySymbol( BuiltInCategory.OST_StructuralColumnTags, "柱原位标", symbolName );
            // The named type is reused if present, otherwise duplicated once. Its visibility
            // settings are rewritten on every call, and they apply to every tag of that type.
            newTypeSymbol = newTypeSymbol ?? ywSymbol.DuplicateT<FamilySymbol>( symbolName );

            foreach( string str in ywAction )
            {
                if( str == paramName )
                {
                    newTypeSymbol.SetParameter( str, 1 );
                }
                else
                {
                    newTypeSymbol.SetParameter( str, 0 );
                }
            }

            return newTypeSymbol;
        }

        /// <summary>
        /// 用边界线创建填充区域
        /// </summary>
        /// <param name="columnProxy">柱标注代理类</param>
        /// <returns>填充区域</returns>
        private FilledRegion CreateFillRegion( ColumnProxy columnProxy )
        {
            // Each border is drawn as a yellow solid detail curve before the closure check, so the
            // curves remain even when null is returned.
            ViewPlan planView = rvtWrapp.ActiveView as ViewPlan;
            List<Curve> curves = columnProxy.Borders;
            foreach( Curve c in curves )
            {
                DetailCurve dc = rvtWrapp.DocCreater.NewDetailCurve( planView, c );
                rvtWrapp.Doc.SetDetailCurveStyle( dc, new Color( 255, 255, 0 ), LineStyle.SOLID, planView );
            }

            // A loop that is not closed cannot bound a filled region.
            CurveLoop cl = CurveLoop.Create( curves );
            if( cl.IsOpen() )//必须是闭合的曲线
            {
                return null;
            }

            // The first filled region type in the document is used for every column outline.
            List<FilledRegionType> list = rvtWrapp.Doc.FilterElements<FilledRegionType>();
            if( list == null || list.Count == 0 )
            {
                return null;
            }

            //创建样板线
            if( rvtWrapp.ActiveView.SketchPlane == null )
            {
                // A sketch plane is built from the view direction and origin only when the view
                // has none.
                Plane plane = ExternalDataWrapper.Current.AppCreater.NewPlane( rvtWrapp.ActiveView.ViewDirection, rvtWrapp.ActiveView.Origin );
                SketchPlane sketch = ExternalDataWrapper.Current.DocCreater.NewSketchPlaneVer( plane );
                rvtWrapp.ActiveView.SketchPlane = sketch;
            }

            // Parameter changes are made on the type, so they reach every region that uses this
            // type.
            FilledRegionType frt = list.First();

            //修改背景色
            frt.SetParameter( BuiltInParameter.FILL_TYPE_BACKGROUND, 0xFFFFFF );

            // The region uses the same border loop that was just drawn as detail curves.
            return FilledRegion.Create( rvtWrapp.Doc, frt.Id, rvtWrapp.ActiveView.Id, new List<CurveLoop>() { cl } );
        }

        /// <summary>
        /// 创建柱标注
        /// </summary>
        /// <param name="rebarDict">柱与对应的截面标注、箍筋、纵筋图元</param>
        private void CreateRebar( Dictionary<FamilyInstance, List<TddEntity>> rebarDict )
        {
            // The total of all grouped entities sets the progress maximum; section notes are taken
            // back out below because they get no step of their own.
            int count = 0;

            rebarDict.ToList().ForEach( p => count += p.Value.Count );
            // This opens a new progress form that replaces the reference to the one used in
            // SetColumnData.
            NewProgressForm( count, "正在生成标注和配筋配筋..." );

            // 生成截面标注 箍筋 纵筋
            foreach( KeyValuePair<FamilyInstance, List<TddEntity>> column in rebarDict )
            {
                // Collects the ids of everything created for this column, to be stored on the
                // column at the end.
                List<int> rebarIdList = new List<int>();

                if( m_Cancel == true )
                {
                    return;
                }

                // Cancelling inside a column returns before that column's ids are stored.
                m_ProgressForm.TipMessage = "正在生成截面标注...";

                // 截面标注
                List<TddEntity> sectionNote = column.Value.FindAll( p => p.Layer == "柱截面标注" );
                m_ProgressForm.AddMaximum( -sectionNote.Count );

                List<Element> sectionNotes = CreateDimensions( sectionNote );
                // Dimension elements come from CreateDimensions and are recorded by their integer
                // ids.
                sectionNotes.ForEach( p => rebarIdList.Add( p.Id.IntegerValue ) );

                m_ProgressForm.TipMessage = "正在生成平法箍筋...";
                // 平法箍筋
                List<TddEntity> ptgj = column.Value.FindAll( p => p.Layer == "柱平法箍筋" );
                // One progress step and one CreateLineRebar call per stirrup polyline, each of
                // which may add several instances.
                foreach( TddEntity t in ptgj )
                {
                    if( m_Cancel == true )
                    {
                        return;
                    }

                    m_ProgressForm.UpdateProgressBar();
                    TddPolyline ptRebar = t as TddPolyline;

                    List<FamilyInstance> rebar = CreateLineRebar( ptRebar );
                    rebar.ForEach( p => rebarIdList.Add( p.Id.IntegerValue ) );
                }

                m_ProgressForm.TipMessage = "正在生成平法纵筋...";
                // 平法纵筋
                List<TddEntity> ptLineZh = column.Value.FindAll( p => p.Layer == "柱平法纵筋" );
                // Each longitudinal-bar polyline yields a single instance from CreatePointRebar.
                foreach( TddEntity t in ptLineZh )
                {
                    if( m_Cancel == true )
                    {
                        return;
                    }

                    m_ProgressForm.UpdateProgressBar();
                    TddPolyline ptRebar = t as TddPolyline;

                    FamilyInstance rebar = CreatePointRebar( ptRebar );
                    rebarIdList.Add( rebar.Id.IntegerValue );
                }

                // 保留中部筋
                IList<int> endBarList = column.Key.GetElementData<IList<int>>( DataEnum.柱标注TagIdList );
                // Ids stored earlier, such as the filled region id from SetColumnData, are
                // appended so that the overwrite below keeps them.
                if( endBarList != null )
                {
                    endBarList.ToList().ForEach( p => rebarIdList.Add( p ) );
                }

                // Replaces the stored list with the combined ids: dimensions, stirrups and bars
                // first, then the ids that were already stored.
                column.Key.SetElementData<int>( DataEnum.柱标注TagIdList, rebarIdList );
            }
        }

        #endregion
    }
}
