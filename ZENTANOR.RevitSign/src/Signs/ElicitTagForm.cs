/*
 * A modeless Revit form that collects leader-tag settings and exposes them as read-only
 * properties: arrow style and size, text height, font, an optional fixed angle, the texts above,
 * below and at the end of the line, and the leader type. On load it fills the drop-downs, syncs
 * the angle box with its checkbox and calls LoadFormData. It then passes ExecuteCommand a delegate
 * that builds an ElicitTagOper from this form and the wrapper and calls CreateElicitTag. Several
 * getters also write corrected text back into their controls, and MouseLeave reads them for that
 * side effect alone. GetArrowSymbol finds or creates a family type sized to the chosen arrow
 * inside its own transaction.
 */
using System;
using System.Collections.Generic;
using System.IO;

using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitText.Text;
using ElicitType = ZENTANOR.FrameSection.ElicitType;

namespace ZENTANOR.RevitSign.Signs
{
    public partial class ElicitTagForm : ModelessForm
    {
        /// <summary>
        /// Size choices that cmbArrowStyle_SelectedIndexChanged swaps into cmbArrowSize, one array
        /// per style. The three arrays hold the same values, so selecting 400 or 100 there matches
        /// a boxed int in the list.
        /// </summary>
        private object[] arrowSizeArray = new object[] {
            10, 25, 50, 100, 150, 200, 250, 300, 350, 400, 450, 500, 550, 600 };

        private object[] circleSizeArray = new object[] {
            10, 25, 50, 100, 150, 200, 250, 300, 350, 400, 450, 500, 550, 600 };

        private object[] crossSizeArray = new object[] {
            10, 25, 50, 100, 150, 200, 250, 300, 350, 400, 450, 500, 550, 600 };

        public List<string> upList = new List<string>();
        public List<string> underList = new List<string>();
        /// <summary>
        /// Written only by radio_CheckedChanged. The ElicitType setter just checks a radio button
        /// and relies on that handler to store the value.
        /// </summary>
        private ElicitType elicitType;

        public ElicitTagForm()
        {
            InitializeComponent();
            AutoConfigForm();
        }

        #region 属性

        public string TopText
        {
            get { return this.txtTopText.Text; }
        }

        public string BaseText
        {
            get { return this.txtDownText.Text; }
        }

        public string LineText
        {
            get { return txtLineStart.Text; }
        }

        public bool IsAngle
        {
            get { return this.chkAngle.Checked; }
        }

        public double Angle
        {
            get
            {
                double angle = 0;
                // Replaces text that does not parse, or any value above 360, with 45; every other
                // parsed value is kept, so "400" becomes 45 while "30" stays 30. The result is
                // written back so the box shows the angle actually used.
                if ( !( cboAngle.Text.ToDouble( out angle ) ) || angle > 360 )
                {
                    angle = 45;
                }
                this.cboAngle.Text = angle.ToString();
                return angle;
            }
        }

        public string FontType
        {
            get
            {
                string fontType = drpFontTypes.Text;
                // An empty font selection falls back to the program's default font name.
                if ( string.IsNullOrEmpty( fontType ) )
                {
                    fontType = RevitUtils.GetZENTANORFontName();
                }
                return fontType;
            }
        }

        public string ArrowStyle
        {
            get { return cmbArrowStyle.Text.Trim(); }
        }

        public double ArrowSize
        {
            get
            {
                // For dots and crosses the entered value is halved, e.g. 100 becomes 50.
                // GetArrowSymbol doubles the converted value again before writing it to the family
                // parameter.
                double arrowSize = cmbArrowSize.Text.ToString().ToDouble();

                if ( cmbArrowStyle.Text.Equals( "圆点" ) || cmbArrowStyle.Text.Equals( "十字" ) )
                {
                    arrowSize = arrowSize / 2;
                }
                string t = this.cmbArrowSize.Text.Trim();
                // As a side effect, a size the user typed that is not yet in the list is added so
                // it can be picked later.
                if ( !( string.IsNullOrEmpty( t ) ) && !( this.cmbArrowSize.Items.Contains( t ) ) )
                {
                    this.cmbArrowSize.Items.Add( t );
                }
                return arrowSize;
            }
        }

        public double LetterHeight
        {
            get
            {
                //标注文字高度
                double curletterHeight = txtFontHeight.Text.ToDouble();
                // A zero height is replaced by 3, and the box is rewritten with one decimal, so 3
                // shows as "3.0".
                if ( curletterHeight == 0 )
                {
                    curletterHeight = 3;
                }

                txtFontHeight.Text = curletterHeight.ToString( "F1" );
                return curletterHeight;
            }
        }

        /// <summary>
        /// 当前选择的符号
        /// </summary>
        public Autodesk.Revit.DB.FamilySymbol ArrowSymbol
        {
            get { return this.GetArrowSymbol(); }
        }

        /// <summary>
        /// 引出类型
        /// </summary>
        public ElicitType ElicitType
        {
            get { return elicitType; }
            set
            {
                // Any value other than the three named types selects the single-point radio. The
                // field itself changes only when the radio's CheckedChanged event reaches
                // radio_CheckedChanged.
                switch ( value )
                {
                    case ElicitType.SingPoint:
                        this.radioSingPoint.Checked = true;
                        break;
                    case ElicitType.MultiPointCentra:
                        this.radioMultiPointCentra.Checked = true;
                        break;
                    case ElicitType.MulituPra:
                        this.radioMulituPra.Checked = true;
                        break;
                    default:
                        this.radioSingPoint.Checked = true;
                        break;
                }
            }
        }
        #endregion

        #region 事件

        /// <summary>
        /// FormLoad
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );
            // Initial must fill the lists before LoadFormData. The designer sets chkAngle.Checked
            // before attaching its handler, so the handler is called here by hand to set
            // cboAngle's enabled state.
            this.Initial();
            chkAngle_CheckedChanged( null, e );
            this.LoadFormData();

            ExecuteCommand( () =>
            {
                ElicitTagOper elicit = new ElicitTagOper( this, wrapper );
                return elicit.CreateElicitTag();
            } );
        }

        private void Initial()
        {
            // Whatever size the style handler selects for this index, the next lines reload the
            // size list and select index 0. The starting arrow size is therefore 10.
            this.cmbArrowStyle.SelectedIndex = 0;

            this.cmbArrowSize.Items.Clear();
            this.cmbArrowSize.Items.AddRange( arrowSizeArray );
            this.cmbArrowSize.SelectedIndex = 0;

            this.drpFontTypes.Items.Clear();
            // Fonts are matched through their Name property, so SelectedValue must equal the
            // default font's Name to preselect it.
            this.drpFontTypes.ValueMember = "Name";
            this.drpFontTypes.DataSource = PubMethod.GetFontFamilys();
            this.drpFontTypes.SelectedValue = RevitUtils.GetZENTANORFontName();

            object[] degree = new object[] { 30, 45, 60, 90 };
            this.cboAngle.Items.Clear();
            this.cboAngle.Items.AddRange( degree );
            // Index 1 is 45, the same value the Angle getter falls back to.
            this.cboAngle.SelectedIndex = 1;
        }

        protected override void OnClosed( EventArgs e )
        {
            base.OnClosed( e );
        }

        private void cmbArrowStyle_SelectedIndexChanged( object sender, EventArgs e )
        {
            // Re-enabled first because the "无" case disables the size box. That case also leaves
            // the previous size list in place.
            this.cmbArrowSize.Enabled = true;

            switch ( cmbArrowStyle.Text )
            {
                case "箭头":

                    this.labArrowSize.Text = "箭头大小";
                    this.cmbArrowSize.Items.Clear();
                    this.cmbArrowSize.Items.AddRange( arrowSizeArray );
                    this.cmbArrowSize.SelectedItem = 400;
                    break;
                case "圆点":
                    //绘制直径小圆  
                    this.labArrowSize.Text = "圆点直径";
                    this.cmbArrowSize.Items.Clear();
                    this.cmbArrowSize.Items.AddRange( circleSizeArray );
                    this.cmbArrowSize.SelectedItem = 100;
                    break;
                case "十字":
                    //绘制钢筋折断符号，长度单位毫米,
                    this.labArrowSize.Text = "十字长度";
                    this.cmbArrowSize.Items.Clear();
                    this.cmbArrowSize.Items.AddRange( crossSizeArray );
                    this.cmbArrowSize.SelectedItem = 100;
                    break;
                case "无":
                    this.labArrowSize.Text = "";
                    this.cmbArrowSize.Enabled = false;
                    break;
            }
        }

        private void radio_CheckedChanged( object sender, EventArgs e )
        {
            RadioButton radio = sender as RadioButton;
            // Maps the sender's control name to the leader type. A name not listed leaves the
            // field unchanged.
            switch ( radio.Name )
            {
                case "radioSingPoint":
                    this.elicitType = ElicitType.SingPoint;
                    break;
                case "radioMultiPointCentra":
                    this.elicitType = ElicitType.MultiPointCentra;
                    break;
                case "radioMulituPra":
                    this.elicitType = ElicitType.MulituPra;
                    break;
            }
        }

        public FamilySymbol GetArrowSymbol()
        {
            FamilySymbol arrowSymbol = null;
            string t = this.cmbArrowSize.Text.Trim();
            // An empty size text skips every document change and returns null.
            if ( !( string.IsNullOrEmpty( t ) ) )
            {
                string transName = null;
                string famliyPath = Path.Combine( AppBaseInfo.AppRunPath, @"ZentanorFamily\标高符号\" );
                string fileName = null;
                string firstTypeName = null;
                string arrowOriginalName = string.Empty;
                // Builds the wanted type name from style prefix and size text, e.g. 箭头 with 400
                // gives "arrowL400". It also picks the family file, the type to load when the
                // family is missing, and the size parameter: "l" for arrows and crosses, "r" for
                // dots.
                switch ( cmbArrowStyle.Text )
                {
                    case "箭头":
                        fileName = "箭头.rfa";
                        firstTypeName = "arrow100";
                        transName = "arrowL" + this.cmbArrowSize.Text.Trim();
                        arrowOriginalName = "l";
                        break;
                    case "圆点":
                        fileName = "圆点.rfa";
                        firstTypeName = "C300";
                        transName = "CR" + this.cmbArrowSize.Text.Trim();
                        arrowOriginalName = "r";
                        break;
                    case "十字":
                        fileName = "十字.rfa";
                        firstTypeName = "cross10";
                        transName = "crossL" + this.cmbArrowSize.Text.Trim();
                        arrowOriginalName = "l";
                        break;
                }

                // Loading and duplicating change the document, so both happen inside this
                // transaction. It is committed on each normal path; any exception rolls it back
                // and returns null.
                Transaction trans = new Transaction( wrapper.Doc, "GetSymbol" );
                trans.Start();
                try
                {
                    // Looks up a generic-model type whose family is named after the style text and
                    // whose type is named transName. If none is found, it loads the family file
                    // from the program's family folder with its first type.
                    arrowSymbol = wrapper.Doc.GetFamilySymbol( BuiltInCategory.OST_GenericModel,
                        cmbArrowStyle.Text.Trim(), transName );

                    if ( arrowSymbol == null )
                    {
                        arrowSymbol = wrapper.Doc.LoadFamilySymbolExt( famliyPath + fileName,
                            firstTypeName );
                    }

                    // A type already named transName is returned as it is, without resizing.
                    // Otherwise a copy is made under that name, e.g. for a 100 dot, ArrowSize
                    // gives 50, which is converted and doubled before being written to "r".
                    if ( arrowSymbol.Name != transName )
                    {
                        FamilySymbol newArrowSymbol = arrowSymbol.DuplicateT<FamilySymbol>( transName );

                        newArrowSymbol.SetParameter( arrowOriginalName,
                                                     ArrowSize.ConvertToAPI() * 2 );
                        trans.Commit();
                        return newArrowSymbol;
                    }
                    else
                    {
                        trans.Commit();
                    }
                }
                catch
                {
                    trans.RollBack();
                    return null;
                }
            }

            return arrowSymbol;
        }

        private void btnTopValue_Click( object sender, EventArgs e )
        {
            Button button = sender as Button;
            // All three "..." buttons share this handler. The button name picks the target text
            // box, and the text above the line is the default.
            if ( button != null )
            {
                string str = this.txtTopText.Text;
                Control t = this.txtTopText;
                if ( button.Name.Equals( "btnBaseValue" ) )
                {
                    str = this.txtDownText.Text;
                    t = this.txtDownText;
                }
                else if ( button.Name.Equals( "btnLine" ) )
                {
                    str = txtLineStart.Text;
                    t = txtLineStart;
                }
                MutiText form = new MutiText( str, false, true );
                // Opens the multi-line editor on the current text and writes the result back only
                // when the user confirms with OK.
                if ( form.ShowDialog() == DialogResult.OK )
                {
                    t.Text = form.TextContent;
                }
            }
        }

        private void chkAngle_CheckedChanged( object sender, EventArgs e )
        {
            // The angle box is editable only while a fixed angle is on.
            cboAngle.Enabled = chkAngle.Checked;
        }

        private void ElicitTagForm_MouseLeave( object sender, EventArgs e )
        {
            // The values read here are discarded. Reading LetterHeight and Angle makes their
            // getters correct the boxes, and a zero arrow size is reset to 100, so bad entries are
            // fixed once the pointer leaves the form.
            double curletterHeight = this.LetterHeight;
            double arrowSize = cmbArrowSize.Text.ToString().ToDouble();
            if ( arrowSize.IsEqual( 0 ) )
            {
                arrowSize = 100;
                cmbArrowSize.Text = arrowSize.ToString();
            }
            double angle = this.Angle;
        }
        #endregion
    }
}
