using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitSign.Signs
{
    /// <summary>
    /// 标注对齐: the annotations (text notes, tags, annotation symbols) picked after a base
    /// annotation are moved in the view onto its row (horizontal) or its column (vertical),
    /// again and again until the user cancels.
    /// </summary>
    public class SignAlign : ModelessForm
    {
        public SignAlign()
            : base()
        {
            InitializeComponent();
            AutoConfigForm();
        }

        /// <summary>True: onto the base's row (along the view's right direction); false: onto its column.</summary>
        public bool IsHorizontal { get { return rdoHorizontal.Checked; } }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadFormData();
            ExecuteCommand(() => Execute());
        }

        private Result Execute()
        {
            ISelectionFilter filter = new SignFilter();
            Element baseSign = wrapper.UIApp.PickElement("请选择对齐的基准标注", filter, ObjectType.Element);
            if (baseSign == null)
            {
                return Result.Cancelled;
            }
            List<Element> signs = wrapper.UIApp.PickElements("请选择要对齐的标注", filter);
            if (signs == null || signs.Count == 0)
            {
                return Result.Cancelled;
            }
            // The signs are moved across the row or column only: along the view's up direction
            // for a horizontal alignment, along its right direction for a vertical one.
            XYZ axis = IsHorizontal ? wrapper.ActiveView.UpDirection : wrapper.ActiveView.RightDirection;
            XYZ basePoint = GetPosition(baseSign);
            using (Transaction trans = new Transaction(wrapper.Doc, "ZentanorSignAlign"))
            {
                trans.Start();
                foreach (Element sign in signs)
                {
                    XYZ point = GetPosition(sign);
                    if (point == null || sign.Id == baseSign.Id)
                    {
                        continue;
                    }
                    XYZ move = axis * (basePoint - point).DotProduct(axis);
                    Move(sign, move);
                }
                trans.Commit();
            }
            return Result.Succeeded;
        }

        /// <summary>Where the annotation stands: a note's point, a tag's head, a symbol's location.</summary>
        private static XYZ GetPosition(Element sign)
        {
            if (sign is TextNote) return ((TextNote)sign).Coord;
            if (sign is IndependentTag) return ((IndependentTag)sign).TagHeadPosition;
            LocationPoint location = sign.Location as LocationPoint;
            return location == null ? null : location.Point;
        }

        private void Move(Element sign, XYZ move)
        {
            if (sign is IndependentTag)
            {
                IndependentTag tag = (IndependentTag)sign;
                tag.TagHeadPosition = tag.TagHeadPosition + move;
            }
            else
            {
                ElementTransformUtils.MoveElement(wrapper.Doc, sign.Id, move);
            }
        }

        /// <summary>Lets through the annotations of a view: notes, tags and view-owned symbols.</summary>
        private class SignFilter : ISelectionFilter
        {
            public bool AllowElement(Element elem)
            {
                return elem is TextNote || elem is IndependentTag || (elem is FamilyInstance && elem.OwnerViewId != ElementId.InvalidElementId);
            }

            public bool AllowReference(Reference reference, XYZ position)
            {
                return false;
            }
        }

        #region 控件生成

        System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.rdoHorizontal = new System.Windows.Forms.RadioButton();
            this.rdoVertical = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // rdoHorizontal
            // 
            this.rdoHorizontal.AutoSize = true;
            this.rdoHorizontal.Checked = true;
            this.rdoHorizontal.Location = new System.Drawing.Point(16, 16);
            this.rdoHorizontal.Name = "rdoHorizontal";
            this.rdoHorizontal.Size = new System.Drawing.Size(71, 16);
            this.rdoHorizontal.TabIndex = 0;
            this.rdoHorizontal.TabStop = true;
            this.rdoHorizontal.Text = "水平对齐";
            // 
            // rdoVertical
            // 
            this.rdoVertical.AutoSize = true;
            this.rdoVertical.Location = new System.Drawing.Point(120, 16);
            this.rdoVertical.Name = "rdoVertical";
            this.rdoVertical.Size = new System.Drawing.Size(71, 16);
            this.rdoVertical.TabIndex = 1;
            this.rdoVertical.Text = "竖直对齐";
            // 
            // SignAlign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(230, 48);
            this.Controls.Add(this.rdoHorizontal);
            this.Controls.Add(this.rdoVertical);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "SignAlign";
            this.Text = "标注对齐";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton rdoHorizontal;
        private System.Windows.Forms.RadioButton rdoVertical;
        #endregion
    }
}
