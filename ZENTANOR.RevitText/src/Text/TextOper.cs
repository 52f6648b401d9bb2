/*
 * Creates and edits Revit text notes from two dialogs, and keeps a document-change hook that
 * records added element ids for later tag processing. CreateSingleText shows a live preview image
 * near the cursor while the user picks an insertion point, then builds a left-aligned note sized
 * to the measured text width, rotates it and assigns a matching text type. CreateMuitText seeds
 * its dialog from the selected text notes, then either restyles those notes in place or places one
 * new note at a picked point. App_DocumentChanged fills lstAdded, and BeamAdded detaches that
 * handler before walking the collected ids to adjust tags and the family instances they label.
 * m_TextContent keeps the last text used by either creator.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System;
using System.Collections.Generic;
using ZENTANOR.RevitBaseDll.Extends;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Hooks;
using System.Drawing;
using ZENTANOR.DotNetDll;
using System.Linq;

namespace ZENTANOR.RevitText.Text
{
    public class TextOper
    {
        #region 定义
        /// <summary>
        /// Supplies the application, document, UI document, selection and creation objects that
        /// every method here works through.
        /// </summary>
        protected ExternalDataWrapper wrapper;
        public ExternalDataWrapper Wrapper
        {
            get { return wrapper; }
        }
        /// <summary>
        /// Per-row values copied by BeamAdded into the tagged instance's parameters row1 to row7;
        /// while it is null, BeamAdded writes no rows.
        /// </summary>
        string[] strLabelContent;
        public string TextContent
        {
            get { return m_TextContent; }
            set { m_TextContent = value; }
        }
        string m_TextContent = "";
        /// <summary>
        /// 已给建的元素
        /// </summary>
        List<ElementId> lstAdded = new List<ElementId>();
        #endregion

        /// <summary>
        /// The wrapper must already point at the active document, because every method reads Doc,
        /// UIApp or Selection from it without checking.
        /// </summary>
        public TextOper(ExternalDataWrapper p_wrapper)
        {
            wrapper = p_wrapper;
        }

        #region 文档监控事件
        /// <summary>
        /// 文档监控
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void App_DocumentChanged(object sender, Autodesk.Revit.DB.Events.DocumentChangedEventArgs e)
        {
            try
            {
                Document doc = e.GetDocument();
                foreach (ElementId id in e.GetAddedElementIds())
                {
                    lstAdded.Add(id);
                }
            }
            catch
            {
            }
        }
        #endregion

        #region BeamAdded
        private void BeamAdded()
        {

            try
            {
                // The handler is detached first so that the transactions below, which change the
                // document, do not add more ids to lstAdded while it is being enumerated.
                wrapper.App.DocumentChanged -= App_DocumentChanged;
                foreach (ElementId id in lstAdded)
                {

                    Element element = wrapper.Doc.GetElement(id);
                    // Only independent tags whose tagged local element is a FamilyInstance are
                    // handled; every other added element is skipped.
                    if (element is IndependentTag)
                    {
                        IndependentTag tag = element as IndependentTag;
                        FamilyInstance famTag = tag.GetTaggedLocalElement() as FamilyInstance;
                        if (famTag != null)
                        {
                            Curve curve = famTag.GetAnalyticalCurve();
                            curve.VerticalPoint(tag.TagHeadPosition);
                            // Each qualifying tag gets its own transaction, so tags processed
                            // before a failure stay committed while the outer catch silently stops
                            // the loop.
                            Transaction tran = new Transaction(wrapper.Doc, "Addparameter");
                            tran.Start();
                            tag.HasLeader = false;
                            if (strLabelContent != null)
                            {
                                // Rows are numbered from 1, and at most seven values are written.
                                // For example, a three-entry array fills row1 to row3 and the next
                                // loop blanks row4 to row7; an array of seven or more entries
                                // writes row1 to row7 and blanks nothing.
                                for (int i = 0; i < strLabelContent.Length && i < 7; i++)
                                {
                                    famTag.SetParameter("row" + (i + 1), strLabelContent[i]);
                                }
                                for (int i = strLabelContent.Length + 1; i < 8; i++)
                                {
                                    famTag.SetParameter("row" + i, " ");
                                }
                            }
                            tran.Commit();
                        }

                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        #region 创建文字单行


        /// <summary>
        /// Returns Cancelled when the user picks no point or an error occurs, and Succeeded
        /// otherwise, including when the dialog text is empty and no note is made.
        /// </summary>
        public Result CreateSingleText(SingleText frmText)
        {
            Transaction trans = new Transaction(wrapper.UIDoc.Document, "CreateTextNote");
            try
            {
                // The active view's window handle lets the image hook draw the preview over that
                // view while a point is being picked.
                nint handle = wrapper.Doc.GetActiveViewHWND();

                // The preview is a 600 by 60 bitmap with the current dialog text drawn in green at
                // mid-height. The hook calls this delegate whenever it needs the image.
                ZENTANOR.RevitBaseDll.Hooks.ImageHookWrapper.CreatePreviewImageHandler creatHandler =
                    () =>
                    {
                        Bitmap createPreview = new Bitmap(600, 60);
                        using (Graphics gr = Graphics.FromImage(createPreview))
                        {
                            Font font = new Font(RevitUtils.GetZENTANORFontName(), 10);
                            gr.DrawString(frmText.TextContent, font, Brushes.Green, new PointF(0, (createPreview.Height / 2)));
                           font.Dispose();
                           return createPreview;
                        }
                    }
                    ;
                ImageHookWrapper imageWrapper = new ImageHookWrapper(creatHandler, handle);
                // Disposing the wrapper at the end of the block removes the preview whether the
                // pick succeeds, is cancelled or throws.
                using (imageWrapper)
                {
                    XYZ point1 = wrapper.UIApp.PickPointT("请选择起点");
                    if (point1 != null)
                    {
                        #region 创建文字
                        if (frmText.TextContent != "")
                        {
                            m_TextContent = frmText.TextContent;
                            string fontType = frmText.FontType;
                            //字体大小
                            double fonrSize = frmText.NewFontHeight;
                            //字体大小变换比例
                            double hwRatio = frmText.HWRatio;
                            // The type's height is scaled by the width ratio to get the font used
                            // for measuring. For example, a 3.5 mm height with ratio 0.7 gives a
                            // 2.45 mm font, converted to points for System.Drawing.
                            double newFontSize = fonrSize * hwRatio;
                            Font creatFont = new Font(frmText.FontType, (float)newFontSize.MMToPoint());
                            //得到CAD上新创建的文字的宽度
                            double width = ComMethod.GetMaxWidth(creatFont, m_TextContent);
                            //得到文字的旋转角度
                            double angle = frmText.RotateAngle;
                            #region 设置文字格式
                            //转化成revit标准的英寸格式
                            width = (width.PointToMM()).ConvertToAPI();
                            TextAlignFlags createAlidn = TextAlignFlags.TEF_ALIGN_LEFT;
                            #endregion
                            trans.Start();
                            TextNote createText = wrapper.DocCreater.NewTextNote(wrapper.Doc.ActiveView, point1, XYZ.BasisX,
                                XYZ.BasisY, width, createAlidn, m_TextContent);
                            
                            // A unit-length vertical line through the insertion point is the
                            // rotation axis, so the note turns in plan about its own origin.
                            Line lx = point1.CreateBound(new XYZ(point1.X, point1.Y, point1.Z + 1));
                            //得到需要旋转的角度
                            double originAngle = 0;
                            // The dialog angle is taken in degrees and converted to radians; with
                            // originAngle at 0 the note ends up at exactly the dialog angle.
                            wrapper.Doc.RotateElement(createText, lx, originAngle + angle.ToRadian());
                            // The text type is looked up from font name, height and ratio, so
                            // notes with the same settings share one type.
                            TextNoteType textNoteType1 = wrapper.Doc.GetTextNodeType(fontType, fonrSize, hwRatio);
                            createText.TextNoteType = textNoteType1;
                            trans.Commit();
                        }
                        return Result.Succeeded;
                        #endregion
                    }
                    return Result.Cancelled;
                }
            }
            catch (Exception e)
            {
                // The transaction only starts after a point is picked and the text is non-empty,
                // so a failure during picking leaves nothing to roll back.
                if (trans.HasStarted())
                {
                    trans.RollBack();
                }
                MessageShow.Show("创建文字时发生错误:" + e.Message);
                return Result.Cancelled;

            }
        }

        #endregion

        #region 创建文字多行
        /// <summary>
        /// Exactly one selected note means editing that note; two or more set bHasMuit for batch
        /// restyling without changing their text; none, or one note with empty text, leads to
        /// creating a new note.
        /// </summary>
        public void CreateMuitText()
        {
            List<TextNote> lstTextNotes = new List<TextNote>();
            string strTxt = null;
            bool bHasMuit = false;
            ElementSet elementSet = wrapper.Selection.Elements;
            if (elementSet != null && elementSet.Size > 0)
            {
                lstTextNotes.AddRange(elementSet.OfType<TextNote>());
            }
            if (lstTextNotes.Count > 0)
            {
                if (lstTextNotes.Count == 1)
                    strTxt = lstTextNotes[0].Text;
                else
                    bHasMuit = true;
            }

            MutiText mText = new MutiText(strTxt, bHasMuit);
            // Only the single-note case pre-loads the dialog with that note's current settings;
            // batch mode starts from the dialog defaults.
            if (!bHasMuit && !string.IsNullOrEmpty(strTxt))
            {
                string currFontName = "";
                double currRecWidth = 0;
                double currAngle = 0;
                int currFlags = 0;
                TextNote firstTextNote = lstTextNotes[0];
                // Each built-in parameter id is read from the note's type, or from the note itself
                // for the last one. Any parameter that is missing leaves its default of empty text
                // or zero.
                Parameter paraFontName =
                    ParameterExtend.GetParameter(firstTextNote.TextNoteType, (BuiltInParameter)(-1006300));
                if (paraFontName != null)
                {
                    currFontName = paraFontName.AsString();
                }
                paraFontName = ParameterExtend.GetParameter(firstTextNote.TextNoteType, (BuiltInParameter)(-1006301));
                if (paraFontName != null)
                {
                    currRecWidth = paraFontName.AsDouble().ConvertFromAPI();
                }

                paraFontName = ParameterExtend.GetParameter(firstTextNote.TextNoteType, (BuiltInParameter)(-1006327));
                if (paraFontName != null)
                {
                    currAngle = paraFontName.AsDouble();
                }
                paraFontName = ParameterExtend.GetParameter(firstTextNote, (BuiltInParameter)(-1006308));
                if (paraFontName != null)
                {
                    currFlags = paraFontName.AsInteger();
                }
                mText.SetValue(currFontName, currRecWidth, currAngle, currFlags);
            }
            // The dialog is reopened until it closes without IsContinue. The "SelectCurText"
            // request lets the user pick an existing note in the model, and that note's text comes
            // back into the dialog through RepeaterString.
            while (true)
            {
                mText.ShowDialog();

                if (mText.IsContinue)
                {
                    if (mText.StringType == "SelectCurText")
                    {
                        // Both flags are reset before picking so that the dialog shown on the next
                        // loop pass starts clean and the loop ends unless the user asks again.
                        mText.StringType = "";
                        mText.IsContinue = false;
                        Element firstResult = wrapper.UIApp.PickElement(typeof(TextNote), "请选择文本对象", null, ObjectType.Element);

                        if (firstResult != null)
                        {
                            mText.RepeaterString = ((TextNote)firstResult).Text;
                        }
                        else
                        {
                            // Picking nothing hands an empty string back rather than keeping the
                            // previous text.
                            mText.RepeaterString = "";
                        }
                    }
                }
                else
                {
                    break;
                }
            }
            m_TextContent = mText.TextContent;
            if (mText.DialogResult == DialogResult.OK)
            {
                string creatFontType = mText.FontType;
                //字体大小
                double fonrSize = mText.NewFontHeight;
                //字体大小变换比例
                double hwRatio = mText.HWRatio;
                double newFontSize = fonrSize * hwRatio;
                //得到文字的旋转角度
                double creatAngle = mText.RotateAngle;
                Font creatFont = new Font(mText.FontType, (float)newFontSize.MMToPoint());
                //得到CAD上新创建的文字的宽度
                double width = ComMethod.GetMaxWidth(creatFont, m_TextContent);
                width = (width.PointToMM()).ConvertToAPI();
                TextAlignFlags createAlidn;
                // Center and Left map directly; Right and any other value fall through to right
                // alignment.
                switch (mText.AlginFlag)
                {
                    case HorizontalAlignment.Center:
                         createAlidn= TextAlignFlags.TEF_ALIGN_CENTER;
                        break;
                    case HorizontalAlignment.Left:
                         createAlidn = TextAlignFlags.TEF_ALIGN_LEFT;
                        break;
                    case HorizontalAlignment.Right:
                    default:
                        createAlidn = TextAlignFlags.TEF_ALIGN_RIGHT;
                        break;
                }
                // When notes were selected and are being edited, the new type, the alignment and
                // the rotation are applied to each of them inside one transaction.
                if (bHasMuit || !string.IsNullOrEmpty(strTxt))
                {
                    #region 批量修改文字
                    Transaction trans = new Transaction(wrapper.UIDoc.Document, "CreateTextNote");
                    trans.Start();
                    try
                    {
                        TextNoteType textNoteType1 = wrapper.Doc.GetTextNodeType(creatFontType, fonrSize, hwRatio);
                        // If no text type matches the dialog settings, the notes keep their type,
                        // alignment and angle, and only the single-note text below may still
                        // change.
                        if (textNoteType1 != null)
                        {
                            Parameter parameter = null;
                            foreach (TextNote tex in lstTextNotes)
                            {
                                tex.TextNoteType = textNoteType1;
                                parameter = ParameterExtend.GetParameter(tex, (BuiltInParameter)(-1006308));
                                if (parameter != null)
                                {
                                    // The flag is written as the integer value of the
                                    // TextAlignFlags member, the same kind of value read into
                                    // currFlags when the dialog was seeded.
                                    parameter.Set(((int)createAlidn));
                                }

                                XYZ texOrigin = tex.Coord;
                                Line lx = texOrigin.CreateBound(new XYZ(texOrigin.X, texOrigin.Y, texOrigin.Z + 1));
                                // RotateElement turns the note by the dialog angle relative to its
                                // current orientation, about a vertical axis through its Coord; it
                                // does not set an absolute angle.
                                wrapper.Doc.RotateElement(tex, lx, creatAngle.ToRadian());
                            }
                        }
                        // In batch mode the notes' text stays as it was, because the dialog's text
                        // only belongs to the single edited note.
                        if (!bHasMuit)
                        {
                            (lstTextNotes[0] as TextElement).Text = m_TextContent;
                        }
                        trans.Commit();
                        #endregion
                    }
                    catch (Exception e)
                    {
                        trans.RollBack();
                        MessageShow.Show(e);
                    }
                }
                else
                {
                    Transaction trans1 = new Transaction(wrapper.UIDoc.Document, "CreateTextNote");
                    try
                    {   trans1.Start();
                    #region create text
                    // The point is picked while trans1 is already open. A null pick is retried up
                    // to two more times, and any exception during those retries is swallowed.
                    XYZ point1 =  wrapper.UIApp.PickPointT("请选择起点");
                    if (point1 == null)
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            try
                            {
                               point1 = wrapper.UIApp.PickPointT("请选择起点");
                               if (point1 != null)
                                {
                                    break;
                                }
                            }
                            catch
                            {
                                continue;
                            }
                        }
                    }
                    // When no point is obtained, the transaction is still committed without any
                    // new element.
                    if (point1 != null)
                    {
                        TextNote createText = wrapper.DocCreater.NewTextNote(wrapper.Doc.ActiveView, point1, XYZ.BasisX,
                            XYZ.BasisY, width, createAlidn, m_TextContent);
                        TextNoteType textNoteType1 = wrapper.Doc.GetTextNodeType(creatFontType, fonrSize, hwRatio);
                        // The note is rotated and given the matching type only when that type is
                        // found; otherwise it keeps the document's default type and zero rotation.
                        if (textNoteType1 != null)
                        {
                            Line lx = point1.CreateBound(new XYZ(point1.X, point1.Y, point1.Z + 1));
                            wrapper.Doc.RotateElement(createText, lx, creatAngle.ToRadian());
                            createText.TextNoteType = textNoteType1;
                        }
                    }
                    trans1.Commit();
                    #endregion
                    }
                    catch(Exception e)
                    {
                        MessageShow.Show(e);
                        trans1.RollBack();
                    }
                }

            }
        }

        #endregion
    }


}
