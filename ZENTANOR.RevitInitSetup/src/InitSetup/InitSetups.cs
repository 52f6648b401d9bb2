/*
 * Shows a settings dialog: a tree on the left picks which of several stacked option panels is in
 * front, and all panels' values are loaded and saved together. On load it builds the tree and
 * creates one instance of each panel type. It then fills every panel that implements IDataProvide
 * from a dictionary keyed by the panel's ConfigName. That dictionary comes from the base form's
 * copy under THISKEY, or, if there is none, from a string field of a Revit extensible-storage
 * entity on the project information. Saving validates every panel, gathers their data and writes
 * it to the project inside a transaction. If the checkbox is ticked, it also writes it to the base
 * form's store.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Autodesk.Revit.DB.ExtensibleStorage;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Component;
using ZENTANOR.DotNetDll.Configration;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitInitSetup.InitSetup
{
    public class InitSetups : ModelessForm
    {
        /// <summary>
        /// Key under which the base form's LoadConfigFrom and SaveConfigTo keep the copy held
        /// outside the project.
        /// </summary>
        const string THISKEY = "ZENTANOR.RevitInitSetup.InitSetups";
        private System.ComponentModel.IContainer components;
        private TreeView treeNanigate;
        private CheckBox chkSaveToSystem;
        private Button btnOK;
        private Button btnCancel;
        private Button btnHelp;
        /// <summary>
        /// Holds one instance per panel type, all at (0,0), so the one in front is the one shown;
        /// every panel here, shown or not, is validated, loaded and saved.
        /// </summary>
        private Panel pnlContent;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        private void InitializeComponent()
        {
            this.treeNanigate = new System.Windows.Forms.TreeView();
            this.chkSaveToSystem = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // treeNanigate
            // 
            this.treeNanigate.Location = new System.Drawing.Point(3, 6);
            this.treeNanigate.Name = "treeNanigate";
            this.treeNanigate.Size = new System.Drawing.Size(143, 238);
            this.treeNanigate.TabIndex = 0;
            this.treeNanigate.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeNanigate_AfterSelect);
            // 
            // chkSaveToSystem
            // 
            this.chkSaveToSystem.AutoSize = true;
            this.chkSaveToSystem.Checked = true;
            this.chkSaveToSystem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSaveToSystem.Location = new System.Drawing.Point(8, 255);
            this.chkSaveToSystem.Name = "chkSaveToSystem";
            this.chkSaveToSystem.Size = new System.Drawing.Size(84, 16);
            this.chkSaveToSystem.TabIndex = 10;
            this.chkSaveToSystem.Text = "保存到系统";
            this.chkSaveToSystem.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(245, 251);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(326, 251);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(407, 251);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 13;
            this.btnHelp.Text = "帮助";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // pnlContent
            // 
            this.pnlContent.Location = new System.Drawing.Point(153, 6);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(329, 238);
            this.pnlContent.TabIndex = 14;
            // 
            // InitSetups
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(488, 279);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkSaveToSystem);
            this.Controls.Add(this.treeNanigate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "InitSetups";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "鸿远初始设置";
            this.Load += new System.EventHandler(this.InitSetup_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public InitSetups()
        {
            InitializeComponent();
        }

        private void InitSetup_Load(object sender, EventArgs e)
        {
            // The tree is built as text nodes and then copied into the TreeView; LoadNavigatePanel
            // matches these same texts, so renaming a node means renaming its case there too.
            ZentanorTree tree = new ZentanorTree();
            tree.Nodes.Add("简化命令");
            tree.Nodes.Add("文字");
            ZentanorTreeNodeCollection signs = tree.Nodes.Add("标号").Nodes;
            signs.AddRange(new ZentanorTreeNode[] { new ZentanorTreeNode(null,"轴号"), new ZentanorTreeNode(null,"索引符号"), new ZentanorTreeNode(null,"详图符号"),});            
            LoadNavigateTree(treeNanigate.Nodes, tree.Nodes);

            // Every panel is created up front because LoadConfig and SaveConfig only walk
            // pnlContent.Controls, and a panel the user never opened must still take part.
            Type[] types = { typeof(NavFonts), typeof(NavSigns), typeof(NavIndex), typeof(NavNode) };
            foreach (Type type in types)
            {
                CheckExsits(type);
            }
            // Each creation raises the new panel, which would leave NavNode on top; this call
            // raises NavFonts so it is shown first.
            CheckExsits(typeof(NavFonts));
            // Must run after the panels exist, since only panels already in pnlContent receive
            // data.
            this.LoadConfig();
        }

        /// <summary>
        /// Recursively copies each node and its children in order, keeping the source nesting.
        /// </summary>
        public void LoadNavigateTree(TreeNodeCollection nodes, ZentanorTreeNodeCollection cs)
        {
            foreach (ZentanorTreeNode c in cs)
            {
                TreeNode node = nodes.Add(c.Text);
                LoadNavigateTree(node.Nodes, c.Nodes);
            }
        }

        /// <summary>
        /// Matches by exact type, so a subclass counts as different, and raises the match to front.
        /// Otherwise the panel is created through its parameterless constructor; a type that is not
        /// a UserControl gives null from the cast and the next line throws.
        /// </summary>
        private UserControl CheckExsits(Type type)
        {
            foreach (UserControl user in pnlContent.Controls)
            {
                if (user.GetType() == type)
                {
                    user.BringToFront();
                    return user;
                }
            }

            UserControl nav = Activator.CreateInstance(type) as UserControl;
            nav.Location = new Point(0, 0);
            pnlContent.Controls.Add(nav);
            nav.BringToFront();
            return nav;
        }

        /// <summary>
        /// Both 标号 and 轴号 show NavSigns; a text with no case changes nothing.
        /// </summary>
        private void LoadNavigatePanel(string strText)
        {
            switch (strText)
            {
                case "简化命令":
                    this.DialogResult = DialogResult.Abort; //退出程序
                    break;
                case "文字":
                    CheckExsits(typeof(NavFonts));
                    break;
                case "标号":
                    CheckExsits(typeof(NavSigns));
                    break;
                case "轴号":
                    CheckExsits(typeof(NavSigns));
                    break;
                case "索引符号":
                    CheckExsits(typeof(NavIndex));
                    break;
                case "详图符号":
                    CheckExsits(typeof(NavNode));
                    break;
                default:
                    break;
            }
        }

        #region Button_Click
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The result is set only on success, so after a failed validation the dialog stays
            // open with the failing panel in front.
            if (this.SaveConfig())
            { this.DialogResult = DialogResult.Yes; }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            MessageShow.Show("系统帮助文件.chm未找到！");
        }
        #endregion

        private void treeNanigate_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null)
            {
                // A selection made from code arrives with TreeViewAction.Unknown and does not
                // switch panels.
                if (e.Action == TreeViewAction.ByKeyboard || e.Action == TreeViewAction.ByMouse)
                {
                    this.LoadNavigatePanel(e.Node.Text);
                }
            }
        }

        /// <summary>
        /// Stops at the first panel, in Controls order, whose ValidateData fails and raises it so
        /// the user sees what to correct.
        /// </summary>
        public override bool ValidateConfig()
        {
            foreach (UserControl item in pnlContent.Controls)
            {
                IDataProvide provide = item as IDataProvide;
                if (provide != null)
                {
                    if (!provide.ValidateData())
                    {
                        item.BringToFront();
                        return false;
                    }
                }
            }
            return true;
        }

        public override bool LoadConfig()
        {
            // The base form's copy takes precedence; the project is read only when this returns
            // null.
            Dictionary<string, object> datas = base.LoadConfigFrom(THISKEY);

            if (datas == null)
            {
                string jsondata = string.Empty;
                var schema = GetThisSchema();
                Entity entity = wrapper.Doc.ProjectInformation.GetEntity(schema);
                Field field = schema.GetField("InitSetupParams");
                // For a project never saved through this dialog the entity is not valid, so
                // jsondata stays empty and the panels keep their defaults.
                if (field != null && entity.IsValid())
                {
                    jsondata = entity.Get<string>(field);
                }

                if (string.IsNullOrEmpty(jsondata)) return true;
                // Only the dictionaries, strings and string arrays that SaveConfig writes are bound.
                using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(jsondata)))
                {
                    datas = new BinaryFormatter { Binder = new StoredSetupBinder() }.Deserialize(stream) as Dictionary<string, object>;
                }
                if (datas == null) return true;
            }
            foreach (UserControl item in pnlContent.Controls)
            {
                IDataProvide provide = item as IDataProvide;
                if (provide != null)
                {
                    string nname = provide.ConfigName;
                    // A panel whose ConfigName has no entry in the stored data keeps its own
                    // defaults.
                    object value;
                    if (!datas.TryGetValue(nname, out value)) continue;
                    // A stored entry that is not a dictionary reaches LoadData as null.
                    Dictionary<string, object> data = value as Dictionary<string, object>;
                    provide.LoadData(data);
                }
            }
            return true;
        }

        /// <summary>
        /// Lookup returns the schema if it is already registered in the session; otherwise one is
        /// built with public access and one string field. Load and save share this method, so the
        /// GUID and field name must stay unchanged for earlier data to be found.
        /// </summary>
        private  Autodesk.Revit.DB.ExtensibleStorage.Schema GetThisSchema()
        {
            Guid schemaGuid = new Guid("5BC74B22-4893-4E04-BECF-C3A954F1346F");
            var sc = Autodesk.Revit.DB.ExtensibleStorage.Schema.Lookup(schemaGuid);
            if (sc != null) return sc;
            Autodesk.Revit.DB.ExtensibleStorage.SchemaBuilder stb = new Autodesk.Revit.DB.ExtensibleStorage.SchemaBuilder(schemaGuid);
            stb.SetReadAccessLevel(Autodesk.Revit.DB.ExtensibleStorage.AccessLevel.Public);
            stb.SetWriteAccessLevel(Autodesk.Revit.DB.ExtensibleStorage.AccessLevel.Public);

            stb.SetSchemaName("ZENTANORInitSetupSchema");
            stb.SetDocumentation("");
            stb.AddSimpleField("InitSetupParams", typeof(string));
            sc = stb.Finish();
            return sc;
        }

        public override bool SaveConfig()
        {
            // Read before validation; on success the project copy is always written, the system
            // copy only when this is true.
            bool saveToSys = chkSaveToSystem.Checked;
            if (!this.ValidateConfig()) return false;

            Dictionary<string, object> datas = new Dictionary<string, object>();
            foreach (UserControl item in pnlContent.Controls)
            {
                IDataProvide provide = item as IDataProvide;
                if (provide != null)
                {
                    string nname = provide.ConfigName;
                    Dictionary<string, object> data = new Dictionary<string, object>();
                    // Any panel refusing its data ends the save before anything is written;
                    // duplicate ConfigName values make Add throw ArgumentException.
                    if (provide.SaveData(data))
                    {
                        datas.Add(nname, data);
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            string strSerializeObj = SerializerHelper.SerializeObject(datas);
            var schema = GetThisSchema();
            Entity entity = new Entity(schema);
            Field field = schema.GetField("InitSetupParams");
            entity.Set<string>(field, strSerializeObj);

            // Setting an entity changes the document, which Revit allows only inside an open
            // transaction.
            Autodesk.Revit.DB.Transaction ts = new Autodesk.Revit.DB.Transaction(wrapper.Doc, "InitSetup");
            try
            {
                ts.Start();
                wrapper.Doc.ProjectInformation.SetEntity(entity);
                ts.Commit();
            }
            catch (Exception ex)
            {
                // A failing rollback is swallowed so that the write's exception is the one
                // rethrown.
                try
                {
                    ts.RollBack();
                }
                catch { }
                throw ex;
            }

            // Reached only after the project write has committed.
            if (saveToSys)
            {
                base.SaveConfigTo(THISKEY, datas);
            }

            return true;
        }

        public class InitConfigInfo
        {
        }

        /// <summary>
        /// Binds only the types of the settings stored in a project; any other type is refused.
        /// </summary>
        private class StoredSetupBinder : SerializationBinder
        {
            /// <summary>
            /// Resolves the named type and admits only the dictionary, its key/value pairs, its
            /// default string comparer, strings and string arrays; a name that does not resolve
            /// gives null and is refused too.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type != typeof(Dictionary<string, object>) && type != typeof(KeyValuePair<string, object>) && type != EqualityComparer<string>.Default.GetType()
                    && type != typeof(string) && type != typeof(string[]))
                    throw new SerializationException("项目中的设置含有不应保存的类型：" + typeName);
                return type;
            }
        }
    }
}
