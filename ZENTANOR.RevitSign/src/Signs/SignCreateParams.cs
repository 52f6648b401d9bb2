/*
 * Places annotation in the active Revit view in three ways. CreateGraphicsName builds a row of
 * text notes (name, optional map text, optional remark) with optional single or double underlines.
 * CreateLevels with a transaction inserts a level-tag family instance, while a window hook draws a
 * live preview through GetCreatePreviewImage. CreateLevels with only a form draws the tag itself
 * from detail lines and text notes. The first two store their setup in a field for the length of
 * the call and clear it in finally; the preview callback and ConfigLevelTagParams read that field,
 * so they only work while CreateLevels(setup, tran) is running. GetLevelTagSymbol builds a family
 * name from the tag type and quadrant, and loads the family file when the document lacks it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using Autodesk.Revit.Creation;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Geometry;
using RelationOptions = ZENTANOR.DotNetDll.Geometry.RelationOptions;
using Autodesk.Revit.DB;
using Bitmap = System.Drawing.Bitmap;
using Image = System.Drawing.Image;
using Point = System.Drawing.Point;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.Hooks;
using ZENTANOR.DotNetDll.Hook;
using ZENTANOR.DotNetDll.Drawing;

namespace ZENTANOR.RevitSign.Signs
{
    /// <summary>
    /// 创建对象族实例的机台参数。
    /// </summary>
    public class SignCreateParams   
    {
        /// <summary>
        /// Only stores the wrapper. Every method reaches the document, the active view, the UI
        /// application and the creation object through it, so the wrapper must stay valid for the
        /// lifetime of this object.
        /// </summary>
        public SignCreateParams(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }
        /// <summary>
        /// The single source of document, view and picking access. It is set once in the
        /// constructor and never replaced.
        /// </summary>
        ExternalDataWrapper wrapper;
        /// <summary>
        /// Used only for the preview bitmap text in GetCreatePreviewImage. The em size 9 is in
        /// points, the Font constructor's default unit. The level text placed in the model gets its
        /// own font in CreateText instead.
        /// </summary>
        Font font = new Font(RevitUtils.GetZENTANORFontName(), 9);
        /// <summary>
        /// Holds the current setup only while CreateGraphicsName runs; its finally block sets it
        /// back to null on every exit path.
        /// </summary>
        GraphicsNameSetup graphicsNameSetup;
        /// <summary>
        /// Read by ConfigLevelTagParams and GetCreatePreviewImage without a null check, so it has
        /// to be assigned before either runs. CreateLevels(setup, tran) assigns it first and clears
        /// it in finally.
        /// </summary>
        DrawLevel drawLevelSetup;

        /// <summary>
        /// 生成文字注释标记。
        /// </summary>
        /// <param name="setup"></param>
        /// <param name="tran"></param>
        public Result CreateGraphicsName(GraphicsNameSetup setup, Transaction tran)
        {
            // The view's right and up directions are read once, so every note and underline below
            // is laid out in the view plane, whatever the view's orientation.
            View acView = wrapper.Doc.ActiveView;
            XYZ vecRightView = acView.RightDirection;
            XYZ vecUpView = acView.UpDirection;

            // The outer handlers see only exceptions that escape the inner block. Anything thrown
            // between tran.Start and Commit is caught by the bare inner catch instead, which rolls
            // back and lets the method fall through to return Succeeded.
            try
            {
                this.graphicsNameSetup = setup;
                // A caller may pass its own transaction so the annotation joins its undo step.
                // Either way the transaction must not be started yet, because Start is called
                // below.
                if (tran == null)
                {
                    tran = new Transaction(wrapper.Doc, "CreateColumnUsePickPoint");
                }

                try
                {
                    ElementSet groupSet = new ElementSet();
                    // The transaction is started before the pick. This lets every rollback path
                    // below run, including the cancel right after picking.
                    tran.Start();

                    // A null point means the user gave no location; the transaction is rolled back
                    // and the method reports Cancelled.
                    XYZ p = wrapper.UIApp.PickPointT("光标点取放置位置。");

                    if (p == null)
                    {
                        tran.RollBack();
                        return Result.Cancelled;
                    }

                    // All sizes, texts and check flags below come from this entity. Its nullable
                    // heights fall back to 10 and its width factor to 1.
                    GraphicsParamEntity dataEntity = setup.GraphicsParamData;

                    // An empty name aborts with Failed. If GraphicsName were null, the Length
                    // access would throw and the inner catch would roll back instead.
                    if (dataEntity.GraphicsName.Length <= 0)
                    {
                        tran.RollBack();
                        return Result.Failed;
                    }
                    // A missing width factor falls back to 1, so the text keeps the font's normal
                    // proportions.
                    double HeightWidth = dataEntity.HeightWidth ?? 1;

                    List<TextNote> textNotes = new List<TextNote>();

                    // FontHeightT sets the height of the name text. The variable is called
                    // mapHeight, but it is used throughout as the name's height.
                    double mapHeight = dataEntity.FontHeightT ?? 10;
                    // The encoded byte array stands in for the text length, so characters that
                    // encode to more bytes count as wider.
                    byte[] bytes = Encoding.Default.GetBytes(dataEntity.GraphicsName);
                    // Estimated width is height × width factor × view scale × byte count / 1.7.
                    // For example, height 3.5, factor 0.7, scale 100 and 4 bytes give
                    // 3.5×0.7×100×4/1.7 ≈ 576.5. ConvertToAPI then turns that into internal units.
                    double textWidth = mapHeight * HeightWidth * wrapper.Doc.ActiveView.Scale
                                     * bytes.GetCount() / 1.7;
                    double l3 = textWidth.ConvertToAPI();
                    // The note is created with width 0.01 and left alignment. Its real width l3 is
                    // set only after the style swap below, because that swap replaces the note's
                    // type.
                    textNotes.Add(wrapper.DocCreater.NewTextNote(wrapper.Doc.ActiveView, p, vecRightView,
                        vecUpView, 0.01, TextAlignFlags.TEF_ALIGN_LEFT, dataEntity.GraphicsName));
                    // TextNoteApplyStyle gives the note a shared type keyed on font, height, width
                    // factor and underline, creating that type on first use.
                    TextNoteApplyStyle(textNotes[textNotes.Count - 1], dataEntity.FontType,
                        mapHeight, HeightWidth, false);
                    // TEXT_ALIGN_VERT is set on the note's type, not on the note itself. Every
                    // other note sharing that type is changed as well.
                    textNotes[textNotes.Count - 1].TextNoteType.SetParameter(BuiltInParameter.TEXT_ALIGN_VERT, 0d);
                    // The estimated width is applied after the type change, so the note is wide
                    // enough for its text at the new size.
                    textNotes[textNotes.Count - 1].Width = l3;

                    // FontHeightM sets the height of the map text, defaulting to 10 like the other
                    // heights.
                    double textHeight = dataEntity.FontHeightM ?? 10;
                    // The map width l1 is computed even when the map note is not drawn. The remark
                    // offset and the double underline still read it. A null MapLength makes
                    // GetBytes throw, which the inner catch handles.
                    byte[] bytes1 = Encoding.Default.GetBytes(dataEntity.MapLength);
                    double l1Width = textHeight * HeightWidth * wrapper.Doc.ActiveView.Scale
                                     * bytes1.GetCount() / 1.7;
                    double l1 = l1Width.ConvertToAPI();

                    // The map note appears only when it is checked and has text. Otherwise the row
                    // holds just the name and perhaps the remark.
                    if (dataEntity.CheckedMap && dataEntity.MapLength.Length > 0)
                    {
                        // By default the map note sits to the right of the name at l3 + 0.9
                        // internal units. It is raised by the height difference times the scale;
                        // for example, map height 5, name height 3.5 and scale 100 give an upward
                        // shift of 150 before ConvertToAPI.
                        XYZ vec = (p) + (((textHeight - mapHeight) * wrapper.Doc.ActiveView.Scale).ConvertToAPI() * vecUpView)
                            + ((l3 + 0.9) * vecRightView);
                        // With IsBehind set and FontHeightM present, the map note moves below the
                        // start point. The drop is the larger height times the scale, converted,
                        // plus 1 internal unit. Without FontHeightM it keeps the right-hand
                        // position.
                        if (dataEntity.IsBehind)
                        {
                            if (dataEntity.FontHeightM.HasValue)
                            {
                                vec = p.OffsetPoint(-vecUpView, (Math.Max(dataEntity.FontHeightM.Value, mapHeight)
                                    * wrapper.Doc.ActiveView.Scale).ConvertToAPI() + 1);
                            }
                        }
                        // Like the name note, it is created narrow and widened to l1 once its
                        // style is applied.
                        textNotes.Add(wrapper.DocCreater.NewTextNote(wrapper.Doc.ActiveView, vec, vecRightView, vecUpView,
                            0.01, TextAlignFlags.TEF_ALIGN_LEFT, dataEntity.MapLength));
                        TextNoteApplyStyle(textNotes[textNotes.Count - 1], dataEntity.FontType, textHeight,
                            HeightWidth, false);
                        textNotes[textNotes.Count - 1].TextNoteType.SetParameter(BuiltInParameter.TEXT_ALIGN_VERT, 0d);
                        textNotes[textNotes.Count - 1].Width = l1;
                    }

                    // The taller of the name and map heights. It sets the remark's vertical shift
                    // and how far below the start point the underlines are drawn.
                    double maxHeight = Math.Max(textHeight, mapHeight);

                    // The remark height defaults to 10. Its width estimate below is not divided by
                    // 1.7, unlike the name and map widths.
                    double textRemarkHeight = dataEntity.FontHeightB ?? 10;
                    byte[] bytes2 = Encoding.Default.GetBytes(dataEntity.Remark);
                    double l2Width = textRemarkHeight * HeightWidth * wrapper.Doc.ActiveView.Scale
                        * bytes2.GetCount();
                    double l2 = l2Width.ConvertToAPI();

                    // The remark is drawn only when checked and non-empty; a null Remark has
                    // already thrown at GetBytes.
                    if (dataEntity.CheckedRemark && dataEntity.Remark.Length > 0)
                    {

                        // The horizontal offset is l3, plus l1 unless IsBehind, plus 1.8 when the
                        // map is checked or 0.9 otherwise. For example, l3 = 2, l1 = 1, not
                        // behind, map checked gives 2 + 1 + 1.8 = 4.8 units to the right. The
                        // vertical shift is the remark height minus maxHeight, times the scale.
                        XYZ vec = p + (((textRemarkHeight - maxHeight) * wrapper.Doc.ActiveView.Scale).ConvertToAPI()
                            * vecUpView)
                            + ((l3 + (dataEntity.IsBehind ? 0 : l1) + (dataEntity.CheckedMap ? 1.8 : 0.9)) * vecRightView);
                        // Unlike the other two notes, the remark is created directly with its
                        // estimated width l2.
                        textNotes.Add(wrapper.DocCreater.NewTextNote(wrapper.Doc.ActiveView, vec, vecRightView, vecUpView, l2, TextAlignFlags.TEF_ALIGN_LEFT, dataEntity.Remark));
                        TextNoteApplyStyle(textNotes[textNotes.Count - 1], dataEntity.FontType, textRemarkHeight, HeightWidth, false);
                        textNotes[textNotes.Count - 1].TextNoteType.SetParameter(BuiltInParameter.TEXT_ALIGN_VERT, 0d);
                        textNotes[textNotes.Count - 1].Width = l2;
                    }
                    // Every note created so far goes into groupSet; the underline curves are added
                    // after it.
                    textNotes.ForEach(p1 => { groupSet.Insert(p1); });

                    // The single underline spans only the name. It runs from a point 1.3 ×
                    // maxHeight × scale below the start point, for l3 along the view's right
                    // direction; for example, maxHeight 5 and scale 100 put it 650 (before
                    // conversion) down.
                    if (dataEntity.CheckedSingleUnderLine)
                    {
                        Line line = null;
                        XYZ l1p1 = p - ((1.3 * maxHeight * wrapper.Doc.ActiveView.Scale).ConvertToAPI() * vecUpView);
                        XYZ l1p2 = l1p1 + (l3 * vecRightView);

                        line = l1p1.CreateBound(l1p2);

                        // The new detail line first gets the Width2 system style. That style is
                        // then replaced by a graphics style named after the curve.
                        DetailLine detailCurve = (DetailLine)wrapper.DocCreater.NewDetailCurve(wrapper.Doc.ActiveView,
                            line);
                        detailCurve.SetLineStyle(SysLineStyles.Width2);

                        // The document's graphics styles are searched for one whose name equals
                        // the curve's name, so repeated runs reuse the same style.
                        List<GraphicsStyle> styles = wrapper.Doc.GetElements<GraphicsStyle>();
                        GraphicsStyle gs = styles.Find(p1 => p1.Name.Equals(detailCurve.Name));

                        // When no style matches, a subcategory with the curve's name is created
                        // under the curve's category, and its projection style is used.
                        if (gs == null)
                        {
                            Category cat = wrapper.Doc.Settings.Categories.NewSubcategory(detailCurve.Category, detailCurve.Name);
                            gs = cat.GetGraphicsStyle(GraphicsStyleType.Projection);
                        }

                        // The weight is set on the style's category, so every line drawn with that
                        // style changes to weight 6, not just this one.
                        gs.GraphicsStyleCategory.SetLineWeight(6, GraphicsStyleType.Projection);
                        detailCurve.LineStyle = gs;

                        groupSet.Insert(detailCurve);
                    }
                    // Both underline options are checked independently, so if both flags are on, a
                    // single and a double underline are drawn over each other.
                    if (dataEntity.CheckedDoubleUnderLine)
                    {
                        Line line = null;
                        Line line2 = null;
                        XYZ l1p1 = p - ((1.3 * maxHeight * wrapper.Doc.ActiveView.Scale).ConvertToAPI() * vecUpView);
                        XYZ l1p2;
                        // When the map is checked, the double underline stretches under the name,
                        // the gap and the map text (l3 + l1 + 0.9). Otherwise it covers only the
                        // name. The remark is never underlined.
                        if (dataEntity.CheckedMap)
                        {
                            l1p2 = l1p1 + ((l3 + l1 + 0.9) * vecRightView);
                        }
                        else
                        {
                            l1p2 = l1p1 + (l3 * vecRightView);
                        }
                        // The gap between the two lines is 0.2 internal units. It is not passed
                        // through ConvertToAPI, so it does not change with the view scale.
                        double l2a = 0.2;
                        line = l1p1.CreateBound(l1p2);
                        // The second line is the first one shifted down by the gap along the
                        // view's up direction, so both share the same start and length.
                        line2 = (l1p1 - vecUpView * l2a).CreateBound(l1p2 - vecUpView * l2a);

                        DetailLine detailCurve = (DetailLine)wrapper.DocCreater.NewDetailCurve(wrapper.Doc.ActiveView,
                           line);
                        detailCurve.SetLineStyle(SysLineStyles.Width2);
                        DetailLine detailCurve2 = (DetailLine)wrapper.DocCreater.NewDetailCurve(wrapper.Doc.ActiveView,
                           line2);
                        // Only the first line receives the looked-up style below; the second keeps
                        // the Width3 system style.
                        detailCurve2.SetLineStyle(SysLineStyles.Width3);

                        List<GraphicsStyle> styles = wrapper.Doc.GetElements<GraphicsStyle>();
                        GraphicsStyle gs = styles.Find(p1 => p1.Name.Equals(detailCurve.Name));

                        if (gs == null)
                        {
                            Category cat = wrapper.Doc.Settings.Categories.NewSubcategory(detailCurve.Category, detailCurve.Name);
                            gs = cat.GetGraphicsStyle(GraphicsStyleType.Projection);
                        }

                        gs.GraphicsStyleCategory.SetLineWeight(6, GraphicsStyleType.Projection);
                        detailCurve.LineStyle = gs;

                        groupSet.Insert(detailCurve);
                        groupSet.Insert(detailCurve2);
                    }
                    // All notes and lines are committed together, so one undo removes the whole
                    // label.
                    tran.Commit();
                }
                catch
                {
                    // Any failure inside the block undoes every element created so far. No error
                    // is shown, and the method still returns Succeeded.
                    tran.RollBack();
                }
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return Result.Cancelled;
            }
            catch (Exception ex)
            {
                // Errors that escape the inner block are shown to the user before Failed is
                // returned.
                ex.Show();
                return Result.Failed;
            }
            finally
            {
                // The field is cleared on every exit path, including the early Cancelled and
                // Failed returns.
                this.graphicsNameSetup = null;
            }
            // Reached both after a commit and after the inner catch has rolled back.
            return Result.Succeeded;
        }

        /// <summary>
        /// 生成标高标记。
        /// </summary>
        /// <param name="setup"></param>
        /// <param name="tran"></param>
        public Result CreateLevels(DrawLevel setup, Transaction tran)
        {
            try
            {
                // Must be set before the hook is created. The preview callback
                // GetCreatePreviewImage reads this field as soon as the hook asks for an image.
                this.drawLevelSetup = setup;
                FrameSection.LevelTagTypes levelType = this.drawLevelSetup.LevelTagType;
                try
                {
                    // A missing transaction is created here; a supplied one must not be started
                    // yet, because Start follows.
                    if (tran == null)
                    {
                        tran = new Transaction(wrapper.Doc, "CreateLevels");
                    }
                    tran.Start();
                    // The active view's window handle and GetCreatePreviewImage are given to the
                    // hook, which uses the callback to obtain the preview bitmap for that window.
                    IntPtr ipView = wrapper.Doc.GetActiveViewHWND();
                    FamilyInstance instance = null;
                    using (LevelTagHookWrapper hook = new LevelTagHookWrapper(
                        new LevelTagHookWrapper.CreatePreviewImageHandler(GetCreatePreviewImage), ipView))
                    {
                        // The first pick is the insertion point of the tag family instance.
                        XYZ point = wrapper.UIApp.PickPointT("光标点取放置位置。");

                        if (point == null)
                        {
                            tran.RollBack();
                            return Result.Cancelled;
                        }

                        // RightUp is the fallback quadrant. It stays unchanged for T圆点 and T实心 and
                        // for view directions that match neither group below.
                        RelationOptions option = RelationOptions.RightUp;
                        FamilySymbol symbol = null;
                        // T圆点 and T实心 take no direction, so only one pick is made. Every other
                        // type asks for a second point that decides the quadrant.
                        switch (levelType)
                        {
                            case FrameSection.LevelTagTypes.T圆点:
                                break;
                            case FrameSection.LevelTagTypes.T实心:
                                break;
                            default:
                                // Before the second pick, the hook is told the first point has
                                // been taken and a mouse event is raised.
                                hook.SetAPointGeted();
                                hook.RaiseMouseEvent();
                                XYZ p2 = wrapper.UIApp.PickPointT("光标点取放置方向位置。");
                                if (p2 == null)
                                {
                                    tran.RollBack();
                                    return Result.Cancelled;
                                }
                                // The same two calls mark the second point as taken once it has
                                // been picked.
                                hook.SetBPointGeted();
                                hook.RaiseMouseEvent();
                                XYZ viewRight = wrapper.ActiveView.RightDirection;

                                // In elevations and sections, the quadrant is worked out from the
                                // view's right direction and from heights. Plan-like views use the
                                // two-point relation in the else branch.
                                if (wrapper.Doc.ActiveView.ViewType == ViewType.Elevation ||
                                     wrapper.Doc.ActiveView.ViewType == ViewType.Section)
                                {
                                    // p3 is the direction pick lowered to the insertion height, so
                                    // p3 − point is horizontal and can be compared with the view's
                                    // right direction.
                                    XYZ p3 = p2.NewZ(point.Z);
                                    // This group covers views whose right direction has positive
                                    // X, or near-zero X with positive Y. For example, right
                                    // direction (1,0,0) falls here, and a pick to the right and
                                    // above gives RightUp.
                                    if (viewRight.X > 0 && viewRight.Y > 0
                                        || viewRight.X > 0 && viewRight.Y < 0
                                        || viewRight.X.IsEqual(0) && viewRight.Y > 0
                                        || viewRight.Y.IsEqual(0) && viewRight.X > 0)
                                    {
                                        // Left or right is decided by whether the horizontal
                                        // offset points along the view's right direction; up or
                                        // down by whether the pick is at or above the insertion
                                        // height.
                                        if ((p3 - point).IsSameDirection(viewRight))
                                        {
                                            if (p2.Z >= point.Z)
                                            {
                                                option = RelationOptions.RightUp;
                                            }
                                            else
                                            {
                                                option = RelationOptions.RightDown;
                                            }
                                        }
                                        else
                                        {
                                            if (p2.Z >= point.Z)
                                            {
                                                option = RelationOptions.LeftUp;
                                            }
                                            else
                                            {
                                                option = RelationOptions.LeftDown;
                                            }
                                        }
                                    }
                                    else if (viewRight.X < 0 && viewRight.Y > 0
                                        || viewRight.X < 0 && viewRight.Y < 0
                                        || viewRight.X.IsEqual(0) && viewRight.Y < 0
                                        || viewRight.Y.IsEqual(0) && viewRight.X < 0)
                                    {
                                        // In the opposite group, with negative X or near-zero X
                                        // and negative Y, the mapping is mirrored. For example,
                                        // right direction (−1,0,0) with a pick along it and above
                                        // gives LeftDown, and against it and below gives RightUp.
                                        if ((p3 - point).IsSameDirection(viewRight))
                                        {
                                            if (p2.Z >= point.Z)
                                            {
                                                option = RelationOptions.LeftDown;
                                            }
                                            else
                                            {
                                                option = RelationOptions.LeftUp;
                                            }
                                        }
                                        else
                                        {
                                            if (p2.Z >= point.Z)
                                            {
                                                option = RelationOptions.RightDown;
                                            }
                                            else
                                            {
                                                option = RelationOptions.RightUp;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // In other views, both points are converted to System.Drawing
                                    // points and TwoPointRelation supplies the quadrant through
                                    // RelationCAD.
                                    TwoPointRelation relation = new TwoPointRelation(
                                        point.ToSystemPoint(), p2.ToSystemPoint());
                                    option = relation.RelationCAD;
                                }
                                break;
                        }

                        // A null symbol, meaning no name or no family found, means no instance is
                        // created. The transaction is still committed, with nothing in it.
                        symbol = GetLevelTagSymbol(option, levelType);
                        if (symbol != null)
                        {
                            instance = wrapper.DocCreater.NewFamilyInstance(point, symbol, wrapper.Doc.ActiveView);
                        }
                        // The underline and reference-line lengths the hook recorded during the
                        // picks are written into the new instance.
                        if (instance != null)
                        {
                            ConfigLevelTagParams(instance, hook.UnderLine, hook.RefenceLine);
                        }
                        hook.Dispose();
                    }
                    tran.Commit();
                }
                catch
                {
                    // Any failure rolls the whole placement back silently, and the method then
                    // returns Succeeded.
                    tran.RollBack();
                }
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return Result.Cancelled;
            }
            catch (Exception ex)
            {
                ex.Show();
                return Result.Failed;
            }
            finally
            {
                // Cleared on every exit path, so the preview callback and ConfigLevelTagParams no
                // longer have a setup to read.
                this.drawLevelSetup = null;
            }
            return Result.Succeeded;
        }

        /// <summary>
        /// 设置参数。
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="underline"></param>
        /// <param name="refrenceline"></param>
        private void ConfigLevelTagParams(FamilyInstance instance, double underline, double refrenceline)
        {
            // W and H are written only when the family has them and the hook's value exceeds 0.1.
            // Smaller values leave the family's defaults in place. Values go through ConvertToAPI
            // first.
            if (instance.GetParameter("W") != null && underline > 0.1)
            {
                instance.SetParameter("W", underline.ConvertToAPI());
            }
            if (instance.GetParameter("H") != null && refrenceline > 0.1)
            {
                instance.SetParameter("H", refrenceline.ConvertToAPI());
            }
            // The texts fill parameters 文字1, 文字2 and so on by position. For example, three strings
            // fill 文字1 to 文字3, and strings beyond what the family defines are skipped.
            string[] strings = drawLevelSetup.ListLevelTagTexts;
            for (int i = 0; i < strings.Length; i++)
            {
                // Each parameter is checked first, so a family with fewer text slots does not
                // cause a failure.
                if (instance.GetParameter("文字" + (i + 1)) != null)
                {
                    instance.SetParameter("文字" + (i + 1), strings[i]);
                }
            }
        }

        /// <summary>
        /// 拖动热键时调用的外部方法，用于生成实时预览的图像。
        /// </summary>
        /// <param name="options"></param>
        /// <param name="intDrawType"></param>
        /// <returns></returns>
        public Image GetCreatePreviewImage(RelationOptions options, out int intDrawType)
        {
            // Reads the setup stored by CreateLevels(setup, tran), so this callback must only run
            // while that call is active.
            FrameSection.LevelTagTypes levelType = this.drawLevelSetup.LevelTagType;

            // The tag type is reported back to the caller as its integer enum value.
            intDrawType = (int)levelType;

            string[] contents = this.drawLevelSetup.ListLevelTagTexts;    //文字集

            // The bitmap is 120 pixels wide and 361 tall. v = 360 is the index of the bottom row,
            // so "up" variants draw from the bottom and "down" variants from the top.
            Bitmap bmp = new Bitmap(120, 361);
            int u = bmp.Width;//宽度
            int v = bmp.Height - 1;//高度

            // l = 40 is the symbol size in pixels. It is stored on the tracker, and the tracker on
            // the bitmap's Tag, so whoever receives the image can reach both the recorded drawing
            // calls and the size.
            int l = 40;//画图长度

            GraphicsDrawTracked drawTracker = new GraphicsDrawTracked();
            drawTracker.Tag = l;
            bmp.Tag = drawTracker;
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // The outer switch picks the quadrant and the inner one the tag type. T圆点, 做法标注
                // and T实心, and any option outside the four quadrants, leave the bitmap blank.
                switch (options)
                {
                    case RelationOptions.LeftUp:
                        switch (levelType)
                        {
                            // These three types draw nothing in the preview.
                            case FrameSection.LevelTagTypes.T圆点:
                                break;
                            case FrameSection.LevelTagTypes.做法标注:
                                break;
                            case FrameSection.LevelTagTypes.T实心:
                                break;
                            case FrameSection.LevelTagTypes.直标:
                            case FrameSection.LevelTagTypes.基线:
                                #region "上左"
                                // With u = 120, v = 360 and l = 40, the baseline runs along the
                                // bottom row from x = 80 to 120, under the triangle.
                                if (levelType == FrameSection.LevelTagTypes.基线)
                                {
                                    g.DrawLine(Pens.Red,
                                        u - l, v,
                                        u, v);
                                }
                                // The triangle's apex is at (100, 360); its two sides rise to (80,
                                // 340) and (120, 340).
                                g.DrawLine(Pens.Red,
                                    u - l + l / 2, v,
                                    u - l, v - l / 2);
                                g.DrawLine(Pens.Red,
                                    u - l + l / 2, v,
                                    u, v - l / 2);
                                // The reference line at y = 340 spans the whole width, from x =
                                // 120 to 0. This branch draws only to g and records nothing in
                                // drawTracker.
                                g.DrawLine(Pens.Red,
                                    u, v - l / 2,
                                    0, v - l / 2);
                                // Text lines stack upward from y = 320 in 20-pixel steps (320,
                                // 300, and so on), starting at the left edge.
                                for (int i = 0; i < contents.Length; i++)
                                {
                                    g.DrawString(contents[i], font,
                                        Brushes.Green, 0,
                                        v - l / 2 - 20 - i * 20);
                                }
                                #endregion
                                break;
                            case FrameSection.LevelTagTypes.引出_:
                            case FrameSection.LevelTagTypes.基线_引出_:
                                #region "引线平行于横坐标X的方式，上左"
                                // The leader types draw each line to g and also record it in
                                // drawTracker, so the consumer of bmp.Tag can replay the same
                                // figure.
                                if (levelType == FrameSection.LevelTagTypes.基线_引出_)
                                {
                                    g.DrawLine(Pens.Red,
                                        u - l, v,
                                        u, v);
                                    drawTracker.TrackDrawLine(Pens.Red, u - l, v, u, v);
                                }
                                g.DrawLine(Pens.Red,
                                    u - l + l / 2, v,
                                    u - l, v - l / 2);
                                g.DrawLine(Pens.Red,
                                    u - l + l / 2, v,
                                    u, v - l / 2);
                                // Here the line at y = 340 only closes the triangle, from x = 80
                                // to 120, instead of spanning the bitmap.
                                g.DrawLine(Pens.Red,
                                    u - l, v - l / 2,
                                    u, v - l / 2);
                                // The vertical leader goes from the apex (100, 360) up to (100,
                                // 320).
                                g.DrawLine(Pens.Red,
                                    u - l + l / 2, v,
                                    u - l + l / 2, v - l);
                                // The horizontal shelf runs from the top of the leader to the left
                                // edge at y = 320, and the text sits above it.
                                g.DrawLine(Pens.Red,
                                    u - l + l / 2, v - l,
                                    0, v - l);
                                drawTracker.TrackDrawLine(Pens.Red,
                                    u - l + l / 2, v,
                                    u - l, v - l / 2);
                                drawTracker.TrackDrawLine(Pens.Red,
                                    u - l + l / 2, v,
                                    u, v - l / 2);
                                drawTracker.TrackDrawLine(Pens.Red,
                                    u - l, v - l / 2,
                                    u, v - l / 2);
                                drawTracker.TrackDrawLine(Pens.Red,
                                    u - l + l / 2, v,
                                    u - l + l / 2, v - l);
                                drawTracker.TrackDrawLine(Pens.Red,
                                    u - l + l / 2, v - l,
                                    0, v - l);
                                // Text rows start at y = 300 (v − l − 20) and step up by 20
                                // pixels.
                                for (int i = 0; i < contents.Length; i++)
                                {
                                    g.DrawString(contents[i], font,
                                        Brushes.Green, 0,
                                        v - l - 20 - i * 20);
                                    drawTracker.TrackDrawString(contents[i], font,
                                        Brushes.Green, 0,
                                        v - l - 20 - i * 20);
                                }
                                #endregion
                                break;
                        }
                        break;
                    case RelationOptions.LeftDown:
                        switch (levelType)
                        {
                            case FrameSection.LevelTagTypes.T圆点:
                                break;
                            case FrameSection.LevelTagTypes.做法标注:
                                break;
                            case FrameSection.LevelTagTypes.T实心:
                                break;
                            case FrameSection.LevelTagTypes.直标:
                            case FrameSection.LevelTagTypes.基线:
                                #region "下左"
                                // The "down" variants mirror the "up" ones vertically. The
                                // baseline is at the top row, and the apex at (100, 0).
                                if (levelType == FrameSection.LevelTagTypes.基线)
                                {
                                    g.DrawLine(Pens.Red, u - l, 0, u, 0);
                                }
                                // The triangle opens downward to y = 20 (l / 2).
                                g.DrawLine(Pens.Red,
                                    u - l + l / 2, 0,
                                    u - l, l / 2);
                                g.DrawLine(Pens.Red,
                                    u - l + l / 2, 0,
                                    u, l / 2);
                                g.DrawLine(Pens.Red,
                                    u, l / 2,
                                    0, l / 2);
                                // Text rows start at y = 30 below the reference line and step down
                                // by 20 pixels.
                                for (int i = 0; i < contents.Length; i++)
                                {
                                    g.DrawString(contents[i], font,
                                        Brushes.Green, 0,
                                        l / 2 + 10 + i * 20);
                                }
                                #endregion
                                break;
                            case FrameSection.LevelTagTypes.引出_:
                            case FrameSection.LevelTagTypes.基线_引出_:
                                #region "引线平行于横坐标X的方式，下左"
                                // The leader here drops from (100, 0) to y = 40, the shelf runs
                                // left to x = 0, and text starts at y = 50.
                                if (levelType == FrameSection.LevelTagTypes.基线_引出_)
                                {
                                    g.DrawLine(Pens.Red, u - l, 0, u, 0);
                                    drawTracker.TrackDrawLine(Pens.Red, u - l, 0, u, 0);
                                }
                                g.DrawLine(Pens.Red,
                                    u - l + l / 2, 0,
                                    u - l, l / 2);
                                g.DrawLine(Pens.Red,
                                    u - l + l / 2, 0,
                                    u, l / 2);
                                g.DrawLine(Pens.Red,
                                    u - l, l / 2,
                                    u, l / 2);
                                // The vertical leader extends downward from the apex at the top to
                                // y = l = 40.
                                g.DrawLine(Pens.Red,
                                    u - l + l / 2, 0,
                                    u - l + l / 2, l);
                                g.DrawLine(Pens.Red,
                                    u - l + l / 2, l,
                                    0, l);
                                drawTracker.TrackDrawLine(Pens.Red,
                                    u - l + l / 2, 0,
                                    u - l, l / 2);
                                drawTracker.TrackDrawLine(Pens.Red,
                                    u - l + l / 2, 0,
                                    u, l / 2);
                                drawTracker.TrackDrawLine(Pens.Red,
                                    u - l, l / 2,
                                    u, l / 2);
                                drawTracker.TrackDrawLine(Pens.Red,
                                    u - l + l / 2, 0,
                                    u - l + l / 2, l);
                                drawTracker.TrackDrawLine(Pens.Red,
                                    u - l + l / 2, l,
                                    0, l);
                                // Each row is drawn to g and recorded in drawTracker at the same
                                // position, 20 pixels apart.
                                for (int i = 0; i < contents.Length; i++)
                                {
                                    g.DrawString(contents[i], font,
                                        Brushes.Green, 0,
                                        l + 10 + i * 20);
                                    drawTracker.TrackDrawString(contents[i], font,
                                        Brushes.Green, 0,
                                        l + 10 + i * 20);
                                }
                                #endregion
                                break;
                        }
                        break;
                    case RelationOptions.RightUp:
                        switch (levelType)
                        {
                            case FrameSection.LevelTagTypes.T圆点:
                                break;
                            case FrameSection.LevelTagTypes.做法标注:
                                break;
                            case FrameSection.LevelTagTypes.T实心:
                                break;
                            case FrameSection.LevelTagTypes.直标:
                            case FrameSection.LevelTagTypes.基线:
                                #region "上右"
                                // The "right" variants put the symbol at the left. The apex is at
                                // (20, v), and the baseline spans x = 0 to 40.
                                if (levelType == FrameSection.LevelTagTypes.基线)
                                {
                                    g.DrawLine(Pens.Red, 0, v, l, v);
                                }
                                // The triangle's sides run from (20, 360) to (0, 340) and (40,
                                // 340).
                                g.DrawLine(Pens.Red,
                                    l / 2, v,
                                    0, v - l / 2);
                                g.DrawLine(Pens.Red,
                                    l / 2, v,
                                    l, v - l / 2);
                                // The reference line runs from x = 0 across to the right edge at y
                                // = 340.
                                g.DrawLine(Pens.Red,
                                    0, v - l / 2,
                                    u, v - l / 2);
                                // Each text gets a 20-pixel-high rectangle across the full width,
                                // starting at y = 320 and moving up per row.
                                for (int i = 0; i < contents.Length; i++)
                                {
                                    Font f = font;
                                    RectangleF rec = new RectangleF(0, v - l / 2 - 20 - i * 20
                                        , u, 20);
                                    // DirectionRightToLeft lays each string out right to left
                                    // inside its rectangle, keeping the text toward the end of the
                                    // line away from the symbol.
                                    StringFormat sf = new StringFormat(StringFormatFlags.DirectionRightToLeft);
                                    sf.LineAlignment = StringAlignment.Near;
                                    g.DrawString(contents[i], f, Brushes.Green, rec, sf);
                                }
                                #endregion
                                break;
                            case FrameSection.LevelTagTypes.引出_:
                            case FrameSection.LevelTagTypes.基线_引出_:
                                #region "引线平行于横坐标X的方式,右上"
                                // The leader version draws the vertical from (20, 360) to (20,
                                // 320), then a shelf from there to the right edge.
                                if (levelType == FrameSection.LevelTagTypes.基线_引出_)
                                {
                                    g.DrawLine(Pens.Red, 0, v, l, v);
                                    drawTracker.TrackDrawLine(Pens.Red, 0, v, l, v);
                                }
                                g.DrawLine(Pens.Red,
                                    l / 2, v,
                                    0, v - l / 2);
                                g.DrawLine(Pens.Red,
                                    l / 2, v,
                                    l, v - l / 2);
                                g.DrawLine(Pens.Red,
                                    0, v - l / 2,
                                    l, v - l / 2);
                                // The leader sits at x = l / 2 = 20, directly above the apex.
                                g.DrawLine(Pens.Red,
                                    l / 2, v,
                                    l / 2, v - l);
                                g.DrawLine(Pens.Red,
                                    l / 2, v - l,
                                    u, v - l);
                                drawTracker.TrackDrawLine(Pens.Red,
                                    l / 2, v,
                                    0, v - l / 2);
                                drawTracker.TrackDrawLine(Pens.Red,
                                    l / 2, v,
                                    l, v - l / 2);
                                drawTracker.TrackDrawLine(Pens.Red,
                                    0, v - l / 2,
                                    l, v - l / 2);
                                drawTracker.TrackDrawLine(Pens.Red,
                                    l / 2, v,
                                    l / 2, v - l);
                                drawTracker.TrackDrawLine(Pens.Red,
                                    l / 2, v - l,
                                    u, v - l);
                                for (int i = 0; i < contents.Length; i++)
                                {
                                    Font f = font;
                                    // The text rectangles start at the leader (x = 20) and are u −
                                    // 20 = 100 pixels wide.
                                    RectangleF rec = new RectangleF(l / 2, v - l - 20 - i * 20
                                        , u - l / 2, 20);
                                    StringFormat sf = new StringFormat(StringFormatFlags.DirectionRightToLeft);
                                    sf.LineAlignment = StringAlignment.Near;
                                    g.DrawString(contents[i], f, Brushes.Green, rec, sf);
                                    drawTracker.TrackDrawString(contents[i], f, Brushes.Green, rec, sf);
                                }
                                #endregion
                                break;
                        }
                        break;
                    case RelationOptions.RightDown:
                        switch (levelType)
                        {
                            case FrameSection.LevelTagTypes.T圆点:
                                break;
                            case FrameSection.LevelTagTypes.做法标注:
                                break;
                            case FrameSection.LevelTagTypes.T实心:
                                break;
                            case FrameSection.LevelTagTypes.直标:
                            case FrameSection.LevelTagTypes.基线:
                                #region "下右"
                                // This mirrors the "up right" figure vertically: the apex is at
                                // (20, 0) and the reference line at y = 20.
                                if (levelType == FrameSection.LevelTagTypes.基线)
                                {
                                    g.DrawLine(Pens.Red, 0, 0, l, 0);
                                }
                                g.DrawLine(Pens.Red,
                                    l / 2, 0,
                                    0, l / 2);
                                g.DrawLine(Pens.Red,
                                    l / 2, 0,
                                    l, l / 2);
                                g.DrawLine(Pens.Red,
                                    0, l / 2,
                                    u, l / 2);
                                // Text rows start at y = 30 and step down by 20 pixels, each in a
                                // full-width right-to-left rectangle.
                                for (int i = 0; i < contents.Length; i++)
                                {
                                    Font f = font;
                                    RectangleF rec = new RectangleF(0, l / 2 + 10 + i * 20
                                        , u, 20);
                                    StringFormat sf = new StringFormat(StringFormatFlags.DirectionRightToLeft);
                                    sf.LineAlignment = StringAlignment.Near;
                                    g.DrawString(contents[i], f, Brushes.Green, rec, sf);
                                }
                                #endregion
                                break;
                            case FrameSection.LevelTagTypes.引出_:
                            case FrameSection.LevelTagTypes.基线_引出_:
                                #region "引线平行于横坐标X的方式，下右"
                                // The leader drops from (20, 0) to (20, 40), with the shelf to the
                                // right edge at y = 40.
                                if (levelType == FrameSection.LevelTagTypes.基线_引出_)
                                {
                                    g.DrawLine(Pens.Red, 0, 0, l, 0);
                                }
                                g.DrawLine(Pens.Red,
                                    l / 2, 0,
                                    0, l / 2);
                                g.DrawLine(Pens.Red,
                                    l / 2, 0,
                                    l, l / 2);
                                g.DrawLine(Pens.Red,
                                    0, l / 2,
                                    l, l / 2);
                                // The vertical segment of the leader, below the apex.
                                g.DrawLine(Pens.Red,
                                    l / 2, 0,
                                    l / 2, l);
                                g.DrawLine(Pens.Red,
                                    l / 2, l,
                                    u, l);
                                drawTracker.TrackDrawLine(Pens.Red,
                                    l / 2, 0,
                                    0, l / 2);
                                drawTracker.TrackDrawLine(Pens.Red,
                                    l / 2, 0,
                                    l, l / 2);
                                drawTracker.TrackDrawLine(Pens.Red,
                                    0, l / 2,
                                    l, l / 2);
                                drawTracker.TrackDrawLine(Pens.Red,
                                    l / 2, 0,
                                    l / 2, l);
                                drawTracker.TrackDrawLine(Pens.Red,
                                    l / 2, l,
                                    u, l);
                                for (int i = 0; i < contents.Length; i++)
                                {
                                    Font f = font;
                                    // Rows start at y = 50 (l + 10), beside the shelf, and move
                                    // down 20 pixels each.
                                    RectangleF rec = new RectangleF(l / 2, l + 10 + i * 20
                                        , u - l / 2, 20);
                                    StringFormat sf = new StringFormat(StringFormatFlags.DirectionRightToLeft);
                                    sf.LineAlignment = StringAlignment.Near;
                                    g.DrawString(contents[i], f, Brushes.Green, rec, sf);
                                    drawTracker.TrackDrawString(contents[i], f, Brushes.Green, rec, sf);
                                }
                                #endregion
                                break;
                        }
                        break;
                }
            }
            return bmp;
        }

        /// <summary>
        /// 获取标高符号文字类型。
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public TextNoteType GetTextNodeType(GraphicsParamEntity data)
        {
            TextNoteType textType = this.wrapper.Doc.GetTextNodeType("");

            return textType;
        }

        /// <summary>
        /// 修改标高文字的样式。
        /// </summary>
        /// <param name="textNote"></param>
        /// <param name="strFont"></param>
        /// <param name="fontHeight"></param>
        /// <param name="heightWidthScale"></param>
        /// <param name="underLine"></param>
        public void TextNoteApplyStyle(TextNote textNote, string strFont, double fontHeight, double heightWidthScale,
            bool underLine)
        {
            // The type name joins height, font, width factor and underline flag. For example, 3.5,
            // font F, 0.7 and false give "3.5F0.7False". Each distinct combination gets one shared
            // type that later calls reuse.
            string typeName = "" + fontHeight + strFont + heightWidthScale + underLine;
            // An existing type with that name is reused unchanged; its parameters are not set
            // again.
            TextNoteType type = wrapper.Doc.FindTextNodeType(typeName);
            if (type == null)
            {
                // A new type is duplicated from the note's current type. It gets the font, the
                // converted text size, the width factor and the underline flag as 1 or 0.
                type = textNote.TextNoteType.DuplicateT<TextNoteType>(typeName);
                type.SetParameter(BuiltInParameter.TEXT_FONT, strFont);
                type.SetParameter(BuiltInParameter.TEXT_SIZE, fontHeight.ConvertToAPI());
                type.SetParameter(BuiltInParameter.TEXT_WIDTH_SCALE, heightWidthScale);
                type.SetParameter(BuiltInParameter.TEXT_STYLE_UNDERLINE
                    , underLine ? 1 : 0);
            }
            // The note switches to the found or new type. Any later change to that type, such as
            // the vertical alignment in CreateGraphicsName, affects every note using it.
            textNote.TextNoteType = type;
        }

        /// <summary>
        /// 获取标高的类型。
        /// </summary>
        /// <param name="option"></param>
        /// <param name="levelTagType"></param>
        /// <returns></returns>
        public FamilySymbol GetLevelTagSymbol(RelationOptions option, FrameSection.LevelTagTypes levelTagType)
        {
            // Family files are expected in this folder under the application's run path, named
            // after the family.
            string path = System.IO.Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\标高符号\\");
            string fullPath = String.Empty; //完整文件名称
            string name = String.Empty; //文件名
            FamilySymbol symbol = null;

            // The first switch sets the base name for each type. 直标 has no case here, so its name
            // ends up as only the direction suffix, such as 右上.
            switch (levelTagType)
            {
                case FrameSection.LevelTagTypes.T圆点:
                    name = "T圆点";
                    break;
                case FrameSection.LevelTagTypes.做法标注:
                    name = "做法标注-圆点";
                    break;
                case FrameSection.LevelTagTypes.T实心:
                    name = "T实心";
                    break;
                // The trailing underscore is part of the file and family name, before the
                // direction is appended.
                case FrameSection.LevelTagTypes.基线:
                    name = "基线_";
                    break;
                case FrameSection.LevelTagTypes.引出_:
                    name = "引出_";
                    break;
                case FrameSection.LevelTagTypes.基线_引出_:
                    name = "基线_引出_";
                    break;
            }
            // T圆点 and T实心 ignore the option. Every other type appends the quadrant, so 引出_ with
            // RightUp becomes 引出_右上. An option outside the four quadrants, such as Override,
            // appends nothing.
            switch (levelTagType)
            {
                case FrameSection.LevelTagTypes.T圆点:
                    break;
                case FrameSection.LevelTagTypes.T实心:
                    break;
                default:
                    switch (option)
                    {
                        case RelationOptions.LeftUp:
                            name += "左上";
                            break;
                        case RelationOptions.LeftDown:
                            name += "左下";
                            break;
                        case RelationOptions.RightUp:
                            name += "右上";
                            break;
                        case RelationOptions.RightDown:
                            name += "右下";
                            break;
                    }
                    break;
            }
            // An empty name, possible only for a type matched by neither switch, yields null, and
            // callers then create no instance.
            if (name.Length > 0)
            {
                fullPath = path + name + ".rfa";
                // The lookup expects both the family name and the type name to equal the built
                // name, in the generic annotation category.
                symbol = wrapper.Doc.GetFamilySymbol(BuiltInCategory.OST_GenericAnnotation, name,
                    name);
                if (symbol == null)
                {
                    // When the document lacks the symbol, the family is loaded from <name>.rfa in
                    // the folder above. The file name therefore has to match the family and type
                    // name.
                    return wrapper.Doc.LoadFamilySymbolExt(fullPath, name);
                }
                else
                {
                    return symbol;
                }
            }
            return null;
        }

        #region  复制记载的AddLevel插件
        /// <summary>
        /// The fields below are state for the detail-line version of CreateLevels; they persist
        /// between calls, and IsTop is set back to true at the start of each call.
        /// </summary>
        XYZ baseY;
        /// <summary>
        /// The view's right direction; every horizontal offset in the line-drawn tag runs along it.
        /// </summary>
        XYZ baseX;
        /// <summary>
        /// True when the tag points up. CreateText then stacks text upward from 0.5 units; false
        /// stacks it downward starting at the anchor.
        /// </summary>
        bool IsTop = true;
        /// <summary>
        /// The text lines to place. In single-value mode in a section or elevation, they are
        /// replaced by the elevation computed from the picked point.
        /// </summary>
        string[] texts; //文本集合

        public Result CreateLevels(DrawLevel form)
        {
            // The view axes are captured first, because the geometry and text helpers read these
            // fields instead of the view.
            this.baseY = wrapper.ActiveView.UpDirection;
            this.baseX = wrapper.ActiveView.RightDirection;
            this.texts = form.ListLevelTagTexts;
            this.IsTop = true;
            List<Element> list = new List<Element>();
            // The transaction is created but not started, so cancelling the first pick returns
            // without touching the document.
            Transaction tran = new Transaction(wrapper.Doc, "ZentanorCreateLevelDim");
            try
            {
                // The first pick is the tip of the tag's triangle.
                XYZ location = wrapper.UIApp.PickPointT("请点取标高位置");
                if (location == null)
                {
                    return Result.Cancelled;
                }
                // In a section or elevation with IsSingle, the text becomes the picked Z value,
                // converted and divided by 1000. For example, if ConvertFromAPI gives 3000 and
                // form.Number is "0.000", the text is "3.000".
                if (form.IsSingle && this.isSection())
                {
                    string textNum = (location.Z.ConvertFromAPI() / 1000).ToString(form.Number);
                    // At zero height, the text gets a ± prefix, for example "±0.000".
                    if (location.Z.IsEqual(0))
                    {
                        textNum = "±" + textNum;
                    }
                    this.texts = new string[] { textNum };
                }

                // T圆点 and T implement 实心 are placed as a family instance plus text at the pick,
                // with no direction pick.
                if (form.LevelTagType == FrameSection.LevelTagTypes.T圆点 || form.LevelTagType == FrameSection.LevelTagTypes.T实心)
                {
                    tran.Start();
                    list.AddRange(this.DrawPoint(form, form.LevelTagType, location));
                }
                else
                {
                    tran.Start();
                    // Detail curves returned by GetCorssLine for the picked point are collected
                    // now and deleted once the new tag has been drawn.
                    List<DetailCurve> delDetail = location.GetCorssLine();

                    // The second pick sets the direction. Picking the same point again ends
                    // quietly with Succeeded and nothing drawn.
                    XYZ point1 = wrapper.UIApp.PickPointT("请确定标高方向");
                    if (point1 == null)
                    {
                        tran.RollBack();
                        return Result.Cancelled;
                    }
                    if (location.IsEqual(point1))
                    {
                        tran.RollBack();
                        return Result.Succeeded;
                    }

                    // Lengths before ConvertToAPI: the 1200 shelf, the 600 triangle (half of it is
                    // the height and half-width), and the 300 baseline stub.
                    double leftLength = 1200d.ConvertToAPI();       //左倾长度,横向平分
                    double obliqueLength = 600d.ConvertToAPI();     //倾斜长度,纵向平分
                    double bottomLength = 300d.ConvertToAPI();      //底倾长度,边框平分
                    CurveArray ca = new CurveArray();

                    // p1 takes the location's X so the direction has no X component. If that
                    // equals the location, it is nudged one internal unit along baseY so Normalize
                    // never gets a zero vector.
                    XYZ p1 = point1.NewX(location.X);
                    if (location.IsEqual(p1))
                    {
                        p1 += this.baseY * 1;
                    }
                    // The unit direction from the tip toward the triangle's base.
                    XYZ p2 = p1.Subtract(location).Normalize();
                    // In sections and elevations, only height decides: a pick above gives baseY,
                    // and a pick below gives −baseY and marks the tag as not top. In other views,
                    // any direction other than baseY marks it not top.
                    if (this.isSection())
                    {
                        if (point1.Z > location.Z)
                        {
                            p2 = this.baseY;
                        }
                        else
                        {
                            p2 = -this.baseY;
                            this.IsTop = false;
                        }
                    }
                    else if (!p2.IsEqual(this.baseY))
                    {
                        this.IsTop = false;
                    }
                    // under1 is the midpoint of the triangle's base, half of obliqueLength from
                    // the tip. The base extends half of obliqueLength each way along baseX; with
                    // 600 that is a base 600 wide, 300 from the tip.
                    XYZ under1 = location + (p2 * obliqueLength / 2);
                    // The three lines tip–left corner, left–right corner and right corner–tip
                    // close the triangle.
                    XYZ c1p1 = under1 - (this.baseX * obliqueLength / 2);
                    XYZ c1p2 = under1 + (this.baseX * obliqueLength / 2);
                    Line l1 = location.CreateBound(c1p1);
                    Line l2 = c1p1.CreateBound(c1p2);
                    Line l3 = c1p2.CreateBound(location);
                    ca.Append(l1);
                    ca.Append(l2);
                    ca.Append(l3);

                    // up keeps the location's Y (in sections its Z), so point2 is the direction
                    // along the remaining axis. It becomes a zero vector when the pick shares that
                    // coordinate, and DrawJX and DrawYX fall back to baseX in that case.
                    XYZ up = point1.NewY(location.Y);
                    if (this.isSection())
                    {
                        up = point1.NewZ(location.Z);
                    }
                    // point2 picks the side for the straight shelf and is passed on to DrawJX and
                    // DrawYX as their direction.
                    XYZ point2 = up.Subtract(location).Normalize();
                    // For 直标 and 基线, a shelf of leftLength extends from the triangle's right
                    // corner when the pick lies along baseX, otherwise from the left corner toward
                    // −baseX. The text is placed on it.
                    if (form.LevelTagType == FrameSection.LevelTagTypes.直标 || form.LevelTagType == FrameSection.LevelTagTypes.基线)
                    {
                        Line l4 = null;
                        // A zero point2 is not equal to baseX, so it takes the left-hand branch.
                        if (point2.IsEqual(this.baseX))
                        {
                            XYZ p3 = c1p2 + ((leftLength) * this.baseX);
                            l4 = c1p2.CreateBound(p3);
                        }
                        else
                        {
                            XYZ p4 = c1p1 - this.baseX * leftLength;
                            l4 = c1p1.CreateBound(p4);
                        }
                        ca.Append(l4);
                        // The text notes are created before the detail lines, but they share the
                        // same transaction.
                        list.AddRange(this.CreateText(form, l4));
                    }
                    // Guards the drawing step for the case where the transaction has not been
                    // started.
                    if (!tran.HasStarted())
                    {
                        tran.Start();
                    }
                    // DrawDetailLines turns the collected curves into detail lines, which are
                    // added to the element list.
                    list.AddRange(ca.DrawDetailLines().ToList<Element>());

                    // The document is regenerated so the lines just drawn are current before the
                    // next pick.
                    wrapper.Doc.Regenerate();
                    switch (form.LevelTagType)
                    {
                        case FrameSection.LevelTagTypes.T圆点:
                            list.AddRange(this.DrawPoint(form, form.LevelTagType, location));
                            break;
                        case FrameSection.LevelTagTypes.T实心:
                            list.AddRange(this.DrawPoint(form, form.LevelTagType, location));
                            break;
                        // For 基线, the triangle curves are cleared from ca first, because they are
                        // already drawn. Then DrawJX asks for the baseline length; cancelling
                        // undoes the whole tag.
                        case FrameSection.LevelTagTypes.基线:
                            ca.Clear();
                            if (this.DrawJX(form, location, bottomLength, ca, point2) == Result.Cancelled)
                            {
                                tran.RollBack();
                                return Result.Cancelled;
                            }
                            list.AddRange(ca.DrawDetailLines().ToList<Element>());
                            wrapper.Doc.Regenerate();
                            break;
                        case FrameSection.LevelTagTypes.引出_:
                            ca.Clear();
                            // For 引出_, DrawYX draws the leader and shelf. Cancelled rolls back and
                            // reports Cancelled; Failed, meaning a pick on the tip, rolls back but
                            // reports Succeeded.
                            Result result = this.DrawYX(form, location, leftLength, ca, ref point2, under1, list);
                            if (result == Result.Cancelled)
                            {
                                tran.RollBack();
                                return Result.Cancelled;
                            }
                            else if (result == Result.Failed)
                            {
                                tran.RollBack();
                                return Result.Succeeded;
                            }
                            list.AddRange(ca.DrawDetailLines().ToList<Element>());
                            wrapper.Doc.Regenerate();
                            break;
                        // 基线_引出_ asks for both lengths in turn, the baseline first and then the
                        // leader. A cancel or failure at either step rolls back everything drawn
                        // so far.
                        case FrameSection.LevelTagTypes.基线_引出_:
                            ca.Clear();
                            result = this.DrawJX(form, location, bottomLength, ca, point2);
                            if (result == Result.Cancelled)
                            {
                                tran.RollBack();
                                return Result.Cancelled;
                            }
                            else if (result == Result.Failed)
                            {
                                tran.RollBack();
                                return Result.Succeeded;
                            }
                            list.AddRange(ca.DrawDetailLines().ToList<Element>());
                            wrapper.Doc.Regenerate();
                            ca.Clear();
                            result = this.DrawYX(form, location, leftLength, ca, ref point2, under1, list);
                            if (result == Result.Cancelled)
                            {
                                tran.RollBack();
                                return Result.Cancelled;
                            }
                            else if (result == Result.Failed)
                            {
                                tran.RollBack();
                                return Result.Succeeded;
                            }
                            list.AddRange(ca.DrawDetailLines().ToList<Element>());
                            wrapper.Doc.Regenerate();
                            break;
                        case FrameSection.LevelTagTypes.直标:
                            break;
                        // Any other tag type is dropped: the work is rolled back and Cancelled
                        // returned.
                        default:
                            tran.RollBack();
                            return Result.Cancelled;
                    }
                    // The curves found at the start are deleted only after the new tag is
                    // complete, inside the same transaction.
                    this.DeleteDetailCurve(delDetail);
                }
                // Null entries, which CreateText and the helpers can add, are skipped when
                // collecting the created elements.
                ElementSet groupset = new ElementSet();
                foreach (Element ele in list)
                {
                    if (ele != null)
                    {
                        groupset.Insert(ele);
                    }
                }

                // The point-symbol branch and the line branch both start the transaction, so this
                // check only guards against an unstarted one.
                if (tran.HasStarted())
                {
                    tran.Commit();
                }
            }
            catch (Exception ex)
            {
                // Any exception undoes the started work and is shown to the user. The method still
                // returns Succeeded afterward.
                if (tran.HasStarted())
                {
                    tran.RollBack();
                }
                ex.Show();
            }
            // Succeeded is also returned after an exception has been shown.
            return Result.Succeeded;
        }

        /// <summary>
        /// 删除明细线。
        /// </summary>
        /// <param name="delDetail"></param>
        private void DeleteDetailCurve(List<DetailCurve> delDetail)
        {
            // An empty list does nothing. Otherwise the curves are deleted and the caller's list
            // is cleared, so it cannot be used for a second delete.
            if (delDetail.Count > 0)
            {
                // Deletes is an extension over the element list; the detail curves are cast to
                // Element first.
                wrapper.Doc.Deletes(delDetail.ToList<Element>());
                delDetail.Clear();
            }
        }

        /// <summary>
        /// 绘制符号
        /// </summary>
        /// <param name="form"></param>
        /// <param name="levelTagType"></param>
        /// <param name="point"></param>
        private List<Element> DrawPoint(DrawLevel form, FrameSection.LevelTagTypes levelTagType,
            XYZ point)
        {
            List<Element> listElement = new List<Element>();
            // Override is outside the four quadrants, so no direction suffix is added, which
            // matches T圆点 and T实心 ignoring the option.
            FamilySymbol symbol = this.GetLevelTagSymbol(RelationOptions.Override, levelTagType);
            if (symbol != null)
            {
                FamilyInstance instance = wrapper.DocCreater.NewFamilyInstance(point, symbol,
                   wrapper.Doc.ActiveView);
                // A failed instance means no text is created either.
                if (instance == null)
                {
                    return listElement;
                }
                listElement.Add(instance);
                // The text is anchored at the picked point, offset according to form.FontLocation
                // in CreateText.
                listElement.AddRange(this.CreateText(form, null, point));
            }
            return listElement;
        }

        /// <summary>
        /// 绘制引线。
        /// </summary>
        /// <param name="form"></param>
        /// <param name="location"></param>
        /// <param name="bottomLength"></param>
        /// <param name="ca"></param>
        /// <param name="vec"></param>
        private Result DrawYX(DrawLevel form, XYZ location, double bottomLength, CurveArray ca, ref XYZ vec
            , XYZ center, List<Element> groupList)
        {
            // The pick sets the leader length. Null means Cancelled; picking the tip itself means
            // Failed, which the caller treats as a quiet abort.
            XYZ p1 = wrapper.UIApp.PickPointT("请确定引线长度");
            if (p1 == null)
            {
                return Result.Cancelled;
            }
            if (p1.IsEqual(location))
            {
                return Result.Failed;
            }
            if (form.LevelTagType == FrameSection.LevelTagTypes.引出_ || form.LevelTagType == FrameSection.LevelTagTypes.基线_引出_)
            {
                if (p1 != null)
                {
                    // The caller's point2 is passed by reference, so this baseX fallback also
                    // updates the caller's variable.
                    if (vec.IsEqual(XYZ.Zero))
                    {
                        vec = this.baseX;
                    }
                    Line line = null;
                    // Only the plain 引出_ type gets a 300 stub from the tip along vec. In 基线_引出_,
                    // DrawJX has already drawn the baseline.
                    if (form.LevelTagType == FrameSection.LevelTagTypes.引出_)
                    {
                        XYZ p2 = location + (vec * 300d.ConvertToAPI());
                        line = location.CreateBound(p2);
                        if (line != null)
                        {
                            ca.Append(line);
                        }
                    }
                    // Outside sections, the pick is moved to the tip's X so the length is measured
                    // along the other axes. A pick straight along X then coincides with the tip
                    // and returns Failed.
                    if (!this.isSection())
                    {
                        p1 = p1.NewX(location.X);
                        if (p1.IsEqual(location))
                        {
                            return Result.Failed;
                        }
                    }
                    if (p1.IsEqual(location))
                    {
                        p1 += vec * 1000d.ConvertToAPI();
                    }
                    // The leader runs from the tip toward the triangle's base midpoint (center),
                    // with the picked distance as its length. For example, a pick 2000 units away
                    // gives a leader of 2000 along the triangle's axis.
                    double length = p1.FindDistance(location);
                    // point4 is the triangle's axis direction, so the leader continues the
                    // symbol's centreline whichever side was picked.
                    XYZ point4 = center.Subtract(location).Normalize();
                    p1 = location + (point4 * length);
                    line = p1.CreateBound(location);
                    // Leaders no longer than 300 (before conversion) are passed to ExtendStartMm
                    // with 300, lengthening them at the far end.
                    if (line.Length <= 300d.ConvertToAPI())
                    {
                        line = line.ExtendStartMm(300) as Line;
                    }
                    if (line != null)
                    {
                        ca.Append(line);
                    }
                    // The shelf starts at the leader's far end and runs bottomLength along vec;
                    // the caller passes leftLength here. The text is laid on that shelf.
                    XYZ p5 = line.StartPoint() + (vec * bottomLength);
                    line = line.StartPoint().CreateBound(p5);
                    if (line != null)
                    {
                        ca.Append(line);
                    }
                    // The text notes go straight into the caller's element list; the curves stay
                    // in ca for the caller to draw.
                    groupList.AddRange(this.CreateText(form, line));
                }
            }
            return Result.Succeeded;
        }

        /// <summary>
        /// 绘制下划线
        /// </summary>
        /// <param name="form"></param>
        /// <param name="location"></param>
        /// <param name="unLength"></param>
        /// <param name="ca"></param>
        /// <param name="vec"></param>
        private Result DrawJX(DrawLevel form, XYZ location, double unLength,
            CurveArray ca, XYZ vec)
        {
            // The pick sets the baseline length. Null means Cancelled; picking the tip means
            // Failed.
            XYZ p2 = wrapper.UIApp.PickPointT("请确定基线长度");
            if (p2 == null)
            {
                return Result.Cancelled;
            }
            // After this check, p2 never equals the location.
            if (p2.IsEqual(location))
            {
                return Result.Failed;
            }
            if (form.LevelTagType == FrameSection.LevelTagTypes.基线 || form.LevelTagType == FrameSection.LevelTagTypes.基线_引出_)
            {
                // Without a usable direction, the baseline defaults to running toward −baseX.
                if (vec.IsEqual(XYZ.Zero))
                {
                    vec = -this.baseX;
                }
                if (p2.IsEqual(location))
                {
                    p2 += vec * 1000d.ConvertToAPI();
                }
                // The first baseline segment is a stub of unLength (300 before conversion) from
                // the tip along vec.
                XYZ l1p2 = location + (vec * unLength);
                Line line = location.CreateBound(l1p2);
                if (line != null)
                {
                    ca.Append(line);
                }
                // Outside sections, the pick takes the tip's Y; if that collapses onto the tip, it
                // is pushed 200 (before conversion) along X. In sections, the pick is levelled to
                // the tip's Z.
                if (!this.isSection())
                {
                    p2 = p2.NewY(location.Y);
                    if (p2.IsEqual(location))
                    {
                        p2 = p2.NewX(p2.X + 200d.ConvertToAPI());
                    }
                }
                else
                {
                    p2 = p2.NewZ(location.Z);
                }
                // A zero distance falls back to one internal unit, so the second segment always
                // has length.
                double length = p2.FindDistance(location);
                if (length.IsEqual(0))
                {
                    length = 1;
                }
                // The second segment runs from the tip against vec for the measured length,
                // whichever side was picked. For example, vec = baseX gives a 300 stub to the
                // right and the picked length to the left.
                p2 = location - (vec * length);
                line = location.CreateBound(p2);
                if (line != null)
                {
                    ca.Append(line);
                }
            }
            return Result.Succeeded;
        }
        /// <summary>
        /// Text placed along a curve, with no separate anchor point.
        /// </summary>
        private List<Element> CreateText(DrawLevel form, Curve curve)
        {
            return this.CreateText(form, curve, null);
        }

        /// <summary>
        /// The curve wins when both are given. With only a point, the text is offset from it by
        /// FontLocation. The texts come from the texts field and stack according to IsTop.
        /// </summary>
        private List<Element> CreateText(DrawLevel form, Curve curve, XYZ point)
        {
            List<Element> list = new List<Element>();
            // The font is used only to measure text size in millimetres; the notes themselves use
            // the type looked up on the next lines.
            Font font = new Font(form.FontType, (float)form.FontSize, GraphicsUnit.Millimeter);
            // Right alignment and a starting offset of 0.5 along baseY are the defaults for
            // curve-based text centred on the curve.
            TextAlignFlags align = TextAlignFlags.TEF_ALIGN_RIGHT;
            double value = 0.5;
            // Every note in this call shares one type built from the form's font, size and a 0.7
            // width factor.
            TextNoteType type = wrapper.Doc.GetTextNodeType(form.FontType, form.FontSize, 0.7);

            if (curve != null)
            {
                // By default the anchor is the curve's midpoint, and the alignment stays
                // right-aligned.
                point = curve.MiddlePoint();

                // When IsCenter is off, the text anchors at the curve's end point. A curve running
                // toward −baseX gets left alignment; any other direction gets centred.
                if (!form.IsCenter)
                {
                    point = curve.EndPoint();
                    XYZ reverseDir = curve.StartPoint().Subtract(curve.EndPoint()).Normalize();
                    // reverseDir points from end to start, so it equals baseX only when the curve
                    // runs toward −baseX.
                    if (reverseDir.IsEqual(this.baseX))
                    {
                        align = TextAlignFlags.TEF_ALIGN_LEFT;
                    }
                    else
                    {
                        align = TextAlignFlags.TEF_ALIGN_CENTER;
                    }
                }
            }
            else if (point != null)
            {
                // The point case defaults to left alignment. l1 is the height of sample
                // characters, treated as inches and converted to millimetres, then to internal
                // units.
                align = TextAlignFlags.TEF_ALIGN_LEFT;
                float maxHeight = ComMethod.GetMaxHeight(font, "示例字");
                double l1 = UnitConverter.InchToMM(maxHeight).ConvertToAPI();
                // Up raises the anchor by one unit and right-aligns. RightUp moves it one unit up
                // and one right. Right moves it one unit right and half a text height down.
                // LeftDown keeps the point unchanged.
                switch (form.FontLocation)
                {
                    case FrameSection.LevelTagLocation.Up:
                        align = TextAlignFlags.TEF_ALIGN_RIGHT;
                        point += this.baseY * 1;
                        break;
                    case FrameSection.LevelTagLocation.RightUp:
                        point += this.baseY * 1;
                        point += this.baseX * 1;
                        break;
                    case FrameSection.LevelTagLocation.Right:
                        point += this.baseX * 1;
                        // Lowering by half the sample height centres the text vertically on the
                        // point.
                        point -= this.baseY * (l1 / 2);
                        break;
                    case FrameSection.LevelTagLocation.LeftDown:
                        break;
                }
            }
            // When not top, the offset starts at 0 and is applied downward (i = −1).
            int i = 1;
            if (!this.IsTop)
            {
                value = 0;
                i = -1;
            }
            // When top, each line height is added before placing, so for height 0.3 the lines sit
            // at 0.8, 1.1, and so on. When not top, it is added after, so the lines sit at 0,
            // −0.3, and so on.
            for (int j = 0; j < this.texts.Length; j++)
            {
                string content = this.texts[j];
                // width receives GetMaxHeight and is used as the vertical step between lines.
                // height receives GetMaxWidth and becomes the note width after PointToMM.
                float width = ComMethod.GetMaxHeight(font, content);
                float height = ComMethod.GetMaxWidth(font, content);
                double l1 = UnitConverter.InchToMM(width).ConvertToAPI();
                if (this.IsTop)
                {
                    value += l1;
                }
                // The note width comes from the measured text extent, converted from points to
                // millimetres and then to internal units.
                double width2 = UnitConverter.PointToMM(height).ConvertToAPI();
                // Each line is moved along baseY by the running offset, with the sign chosen by
                // IsTop.
                XYZ textPoint = point + (this.baseY * value * i);
                if (!this.IsTop)
                {
                    value += l1;
                }
                TextNote text = wrapper.DocCreater.NewTextNote(this.wrapper.ActiveView, textPoint,
                         this.baseX, this.baseY, width2, align, content);
                // The shared type replaces whatever type NewTextNote assigned.
                text.TextNoteType = type;
                list.Add(text);
            }
            return list;
        }

        /// <summary>
        /// Builds the same triangle, baseline and leader geometry as the picking methods, but in
        /// one pass from given points. It uses world BasisX instead of the view's right direction.
        /// </summary>
        private CurveArray DrawTrig(XYZ location, XYZ vecPoint, XYZ under, XYZ refPoint, DrawLevel form)
        {
            double leftLength = 1200d.ConvertToAPI();       //左倾长度,横向平分
            double obliqueLength = 600d.ConvertToAPI();     //倾斜长度,纵向平分
            double bottomLength = 300d.ConvertToAPI();      //底倾长度,边框平分
            CurveArray ca = new CurveArray();

            // If the direction point shares the location's X-reduced position, an empty array is
            // returned and nothing is drawn.
            XYZ p1 = vecPoint.NewX(location.X);
            if (location.IsEqual(p1))
            {
                return ca;
            }
            XYZ p2 = p1.Subtract(location).Normalize();
            XYZ under1 = location + (p2 * obliqueLength / 2);
            // The base is laid along world X, so the triangle follows the view only when the
            // view's right direction is world X.
            XYZ c1p1 = under1 - (XYZ.BasisX * obliqueLength / 2);
            XYZ c1p2 = under1 + (XYZ.BasisX * obliqueLength / 2);
            Line l1 = location.CreateBound(c1p1);
            Line l2 = c1p1.CreateBound(c1p2);
            Line l3 = c1p2.CreateBound(location);
            ca.Append(l1);
            ca.Append(l2);
            ca.Append(l3);

            // p2 is recomputed as the direction along the remaining axis once Y is fixed. It is
            // used for the shelf side and the baseline.
            p1 = vecPoint.NewY(location.Y);
            p2 = p1.Subtract(location).Normalize();
            if (form.LevelTagType == FrameSection.LevelTagTypes.直标 || form.LevelTagType == FrameSection.LevelTagTypes.基线)
            {
                Line l4 = null;
                if (p2.IsEqual(XYZ.BasisX))
                {
                    XYZ p3 = c1p2 + (leftLength * XYZ.BasisX);
                    l4 = c1p2.CreateBound(p3);
                }
                else
                {
                    XYZ p4 = c1p1 - leftLength * XYZ.BasisX;
                    l4 = c1p1.CreateBound(p4);
                }
                ca.Append(l4);
            }
            // When under is given, the baseline gets a bottomLength stub along p2, plus a segment
            // against p2 as long as the 2D distance to under. It stops after the stub if under
            // coincides with the location.
            if (form.LevelTagType == FrameSection.LevelTagTypes.基线 || form.LevelTagType == FrameSection.LevelTagTypes.基线_引出_)
            {
                if (under != null)
                {
                    XYZ l3p2 = location + (p2 * bottomLength);
                    l3 = location.CreateBound(l3p2);
                    ca.Append(l3);
                    under = under.NewY(location.Y);
                    if (under.IsEqual(location))
                    {
                        return ca;
                    }
                    // FindDistance2 measures the distance to under, which then becomes the length
                    // of the opposite baseline segment.
                    double bottomLength0 = under.FindDistance2(location);
                    under = location - (p2 * bottomLength0);
                    l3 = location.CreateBound(under);
                    ca.Append(l3);
                }
            }
            // When refPoint is given, the leader runs along the triangle's axis for the reduced
            // distance to refPoint. It stops early if refPoint coincides with the location.
            if (form.LevelTagType == FrameSection.LevelTagTypes.引出_ || form.LevelTagType == FrameSection.LevelTagTypes.基线_引出_)
            {
                if (refPoint != null)
                {
                    refPoint = refPoint.NewX(location.X);
                    if (refPoint.IsEqual(location))
                    {
                        return ca;
                    }
                    double length = refPoint.FindDistance2(location);
                    // p2 is redefined as the axis toward the base midpoint, so the final segment
                    // of leftLength continues along that axis from refPoint.
                    p2 = under1.Subtract(location).Normalize();
                    refPoint = location + p2 * length;
                    Line line9 = refPoint.CreateBound(location);
                    ca.Append(line9);
                    // l0p lies leftLength beyond refPoint along the triangle's axis, and the last
                    // line joins the two.
                    XYZ l0p = refPoint + p2 * leftLength;
                    line9 = refPoint.CreateBound(l0p);
                    ca.Append(line9);
                }
            }
            return ca;
        }

        /// <summary>
        /// 判断是否为剖面视图
        /// </summary>
        /// <returns></returns>
        private bool isSection()
        {
            // Elevations count as sections here. Both use height (Z) for direction and the ± level
            // text, instead of plan coordinates.
            if (wrapper.ActiveView.ViewType == ViewType.Section || wrapper.ActiveView.ViewType == ViewType.Elevation)
            {
                return true;
            }

            return false;
        }
        #endregion
    }
}
