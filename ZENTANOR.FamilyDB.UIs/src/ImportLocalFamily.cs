/*
 * Copies a local family library into the server database and the server's file store, run from a
 * dialog. Clicking OK picks a server save path, opens a transaction on the shared SqlDataBase and
 * calls Upload. Upload walks the local class tree depth first and inserts each class, its
 * families, their files, parameter definitions, types and type parameter values. Classes,
 * families, definitions and types get new keys, and child records are repointed to them. Progress
 * lines go to the message list through AddMessage. Any exception rolls back the database inserts
 * and is shown to the user.
 */
namespace ZENTANOR.FamilyDB.UIs
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using ZENTANOR.DataAccess;
    using ZENTANOR.DotNetDll;
    using ZENTANOR.DotNetDll.DataService;
    using ZENTANOR.FamilyDB.Componets;
    using ZENTANOR.RevitBaseDll.Componets;

    public class ImportLocalFamily : Form
    {
        private IContainer components;
        private Button btnOK;
        private Button button1;
        private ListBox lstMessage;
        private GroupBox groupBox1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout. Only btnOK gets a Click handler, and the list box fills the
        /// group box.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new Button();
            this.button1 = new Button();
            this.lstMessage = new ListBox();
            this.groupBox1 = new GroupBox();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.btnOK.Location = new Point(0xc1, 0x135);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(0x55, 0x17);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.button1.Location = new Point(290, 0x135);
            this.button1.Name = "button1";
            this.button1.Size = new Size(0x55, 0x17);
            this.button1.TabIndex = 1;
            this.button1.Text = "取消";
            this.button1.UseVisualStyleBackColor = true;
            this.lstMessage.Dock = DockStyle.Fill;
            this.lstMessage.FormattingEnabled = true;
            this.lstMessage.ItemHeight = 12;
            this.lstMessage.Location = new Point(3, 0x11);
            this.lstMessage.Name = "lstMessage";
            this.lstMessage.Size = new Size(0x220, 0x10c);
            this.lstMessage.TabIndex = 2;
            this.groupBox1.Controls.Add(this.lstMessage);
            this.groupBox1.Location = new Point(13, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(550, 288);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "实时消息列表";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x23f, 0x156);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.button1);
            base.Controls.Add(this.btnOK);
            base.Name = "ImportLocalFamily";
            this.Text = "导入本地库到服务器";
            this.groupBox1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        public ImportLocalFamily()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Selecting the last item keeps the newest message scrolled into view. Because the upload
        /// runs on the UI thread, Application.DoEvents is called at indexes 0, 10, 20 and so on to
        /// let the window repaint during long imports.
        /// </summary>
        private void AddMessage(string s)
        {
            this.lstMessage.Items.Add(s);
            this.lstMessage.SelectedIndex = this.lstMessage.Items.Count - 1;
            if ((this.lstMessage.SelectedIndex % 10) == 0)
            {
                Application.DoEvents();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SQLiteStandDataBase dataBase = new SQLiteStandDataBase();
            SqlDataBase sqlDataBase = ManageObjects.SqlDataBase;
            // The button stays disabled while the import runs. This matters because AddMessage
            // pumps messages with DoEvents, and a second click could otherwise start a nested
            // import.
            this.btnOK.Enabled = false;
            DbServerData serverUsed = null;
            // Uses the first save-path row whose XType is "2". Later matching rows are ignored.
            foreach (DataRow row in ((SqlServerConfigBus) sqlDataBase.dataBus).GetFamilySavePaths().Rows)
            {
                DbServerData server = ((SqlServerConfigBus) sqlDataBase.dataBus).CreateServerInfoData2(row);
                if (server.XType == "2")
                {
                    serverUsed = server;
                    break;
                }
            }
            if (serverUsed == null)
            {
                MessageShowBase.Infomation("未找到可用的服务器保存路径");
                this.btnOK.Enabled = true;
                return;
            }
            RemoteDataService dataService = new RemoteDataService(serverUsed.IP, true);
            // A single transaction covers every insert made by the whole recursive Upload, so a
            // failure at any depth undoes all of them.
            sqlDataBase.DataAccess.BeginTransaction();
            try
            {
                // Empty IDs and a null level start the walk at the classes that GetChildClasies
                // returns for "". A null level marks them as top-level for LevelID.
                this.Upload("", "", null, dataBase, sqlDataBase, dataService, serverUsed);
                sqlDataBase.DataAccess.CommitTransaction();
            }
            catch (Exception ex)
            {
                sqlDataBase.DataAccess.RollbackTransaction();
                MessageShowBase.Error(ex.Message);
            }
            this.btnOK.Enabled = true;
        }

        /// <summary>
        /// strSuperID is the local parent ID used for reading, and strSuperID_New is the server key
        /// that children get as SuperID. strLevelID is the parent's new LevelID path, or null at
        /// the root.
        /// </summary>
        private void Upload(string strSuperID, string strSuperID_New, string strLevelID, SQLiteStandDataBase dataBase, SqlDataBase sqlDataBase, RemoteDataService dataService, DbServerData serverUsed)
        {
            List<DbClassData> childClasies = dataBase.GetChildClasies(strSuperID);
            foreach (DbClassData data in childClasies)
            {
                string classID = data.Class_ID;
                // The old local ID is kept in classID to read this class's families and children,
                // while the record itself gets the new key.
                string newKey = sqlDataBase.dataBus.GetNewKey();
                data.Class_ID = newKey;
                data.SuperID = strSuperID_New;
                // LevelID chains new keys from the root. For example, a root class keyed K1 gets
                // "K1", and its child keyed K2 gets "K1\K2".
                if (strLevelID == null)
                {
                    data.LevelID = data.Class_ID;
                }
                else
                {
                    data.LevelID = strLevelID + @"\" + data.Class_ID;
                }
                sqlDataBase.AddClassData(XDataTypes.Local, data);
                this.AddMessage(data.ClassName);
                // Families are read with the old class ID, since only the local database knows it.
                List<DbFamilyData> familys = dataBase.GetFamilys(classID);
                foreach (DbFamilyData family in familys)
                {
                    string family_ID = family.Family_ID;
                    string key = sqlDataBase.dataBus.GetNewKey();
                    family.Family_ID = key;
                    family.Class_ID = newKey;
                    sqlDataBase.AddFamilyData(XDataTypes.Local, family);
                    this.AddMessage(family.FamilyName);
                    List<DbFamilyFileData> familyFiles = dataBase.GetFamilyFiles(family_ID);
                    foreach (DbFamilyFileData familyFile in familyFiles)
                    {
                        familyFile.Family_ID = key;
                        familyFile.Server_ID = serverUsed.Server_ID;
                        // The stored file name is a new GUID plus the original extension, so
                        // uploads cannot collide with existing server files.
                        string newAlias = PubMethod.CreateGuidKey() + Path.GetExtension(familyFile.Alias);
                        dataService.UploadFileHelper(familyFile.FullAlias, Path.Combine(serverUsed.SavePath, newAlias), false);
                        if (!string.IsNullOrEmpty(familyFile.Picture2d))
                        {
                            // Picture names build on the new alias. With Alias ending ".rfa" and
                            // Picture2d ending ".png", the stored name is the GUID followed by
                            // ".rfa.png".
                            string path = newAlias + Path.GetExtension(familyFile.Picture2d);
                            dataService.UploadFileHelper(familyFile.FullPicture2d, Path.Combine(serverUsed.SavePath, path), false);
                            familyFile.Picture2d = path;
                        }
                        if (!string.IsNullOrEmpty(familyFile.Picture3d))
                        {
                            string picture3dPath = newAlias + Path.GetExtension(familyFile.Picture3d);
                            dataService.UploadFileHelper(familyFile.FullPicture3d, Path.Combine(serverUsed.SavePath, picture3dPath), false);
                            familyFile.Picture3d = picture3dPath;
                        }
                        if (!string.IsNullOrEmpty(familyFile.PictureSm))
                        {
                            string pictureSmPath = newAlias + Path.GetExtension(familyFile.PictureSm);
                            dataService.UploadFileHelper(familyFile.FullPictureSm, Path.Combine(serverUsed.SavePath, pictureSmPath), false);
                            familyFile.PictureSm = pictureSmPath;
                        }
                        // Alias and SavePath are replaced only after all uploads for this file,
                        // which read the Full… source paths first.
                        familyFile.Alias = newAlias;
                        familyFile.SavePath = serverUsed.SavePath;
                        sqlDataBase.AddFamilyFileData(XDataTypes.Local, familyFile);
                        this.AddMessage(familyFile.FileName);
                    }
                    List<DbFamilyParamDefData> familyParamDefs = dataBase.GetFamilyParamDefs(family_ID);
                    // The defs are fetched a second time on purpose. familyParamDefs gets new IDs
                    // in the loop below, while oldParamDefs keeps the old local IDs so that type values
                    // can still be matched.
                    List<DbFamilyParamDefData> oldParamDefs = dataBase.GetFamilyParamDefs(family_ID);
                    foreach (DbFamilyParamDefData paramDef in familyParamDefs)
                    {
                        // Each definition gets a new key before insertion, and familyParamDefs
                        // keeps these changed objects for the value mapping below.
                        paramDef.ParamDef_ID = sqlDataBase.dataBus.GetNewKey();
                        paramDef.Family_ID = key;
                        sqlDataBase.AddFamilyParamDefData(XDataTypes.Local, paramDef);
                        this.AddMessage(paramDef.DefName);
                    }
                    List<DbFamilyTypeData> familyTypies = dataBase.GetFamilyTypies(family_ID);
                    foreach (DbFamilyTypeData familyType in familyTypies)
                    {
                        string familyType_ID_Old = familyType.FamilyType_ID;
                        string newTypeKey = sqlDataBase.dataBus.GetNewKey();
                        familyType.FamilyType_ID = newTypeKey;
                        familyType.Family_ID = key;
                        sqlDataBase.AddFamilyTypeData(XDataTypes.Local, familyType);
                        this.AddMessage(familyType.FamilyTypeName);
                        // Values are read with the old type ID captured before the key was
                        // replaced.
                        List<DbFamilyTypeParamVData> dbFTypeParamValues = dataBase.GetDbFTypeParamValues(familyType_ID_Old);
                        foreach (DbFamilyTypeParamVData paramValue in dbFTypeParamValues)
                        {
                            // The value's ParamDef_ID is the old local ID. It is resolved through
                            // oldParamDefs, and then mapped to the new def by DefName.
                            DbFamilyParamDefData dbFamilyParamDef_Old = oldParamDefs.Find(p => (p.ParamDef_ID == paramValue.ParamDef_ID));
                            // Find returns the first definition with that DefName. If no old or
                            // new definition matches, the null causes an exception, which rolls
                            // back the transaction in btnOK_Click.
                            DbFamilyParamDefData newParamDef = familyParamDefs.Find(p => (p.DefName == dbFamilyParamDef_Old.DefName));
                            paramValue.ParamDef_ID = newParamDef.ParamDef_ID;
                            paramValue.FamilyType_ID = newTypeKey;
                            sqlDataBase.AddFamilyTypeParamValueData(XDataTypes.Local, paramValue);
                            this.AddMessage(newParamDef.DefName + " Value");
                        }
                    }
                }
                // Recurses after the class's families are done. The old ID selects local children,
                // and the new key and LevelID become their parent values.
                this.Upload(classID, newKey, data.LevelID, dataBase, sqlDataBase, dataService, serverUsed);
            }
        }
    }
}
