/*
 * A dialog that uploads Revit family (.rfa) files into a chosen class of a family database. The
 * target class comes from the constructor or the class picker and is shown through LoadClassInfo.
 * The path box holds either a folder (Tag null) or a set of picked files (Tag holds their full
 * paths). In folder mode btnRun_Click first has UploadClassies mirror the directory tree as new
 * classes inside one transaction. It then passes the class-to-files map to UploadFamilysHelper,
 * which saves each file and polls the IsCanceled flag that the run button sets while acting as a
 * cancel button.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;

using ZENTANOR.FamilyDB.Componets;

namespace ZENTANOR.FamilyDB.UIs
{
    public class UploadFamilys : BaseForm
    {
        /// <summary>
        /// Target class for the upload; replaced whenever LoadClassInfo receives a non-null class.
        /// </summary>
        private DbClassData dbClass = null;
        /// <summary>
        /// Reads ManageObjects.SqlDataBase on every access rather than keeping its own reference.
        /// </summary>
        private SqlDataBase objSqlDataBase { get { return ManageObjects.SqlDataBase; } }
        public UploadFamilys(DbClassData dbClass)
        {
            this.dbClass = dbClass;
            InitializeComponent(); 
        }

        /// <summary>
        /// 选择更新族库目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            FolderBrowserDialogEx fbd = new FolderBrowserDialogEx();
            fbd.Description = "浏览族文件，目录结构将自动处理为类别";
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                this.txtFamilyDbPath.Text = fbd.SelectedPath;
                // A null Tag is what tells btnRun_Click to treat the text as a directory path.
                this.txtFamilyDbPath.Tag = null;
                //添加工具栏提示.
                ToolTip toolTip1 = new ToolTip();
                toolTip1.SetToolTip(this.txtFamilyDbPath, this.txtFamilyDbPath.Text);
            }
        }

        /// <summary>
        /// 选择文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "(Revit族文件) *.rfa|*.rfa";
            openFileDialog.Multiselect = true;//设置复选
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                StringBuilder sbFileNames = new StringBuilder();
                int findex = 0;
                foreach (string file in openFileDialog.FileNames)
                {
                    // Only bare names are shown, e.g. "a.rfa;b.rfa"; the separator goes before
                    // every name except the first.
                    if (findex > 0)
                    {
                        sbFileNames.Append(";");
                    }
                    sbFileNames.Append(Path.GetFileName(file));
                    findex++;
                }



                // The upload uses the full paths stored in Tag below, not this display text.
                this.txtFamilyDbPath.Text = sbFileNames.ToString();
                //保存文件全路径名.
                this.txtFamilyDbPath.Tag = openFileDialog.FileNames;

                //添加工具栏提示.
                ToolTip toolTip1 = new ToolTip();
                toolTip1.SetToolTip(this.txtFamilyDbPath, this.txtFamilyDbPath.Text);
            }
        }

        /// <summary>
        /// 上传族文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRun_Click(object sender, EventArgs e)
        {
            // While a run is active the button reads 取消, so a second click only raises IsCanceled;
            // the click can be handled mid-run because the upload loop calls Application.DoEvents.
            if (this.btnRun.Text == "取消")
            {
                this.IsCanceled = true;
                return;
            }

            
            if (this.dbClass == null)
            {
                MessageShowBase.Infomation("请选择所在的类别！");
                return;
            }

            string strFamilyDbPath = this.txtFamilyDbPath.Text.Trim();

            if (strFamilyDbPath.Length <= 0)
            {
                MessageShowBase.Infomation("文件或目录必须选择！");
                return;
            }

            // Working folder for temporary files, created if missing and handed to the save
            // routine.
            string strWorkPath = PubMethod.Combine(LoginUserInfo.WorkPath, "Temps");
            if (!Directory.Exists(strWorkPath))
            {
                Directory.CreateDirectory(strWorkPath);
            }
            XDataTypes xdataType = this.dbClass.XDataType;

            //获取族文件存储路径.
            DbServerData server = objSqlDataBase.GetFamilySavePath(xdataType);
            // Without a configured storage path for this library type nothing is uploaded.
            if (server == null)
            {
                MessageShowBase.Infomation(string.Format("服务器对于{0}库未设置存储路径，请和系统管理员联系！", xdataType.ToString()));
                return;
            }


            // Clears any cancel left over from an earlier run.
            this.IsCanceled = false;
            progressMain.Minimum = 0;
            progressMain.Value = 0;
            try
            {
        
                this.btnRun.Text = "取消";
                this.txtMessage.Text = "正在处理，请稍候......";

                this.btnSelectClass.Enabled = false;
                this.btnSelectDir.Enabled = false;
                this.btnSelectFile.Enabled = false;

                this.Cursor = Cursors.WaitCursor;
                this.lstMessages.Items.Clear();
                
                int findex = 0;
                // Maps each target class to the files to save into it; in folder mode every
                // directory gets an entry, empty ones included.
                Dictionary<DbClassData, FileInfo[]> listClassFiles = new Dictionary<DbClassData, FileInfo[]>();
                
                if (this.txtFamilyDbPath.Tag == null)
                {
                    // Class records for the whole tree are committed together: any exception rolls
                    // them all back and is rethrown to the outer handler, which shows it. Families
                    // are saved afterwards, outside this transaction.
                    objSqlDataBase.BeginTransaction(xdataType);
                    try
                    {
                        this.UploadClassies(xdataType, this.dbClass.Class_ID, this.dbClass.Spec_ID, strFamilyDbPath, ref listClassFiles);
                        objSqlDataBase.CommitTransaction(xdataType); 
                    }
                    catch
                    {
                        objSqlDataBase.RollbackTransaction(xdataType);
                        throw;
                    }

                    int fCountMax = 0;
                    //统计文件数量，存取类型列表.
                    foreach (KeyValuePair<DbClassData, FileInfo[]> keyValue in listClassFiles)
                    {
                        // The progress maximum counts every file, not only .rfa ones, matching the
                        // helper, which advances once per file.
                        fCountMax += keyValue.Value.Length;
                        FileInfo[] files = keyValue.Value;
                        if (files != null && files.Length > 0)
                        {
                            // Folder mode numbers by directory: every file of the first non-empty
                            // directory is listed as 001, the next directory's files as 002.
                            findex++;
                            foreach (FileInfo file in files)
                            {
                                lstMessages.Items.Add(findex.ToString().PadLeft(3, '0') + "：" + file.Name + "  (目录：" + file.DirectoryName + ")");
                            }
                        }
                    }
                    progressMain.Maximum = fCountMax;

                }
                else
                {
                    string[] fullFileNames = this.txtFamilyDbPath.Tag as string[];
                    List<FileInfo> files = new List<FileInfo>();
                    foreach (string file in fullFileNames)
                    {
                        // File mode numbers each file on its own: 001, 002, and so on.
                        findex++;

                        FileInfo f = new FileInfo(file);
                        files.Add(f);
                        lstMessages.Items.Add(findex.ToString().PadLeft(3,'0') + "：" + f.Name + "  (目录：" + f.DirectoryName + ")");
                    }

                    progressMain.Maximum = fullFileNames.Length;
                    // All picked files go into the selected class itself; no subclasses are
                    // created.
                    listClassFiles.Add(this.dbClass, files.ToArray());
                }
                 
                // Lets the list and progress bar repaint before the long upload loop starts.
                Application.DoEvents();

                //调用方法.
                int nUploaded = UploadFamilysHelper(xdataType, listClassFiles, strWorkPath, server);
                // A negative count means a save failed; that or a cancel skips the success
                // message, while finally still restores the controls.
                if (nUploaded < 0 || this.IsCanceled)
                {
                    return;
                }
            }
            catch(Exception ex)
            {
                MessageShowBase.Error(ex.Message);
                return; 
            }
            finally
            {
                // Runs on every exit, including the early returns above, so the form always leaves
                // the running state.
                progressMain.Value = progressMain.Maximum;
              
                this.btnRun.Enabled = true;
                this.btnRun.Text = "开始上传";

                this.txtMessage.Text = "就绪";
                
                this.btnSelectClass.Enabled = true;
                this.btnSelectDir.Enabled = true;
                this.btnSelectFile.Enabled = true;

                this.Cursor = Cursors.Default;
            }

            
            // Reached only when the upload ended without cancel, failed save or exception.
            MessageShowBase.Infomation("族文件已经上传成功！");
            this.DialogResult = DialogResult.OK;
            this.Close();
        }


        /// <summary>
        /// Depth-first: the directory itself becomes a new class under strSuperID, its direct files
        /// are recorded for that class, then each subdirectory recurses with the new class as
        /// parent. Example: picking Doors with a subfolder Wood creates class Doors under the
        /// selected class and Wood under Doors.
        /// </summary>
        private void UploadClassies(XDataTypes xdataType,string strSuperID, string strSpecID, string strFamilyDbPath, ref Dictionary<DbClassData, FileInfo[]> listClassFiles)
        {
            // Once cancelled, no further directories are added.
            if (IsCanceled)
            {
                return;
            }

            DirectoryInfo objDirectory = new DirectoryInfo(strFamilyDbPath);

            //显示当前目录.
            this.txtMessage.Text = "目录：" + objDirectory.Name;

            string pSuperClassName = objDirectory.Name;

            FileInfo[] files = objDirectory.GetFiles();
            DirectoryInfo[] ds = objDirectory.GetDirectories();


            DbClassData pClassSuper = new DbClassData();
            // Starts empty; the recursion below reads pClassSuper.Class_ID after SaveClassData
            // returns and passes it on as the children's SuperID.
            pClassSuper.Class_ID = string.Empty;
            pClassSuper.ClassName = pSuperClassName;
            pClassSuper.SuperID = strSuperID;
            pClassSuper.DataOrder = 0;
            pClassSuper.IsDefault = false;
            pClassSuper.IsShow = true;
            pClassSuper.Spec_ID = strSpecID;
            pClassSuper.OperUsrID = LoginUserInfo.LoginUserID;
            pClassSuper.OperDate = DateTime.Now.ToString();

            //保存父类别.
            objSqlDataBase.SaveClassData(xdataType, pClassSuper);
            // Each new class object is a distinct key, so two directories with the same name never
            // collide here.
            listClassFiles.Add(pClassSuper, files);

            //枚举子目录.
            foreach (DirectoryInfo d in ds)
            {
                UploadClassies(xdataType, pClassSuper.Class_ID, strSpecID, d.FullName, ref listClassFiles);
            }
        }

        //私有方法,遍历和保存族文件.
        private int UploadFamilysHelper(XDataTypes xdataType, 
            Dictionary<DbClassData, FileInfo[]> listClassFiles,
            string strWorkPath, DbServerData server)
        {
            // findex counts every file across all classes and is the return value; it lines up
            // with lstMessages rows because both walk the map in the same order and list every
            // file.
            int findex = 0;

            // One extra step before the loop; Math.Min keeps Value from exceeding Maximum, which
            // ProgressBar would reject.
            this.progressMain.Value = Math.Min(this.progressMain.Maximum, this.progressMain.Value + 1);

            foreach (KeyValuePair<DbClassData, FileInfo[]> keyValue in listClassFiles)
            {
                DbClassData dbClass = keyValue.Key;
                FileInfo[] objFileList = keyValue.Value;
                // Position of the next file within its class, passed to the save; skipped
                // duplicates do not advance it.
                int fIndex = 0;

                foreach (FileInfo file in objFileList)
                {
                    findex++;
                   
                    //先要把已经关掉的族文件去掉.
                    if (findex % 10 == 0)
                    {
                        // Every tenth file (10, 20, ...) pumps UI messages, which is when a cancel
                        // click gets handled, and forces a garbage collection.
                        Application.DoEvents();
                        GC.Collect();
                    }

                    if (findex - 1 < this.lstMessages.Items.Count)
                    {
                        this.lstMessages.SelectedIndex = findex - 1;
                    }

                  
                    this.txtMessage.Text = "文件：" + file.FullName;

                    this.progressMain.Value = Math.Min(this.progressMain.Maximum, this.progressMain.Value + 1);

                    // Non-.rfa files still move the progress bar but are otherwise ignored; the
                    // test ignores case.
                    if (file.FullName.ToLower().EndsWith(".rfa"))
                    {
                        if (IsCanceled)
                        {
                            // Returns the positive count so far; the caller notices the cancel
                            // through IsCanceled itself.
                            return findex;
                        }

                        string fName = null;
                        if (file.Extension != null && file.Extension.Length > 0)
                        {
                            // Strips only the last extension: "Door.v2.rfa" gives "Door.v2".
                            fName = file.Name.Substring(0, file.Name.LastIndexOf("."));
                        }
                        else
                        {
                            fName = file.Name;
                        }
                        
                        // A family name already in the library is skipped after an informational
                        // message, shown once per such file.
                        bool isExists = objSqlDataBase.CheckFamilyNameExists2(xdataType, fName);
                        if (isExists)
                        {
                            MessageShowBase.Infomation("族 " + file.Name + " 已经存在，将自动跳过！");
                            continue;
                        }

                        //保存族文件.
                        bool bSave = FamilyInfoReader.SaveFamilyInfosFile(xdataType, objSqlDataBase,
                           ManageObjects.GetDataService(xdataType),
                           server,
                           strWorkPath, 
                           dbClass.Class_ID,
                           file.FullName,
                            fIndex,
                           null);
                        fIndex++;
                        // A failed save stops the whole run with -1; families saved before it stay
                        // saved.
                        if (!bSave)
                        {
                            return -1;
                        }
                    }
                }//for.
            }//for.

            return findex;
        }


        /// <summary>
        /// 放弃上传。
        /// </summary>
        private bool IsCanceled = false;

        /// <summary>
        /// The class shown in txtParentClass, or null before one has been loaded.
        /// </summary>
        public DbClassData SelectClassData 
        {
            get
            {
                if (this.txtParentClass.Tag == null)
                {
                    return null;
                }
                else
                {
                    return this.txtParentClass.Tag as DbClassData;
                }
            }
        }

        private void btnSelectClass_Click(object sender, EventArgs e)
        {
            ClassSelect dlg = new ClassSelect();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // A cancelled picker leaves the current class unchanged.
                this.LoadClassInfo(dlg.SelectClass);
            }
        }

        private void ZENTANORFamilyInit_Load(object sender, EventArgs e)
        {
            // Shows the class passed to the constructor; a null one leaves the box empty.
            this.LoadClassInfo(this.dbClass);
        }


        private void LoadClassInfo(DbClassData dbClass)
        {
            // A null class is ignored, so the previous target stays.
            if (dbClass != null)
            {
                this.dbClass = dbClass;
                // The displayed text is the class path from the database, not just the class name.
                string name = objSqlDataBase.GetClassPath(dbClass.XDataType, dbClass.Class_ID);
                this.txtParentClass.Text = name;
                this.txtParentClass.Tag = dbClass;
                //添加工具栏提示.
                ToolTip toolTip1 = new ToolTip();
                toolTip1.SetToolTip(this.txtParentClass, this.txtParentClass.Text);


                // Only Public classes gate the folder and file buttons by the class's permissions;
                // for other types the buttons keep their current state.
                if (dbClass.XDataType == XDataTypes.Public)
                {
                    DbClassActionInfo objDbClassInfo = new DbClassActionInfo(dbClass);

                    this.btnSelectDir.Enabled = objDbClassInfo.AllowAddSubClass;
                    this.btnSelectDir.Enabled = objDbClassInfo.IsSpecialityNode;
                    this.btnSelectFile.Enabled = objDbClassInfo.AllowAddFamily;
                }
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls and wires every handler: both browse buttons, the class picker,
        /// the run button and the form's Load event.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtFamilyDbPath = new System.Windows.Forms.TextBox();
            this.btnSelectDir = new System.Windows.Forms.Button();
            this.progressMain = new System.Windows.Forms.ProgressBar();
            this.btnRun = new System.Windows.Forms.Button();
            this.btnSelectClass = new System.Windows.Forms.Button();
            this.txtParentClass = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSelectFile = new System.Windows.Forms.Button();
            this.lstMessages = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "文件目录：";
            // 
            // txtFamilyDbPath
            // 
            this.txtFamilyDbPath.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtFamilyDbPath.Location = new System.Drawing.Point(80, 33);
            this.txtFamilyDbPath.Name = "txtFamilyDbPath";
            this.txtFamilyDbPath.Size = new System.Drawing.Size(358, 21);
            this.txtFamilyDbPath.TabIndex = 1;
            // 
            // btnSelectDir
            // 
            this.btnSelectDir.Location = new System.Drawing.Point(450, 33);
            this.btnSelectDir.Name = "btnSelectDir";
            this.btnSelectDir.Size = new System.Drawing.Size(94, 23);
            this.btnSelectDir.TabIndex = 2;
            this.btnSelectDir.Text = "浏览文件夹";
            this.btnSelectDir.UseVisualStyleBackColor = true;
            this.btnSelectDir.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // progressMain
            // 
            this.progressMain.Location = new System.Drawing.Point(5, 61);
            this.progressMain.Name = "progressMain";
            this.progressMain.Size = new System.Drawing.Size(640, 23);
            this.progressMain.TabIndex = 3;
            // 
            // btnRun
            // 
            this.btnRun.Location = new System.Drawing.Point(273, 316);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(88, 23);
            this.btnRun.TabIndex = 5;
            this.btnRun.Text = "开始上传";
            this.btnRun.UseVisualStyleBackColor = true;
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // btnSelectClass
            // 
            this.btnSelectClass.Location = new System.Drawing.Point(450, 5);
            this.btnSelectClass.Name = "btnSelectClass";
            this.btnSelectClass.Size = new System.Drawing.Size(94, 23);
            this.btnSelectClass.TabIndex = 8;
            this.btnSelectClass.Text = "浏览";
            this.btnSelectClass.UseVisualStyleBackColor = true;
            this.btnSelectClass.Click += new System.EventHandler(this.btnSelectClass_Click);
            // 
            // txtParentClass
            // 
            this.txtParentClass.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtParentClass.Location = new System.Drawing.Point(81, 6);
            this.txtParentClass.Name = "txtParentClass";
            this.txtParentClass.ReadOnly = true;
            this.txtParentClass.Size = new System.Drawing.Size(358, 21);
            this.txtParentClass.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "所在类别：";
            // 
            // btnSelectFile
            // 
            this.btnSelectFile.Location = new System.Drawing.Point(554, 33);
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.Size = new System.Drawing.Size(88, 23);
            this.btnSelectFile.TabIndex = 9;
            this.btnSelectFile.Text = "浏览文件";
            this.btnSelectFile.UseVisualStyleBackColor = true;
            this.btnSelectFile.Click += new System.EventHandler(this.btnSelectFile_Click);
            // 
            // lstMessages
            // 
            this.lstMessages.FormattingEnabled = true;
            this.lstMessages.ItemHeight = 12;
            this.lstMessages.Location = new System.Drawing.Point(5, 92);
            this.lstMessages.Name = "lstMessages";
            this.lstMessages.Size = new System.Drawing.Size(640, 184);
            this.lstMessages.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 290);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 10;
            this.label3.Text = "当前状态：";
            // 
            // txtMessage
            // 
            this.txtMessage.AutoSize = true;
            this.txtMessage.Location = new System.Drawing.Point(81, 290);
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new System.Drawing.Size(29, 12);
            this.txtMessage.TabIndex = 11;
            this.txtMessage.Text = "就绪";
            // 
            // UploadFamilys
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(655, 347);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnSelectFile);
            this.Controls.Add(this.btnSelectClass);
            this.Controls.Add(this.txtParentClass);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.lstMessages);
            this.Controls.Add(this.progressMain);
            this.Controls.Add(this.btnSelectDir);
            this.Controls.Add(this.txtFamilyDbPath);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UploadFamilys";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "族文件或文件夹入库";
            this.Load += new System.EventHandler(this.ZENTANORFamilyInit_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtFamilyDbPath;
        private System.Windows.Forms.Button btnSelectDir;
        private System.Windows.Forms.ProgressBar progressMain;
        private System.Windows.Forms.Button btnRun;
        private System.Windows.Forms.Button btnSelectClass;
        private System.Windows.Forms.TextBox txtParentClass;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnSelectFile;
        private System.Windows.Forms.ListBox lstMessages;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Status line that the run updates with the current directory or file.
        /// </summary>
        private System.Windows.Forms.Label txtMessage;
    }
}
