/*
 * Adds a gutter to a footprint roof along an edge the user picks, using one of two profile
 * families chosen in the form. Choosing a style in cmbType sets the type field and reloads that
 * style's profile family, whose h and b values fill the size boxes. Execute is registered in
 * OnLoad through ExecuteCommand. It reads the roof's slope and thickness at the picked edge and,
 * inside a transaction it rolls back, tests which horizontal edges a gutter accepts, then chooses
 * the segment edges. A second transaction builds a profile type from the style, slope and sizes,
 * creates the gutter and tags it with the level name.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.FrameSection;

namespace ZENTANOR.Roof
{
    /// <summary>
    /// 檐口操作窗体。
    /// </summary>
    public class GutterSetup :  ModelessForm
    {
        /// <summary>
        /// The roof the gutter is built on; Execute reads its faces and edges and casts it to
        /// FootPrintRoof for its thickness.
        /// </summary>
        private Element elem;
        /// <summary>
        /// Stored on the created gutter as its Level data.
        /// </summary>
        private string LevelName;
        /// <summary>
        /// Set by LoadFamily; GetNewProfileSymbol derives the gutter profile type from this family.
        /// </summary>
        private Family m_CurFamily;
        private FamilySymbol m_CurSymbol;

        /// <summary>
        /// Slope of the sloped face at the picked edge, in degrees rounded to two places, set by
        /// Execute before GetNewProfileSymbol reads it.
        /// </summary>
        double angle;
        double thick;
        double b;
        /// <summary>
        /// Selected style text; it picks the family file, the profile formulas and which edge
        /// Execute keeps.
        /// </summary>
        string type;
        string strFamilyFile;
        /// <summary>
        /// The sloped (non-vertical) face that holds the picked edge; its normal is matched against
        /// the other faces.
        /// </summary>
        Face f;
        double z1;
        double z2;
        /// <summary>
        /// Horizontal edges of the matched faces and their rounded start heights, compared in
        /// Execute.
        /// </summary>
        Edge e1;
        Edge e2;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="LevelName"></param>

        public GutterSetup(Element elem, string LevelName)
        {
            this.elem = elem;
            this.LevelName = LevelName;
            InitializeComponent();
            AutoConfigForm();
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            string[] sHeight = new string[] { "200", "400", "800", "1600", "3200" };
            string[] sLength = new string[] { "60", "120", "180", "240", "300" };
            string[] sType = new string[] { "檐口1", "檐口2" };

            this.cmbLength.Items.AddRange(sLength);
            this.cmbHeight.Items.AddRange(sHeight);
            this.cmbType.Items.AddRange(sType);


            // Selecting the first style raises cmbType_SelectedIndexChanged, so type is already
            // 檐口1 and the family loaded when the explicit LoadFamily below runs again.
            if (this.cmbHeight.SelectedIndex == -1)
                this.cmbHeight.SelectedIndex = 0;
            if (this.cmbType.SelectedIndex == -1)
                this.cmbType.SelectedIndex = 0;
            if (this.cmbLength.SelectedIndex == -1)
                this.cmbLength.SelectedIndex = 0;

            //加载族
            LoadFamily();
            //加载窗体数据
            LoadFormData();
            // 设置模式窗体执行外部命令
            ExecuteCommand(Execute);


        }


        /// <summary>
        /// 窗口关闭时。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }


        /// <summary>
        /// 加载族。
        /// </summary>
        private void LoadFamily()
        {
            if (type == "檐口1")
            {
                strFamilyFile = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\檐沟\檐口1.rfa");
            }
            else
            {
                strFamilyFile = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\檐沟\檐口2.rfa");
            }
            

            // Loading runs in its own transaction; on any exception it is rolled back and the
            // lookup below proceeds, finding the family only if it is already in the document.
            Transaction ts = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            ts.Start();
            try
            {
                wrapper.Doc.LoadFamilyExt(strFamilyFile, BuiltInCategory.OST_ProfileFamilies);
                ts.Commit();
            }
            catch
            {
                ts.RollBack();
            }

            //查找族。
            if (type == "檐口1")
            {
                m_CurFamily = wrapper.Doc.FindFamily("檐口1", BuiltInCategory.OST_ProfileFamilies);
            }
            else
            {
                m_CurFamily = wrapper.Doc.FindFamily("檐口2", BuiltInCategory.OST_ProfileFamilies);
            }

            // When several symbols are named 檐口 the last one wins; when none is, m_CurSymbol keeps
            // its previous value.
            FamilySymbolSet set = m_CurFamily.Symbols;
            foreach (FamilySymbol fs in set)
            {
                if (fs.Name == "檐口")
                {
                    m_CurSymbol = fs;
                }
            }

            //加载Grid数据。
            LoadGridData(m_CurSymbol);
        }

        private void LoadGridData(FamilySymbol symbol)
        {
            symbol.GetGeometryParameters();
            this.cmbHeight.Text = symbol.GetParameterDouble("h").ConvertFromAPI().ToString();
            // 檐口1 computes b from the roof thickness, so only 檐口2 shows the family's b in
            // cmbLength.
            if(type!="檐口1")
                this.cmbLength.Text = symbol.GetParameterDouble("b").ConvertFromAPI().ToString();
        }

        /// <summary>
        /// 获取轮廓族类型。
        /// </summary>
        /// <returns></returns>
        public FamilySymbol GetNewProfileSymbol()
        {
            var dic = new Dictionary<string, double>();

            if (type == "檐口1")
            {
                // Dividing the roof thickness by the cosine of the slope gives its vertical depth,
                // e.g. a 60° slope has cosine 0.5 and doubles the thickness.
                b = Math.Cos(DoubleExt.ToRadian(angle));
                dic["b"] = (thick / b).ConvertFromAPI();
            }
            else
            {
                dic["b"] = StringExt.ToDouble(this.cmbLength.Text.ToString());
            }
            dic["h"] = StringExt.ToDouble(this.cmbHeight.Text.ToString());
            if (type == "檐口1")
            {
                // The profile angle depends on the style, e.g. a 30° slope gives a = 75 for 檐口1
                // and a = 60 for 檐口2.
                dic["a"] = angle + 45;
            }
            else
            {
                dic["a"] = 90 - angle;
            }
            return m_CurFamily.GetFamilySymbol(dic);
        }

        /// <summary>
        /// 窗体执行的代码。
        /// </summary>

        public Result Execute()
        {
            ReferenceArray ret = new ReferenceArray();
            Edge edge = wrapper.UIApp.PickEdge("请选择边。", new RoofHorEdgeFilter(wrapper.Doc));
            
            if (edge == null)
                return Result.Cancelled;

            List<Face> faces = elem.GetFaces();
            Face sideface=null;
            foreach (Face face in faces)
            {
                if (face.GetEdges().Contains(edge))
                {
                    // The angle between a face normal and Z equals the face's slope; a vertical
                    // side face gives exactly 90, any other face holding the edge is taken as the
                    // sloped face.
                    if (((face as PlanarFace).Normal.GetAngle(XYZ.BasisZ).ToAngle() == 90))
                    {
                        sideface = face;
                    }
                    else
                    {
                        f = face;
                        angle = Math.Round(((face as PlanarFace).Normal.GetAngle(XYZ.BasisZ).ToAngle()), 2);
                    }
                }
            }

            FootPrintRoof fpr = elem as FootPrintRoof;
            thick = fpr.GetRoofThick();
            

            List<Edge> edges = elem.GetEdges();
            List<double> edgesZs = new List<double>();
            List<Edge> horEdges = new List<Edge>();

            // The gutter is only a test: each horizontal roof edge is offered to AddSegment, and
            // accepted edges that also lie on the side face are recorded with their distinct
            // rounded heights.
            Transaction ts = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            ts.Start();
            Gutter gut = wrapper.DocCreater.NewGutter(null, new ReferenceArray());

            foreach (Edge e in edges)
            {
                if (e.AsCurve().IsHorizontal3D())
                {
                    // Edges that AddSegment rejects throw and are skipped, so they are never
                    // recorded.
                    try
                    {
                        gut.AddSegment(e.Reference);
                        if (sideface != null)
                        {
                            if (sideface.GetEdges().Contains(e))
                            {
                                horEdges.Add(e);
                                double z = e.AsCurve().StartPoint().Z.ConvertFromAPI().Round();
                                if (!edgesZs.Contains(z))
                                    edgesZs.Add(z);
                            }
                        }

                    }
                    catch
                    {

                    }
                }
            }
            // Deleting the test gutter and rolling back leaves the model unchanged; only horEdges
            // and edgesZs carry on.
            wrapper.Doc.DeleteVer(gut);
            ts.RollBack();
            edgesZs.Sort();

            
            // Edges are compared only when the side face's accepted edges lie at two or more
            // heights. With a single height, the picked edge itself becomes the gutter segment.
            if (edgesZs.Count <= 1)
            {
                ret.Append(edge.Reference);
            }
            else
            {
                // Every other face with the same normal as the sloped face appends exactly one
                // edge reference, chosen by comparing heights.
                foreach (var face in elem.GetFaces())
                {
                    if( ( face as PlanarFace ).Normal.IsEqual((f as PlanarFace).Normal) && (face != f))
                    {
                        List<Edge> fedges = f.GetEdges();
                        List<Edge> tedges = face.GetEdges();
                        // If several edges of a face are in horEdges, the last one found is used.
                        foreach (var item in fedges)
                        {
                            if (horEdges.Contains(item))
                            {
                                e1 = item;
                                z1 = (item.AsCurve().StartPoint().Z).ConvertFromAPI().Round();
                            }
                        }
                        foreach (var item in tedges)
                        {
                            if (horEdges.Contains(item))
                            {
                                e2 = item;
                                z2 = (item.AsCurve().StartPoint().Z).ConvertFromAPI().Round();
                            }
                        }

                        // 檐口2 takes the higher edge and 檐口1 the lower one, e.g. z1 = 3000 and z2 =
                        // 2800 gives e1 for 檐口2 and e2 for 檐口1; with equal heights 檐口2 takes e2
                        // and 檐口1 takes e1.
                        if (z1 > z2)
                        {
                            if (type == "檐口2")
                            {
                                ret.Append(e1.Reference);
                                
                            }
                            else
                            {
                                ret.Append(e2.Reference);
                            }
                        }
                        else
                        {
                            if (type == "檐口2")
                            {
                                ret.Append(e2.Reference);

                            }
                            else
                            {
                                ret.Append(e1.Reference);
                            }
                        }
                    }
                }

            }
            


            // GetNewProfileSymbol runs inside this transaction, together with the gutter type
            // lookup and creation.
            Transaction ts2 = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            ts2.Start();
            try
            {
                FamilySymbol symbol = GetNewProfileSymbol();
                // Inside this block, type is the local GutterType and hides the style field.
                var type = wrapper.Doc.GetElementType(symbol, BuiltInCategory.OST_Gutter, (BuiltInParameter)(-1012836)) as GutterType;
                Gutter gutter = wrapper.DocCreater.NewGutter(type, ret);
                // Records the level name on the new gutter through ElementDataStorage.
                ElementDataStorage.SetElementData<string>(gutter, DataEnum.Level, LevelName);
                ts2.Commit();
            }
            catch(Exception ex)
            {
                // Errors are rolled back and shown to the user; the method then still returns
                // Succeeded.
                ts2.RollBack();
                ex.Show();
            }

            return Result.Succeeded;
        }

        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            type = this.cmbType.SelectedItem.ToString();
            if(type == "檐口1")
            {
                // cmbLength is fixed at 0 and disabled because 檐口1 derives b from the roof
                // thickness in GetNewProfileSymbol.
                this.cmbLength.Text = "0";
                this.cmbLength.Enabled = false;
                this.pictureBox1.Image = imageList1.Images["gutter1.png"];
            }
            else
            {
                this.cmbLength.Enabled = true;
                this.pictureBox1.Image = imageList1.Images["gutter2.png"];
            }
            //重新加载族。
            LoadFamily();
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer's component container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the preview picture, the style list and the b and h size boxes, and wires
        /// cmbType's selection change to cmbType_SelectedIndexChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GutterSetup));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbLength = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cmbHeight = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbType = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cmbLength);
            this.groupBox1.Controls.Add(this.cmbHeight);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(185, 65);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(185, 111);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "几何参数";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "b(mm)";
            // 
            // cmbLength
            // 
            this.cmbLength.AllowCacheHistoryData = false;
            this.cmbLength.AllowFireSelectedIndexChanged = true;
            this.cmbLength.FormattingEnabled = true;
            this.cmbLength.HistoryDataCacheName = null;
            this.cmbLength.Location = new System.Drawing.Point(64, 27);
            this.cmbLength.MaxValue = null;
            this.cmbLength.MinValue = null;
            this.cmbLength.Name = "cmbLength";
            this.cmbLength.NumberOnly = false;
            this.cmbLength.Size = new System.Drawing.Size(97, 20);
            this.cmbLength.TabIndex = 8;
            this.cmbLength.Value = null;
            // 
            // cmbHeight
            // 
            this.cmbHeight.AllowCacheHistoryData = false;
            this.cmbHeight.AllowFireSelectedIndexChanged = true;
            this.cmbHeight.FormattingEnabled = true;
            this.cmbHeight.HistoryDataCacheName = null;
            this.cmbHeight.Location = new System.Drawing.Point(64, 71);
            this.cmbHeight.MaxValue = null;
            this.cmbHeight.MinValue = null;
            this.cmbHeight.Name = "cmbHeight";
            this.cmbHeight.NumberOnly = false;
            this.cmbHeight.Size = new System.Drawing.Size(97, 20);
            this.cmbHeight.TabIndex = 8;
            this.cmbHeight.Value = null;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "h(mm)";
            // 
            // cmbType
            // 
            this.cmbType.AllowCacheHistoryData = false;
            this.cmbType.AllowFireSelectedIndexChanged = true;
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.HistoryDataCacheName = null;
            this.cmbType.Location = new System.Drawing.Point(249, 29);
            this.cmbType.MaxValue = null;
            this.cmbType.MinValue = null;
            this.cmbType.Name = "cmbType";
            this.cmbType.NumberOnly = false;
            this.cmbType.Size = new System.Drawing.Size(97, 20);
            this.cmbType.TabIndex = 7;
            this.cmbType.Value = null;
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(190, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "檐口样式";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pictureBox1);
            this.groupBox2.Location = new System.Drawing.Point(3, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(176, 167);
            this.groupBox2.TabIndex = 13;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "预览";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(3, 17);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(170, 147);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "gutter1.PNG");
            this.imageList1.Images.SetKeyName(1, "gutter2.PNG");
            // 
            // GutterSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(378, 182);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "GutterSetup";
            this.Text = "檐口";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Controls created by InitializeComponent; cmbHeight and cmbLength hold the h and b values
        /// read by GetNewProfileSymbol.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cmbHeight;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cmbType;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label3;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cmbLength;
    }
}
