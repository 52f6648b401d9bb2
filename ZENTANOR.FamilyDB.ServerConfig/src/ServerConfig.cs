/*
 * Lets an administrator point the family library server at a SQL Server database, create that
 * database from an embedded script, manage the folders where library files are stored, and watch
 * related Windows services, all from one form that lives in the system tray. On load the form
 * fills itself from three sources: the server list cached in the config file, the saved connection
 * string, and the storage paths read from the database that string points to. Server discovery
 * runs on a BackgroundWorker and comes back to the UI thread through RunWorkerCompleted. Listing,
 * saving, testing and creating databases run synchronously on the UI thread, bracketed by
 * EnableCommands(false) and EnableCommands(true). The allowLoadRelationDbs flag, the wait cursor
 * and the tray icon's Tag are shared state that several handlers read to decide whether to act,
 * and the tray exit item is the only path in the form that lets a close go through.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using ZENTANOR.DataAccess;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Configration;
using ZENTANOR.DotNetDll.Logger;
using ZENTANOR.DotNetDll.WinForms;

using ZENTANOR.FamilyDB.ServerConfig.Business;
using ZENTANOR.FamilyDB.ServerConfig.DataEntity;
using ZENTANOR.FamilyDB.ServerConfig.Wins;

namespace ZENTANOR.FamilyDB.ServerConfig
{
    /// <summary>
    /// 服务器配置类
    /// </summary>
    public partial class ServerConfig : BaseForm
    {
        /// <summary>
        /// The registry path, under LocalMachine, where btnSave_Click writes the saved connection
        /// string. Writing there normally requires administrator rights.
        /// </summary>
        public const string RegistryConnectStringKey = @"SOFTWARE\BribeNix-Server\ZENTANORRevitServer\ConnectString";
        /// <summary>
        /// Format arguments in order: server, database, login name, password. None of the values
        /// are escaped, so a semicolon in any of them changes the meaning of the resulting string.
        /// </summary>
        private const string FomartConnectString = "Server={0};DataBase={1};Uid={2};Pwd={3}";

        /// <summary>
        /// Backing field for the Worker property. It stays null until the first refresh and is
        /// never replaced afterwards, so the DoWork and RunWorkerCompleted handlers are attached to
        /// it exactly once.
        /// </summary>
        private BackgroundWorker worker;

        /// <summary>
        /// Only builds the controls and sets the tray icon. All loading of data, config and
        /// services waits for the Load event, so constructing the form touches neither the database
        /// nor the config file.
        /// </summary>
        public ServerConfig()
        {
            // Designer-generated setup runs here, so the tray icon assignment below has to come
            // after it.
            InitializeComponent();
            // The tray icon reuses the form's icon so the two always match.
            this.notifyIcon1.Icon = this.Icon;
        }

        #region 读取数据库
        /// <summary>
        /// Created on first use and then reused. RunWorkerAsync throws if the worker is still busy,
        /// which is why btnRefrensh_Click disables the buttons before starting it.
        /// </summary>
        private BackgroundWorker Worker
        {
            // Only btnRefrensh_Click reads this property, and it does so on the UI thread, so the
            // lazy creation below runs at most once.
            get
            {
                // The handlers are wired inside this null check so that repeated refreshes reuse
                // the same worker without subscribing the handlers a second time, which would make
                // each refresh load the list twice.
                if (worker == null)
                {
                    // A plain BackgroundWorker with no progress reporting and no cancellation
                    // support; once started, the enumeration always runs to its end.
                    worker = new BackgroundWorker();
                    // DoWork is raised on a thread-pool thread, which is why worker_DoWork leaves
                    // every control alone and hands its table back through e.Result.
                    worker.DoWork += new DoWorkEventHandler(worker_DoWork);
                    // The worker is started from a UI event, so RunWorkerCompleted is raised back
                    // on the UI thread, and worker_RunWorkerCompleted can fill the combo box
                    // directly.
                    worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                }
                // The same instance is returned on every read after the first.
                return worker;
            }
        }

        #region Click
        /// <summary>
        /// Starts a network-wide search for SQL Server instances. The buttons and cursor are
        /// restored only in worker_RunWorkerCompleted, not in this handler.
        /// </summary>
        private void btnRefrensh_Click(object sender, EventArgs e)
        {
            // Besides the buttons, this sets the wait cursor, and the delete-path menu refuses to
            // act while that cursor is showing.
            EnableCommands(false);
            // Returns at once; the form keeps responding while worker_DoWork runs in the
            // background.
            Worker.RunWorkerAsync();
        }
        #endregion
        /// <summary>
        /// The busy state is a plain on/off switch with no nesting count. The first
        /// EnableCommands(true) re-enables everything, even when it comes from an inner handler,
        /// such as the server selection raised by LoadDataSources inside worker_RunWorkerCompleted.
        /// </summary>
        private void EnableCommands(bool enable)
        {
            // Refresh, create, save and test are the four commands that start server work. The
            // tree menu and the drop-downs are not covered and stay usable.
            btnRefrensh.Enabled = enable;
            btnCreateDb.Enabled = enable;
            btnSave.Enabled = enable;
            btnConnect.Enabled = enable;
            // The cursor is more than a visual cue: contextMenuSavePaths_ItemClicked compares it
            // with Cursors.WaitCursor to tell whether other work is still running.
            if (!enable) this.Cursor = Cursors.WaitCursor;
            else this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Runs on a background thread, so it must not touch any control. The server enumeration is
        /// slow and network-bound, and its result is cached in the config file so the next start
        /// can show the list without enumerating again.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // SqlDataSourceEnumerator.Instance is a shared singleton. GetDataSources broadcasts on
            // the local network and waits for replies, so instances that do not answer in time, or
            // whose browser service is stopped, are missing from the result.
            SqlDataSourceEnumerator instance = SqlDataSourceEnumerator.Instance;
            // The table has one row per instance found, with ServerName and InstanceName among its
            // columns. An empty table is still cached and passed on, and LoadDataSources then
            // leaves the server list empty.
            DataTable result = instance.GetDataSources();
            // The cache entry is written inside its own using block, so the config file is closed
            // again before the result is handed back to the UI thread.
            using (ConfigFile file = new ConfigFile(ServerConfigrations.ConfigFileName))
            {
                // LoadHistoryDataSources reads back the same "DataSources" key on the next start,
                // so the key name must be changed in both places together.
                file.Add("DataSources", result);
            }
            // e.Result is the only channel back to worker_RunWorkerCompleted. Nothing else from
            // this thread reaches the form.
            e.Result = result;
        }

        /// <summary>
        /// Runs back on the UI thread. If DoWork threw, reading e.Result raises that exception
        /// here, and the buttons stay disabled.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The as cast gives null for anything that is not a DataTable, and in that case the
            // server list is left exactly as it was.
            DataTable dataSources = e.Result as DataTable;
            // A null result skips the reload but still falls through to re-enabling the commands
            // below.
            if (dataSources != null)
            {
                // LoadDataSources clears and refills the server combo and then selects the first
                // entry. That selection triggers a synchronous database lookup for that server
                // before this handler re-enables the commands.
                LoadDataSources(dataSources);
            }
            // The commands come back whether or not any servers were found; a worker that threw
            // never gets this far, because reading e.Result above rethrows.
            EnableCommands(true);
        }
        #endregion

        #region 加载数据库

        /// <summary>
        /// The saved configuration is loaded after the history list, so the saved server name
        /// overwrites the first-item selection that LoadDataSources makes.
        /// </summary>
        private void ServerConfig_Load(object sender, EventArgs e)
        {
            // The cached server list goes in first, and its first-entry selection already starts a
            // database list query for that server.
            LoadHistoryDataSources();
            // Overwrites the server, database, login and password fields with the values of the
            // saved connection string, when there is one.
            LoadSavedConfig();
            // Reads the paths through the saved connection string, not through the fields on
            // screen, so the tree reflects the last saved database even if the user has since
            // typed other values.
            LoadSavePaths();
            // Where the system has no service manager to list (Mono on Linux throws
            // NotImplementedException), the two service pages stay empty.
            try
            {
                // Each loader calls ServiceController.GetServices on its own. If the first one
                // throws NotImplementedException, the second page is not filled either.
                LoadZENTANORServices();
                // Runs only after the first page has been filled without an exception.
                LoadMSSQLServices();
            }
            catch (NotImplementedException) { }
        }

        /// <summary>
        /// Rebuilds the first services page with one ServiceManager control per matching service,
        /// in the order GetServices returns them.
        /// </summary>
        private void LoadZENTANORServices()
        {
            // Clearing first means a second call shows each service once instead of adding a
            // duplicate control.
            flowLayoutPanel1.Controls.Clear();
            // Lists the services installed on the local machine only; no remote machine name is
            // passed.
            ServiceController[] services = ServiceController.GetServices();
            // Every service is scanned on every call; nothing is remembered between calls.
            foreach (ServiceController srv in services)
            {
                // Any service whose name contains the text, with case ignored, is listed. No exact
                // or fixed set of service names is used.
                if (srv.ServiceName != null && srv.ServiceName.IndexOf("ZENTANOR", StringComparison.CurrentCultureIgnoreCase) > -1)
                {
                    // Only the service name is passed on; the ServiceController found here is not
                    // kept by the form.
                    ServiceManager item = new ServiceManager(srv.ServiceName);
                    // FlowLayoutPanel places the controls in the order they are added, so the page
                    // follows the enumeration order.
                    flowLayoutPanel1.Controls.Add(item);
                }
            }
        }

        /// <summary>
        /// Same steps as LoadZENTANORServices, for the second page and with MSSQL as the name text.
        /// </summary>
        private void LoadMSSQLServices()
        {
            // Cleared first for the same reason as the first page, so a reload never doubles the
            // entries.
            flowLayoutPanel2.Controls.Clear();
            // A separate GetServices call, so a service started or installed between the two
            // loaders can appear on one page and not the other.
            ServiceController[] services = ServiceController.GetServices();
            // Each service is tested independently; a name containing both search texts appears on
            // both pages.
            foreach (ServiceController srv in services)
            {
                // Matching by substring picks up every SQL Server instance service and any other
                // service that contains MSSQL in its name.
                if (srv.ServiceName != null && srv.ServiceName.IndexOf("MSSQL", StringComparison.CurrentCultureIgnoreCase) > -1)
                {
                    // As on the first page, only the name is handed to the ServiceManager control.
                    ServiceManager item = new ServiceManager(srv.ServiceName);
                    // Added to the second panel, which is separate from the first.
                    flowLayoutPanel2.Controls.Add(item);
                }
            }
        }

        /// <summary>
        /// 从配置文件中加载以前的数据源列表
        /// </summary>
        private void LoadHistoryDataSources()
        {
            // Opens the same config file that worker_DoWork writes; this method only reads from
            // it.
            using (ConfigFile configFile = new ConfigFile(ServerConfigrations.ConfigFileName))
            {
                // The key check comes first, so a missing cache entry on a first run is not an
                // error and simply leaves the server list empty.
                if (configFile.ContainsKey("DataSources"))
                {
                    // The value is read as a plain object and type-checked below before any use.
                    object objValue = configFile.Items["DataSources"];
                    // A key that exists with a null value is treated the same as a missing key.
                    if (objValue != null)
                    {
                        // A cached value of any type other than DataTable turns into null here and
                        // is ignored without a message.
                        DataTable dataSource = objValue as DataTable;
                        // Only a real DataTable goes on to LoadDataSources.
                        if (dataSource != null)
                        {
                            // The same entry point as a fresh enumeration, so cached and live
                            // lists are displayed identically and both end up selecting the first
                            // server.
                            LoadDataSources(dataSource);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 从数据配置文件中加载读取以前的连接字符串
        /// </summary>
        private void LoadSavedConfig()
        {
            // This is the saved value exposed by ServerConfigrations, not this form's own
            // CurrentConnectString property, which builds a string from the fields on screen.
            string connectString = ServerConfigrations.CurrentConnectString;
            // On a first run nothing is saved and the fields keep their designer defaults. A saved
            // string that is malformed makes the builder below throw, and ServerConfig_Load
            // catches only NotImplementedException.
            if (!string.IsNullOrEmpty(connectString))
            {
                // The saved string uses the keys DataBase, Uid and Pwd; the builder maps these to
                // InitialCatalog, UserID and Password.
                SqlConnectionStringBuilder connectBuilder = new SqlConnectionStringBuilder(connectString);
                // The server text is set after LoadHistoryDataSources has run, so the saved server
                // replaces whichever entry was selected first.
                drpListServer.Text = connectBuilder.DataSource;
                drpListDbs.Text = connectBuilder.InitialCatalog;
                // With the saved login filled in, CurrentMasterConnectString uses it the next time
                // the database list is queried, instead of falling back to sa.
                txtUsrName.Text = connectBuilder.UserID;
                txtPwd.Text = connectBuilder.Password;
            }
        }
        #endregion

        /// <summary>
        /// Sets the image list as a side effect and creates the root node the first time it is
        /// read. Callers can rely on the root always existing.
        /// </summary>
        private TreeNode TreeNodeRootPath
        {
            // Each read looks the root up again by its Name, so the property never holds a stale
            // node of its own.
            get
            {
                // The key is the node's Name, not its visible text. TreeNodeCollection.ContainsKey
                // compares names without regard to case.
                string rootKey = "FamilyRootNodePath";
                TreeNode rootNode = null;
                // The image list is assigned on every read, so any path into the tree sets it
                // before a node with an image index is added.
                tvwSavePaths.ImageList = this.imageList1;
                // Only top-level nodes are searched; the root is the tree's only top-level node in
                // this code.
                if (tvwSavePaths.Nodes.ContainsKey(rootKey))
                {
                    // The existing root is returned with its children intact; callers that want a
                    // fresh list clear them themselves.
                    rootNode = tvwSavePaths.Nodes[rootKey];
                }
                else
                {
                    // The visible text is display only, and lookups go through the Name set on the
                    // next line.
                    rootNode = new TreeNode("族库保存路径");
                    rootNode.Name = rootKey;
                    // Image index 0 is also used for the path nodes in LoadSavePaths. Nodes added
                    // by the add handler set no index and so show the tree's default image.
                    rootNode.ImageIndex = 0;
                    // Added at the top level, which is what the level checks in
                    // contextMenuSavePaths_Opening rely on: the root is level 0 and paths are
                    // level 1.
                    tvwSavePaths.Nodes.Add(rootNode);
                }
                // Never null: either the found node or the newly created one.
                return rootNode;
            }
        }

        /// <summary>
        /// 加载存储路径树
        /// </summary>
        private void LoadSavePaths()
        {
            // Any failure, such as no reachable database, leaves the tree with only the empty root
            // node and shows no message.
            try
            {
                // Reading the property makes sure the root exists before anything can fail.
                TreeNode familyRoot = TreeNodeRootPath;
                // Only the root's children are removed, so calling this method again rebuilds the
                // list instead of appending to it.
                familyRoot.Nodes.Clear();
                // Stays null when no connection string is saved, and the loop below is then
                // skipped.
                ServerDataEntity[] entities = null;
                // The saved string is used rather than the fields on screen; unsaved edits in the
                // form do not change which database is read.
                string connectString = ServerConfigrations.CurrentConnectString;
                if (!string.IsNullOrEmpty(connectString))
                {
                    // The bus is disposed right after the single query, so no connection is held
                    // while the tree is built.
                    using (ServerConfigBus bus = new ServerConfigBus(connectString))
                    {
                        // Both a null and an empty array result in a tree holding only the root.
                        entities = bus.GetFamilySavePathEntities();
                    }
                }
                // Both conditions are checked, so an empty array and a null one are handled the
                // same way.
                if (entities != null && entities.Length > 0)
                {
                    // Nodes are added in the order the bus returns the entities.
                    foreach (ServerDataEntity entity in entities)
                    {
                        // Starts empty, so an unknown type code produces an empty label inside the
                        // brackets.
                        string msgType = string.Empty;
                        // A type code that is not 1, 2 or 4 gets an empty label. Note that the add
                        // handler writes 1 for public, while this switch shows 1 as system.
                        switch (entity.XType)
                        {
                            case "1":
                                msgType = "系统族库";
                                break;
                            case "2":
                                msgType = "公共族库";
                                break;
                            case "4":
                                msgType = "私有族库";
                                break;
                        }
                        // Free space is read from the root of the stored path. A path on a drive
                        // that is missing on this machine may throw, and that aborts the whole
                        // load.
                        string spacePath = PubMethod.GetDriveFreeSpaceFormat(System.IO.Path.GetPathRoot(entity.SavePath));
                        // Example: SavePath D:\Lib with type "2" gives "D:\Lib (公共族库，剩余容量："
                        // followed by the free-space text and a closing bracket.
                        string msgStr = entity.SavePath + " (" + msgType + "，剩余容量：" + spacePath + ")";
                        // The node text is for display only; the data the handlers use is kept in
                        // the Tag.
                        TreeNode item = new TreeNode(msgStr);
                        item.ImageIndex = 0;
                        // The delete handler and FindeItem both read this Tag as a
                        // ServerDataEntity, and FindeItem dereferences it without a null check.
                        item.Tag = entity;
                        // Each path is added directly under the root, which keeps every path node
                        // at level 1.
                        familyRoot.Nodes.Add(item);
                    }
                }
                // Expands the root so the paths are visible without a click; it is reached even
                // when the list is empty.
                tvwSavePaths.ExpandAll();
            }
            catch { }
        }

        #region 加载数据源
        /// <summary>
        /// 加载数据源
        /// </summary>
        /// <param name="dataSources"></param>
        private void LoadDataSources(DataTable dataSources)
        {
            // Item changes made while loading must not trigger a database lookup on the server.
            // The flag is restored in the finally block, so only the SelectedIndex change below
            // queries the first server.
            this.allowLoadRelationDbs = false;
            // The try and finally make sure the lookup flag is turned back on even if a row is
            // unreadable.
            try
            {
                // Items are plain strings, so these member names have no property to bind to, and
                // each entry is shown as the string itself.
                drpListServer.DisplayMember = "ServerName";
                drpListServer.ValueMember = "InstanceName";
                // The old entries are dropped before the new ones are added, so the list mirrors
                // only the given table.
                drpListServer.Items.Clear();
                // If a row lacks either column, the exception ends the loop silently, and the
                // items added so far stay in the list.
                for (int index = 0; index < dataSources.Rows.Count; index++)
                {
                    DataRow row = dataSources.Rows[index];
                    // ServerName is the machine part of the data source and is always used; the
                    // instance part is appended below.
                    string dsName = row["ServerName"].ToString();
                    // A named instance is shown as server\instance; the default instance is shown
                    // as the server name alone.
                    string instanceName = row["InstanceName"].ToString().Trim();
                    if (instanceName.Length > 0)
                    {
                        // Example: ServerName DBHOST with InstanceName SQLEXPRESS gives
                        // DBHOST\SQLEXPRESS; with an empty InstanceName the entry is just DBHOST.
                        dsName = dsName + "\\" + instanceName;
                    }
                    // Only the display string is kept, and it becomes the Server value of any
                    // connection string built from the combo text.
                    drpListServer.Items.Add(dsName);
                }
            }
            catch { }
            finally
            {
                // Turned back on before the selection below, which is why that selection does
                // query the server.
                this.allowLoadRelationDbs = true;
            }
            // An empty table leaves no selection, and no database lookup is made.
            if (drpListServer.Items.Count > 0)
            {
                // Selecting index 0 fires SelectedIndexChanged with the flag already set, so the
                // database list for the first server is loaded straight away on the UI thread.
                drpListServer.SelectedIndex = 0;
            }
        }
        #endregion

        #region 加载数据库列表
        /// <summary>
        /// Stays false until the first LoadDataSources has run, so selection changes made earlier
        /// do nothing.
        /// </summary>
        private bool allowLoadRelationDbs = false;
        /// <summary>
        /// Every selection change is a synchronous round trip to the chosen server, on the UI
        /// thread.
        /// </summary>
        private void drpListServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the lookups raised while LoadDataSources is clearing and refilling the items.
            if (!allowLoadRelationDbs) return;

            // This check reads drpListDbs.Text, which is never null, so only the emptiness test on
            // the server name takes effect.
            if (drpListDbs.Text == null || drpListServer.Text.Trim().Length <= 0) return;
            // Disables the commands and shows the wait cursor while the server is queried.
            EnableCommands(false);
            // The return value is ignored; a failed lookup leaves the database list empty and
            // shows no message.
            LoadRelationDataBases();
            // Re-enables the commands even when the lookup failed.
            EnableCommands(true);
        }

        /// <summary>
        /// Returns null only when the server name is empty, and shows no message in that case. The
        /// login defaults to sa when it is left blank.
        /// </summary>
        private string CurrentMasterConnectString
        {
            // Used both to list databases and to create the new one, which is why it is fixed to
            // master and ignores the database field.
            get
            {
                // The fields are trimmed, so a password that begins or ends with spaces is sent
                // without them.
                string serverName = drpListServer.Text.Trim();
                // master exists on every instance, so this string works whatever the database
                // field holds, including a database that has not been created yet.
                string dataBase = "master";
                string UID = txtUsrName.Text.Trim();
                string password = txtPwd.Text.Trim();
                // Only the server field is required; the login and password may both be blank.
                if (serverName.Length <= 0)
                {
                    // Returns null quietly; callers test for null or empty and stop.
                    return null;
                }
                // A blank login falls back to sa. A blank password is sent as an empty Pwd value,
                // not left out.
                if (UID.Length <= 0) UID = "sa";
                // Example: server DBHOST\SQLEXPRESS, blank login, password p gives
                // "Server=DBHOST\SQLEXPRESS;DataBase=master;Uid=sa;Pwd=p".
                return string.Format(ServerConfig.FomartConnectString, serverName, dataBase, UID, password);
            }
        }

        /// <summary>
        /// Shows a message, moves the focus to the empty field and returns null when the server or
        /// database name is missing; callers treat null as cancel.
        /// </summary>
        private string CurrentConnectString
        {
            // A getter with side effects: each read can show a message box and move the focus, so
            // each caller reads it once and keeps the result.
            get
            {
                // Trimmed like the master variant, so both strings agree on the server name.
                string serverName = drpListServer.Text.Trim();
                // The text is whatever the user typed or picked; it is not checked against the
                // list of databases.
                string dataBase = drpListDbs.Text.Trim();
                // The login field; blank means sa below.
                string UID = txtUsrName.Text.Trim();
                // Trimmed as in CurrentMasterConnectString.
                string password = txtPwd.Text.Trim();
                // The server is checked first, so with both fields empty only the server message
                // appears.
                if (serverName.Length <= 0)
                {
                    // The message is shown before focus moves to the empty field.
                    MessageShowBase.Infomation("服务器名称不能为空！");
                    // Focusing the empty field lets the user type straight away after dismissing
                    // the message.
                    drpListServer.Focus();
                    // Null here means cancel; btnSave_Click and btnConnect_Click both return
                    // without any message of their own.
                    return null;
                }
                // The database field is required here, unlike in the master variant.
                if (dataBase.Length <= 0)
                {
                    // Shown only when the server name was present.
                    MessageShowBase.Infomation("数据库名称不能为空！");
                    // The focus goes to the database field.
                    drpListDbs.Focus();
                    // Null again signals cancel to the caller.
                    return null;
                }
                // The same sa fallback as the master variant.
                if (UID.Length <= 0) UID = "sa";
                // Example: server DBHOST, database ZENTANOR_FamilyManage, login u, password p
                // gives "Server=DBHOST;DataBase=ZENTANOR_FamilyManage;Uid=u;Pwd=p".
                return string.Format(ServerConfig.FomartConnectString, serverName, dataBase, UID, password);
            }
        }

        /// <summary>
        /// 加载关联数据库
        /// </summary>
        private bool LoadRelationDataBases()
        {
            // Every failure, including a connection error, ends in a false return without a
            // message, and no caller in this form checks the result.
            try
            {
                // Built from the current fields, so a login typed after the last save is used
                // here.
                string currentConnectString = CurrentMasterConnectString;
                // Returns before the list is touched, so with no server name the old database list
                // stays.
                if (currentConnectString == null || currentConnectString.Length <= 0) return false;
                // Cleared before connecting, so a failed attempt leaves Count at 0, and
                // drpListDbs_DropDown tries again the next time the list is opened.
                drpListDbs.Items.Clear();
                // The data access object, and whatever connection it holds, is released when this
                // block ends, including on early returns.
                using (SqlDataAccess dataAccess = new SqlDataAccess(currentConnectString))
                {
                    // A failed test returns false before any query runs.
                    if (!dataAccess.TestConnected()) return false;
                    // sys.databases is the catalog view that lists every database on the instance.
                    string selectSql = "select * from sys.databases";
                    // Stays null if both queries fail, though in that case the outer catch returns
                    // first.
                    DataTable dataTable = null;
                    try
                    {
                        // The first attempt; any exception moves on to the second query.
                        dataTable = dataAccess.DataAccess.GetDataTable(selectSql);
                    }
                    catch
                    {
                        // If the second query throws too, the exception reaches the outer catch
                        // and the method returns false.
                        selectSql = "select * from sys_databases";
                        // Runs only when the first query threw.
                        dataTable = dataAccess.DataAccess.GetDataTable(selectSql);
                    }
                    // A result with no rows or no columns counts as failure, and the list stays
                    // empty.
                    if (dataTable != null && dataTable.Rows.Count > 0 && dataTable.Columns.Count > 0)
                    {
                        // Clears again just before filling, so only the rows from this query end
                        // up in the list.
                        drpListDbs.Items.Clear();
                        foreach (DataRow row in dataTable.Rows)
                        {
                            string dbName ;
                            // sys.databases has a name column, so this branch is the one normally
                            // taken.
                            if (dataTable.Columns.Contains("name"))
                            {
                                // ToString on a DBNull value gives an empty string, which would be
                                // added as an empty entry.
                                dbName = row["name"].ToString();
                            }
                            else
                            {
                                // When there is no name column, the first column is taken as the
                                // database name.
                                dbName = row[0].ToString();
                            }
                            // System databases such as master and tempdb are listed along with
                            // user databases; nothing is filtered.
                            drpListDbs.Items.Add(dbName);
                        }
                    }
                    else return false;
                }
                // True only when the query returned rows and they were added to the list.
                return true;
            }
            catch { return false; }
        }
        #endregion

        #region 加载数据库列表

        /// <summary>
        /// Queries the server only when the list is still empty, so later openings reuse the cached
        /// names until the server changes.
        /// </summary>
        private void drpListDbs_DropDown(object sender, EventArgs e)
        {
            // Only the server field is checked. With empty login fields the lookup uses sa with an
            // empty password.
            if (drpListDbs.Items.Count <= 0 && drpListServer.Text.Trim().Length > 0)
            {
                // The same busy bracketing as a server selection change.
                EnableCommands(false);
                // The result is ignored here as well; a failed lookup shows no message.
                LoadRelationDataBases();
                // Re-enables the commands whatever the lookup returned.
                EnableCommands(true);
            }
        }
        #endregion

        /// <summary>
        /// The connection string is stored in three places, in this order: the database's own
        /// config table, the local config file and the LocalMachine registry key. A failure
        /// part-way leaves the earlier ones updated; the exception is logged and its message is
        /// shown to the user.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Every exception in the three writes below is handled by the single catch at the end.
            try
            {
                // Reading the property may show a message and move the focus; null means the user
                // has already been told what is missing.
                string connectString = this.CurrentConnectString;
                if (connectString == null)
                {
                    // No logging and no second message on this path.
                    return;
                }
                // The bus connects to the target database itself, not to master, so saving fails
                // if that database does not exist.
                using (ServerConfigBus bus = new ServerConfigBus(connectString))
                {
                    // The connection is tested before any write, so nothing is stored for a server
                    // that cannot be reached.
                    if (!bus.DataAccess.TestConnected())
                    {
                        // This path is a normal return and writes nothing to the log.
                        MessageShowBase.Infomation("无法连接到目标服务器，请确认服务器存在并且登录名和密码正确！");
                        return;
                    }
                    // The connection string is stored inside the database it points to, under the
                    // name ConnectString.
                    SystemConfigDataEntity item = new SystemConfigDataEntity();
                    // The config name is the same text as the config file key used a few lines
                    // below.
                    item.ConfigName = "ConnectString";
                    // The whole string is stored, password included, just as it was built from the
                    // fields.
                    item.ConfigValue = connectString;
                    // The database write comes first; if it throws, the file and the registry are
                    // left untouched.
                    bus.SaveSystemConfigInfo(item);
                    // The same config file that holds the cached server list under another key.
                    using (ConfigFile configFile = new ConfigFile(ServerConfigrations.ConfigFileName))
                    {
                        // Assigning the item and then disposing the ConfigFile is the pattern used
                        // here to persist the value.
                        configFile.Items["ConnectString"] = connectString;
                    }
                    // The hive is chosen by RegistryKeyOption, and the key path comes from the
                    // public constant, so other code can find the value under the same name.
                    RegistryHelper.SetKeyValue(RegistryKeyOption.HKEY_LOCAL_MACHINE, RegistryConnectStringKey, connectString);
                    // Reached only after all three writes have succeeded.
                    MessageShowBase.Infomation("保存成功，请继续！");
                }
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, goes to the log file, while
                // the user sees only the message.
                SystemLogger.Default.Write(ServerConfigrations.LoggerFileName, ex.ToString());
                // The message text reaches the user unchanged.
                MessageShowBase.Infomation(ex.Message);
            }
        }

        /// <summary>
        /// Tests the connection built from the current fields and writes nothing anywhere.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            // Exceptions are caught here and logged below.
            try
            {
                // Null means a required field was empty and the user has already been told.
                string connectString = this.CurrentConnectString;
                if (connectString == null)
                {
                    // Returns without testing.
                    return;
                }
                // Connects to the named database, so a database that does not exist yet fails this
                // test even when the server is reachable.
                using (ServerConfigBus bus = new ServerConfigBus(connectString))
                {
                    // The same test that btnSave_Click uses, so a passing test here means saving
                    // will at least connect.
                    if (!bus.DataAccess.TestConnected())
                    {
                        // The same wording as in btnSave_Click.
                        MessageShowBase.Infomation("无法连接到目标服务器，请确认服务器存在并且登录名和密码正确！");
                        // Nothing else happens after the message.
                        return;
                    }
                    else
                    {
                        // Reported only when the test passes.
                        MessageShowBase.Infomation("当前配置的数据库连接可以使用，请继续！");
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged, but unlike in btnSave_Click no message is shown here.
                SystemLogger.Default.Write(ServerConfigrations.LoggerFileName, ex.ToString());
            }
        }




        #region 关于右键菜单

        /// <summary>
        /// Brings the form back after FormClosing has hidden it.
        /// </summary>
        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            // Visible does not change WindowState, so a window that was minimized when hidden
            // comes back minimized.
            this.Visible = true;
        }

        /// <summary>
        /// Closing the window only hides it to the tray. The Tag is set to true only by the exit
        /// menu, and only then is the close allowed through.
        /// </summary>
        private void ServerConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Tag is null until the exit item runs, so the first part of the test covers every
            // close before that point.
            if (notifyIcon1.Tag == null || !(bool)notifyIcon1.Tag)
            {
                // The close reason is not looked at, so every close request, whatever its source,
                // is turned into hiding until the exit item has set the Tag.
                e.Cancel = true;
                // Hides the window without closing it, so all loaded state stays in memory.
                this.Visible = false;
            }
        }

        /// <summary>
        /// Handles the tray icon's menu; any item other than the exit item does nothing here.
        /// </summary>
        private void notifyMenus_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The exit item is matched by its displayed text, so renaming that text silently
            // disables exit from the tray.
            switch (e.ClickedItem.Text)
            {
                // The exit item's visible text, compared exactly.
                case "退出系统":
                    // The icon is hidden before exiting so no stale icon is left in the tray, and
                    // the Tag is set before Close so FormClosing does not cancel.
                    notifyIcon1.Visible = false;
                    // Must come before Close, because FormClosing reads the Tag while Close is
                    // running.
                    notifyIcon1.Tag = true;
                    // Close now runs through FormClosing without being cancelled.
                    this.Close();
                    // ExitThread ends the message loop of this UI thread after the form has
                    // closed.
                    Application.ExitThread();
                    // Ends this case of the switch.
                    break;
            }
        }

        /// <summary>
        /// Every item is re-enabled first and then some are turned off by node level: the root
        /// (level 0) allows only adding, and path nodes (level 1) allow only deleting. With no node
        /// selected, all items keep their previous state.
        /// </summary>
        private void contextMenuSavePaths_Opening(object sender, CancelEventArgs e)
        {
            // contextMenuSavePaths_Opening relies on tvwSavePaths_MouseClick having already
            // selected the node under the cursor.
            TreeNode selectedNode = tvwSavePaths.SelectedNode;
            // Returns before anything is changed, so the items keep their previous state.
            if (selectedNode == null) return;

            // The collection can also hold separators and other non-menu items, so each entry is
            // type-checked below.
            foreach (var menu in contextMenuSavePaths.Items)
            {
                // Only ToolStripMenuItem entries are switched back on.
                if (menu is ToolStripMenuItem)
                {
                    (menu as ToolStripMenuItem).Enabled = true;
                }
            }

            // Nodes are only ever added directly under the root, so levels 0 and 1 are the only
            // cases that occur.
            switch (selectedNode.Level)
            {
                // The root cannot be deleted.
                case 0:
                    // Only the delete item is turned off; the three add items stay enabled for the
                    // root.
                    this.mnuItemDeletePath.Enabled = false;
                    break;
                // A path node cannot take a child path.
                case 1:
                    // The three add items are turned off, which leaves only the delete item
                    // enabled.
                    this.mnuItemAddPathServerLocal.Enabled = false;
                    // Also turned off for path nodes.
                    this.mnuItemAddPathPublic.Enabled = false;
                    // Also turned off for path nodes.
                    this.mnuItemAddPathPrivate.Enabled = false;
                    // Ends the path-node case.
                    break;
            }
        }

        /// <summary>
        /// Items are matched by their Name, not by their text, so relabelling a menu item does not
        /// change what it does.
        /// </summary>
        private void contextMenuSavePaths_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The menu is closed first, so it is not left open while the folder dialog or a
            // message box is showing.
            contextMenuSavePaths.Close();
            // The three add items share one branch; the delete item has its own.
            switch (e.ClickedItem.Name)
            {
                //新建保存目录
                case "mnuItemAddPathPublic"://公共库
                // Shares the add branch.
                case "mnuItemAddPathPrivate"://私有库
                // Shares the add branch.
                case "mnuItemAddPathServerLocal"://系统库
                    //添加族库路径
                    TreeNode familyRoot = TreeNodeRootPath;
                    // The folder is chosen on the machine running this form, and the path is
                    // stored as plain text.
                    FolderBrowserDialog dialog = new FolderBrowserDialog();
                    // Prompt text shown inside the dialog.
                    dialog.Description = "选择族库存储路径";
                    // Cancelling leaves the tree and the database unchanged.
                    if (dialog.ShowDialog() != DialogResult.OK) return;
                    // Only the root's direct children are searched.
                    if (!FindeItem(familyRoot.Nodes, dialog.SelectedPath))
                    {
                        // Type codes stored in XType: public is 1, private is 4, system-local is
                        // 32; 2 is only the default and no case here produces it.
                        int type = 2;
                        // A second switch on the same name maps the clicked item to its stored
                        // type code.
                        switch (e.ClickedItem.Name)
                        {
                            // Public maps to type 1.
                            case "mnuItemAddPathPublic":
                                // Type code for a public path.
                                type = 1;
                                break;
                            // Private maps to type 4.
                            case "mnuItemAddPathPrivate":
                                // Type code for a private path.
                                type = 4;
                                break;
                            // System-local maps to type 32.
                            case "mnuItemAddPathServerLocal":
                                // Type code for a system-local path.
                                type = 32;
                                break;
                        }

                        // Server_ID is not assigned in this method. If it is still empty when the
                        // node is deleted, only the tree node is removed.
                        ServerDataEntity serverData = new ServerDataEntity();
                        // The machine address recorded with the path comes from PubMethod.
                        serverData.IP = PubMethod.GetMachineIP();
                        // The path exactly as the dialog returned it, which is also what FindeItem
                        // compares later.
                        serverData.SavePath = dialog.SelectedPath;
                        // The type is stored as its number in text form, for example "4" for
                        // private.
                        serverData.XType = (type).ToString();
                        // Every new path is stored with Flag set to "1".
                        serverData.Flag = "1";
                        // DateTime.Now.ToString uses the current culture's default format, so the
                        // stored text depends on the machine's regional settings.
                        serverData.OperDate = DateTime.Now.ToString();
                        // Left null, so the path is tied to no user.
                        serverData.Usr_ID = null;
                        // At most one path of each type is allowed in the database. That check
                        // runs only after the folder dialog, and the tree search above finds only
                        // exact path text matches.
                        using (ServerConfigBus bus = new ServerConfigBus(ServerConfigrations.CurrentConnectString))
                        {
                            // The check is keyed on the type code alone; a different folder of the
                            // same type is still refused.
                            if (bus.CheckServerInfoExists(type.ToString()))
                            {
                                // The message is shown and the method returns, so neither the
                                // database nor the tree is changed.
                                MessageShowBase.Infomation("已经同类型的存储目录，同一类型的存储目录只允许添加一个！");
                                return;
                            }
                            // The row is saved before the tree node is added, so a failed save
                            // leaves no node behind.
                            bus.SaveServerInfo(serverData);
                        }
                        // GetPathRoot reduces D:\Lib\Family to D:\, so the free space shown is
                        // that of the whole drive.
                        string spacePath = PubMethod.GetDriveFreeSpaceFormat(System.IO.Path.GetPathRoot(serverData.SavePath));
                        // A newly added node shows only the free space, without the type label
                        // LoadSavePaths adds, until the tree is reloaded.
                        string msgStr = serverData.SavePath + " (" + spacePath + ")";
                        // The label differs from the ones LoadSavePaths builds until the tree is
                        // reloaded.
                        TreeNode item = new TreeNode(msgStr);
                        // The Tag carries the new entity, so FindeItem will see this path on the
                        // next add.
                        item.Tag = serverData;

                        // Added under the root, which puts the node at level 1 for the context
                        // menu checks.
                        familyRoot.Nodes.Add(item);
                        // Expands the root so the new node is visible.
                        familyRoot.ExpandAll();
                    }
                    else
                    {
                        // Shown when the same path text is already in the tree; nothing else
                        // changes.
                        MessageShowBase.Infomation(dialog.SelectedPath + " 已经存在于配置中！");
                    }
                    // Ends the add branch.
                    break;
                //删除保存目录
                case "mnuItemDeletePath":
                    //删除目录
                    if (this.Cursor == Cursors.WaitCursor) return;
                    // Set by the right-click handler, so this is the node that was clicked.
                    TreeNode selecNode = tvwSavePaths.SelectedNode;
                    // Nothing is selected, so nothing is deleted.
                    if (selecNode == null) return;
                    // The root has no Tag, so this cast gives null for it.
                    ServerDataEntity dataEntity = selecNode.Tag as ServerDataEntity;
                    // Returns for the root and for any node whose Tag is not a path entity.
                    if (dataEntity == null) return;

                    // An entity with no Server_ID has no database row, so only the tree node is
                    // removed.
                    if (dataEntity.Server_ID == null || dataEntity.Server_ID.Trim().Length <= 0)
                    {
                        selecNode.Remove();
                        return;
                    }
                    // Deleting a configured path removes the folder itself from disk, as well as
                    // its database row and its tree node.
                    string dirName = dataEntity.SavePath;
                    // When the folder does not exist, the emptiness check and the disk delete are
                    // both skipped, and only the configuration is removed.
                    if (System.IO.Directory.Exists(dirName))
                    {
                        try
                        {
                            // The wait cursor is set for the listing only, and the finally block
                            // resets it.
                            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                            // GetFileSystemEntries lists files and subfolders at the top level
                            // only, and any single entry counts as not empty.
                            string[] allFiles = System.IO.Directory.GetFileSystemEntries(dirName);
                            // A folder that still has any file or subfolder keeps its
                            // configuration, so the data stored in it is never orphaned. If
                            // listing the folder fails, the check is skipped and the delete goes
                            // ahead.
                            if (allFiles != null && allFiles.Length > 0)
                            {
                                // Nothing is deleted, and the message names the folder.
                                ZENTANOR.DotNetDll.MessageShowBase.Infomation("目录：" + dirName + " 不是空的，无法删除该目录的配置信息！");
                                // The finally block still runs before the return and restores the
                                // cursor.
                                return;
                            }
                        }
                        catch { }
                        finally
                        {
                            // Resets the cursor on every path out of the try, including the early
                            // return.
                            this.Cursor = System.Windows.Forms.Cursors.Default;
                        }
                        // Runs before the database row and the tree node are removed. If the
                        // folder is in use, the configuration is kept; a missing folder is skipped.
                        try
                        {
                            // Without the recursive flag Directory.Delete removes only an empty
                            // folder, which the check above makes the expected case.
                            System.IO.Directory.Delete(dirName);//试探性的删除一下，防止服务器正在使用这个文件夹
                        }
                        catch (Exception ex)
                        {
                            // Shows why the folder could not be removed and leaves the database
                            // row and the tree node in place.
                            MessageShowBase.Infomation(ex.Message);
                            // Stops before the database is touched.
                            return;
                        }
                    }
                    // Uses the saved connection string, not the fields on screen, so the row is
                    // deleted from the database the tree was loaded from.
                    using (ZENTANOR.FamilyDB.ServerConfig.Business.ServerConfigBus bus = new ZENTANOR.FamilyDB.ServerConfig.Business.ServerConfigBus(ServerConfigrations.CurrentConnectString))
                    {
                        // The row is deleted by its Server_ID.
                        bus.DeleteServerInfo(dataEntity.Server_ID);
                    }
                    // Removed from the tree only after the database delete has returned without an
                    // exception.
                    selecNode.Remove();
                    // Shown after the tree has been updated.
                    MessageShowBase.Infomation("删除操作已经成功完成！");
                    // Ends the delete branch.
                    break;
            }
        }

        /// <summary>
        /// Compares the path text exactly, with case and any trailing separator. Every node must
        /// carry a ServerDataEntity tag, or the comparison throws on null.
        /// </summary>
        private bool FindeItem(TreeNodeCollection nodes, string strSavePath)
        {
            // A linear scan over the given nodes only, with no descent into their children.
            foreach (TreeNode item in nodes)
            {
                // The as cast gives null for a node whose Tag is not a ServerDataEntity.
                ServerDataEntity dataEntity = item.Tag as ServerDataEntity;
                // Plain string equality: "D:\Lib" and "D:\Lib\" count as different paths.
                if (dataEntity.SavePath == strSavePath)
                {
                    // Stops at the first match.
                    return true;
                }
            }
            // False also for an empty collection, so the first path can always be added.
            return false;
        }


        /// <summary>
        /// A right click selects the node under the cursor first, so the context menu and delete
        /// act on the clicked node instead of the old selection.
        /// </summary>
        private void tvwSavePaths_MouseClick(object sender, MouseEventArgs e)
        {
            // Left clicks keep the normal selection behaviour.
            if (e.Button == MouseButtons.Right)
            {
                // HitTest finds the node under the click point in tree client coordinates.
                TreeViewHitTestInfo info = tvwSavePaths.HitTest(e.Location);
                // A right click on empty space keeps the previous selection.
                if (info != null && info.Node != null)
                {
                    // Selecting here lets the context menu's Opening handler enable the items for
                    // the node that was clicked.
                    tvwSavePaths.SelectedNode = info.Node;
                }
            }
        }
        #endregion

        /// <summary>
        /// 为命令行参数转义双引号和结尾的反斜杠
        /// </summary>
        private static string EscapeArgument(string value)
        {
            // A null or empty value is returned unchanged, so the caller gets an empty quoted
            // argument.
            if (string.IsNullOrEmpty(value)) return value;
            // Each double quote becomes an escaped quote, and any backslashes directly before it
            // are doubled so they stay literal. For example, a\" becomes a\\\" on the command
            // line, which reads back as a\".
            value = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
            // Backslashes at the very end are doubled because the caller puts a closing quote
            // after the value; with C:\dir\ the single final backslash would escape that quote,
            // but C:\dir\\ is read back as C:\dir\.
            value = Regex.Replace(value, @"(\\+)$", "$1$1");
            // Example: DBHOST\SQLEXPRESS comes back unchanged, because its backslash is neither
            // before a quote nor at the end.
            return value;
        }

        /// <summary>
        /// Creates the library database by writing an SQL script and running it through sqlcmd,
        /// which must be on the PATH. Every exit path, including the early returns, re-enables the
        /// buttons through the outer finally block.
        /// </summary>
        private void btnCreateDb_Click(object sender, EventArgs e)
        {
            // A single try with a catch and a finally covers all the work, so any exception shows
            // its message and the commands are re-enabled.
            try
            {
                // Disabled before any server work starts, and re-enabled only by the outer finally
                // block.
                EnableCommands(false);
                // The master database is used because the target database does not exist yet. If
                // the login name is empty, the connection string falls back to the sa login.
                string currentMasterConnectString = CurrentMasterConnectString;
                // Only null can occur here, and it means the server field is empty.
                if (currentMasterConnectString == null || currentMasterConnectString.Length <= 0)
                {
                    // The same message is used for an empty server name and for a failed
                    // connection.
                    ZENTANOR.DotNetDll.MessageShowBase.Infomation("无法连接到服务器，请重新设置服务器连接");
                    // The outer finally block still re-enables the commands.
                    return;
                }
                // Connects to master, which exists even though the target database does not yet.
                using (SqlDataAccess dataAccess = new SqlDataAccess(currentMasterConnectString))
                {
                    // A failed test stops before any file is written.
                    if (!dataAccess.TestConnected())
                    {
                        // Same message as for an empty server name.
                        ZENTANOR.DotNetDll.MessageShowBase.Infomation("无法连接到服务器，请重新设置服务器连接");
                        // Returns before any script is written.
                        return;
                    }

                    // The catalog view sys.databases is tried first; if that query throws, a
                    // second query with a different table name is tried. This is the same fallback
                    // used by LoadRelationDataBases.
                    string selectSql = "select * from sys.databases";
                    // Filled by one of the two queries below.
                    DataTable dataTable = null;
                    try
                    {
                        // The first attempt at listing the databases.
                        dataTable = dataAccess.DataAccess.GetDataTable(selectSql);
                    }
                    catch
                    {
                        // A second query used only if the first one threw; if it throws too, the
                        // outer catch shows the message.
                        selectSql = "select * from sys_databases";
                        // Runs only after the first query has failed.
                        dataTable = dataAccess.DataAccess.GetDataTable(selectSql);
                    }

                    // With no list there is no way to check for an existing database, so creation
                    // stops.
                    if (dataTable == null || dataTable.Rows.Count <= 0 || dataTable.Columns.Count <= 0)
                    {
                        // The connection worked, but the database list could not be read.
                        ZENTANOR.DotNetDll.MessageShowBase.Infomation("已经连接到服务器，但是无法获取服务器的数据库列表");
                        return;
                    }

                    // Reset for each row below.
                    string dbName;
                    foreach (DataRow row in dataTable.Rows)
                    {
                        // Cleared for each row so a value from the previous row cannot carry over.
                        dbName = string.Empty;
                        // sys.databases has a name column, so this branch is normally taken.
                        if (dataTable.Columns.Contains("name"))
                        {
                            // The name column holds the database name.
                            dbName = row["name"].ToString();
                        }
                        else
                        {
                            // First-column fallback, as in LoadRelationDataBases.
                            dbName = row[0].ToString();
                        }
                        // The database name is compared exactly, with case, and creation stops if
                        // it already exists. The script also drops and recreates every table, so
                        // running it against the existing database would wipe it.
                        if (dbName == "ZENTANOR_FamilyManage")
                        {
                            // Tells the user the database already exists and does nothing else.
                            ZENTANOR.DotNetDll.MessageShowBase.Infomation("探索者的数据库在该服务器中已经存在");
                            // No file is written and sqlcmd is not started.
                            return;
                        }
                    }
                    // The script is written into the current working directory, and any file
                    // already there with that name is deleted first. The finally block below
                    // removes the file again whether or not sqlcmd succeeded.
                    string filePath = System.IO.Path.Combine(System.Environment.CurrentDirectory, "tszdb.sql");
                    // The finally block of this try removes the script file however the steps
                    // below end.
                    try
                    {
                        // A leftover file with the same name is removed before writing.
                        if (System.IO.File.Exists(filePath))
                        {
                            // Removed so the new script starts from an empty file.
                            System.IO.File.Delete(filePath);
                        }

                        // The script is saved in the system default ANSI code page, not UTF-8, so
                        // the Chinese literals it contains must be read back by sqlcmd in the same
                        // code page.
                        using (System.IO.StreamWriter writer = new System.IO.StreamWriter(filePath, false, System.Text.Encoding.Default))
                        {
                            // The script creates the ZENTANOR_FamilyManage database, switches to
                            // it, drops and recreates each table, then creates views that join the
                            // Rfa, Priv and His tables under XDataType 1, 4 and 8, then the stored
                            // procedures and functions, and finally the seed rows. It is split
                            // into batches by go lines, which sqlcmd understands but a single
                            // SqlCommand does not, so the script is run through sqlcmd rather than
                            // through the SqlDataAccess connection.
                            writer.Write(@"
use master
go
create database ZENTANOR_FamilyManage
go
use ZENTANOR_FamilyManage
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Base_User_Tb')
            and   type = 'U')
   drop table Base_User_Tb
go
create table Base_User_Tb (
   Usr_ID               varchar(16)          not null,
   Dept_ID              varchar(16)          null,
   UsrName              varchar(30)          null,
   CnName               varchar(30)          null,
   UsrPassword          varchar(100)         null,
   Sex                  tinyint              null,
   Spec_ID              char(16)             null,
   IsEnable             tinyint              null default 1,
   EnableDate           datetime             null default(getdate()),
   IsOnline             tinyint              null default 0,    
   WorkPath             varchar(300)         null,
   OperUsrID            varchar(16)          null,
   OperDate             datetime             null default(getdate()),  
   Remark               varchar(250)         null,
   constraint Base_User_Pk primary key (Usr_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Pub_SystemConfig_Tb')
            and   type = 'U')
   drop table Pub_SystemConfig_Tb
go
create table Pub_SystemConfig_Tb (
   Config_ID            varchar(16)          not null,
   ConfigName           varchar(100)         null,
   ConfigValue          varchar(max)          null   
   constraint Pub_SystemConfig_PK primary key (Config_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Base_Dept_Tb')
            and   type = 'U')
   drop table Base_Dept_Tb
go
create table Base_Dept_Tb (
   Dept_ID              varchar(16)          not null,
   SuperID              varchar(16)          null default '',    
   DeptName             varchar(100)         null,
   ShortName            varchar(100)         null,  
   DataOrder            int                  null default 0,
   OperUsrID            varchar(16)          null,
   OperDate             datetime             null default(getdate()),  
   Remark               varchar(2000)        null
   constraint Base_Dept_PK primary key (Dept_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Base_Specialty_Tb')
            and   type = 'U')
   drop table Base_Specialty_Tb
go
create table Base_Specialty_Tb (
   Spec_ID              varchar(16)             not null,  
   SpecName             varchar(60)          null,   
   DataOrder            int                  null default 0,
   OperUsrID            varchar(16)          null,
   OperDate             datetime             null default(getdate()),  
   Remark               varchar(250)         null
   constraint Base_Specialty_PK primary key (Spec_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Base_Role_Tb')
            and   type = 'U')
   drop table Base_Role_Tb
go
create table Base_Role_Tb (
   Role_ID              varchar(16)          not null,   
   RoleName             varchar(60)          null,   
   DataOrder            int                  null default 0,
   OperUsrID            varchar(16)          null,
   OperDate             datetime             null default(getdate()),  
   Remark               varchar(250)         null,
   constraint Base_Role_PK primary key (Role_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Base_RoleUser_Tb')
            and   type = 'U')
   drop table Base_RoleUser_Tb
go
create table Base_RoleUser_Tb (
   Role_ID              varchar(16)          not null,
   Usr_ID               varchar(16)          not null,
   constraint Base_RoleUser_Pk primary key (Role_ID, Usr_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Base_RoleDept_Tb')
            and   type = 'U')
   drop table Base_RoleDept_Tb
go
create table Base_RoleDept_Tb (
   Role_ID              varchar(16)          not null,
   Dept_ID              varchar(16)          not null,
   constraint Base_RoleDept_PK primary key (Role_ID, Dept_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Pub_GuidKey_Tb')
            and   type = 'U')
   drop table Pub_GuidKey_Tb
go
create table Pub_GuidKey_Tb (
   Key_Type             varchar(6)           not null,
   Key_Year             int                  not null,
   Key_Code             bigint               null,
   YearNo               varchar(2)           null,
   constraint Pub_GuidKey_Pk primary key  (Key_Type, Key_Year)
)
go
if exists (select 1 from  sysobjects
           where  id = object_id('System_Logging_Tb')
           and   type = 'U')  
   drop table System_Logging_Tb
go
create table System_Logging_Tb
(
   Logging_ID varchar(16) not null,
   Title varchar(2000) not null,
   Content varchar(max) not null,
   Event_ID varchar(16) null,
   Module_ID varchar(16) null,
   XType  int null,
   Usr_ID varchar(16) not null,
   CnName  varchar(50) not null,
   OperDate datetime not null default(getdate()),
   Machine varchar(50) null,
   IP varchar(50) null,
   Remark varchar(max) not null,
   constraint System_Logging_PK primary key(Logging_ID)
)
go
if exists (select 1 from  sysobjects
           where  id = object_id('System_File_Tb')
           and   type = 'U')  
   drop table System_File_Tb
go
create table System_File_Tb
(	ObjectID   varchar(16) not null,
	SerialNo   int not null,
	FileName   varchar(600) null,
	ShowName   varchar(600) null,
	Alias      varchar(600) null,
	FileSize   bigint null,
	SavePath   varchar(600) null,
	FullPath   varchar(600) null,
	Server_ID  varchar(16) null,
	XType      int    null,
	Usr_ID     varchar(16) null,
	OperDate   datetime null default(getdate())
    constraint System_File_PK primary key(ObjectID, SerialNo) 
)
go
if exists (select 1 from  sysobjects
           where  id = object_id('Pub_Server_Tb')
           and   type = 'U')  
   drop table Pub_Server_Tb
go
create table Pub_Server_Tb
(	Server_ID  varchar(16)  not null,	
    IP         varchar(30)  not null,
	SavePath   varchar(600) not null,	
	XType      int          not null,
    Flag       int          not null,
	Usr_ID     varchar(16)  null,
	OperDate   datetime     null default(getdate())
    constraint Pub_Server_PK primary key(Server_ID) 
)
go
-------------------基础信息结束----------------------
if exists (select 1
            from  sysobjects
           where  id = object_id('Rfa_Class_Tb')
            and   type = 'U')
   drop table Rfa_Class_Tb
go
create table Rfa_Class_Tb
(
   Class_ID             varchar(16)          not null,
   ClassName            varchar(100)         not null,     
   LevelID              varchar(300)         null, 
   SuperID              varchar(16)          null,  
   ZentanorCategory          int                  null,
   InCategory           int                  null,
   IsShow               tinyint              not null default(1),
   IsDefault            tinyint              not null default(0),
   DataOrder            int                  null,
   Spec_ID              varchar(16)          null,
   OperUsrID            varchar(16)          null,  
   OperDate             datetime             null default(getdate()),
   ModifyUsrID          varchar(16)          null,  
   ModifyDate           datetime             null,   
   Remark               varchar(200)         null,
   constraint Rfa_Class_PK primary key (Class_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Rfa_Family_Tb')
            and   type = 'U')
   drop table Rfa_Family_Tb
go
create table Rfa_Family_Tb (
   Family_ID            varchar(16)          not null,
   FamilyName           varchar(100)         not null, 
   DisplayName          varchar(100)         null,   
   Class_ID             varchar(16)          not null,
   Version              varchar(20)          null,
   InCategory           int                  null,  
   TypeNameRegex        varchar(100)         null,   
   IsShow               tinyint              not null default(1),
   IsDefault            tinyint              not null default(0),
   DataOrder            int                  null,
   Spec_ID              varchar(16)          null,
   OperUsrID            varchar(16)          null,
   OperDate             datetime             null default(getdate()),  
   UpdateUsrID          varchar(16)          null,
   UpdateDate           datetime             null,     
   Remark               varchar(250)         null,   
   constraint Rfa_Family_PK primary key (Family_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Rfa_FamilyParamDef_Tb')
            and   type = 'U')
   drop table Rfa_FamilyParamDef_Tb
go
create table Rfa_FamilyParamDef_Tb (
	ParamDef_ID           varchar(16)          not null,
	Family_ID             varchar(16)          not null,
	IsShared              tinyint              not null,
    DefName               varchar(100)         not null,
    DisplayName           varchar(100)         not null,
    DefBuiltInParameter   int                  null,
    DefParameterGroup     int                  null,
    DefParameterType      int                  null,
    DefVisible            tinyint              null,     
    DefIsReadOnly         tinyint              null, 
	StorageType           int                  null,
	DisplayUnitType       int                  null,	    
	IsInstance            tinyint              null,
    Formula               varchar(200)         null,
    IsParameterLockable   tinyint              null,
    IsParameterLocked     tinyint              null,
    IsDeterminedByFormula tinyint              null,
    IsReadOnly            tinyint              null,    
    IsReporting           tinyint              null,
    CanAssignFormula      tinyint              null,    
    GUID                  varchar(36)          null, 
    DefaultValue          varchar(200)         null,
    RangValue             varchar(600)         null,
    IsNormer              int                  null, 
    IsShow                tinyint              null default(1),   
    DataOrder             int                  null default(0),
	OperUsrID             varchar(16)          null,
	OperDate              datetime             null default(getdate()),  
	UpdateUsrID           varchar(16)          null,
	UpdateDate            datetime             null,    
    constraint Rfa_FamilyParamDef_PK primary key (ParamDef_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Rfa_FamilyFile_Tb')
            and   type = 'U')
   drop table Rfa_FamilyFile_Tb
go
create table Rfa_FamilyFile_Tb 
(   
	Family_ID            varchar(16)          not null,
	SerialNo             int                  not null,
	FileName             varchar(200)         null,	
	Alias                varchar(100)         null,
	FileSize             bigint               null,
	SavePath             varchar(300)         null,	
	Server_ID            varchar(16)          null,	
	Picture2d            varchar(300)         null,	
	Picture3d            varchar(300)         null,   
    PictureSm            varchar(300)         null,
    Version              varchar(30)          null,
    Remark               varchar(300)         null,
	DownloadTimes        int                  null,    
	constraint Rfa_FamilyFile_PK primary key (Family_ID, SerialNo)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Rfa_FamilyFileClient_Tb')
            and   type = 'U')
   drop table Rfa_FamilyFileClient_Tb
go
create table Rfa_FamilyFileClient_Tb 
(   
	Family_ID            varchar(16)          not null,
	SerialNo             int                  not null,
	FileName             varchar(300)         null,		
    OperUsrID           varchar(16)          null,
	constraint Rfa_FamilyFileClient_PK primary key (Family_ID, SerialNo)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Rfa_FamilyType_Tb')
            and   type = 'U')
   drop table Rfa_FamilyType_Tb
go
create table Rfa_FamilyType_Tb (   
	FamilyType_ID        varchar(16)          not null,
	FamilyTypeName       varchar(200)         not null,
    DisplayName          varchar(200)         not null,		
	Family_ID            varchar(16)          not null,
    IsShow               tinyint              not null default(1),
    DataOrder            int                  null,    
    OperUsrID            varchar(16)          null,
    OperDate             datetime             null default(getdate()),
	constraint Rfa_FamilyType_PK primary key (FamilyType_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Rfa_FamilyTypeParamValue_Tb')
            and   type = 'U')
   drop table Rfa_FamilyTypeParamValue_Tb
go
create table Rfa_FamilyTypeParamValue_Tb (
	ParamDef_ID          varchar(16)          not null,
	FamilyType_ID        varchar(16)          not null,	
    HasValue             tinyint              null,	
	StorageValue         varchar(600)         null,
    StorageValueString   varchar(600)         null,
    Remark               varchar(250)         null,  
	OperUsrID            varchar(16)          null,
	OperDate             datetime             null default(getdate()),  
	UpdateUsrID          varchar(16)          null,
	UpdateDate           datetime             null,     
    constraint Rfa_FamilyTypeParamValue_PK primary key (ParamDef_ID, FamilyType_ID)
)
go
---------------------------私有族库-------------------------------------------
if exists (select 1
            from  sysobjects
           where  id = object_id('Priv_Class_Tb')
            and   type = 'U')
   drop table Priv_Class_Tb
go
create table Priv_Class_Tb
(
   Class_ID             varchar(16)          not null,
   ClassName            varchar(100)         not null,     
   LevelID              varchar(300)         null, 
   SuperID              varchar(16)          null,  
   ZentanorCategory          int                  null,
   InCategory           int                  null,
   IsShow               tinyint              not null default(1),
   IsDefault            tinyint              not null default(0),
   DataOrder            int                  null,
   Spec_ID              varchar(16)          null,
   OperUsrID            varchar(16)          null,  
   OperDate             datetime             null default(getdate()),
   ModifyUsrID          varchar(16)          null,  
   ModifyDate           datetime             null,   
   Remark               varchar(200)         null,   
   constraint Priv_Class_PK primary key (Class_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Priv_Family_Tb')
            and   type = 'U')
   drop table Priv_Family_Tb
go
create table Priv_Family_Tb (
   Family_ID            varchar(16)          not null,
   FamilyName           varchar(100)         not null, 
   DisplayName          varchar(100)         null,   
   Class_ID             varchar(16)          not null,
   Version              varchar(20)          null,
   InCategory           int                  null,  
   TypeNameRegex        varchar(100)         null,   
   IsShow               tinyint              not null default(1),
   IsDefault            tinyint              not null default(0),
   DataOrder            int                  null,
   Spec_ID              varchar(16)          null,
   OperUsrID            varchar(16)          null,
   OperDate             datetime             null default(getdate()),  
   UpdateUsrID          varchar(16)          null,
   UpdateDate           datetime             null,     
   Remark               varchar(250)         null,   
   constraint Priv_Family_PK primary key (Family_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Priv_FamilyParamDef_Tb')
            and   type = 'U')
   drop table Priv_FamilyParamDef_Tb
go
create table Priv_FamilyParamDef_Tb (
	ParamDef_ID           varchar(16)          not null,
	Family_ID             varchar(16)          not null,
	IsShared              tinyint              not null,
    DefName               varchar(100)         not null,
    DisplayName           varchar(100)         not null,
    DefBuiltInParameter   int                  null,
    DefParameterGroup     int                  null,
    DefParameterType      int                  null,
    DefVisible            tinyint              null,     
    DefIsReadOnly         tinyint              null, 
	StorageType           int                  null,
	DisplayUnitType       int                  null,	    
	IsInstance            tinyint              null,
    Formula               varchar(200)         null,
    IsParameterLockable   tinyint              null,
    IsParameterLocked     tinyint              null,
    IsDeterminedByFormula tinyint              null,
    IsReadOnly            tinyint              null,    
    IsReporting           tinyint              null,
    CanAssignFormula      tinyint              null,    
    GUID                  varchar(36)          null, 
    DefaultValue          varchar(200)         null,
    RangValue             varchar(600)         null,
    IsNormer              int                  null,    
    IsShow                tinyint              null default(1),
    DataOrder             int                  null default(0),
	OperUsrID             varchar(16)          null,
	OperDate              datetime             null default(getdate()),  
	UpdateUsrID           varchar(16)          null,
	UpdateDate            datetime             null,
    constraint Priv_FamilyParamDef_PK primary key (ParamDef_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Priv_FamilyFile_Tb')
            and   type = 'U')
   drop table Priv_FamilyFile_Tb
go
create table Priv_FamilyFile_Tb 
(   
	Family_ID            varchar(16)          not null,
	SerialNo             int                  not null,
	FileName             varchar(200)         null,	
	Alias                varchar(100)          null,
	FileSize             bigint               null,
	SavePath             varchar(300)         null,	
	Server_ID            varchar(16)          null,	
	Picture2d            varchar(300)         null,	
	Picture3d            varchar(300)         null,   
    PictureSm            varchar(300)         null,
    Version              varchar(30)          null,
    Remark               varchar(300)         null,
	DownloadTimes        int                  null,    
	constraint Priv_FamilyFile_PK primary key (Family_ID, SerialNo)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Priv_FamilyFileClient_Tb')
            and   type = 'U')
   drop table Priv_FamilyFileClient_Tb
go
create table Priv_FamilyFileClient_Tb 
(   
	Family_ID            varchar(16)          not null,
	SerialNo             int                  not null,
	FileName             varchar(300)         null,
    OperUsrID           varchar(16)          null,		
	constraint Priv_FamilyFileClient_PK primary key (Family_ID, SerialNo)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Priv_FamilyType_Tb')
            and   type = 'U')
   drop table Priv_FamilyType_Tb
go
create table Priv_FamilyType_Tb (   
	FamilyType_ID        varchar(16)          not null,
	FamilyTypeName       varchar(200)         not null,
    DisplayName          varchar(200)         not null,		
	Family_ID            varchar(16)          not null,
    IsShow               tinyint              not null default(1),
    DataOrder            int                  null,    
    OperUsrID            varchar(16)          null,
    OperDate             datetime             null default(getdate()),
	constraint Priv_FamilyType_PK primary key (FamilyType_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Priv_FamilyTypeParamValue_Tb')
            and   type = 'U')
   drop table Priv_FamilyTypeParamValue_Tb
go
create table Priv_FamilyTypeParamValue_Tb (
	ParamDef_ID          varchar(16)          not null,
	FamilyType_ID        varchar(16)          not null,	
    HasValue             tinyint              null,	
	StorageValue         varchar(600)         null,
    StorageValueString   varchar(600)         null,
    Remark               varchar(250)         null,  
	OperUsrID            varchar(16)          null,
	OperDate             datetime             null default(getdate()),  
	UpdateUsrID          varchar(16)          null,
	UpdateDate           datetime             null,     
    constraint Priv_FamilyTypeParamValue_PK primary key (ParamDef_ID, FamilyType_ID)
)
go
----------------------------历史版本---------------------------------
if exists (select 1
            from  sysobjects
           where  id = object_id('His_Family_Tb')
            and   type = 'U')
   drop table His_Family_Tb
go
create table His_Family_Tb (
   Family_ID            varchar(16)          not null,
   FamilyName           varchar(100)         not null, 
   DisplayName          varchar(100)         null,   
   Class_ID             varchar(16)          not null,
   Version              varchar(20)          null,
   InCategory           int                  null,  
   TypeNameRegex        varchar(100)         null,   
   IsShow               tinyint              not null default(1),
   IsDefault            tinyint              not null default(0),
   DataOrder            int                  null,
   Spec_ID              varchar(16)          null,
   OperUsrID            varchar(16)          null,
   OperDate             datetime             null default(getdate()),  
   UpdateUsrID          varchar(16)          null,
   UpdateDate           datetime             null,       
   Remark               varchar(250)         null,   

   SrcFamily_ID         varchar(16)          not null,
   XDataType            tinyint              not null,
   constraint His_Family_PK primary key (Family_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('His_FamilyParamDef_Tb')
            and   type = 'U')
   drop table His_FamilyParamDef_Tb
go
create table His_FamilyParamDef_Tb (
	ParamDef_ID           varchar(16)          not null,
	Family_ID             varchar(16)          not null,
	IsShared              tinyint              not null,
    DefName               varchar(100)         not null,
    DisplayName           varchar(100)         not null,
    DefBuiltInParameter   int                  null,
    DefParameterGroup     int                  null,
    DefParameterType      int                  null,
    DefVisible            tinyint              null,     
    DefIsReadOnly         tinyint              null, 
	StorageType           int                  null,
	DisplayUnitType       int                  null,	    
	IsInstance            tinyint              null,
    Formula               varchar(200)         null,
    IsParameterLockable   tinyint              null,
    IsParameterLocked     tinyint              null,
    IsDeterminedByFormula tinyint              null,
    IsReadOnly            tinyint              null,    
    IsReporting           tinyint              null,
    CanAssignFormula      tinyint              null,    
    GUID                  varchar(36)          null, 
    DefaultValue          varchar(200)         null,
    RangValue             varchar(600)         null,
    IsNormer              int                  null,    
    IsShow                tinyint              null default(1),
    DataOrder             int                  null default(0),
	OperUsrID             varchar(16)          null,
	OperDate              datetime             null default(getdate()),  
	UpdateUsrID           varchar(16)          null,
	UpdateDate            datetime             null,
    constraint His_FamilyParamDef_PK primary key (ParamDef_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('His_FamilyFile_Tb')
            and   type = 'U')
   drop table His_FamilyFile_Tb
go
create table His_FamilyFile_Tb 
(   
	Family_ID            varchar(16)          not null,
	SerialNo             int                  not null,
	FileName             varchar(200)         null,	
	Alias                varchar(100)         null,
	FileSize             bigint               null,
	SavePath             varchar(300)         null,	
	Server_ID            varchar(16)          null,	
	Picture2d            varchar(300)         null,	
	Picture3d            varchar(300)         null,   
    PictureSm            varchar(300)         null,
    Version              varchar(30)          null,
    Remark               varchar(300)         null,
	DownloadTimes        int                  null,    
	constraint His_FamilyFile_PK primary key (Family_ID, SerialNo)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('His_FamilyFileClient_Tb')
            and   type = 'U')
   drop table His_FamilyFileClient_Tb
go
create table His_FamilyFileClient_Tb 
(   
	Family_ID            varchar(16)          not null,
	SerialNo             int                  not null,
	FileName             varchar(300)         null,
    OperUsrID           varchar(16)          null,		
	constraint His_FamilyFileClient_PK primary key (Family_ID, SerialNo)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('His_FamilyType_Tb')
            and   type = 'U')
   drop table His_FamilyType_Tb
go
create table His_FamilyType_Tb (   
	FamilyType_ID        varchar(16)          not null,
	FamilyTypeName       varchar(200)         not null,
    DisplayName          varchar(200)         not null,		
	Family_ID            varchar(16)          not null,
    IsShow               tinyint              not null default(1),
    DataOrder            int                  null,    
    OperUsrID            varchar(16)          null,
    OperDate             datetime             null default(getdate()),
	constraint His_FamilyType_PK primary key (FamilyType_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('His_FamilyTypeParamValue_Tb')
            and   type = 'U')
   drop table His_FamilyTypeParamValue_Tb
go
create table His_FamilyTypeParamValue_Tb (
	ParamDef_ID          varchar(16)          not null,
	FamilyType_ID        varchar(16)          not null,	
    HasValue             tinyint              null,	
	StorageValue         varchar(600)         null,
    StorageValueString   varchar(600)         null,
    Remark               varchar(250)         null,  
	OperUsrID            varchar(16)          null,
	OperDate             datetime             null default(getdate()),  
	UpdateUsrID          varchar(16)          null,
	UpdateDate           datetime             null,     
    constraint His_FamilyTypeParamValue_PK primary key (ParamDef_ID, FamilyType_ID)
)
go
-------------------------------------------------------------------------------
if exists (select 1
            from  sysobjects
           where  id = object_id('Com_FamilyLocked_Tb')
            and   type = 'U')
   drop table Com_FamilyLocked_Tb
go
create table Com_FamilyLocked_Tb 
(   
	Family_ID            varchar(16)          not null,	
	XDataType            tinyint              not null,    
    Locked               tinyint              not null default(1),
    BeginTime            datetime             null default(getdate()), 
	CompleteTime         datetime             null,	
    OperUsrID            varchar(16)          null,
    OperCnName           varchar(50)          null,
    OperDate             datetime             null default(getdate()),	
	Remark               varchar(250)         null	
	constraint Rfa_FamilyLocked_PK primary key (Family_ID)
)
go
--------------------所有族库视图-----------------
if exists (select 1
           from  sysobjects
           where id = object_id('Com_ClassALL_Vw')
           and   type = 'V')
   drop view Com_ClassALL_Vw
go
create view Com_ClassALL_Vw
as
   select *,1 XDataType from Rfa_Class_Tb   
   union all
   select *,4 XDataType from Priv_Class_Tb
go
if exists (select 1
           from  sysobjects
           where id = object_id('Com_FamilyALL_Vw')
           and   type = 'V')
   drop view Com_FamilyALL_Vw
go
create view Com_FamilyALL_Vw
as
   select *,1 XDataType from Rfa_Family_Tb  
   union all
   select *,4 XDataType from Priv_Family_Tb
   union all
   select    [Family_ID]
			,[FamilyName]
			,[DisplayName]  			           
			,[Class_ID]
			,[Version]			
			,[InCategory]
			,[TypeNameRegex]
			,[IsShow]
            ,[IsDefault]
            ,[DataOrder]
            ,[Spec_ID]
			,[OperUsrID]
			,[OperDate]
			,[UpdateUsrID]
			,[UpdateDate]
			,[Remark],
            8 XDataType 
            from His_Family_Tb
go
if exists (select 1
           from  sysobjects
           where id = object_id('Com_FamilyFileALL_Vw')
           and   type = 'V')
   drop view Com_FamilyFileALL_Vw
go
create view Com_FamilyFileALL_Vw
as
   select *,1 XDataType from Rfa_FamilyFile_Tb  
   union all
   select *,4 XDataType from Priv_FamilyFile_Tb
   union all
   select *,8 XDataType from His_FamilyFile_Tb
go
if exists (select 1
           from  sysobjects
           where id = object_id('Com_FamilyFileClientALL_Vw')
           and   type = 'V')
   drop view Com_FamilyFileClientALL_Vw
go
create view Com_FamilyFileClientALL_Vw
as
   select *,1 XDataType from Rfa_FamilyFileClient_Tb   
   union all
   select *,4 XDataType from Priv_FamilyFileClient_Tb
   union all
   select *,8 XDataType from His_FamilyFileClient_Tb
go
if exists (select 1
           from  sysobjects
           where id = object_id('Com_FamilyParamDefALL_Vw')
           and   type = 'V')
   drop view Com_FamilyParamDefALL_Vw
go
create view Com_FamilyParamDefALL_Vw
as
   select *,1 XDataType from Rfa_FamilyParamDef_Tb   
   union all
   select *,4 XDataType from Priv_FamilyParamDef_Tb
   union all
   select *,8 XDataType from His_FamilyParamDef_Tb
go
if exists (select 1
           from  sysobjects
           where id = object_id('Com_FamilyTypeALL_Vw')
           and   type = 'V')
   drop view Com_FamilyTypeALL_Vw
go
create view Com_FamilyTypeALL_Vw
as
   select *,1 XDataType from Rfa_FamilyType_Tb  
   union all
   select *,4 XDataType from Priv_FamilyType_Tb
   union all
   select *,8 XDataType from His_FamilyType_Tb
go
if exists (select 1
           from  sysobjects
           where id = object_id('Com_FamilyTypeParamValueALL_Vw')
           and   type = 'V')
   drop view Com_FamilyTypeParamValueALL_Vw
go
create view Com_FamilyTypeParamValueALL_Vw
as
   select *,1 XDataType from Rfa_FamilyTypeParamValue_Tb   
   union all
   select *,4 XDataType from Priv_FamilyTypeParamValue_Tb
   union all
   select *,8 XDataType from His_FamilyTypeParamValue_Tb
go
-----------------------------------存储过程----------------------------------------
if exists (select 1
          from sysobjects
          where  id = object_id('Pub_GuidKey_Sp')
          and type = 'P')
   drop procedure Pub_GuidKey_Sp
go
create procedure Pub_GuidKey_Sp --取关键字的过程
@c_0 varchar(16),
@c_1 varchar(16) output 
with encryption
as
begin
   declare @i_max bigint
   declare @i_year int
   declare @c_yearno varchar(2)
   set @i_year = year(getdate())
   --如果没有，则新增一条记录
   begin tran tp
      --先更新，锁住记录
      update Pub_GuidKey_Tb with (rowlock, holdlock) set Key_Code = Key_Code + 1 where Key_Type = @c_0 and Key_Year = @i_year
      if @@rowcount = 0
         insert Pub_GuidKey_Tb with (rowlock) (Key_Type,Key_Year,Key_Code,YearNo) values (@c_0,@i_year,1,right(cast(@i_year as varchar(4)),2))
      select @i_max = Key_Code,@c_yearno = YearNo from Pub_GuidKey_Tb where Key_Type = @c_0 and Key_Year = @i_year
       if @@error <> 0
         begin
            rollback tran tp
            return @@error
         end  
   commit tran tp
   set @c_1 = right(@c_0,1) + @c_yearno + right('0000000000000000' + convert(varchar(20),@i_max),13)
end
go
if exists (select 1
          from sysobjects
          where  id = object_id('Pub_LoginCheck_Sp')
          and type = 'P')
   drop procedure Pub_LoginCheck_Sp
go
create procedure Pub_LoginCheck_Sp
@c_0 varchar(30),    -- 输入登录名
@c_1 varchar(100),  -- 输入密码
@c_2 varchar(16) out,  -- 输出用户关键字
@c_3 varchar(30) out, -- 输出用户中文名
@c_4 int out          -- 输出用户状态
as 
begin
   declare @i_flag int
   --取得用户ID和用户中文名
   select @c_2 = Usr_ID,@c_3 = CnName from Base_User_Tb Where UsrName collate Chinese_PRC_CS_AI = @c_0
   if @c_2 is null or @c_2 = ''
      begin
         set @c_4 = 0
         return
      end
   --判断是否禁用
   if exists (select 1 from Base_User_Tb where Usr_ID = @c_2 and IsEnable = 0 )
      begin
         set @c_4 = 2
         return
      end
   --判断用户和密码
   if @c_1 is null or @c_1 = ''
      begin
         if not exists (select 1 from Base_User_Tb where Usr_ID = @c_2 and ( UsrPassword is null or UsrPassword = ''))
            begin
               set @c_4 = 0
               return
            end    
      end
   else
      begin
         if not exists (select 1 from Base_User_Tb where Usr_ID = @c_2 and UsrPassword = @c_1)
            begin
               set @c_4 = 0
               return
            end    
      end
   set @c_4 = 1
end
go
--------------------------函数------------------------------
if exists (select 1
          from sysobjects
          where  id = object_id('Rfa_GetClassPath_Fn')
          and type in ('IF', 'FN', 'TF'))
   drop function Rfa_GetClassPath_Fn
go
create function Rfa_GetClassPath_Fn
( @c_0 varchar(16) )
returns varchar(8000)
as
begin
   declare @result varchar(8000)
   declare @SuperID varchar(16)
   set @result = ''
   if exists( select 1 from Rfa_Class_Tb where Class_ID = @c_0 )    
      select @SuperID = SuperID,@result = ClassName from Rfa_Class_Tb where Class_ID = @c_0
   else     
      return ( @result )      
   while 1 = 1 
     begin
          if exists( select 1 from Rfa_Class_Tb where Class_ID = @SuperID )
		    select @SuperID = SuperID,@result = ClassName + '\' + @result from Rfa_Class_Tb where Class_ID = @SuperID
          else
             return ( @result )
     end
   return ( @result )
end
go
if exists (select 1
          from sysobjects
          where  id = object_id('Priv_GetClassPath_Fn')
          and type in ('IF', 'FN', 'TF'))
   drop function Priv_GetClassPath_Fn
go
create function Priv_GetClassPath_Fn
( @c_0 varchar(16) )
returns varchar(8000)
as
begin
   declare @result varchar(8000)
   declare @SuperID varchar(16)
   set @result = ''
   if exists( select 1 from Priv_Class_Tb where Class_ID = @c_0 )    
      select @SuperID = SuperID,@result = ClassName from Priv_Class_Tb where Class_ID = @c_0
   else     
      return ( @result )      
   while 1 = 1 
     begin
          if exists( select 1 from Priv_Class_Tb where Class_ID = @SuperID )
		    select @SuperID = SuperID,@result = ClassName + '\' + @result from Priv_Class_Tb where Class_ID = @SuperID
          else
             return ( @result )
     end
   return ( @result )
end
go

if exists (select 1
          from sysobjects
          where  id = object_id('Std_GetClassPath_Fn')
          and type in ('IF', 'FN', 'TF'))
   drop function Std_GetClassPath_Fn
go
create function Std_GetClassPath_Fn
( @c_0 varchar(16) )
returns varchar(8000)
as
begin
   declare @result varchar(8000)
   declare @SuperID varchar(16)
   set @result = ''
   if exists( select 1 from Std_Class_Tb where Class_ID = @c_0 )    
      select @SuperID = SuperID,@result = ClassName from Std_Class_Tb where Class_ID = @c_0
   else     
      return ( @result )      
   while 1 = 1 
     begin
          if exists( select 1 from Std_Class_Tb where Class_ID = @SuperID )
		    select @SuperID = SuperID,@result = ClassName + '\' + @result from Std_Class_Tb where Class_ID = @SuperID
          else
             return ( @result )
     end
   return ( @result )
end
go
if exists (select 1
          from sysobjects
          where  id = object_id('Com_GetClassPathALL_Fn')
          and type in ('IF', 'FN', 'TF'))
   drop function Com_GetClassPathALL_Fn
go
create function Com_GetClassPathALL_Fn
( @c_0 varchar(16) )
returns varchar(8000)
as
begin
   declare @result varchar(8000)
   declare @SuperID varchar(16)
   set @result = ''
   if exists( select 1 from Com_ClassALL_Vw where Class_ID = @c_0 )    
      select @SuperID = SuperID,@result = ClassName from Com_ClassALL_Vw where Class_ID = @c_0
   else     
      return ( @result )      
   while 1 = 1 
     begin
          if exists( select 1 from Com_ClassALL_Vw where Class_ID = @SuperID )
		    select @SuperID = SuperID,@result = ClassName + '\' + @result from Com_ClassALL_Vw where Class_ID = @SuperID
          else
             return ( @result )
     end
   return ( @result )
end
go
if exists (select 1
          from sysobjects
          where  id = object_id('Base_GetUserRoles_Fn')
          and type in ('IF', 'FN', 'TF'))
   drop function Base_GetUserRoles_Fn
go
create function Base_GetUserRoles_Fn
(
 @Usr_ID varchar(16)
)
returns varchar(600) 
as
begin
   declare @c_rolename varchar(60)
   declare @c_tmpreturn varchar(600)
   set @c_tmpreturn = ''
   declare c_usermanage cursor local for
            select RoleName from
            (
				select a.Role_ID,a.Usr_ID from Base_RoleUser_Tb a                    
				union 
				select a.Role_ID,b.Usr_ID from Base_RoleDept_Tb a 
				join Base_User_Tb b on a.Dept_ID = b.Dept_ID                   
			) a, Base_Role_Tb b 
            where a.Role_ID = b.Role_ID and a.Usr_ID = @Usr_ID
   open c_usermanage
   fetch c_usermanage into @c_rolename
   while @@fetch_status = 0
      begin
         set @c_tmpreturn = @c_tmpreturn + @c_rolename + ','
         fetch c_usermanage into @c_rolename
      end
   close c_usermanage
   deallocate c_usermanage
   if @c_tmpreturn is null or @c_tmpreturn = ''
      set @c_tmpreturn = ''
   else
      if right(@c_tmpreturn,1) = ','
         set @c_tmpreturn = substring(@c_tmpreturn,1,len(@c_tmpreturn) - 1)      
   return (@c_tmpreturn)
end
go
if exists (select 1
          from sysobjects
          where  id = object_id('Rfa_GetClassLevel_Fn')
          and type in ('IF', 'FN', 'TF'))
   drop function Rfa_GetClassLevel_Fn
go
create function Rfa_GetClassLevel_Fn
( @c_0 varchar(16) )
returns varchar(600)
as
begin
   declare @Result varchar(600)
   declare @SuperID varchar(16)
   set @result = ''
   if exists( select 1 from Rfa_Class_Tb where Class_ID = @c_0 )    
      select @SuperID = SuperID,@Result = Class_ID from Rfa_Class_Tb where Class_ID = @c_0
   else
      return ( @result )
   while 1 = 1 
     begin
          if exists( select 1 from Rfa_Class_Tb where Class_ID = @SuperID )
		     select @SuperID = SuperID,@result = Class_ID + '-' + @result from Rfa_Class_Tb where Class_ID = @SuperID
          else
             return ( @result )
     end
   return ( @result )
end
go
if exists (select 1
          from sysobjects
          where  id = object_id('Priv_GetClassLevel_Fn')
          and type in ('IF', 'FN', 'TF'))
   drop function Priv_GetClassLevel_Fn
go
create function Priv_GetClassLevel_Fn
( @c_0 varchar(16) )
returns varchar(600)
as
begin
   declare @Result varchar(600)
   declare @SuperID varchar(16)
   set @result = ''
   if exists( select 1 from Priv_Class_Tb where Class_ID = @c_0 )    
      select @SuperID = SuperID,@Result = Class_ID from Priv_Class_Tb where Class_ID = @c_0
   else
      return ( @result )
   while 1 = 1 
     begin
          if exists( select 1 from Priv_Class_Tb where Class_ID = @SuperID )
		     select @SuperID = SuperID,@result = Class_ID + '-' + @result from Priv_Class_Tb where Class_ID = @SuperID
          else
             return ( @result )
     end
   return ( @result )
end
go
------------------------标准库--------------
if exists (select 1
            from  sysobjects
           where  id = object_id('Std_Class_Tb')
            and   type = 'U')
   drop table Std_Class_Tb
go
create table Std_Class_Tb
(
   Class_ID             varchar(16)          not null,
   ClassName            varchar(100)         not null,     
   LevelID              varchar(300)         null, 
   SuperID              varchar(16)          null,  
   ZentanorCategory          int                  null,
   InCategory           int                  null,
   IsShow               tinyint              not null default(1),
   IsDefault            tinyint              not null default(0),
   DataOrder            int                  null,
   Spec_ID              varchar(16)          null,
   OperUsrID            varchar(16)          null,  
   OperDate             datetime             null default(getdate()),
   ModifyUsrID          varchar(16)          null,  
   ModifyDate           datetime             null,   
   Remark               varchar(200)         null,
   constraint Std_Class_PK primary key (Class_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Std_Family_Tb')
            and   type = 'U')
   drop table Std_Family_Tb
go
create table Std_Family_Tb (
   Family_ID            varchar(16)          not null,
   FamilyName           varchar(100)         not null, 
   DisplayName          varchar(100)         null,   
   Class_ID             varchar(16)          not null,
   Version              varchar(20)          null,
   InCategory           int                  null,  
   TypeNameRegex        varchar(100)         null,   
   IsShow               tinyint              not null default(1),
   IsDefault            tinyint              not null default(0),
   DataOrder            int                  null,
   Spec_ID              varchar(16)          null,
   OperUsrID            varchar(16)          null,
   OperDate             datetime             null default(getdate()),  
   UpdateUsrID          varchar(16)          null,
   UpdateDate           datetime             null,     
   Remark               varchar(250)         null,   
   constraint Std_Family_PK primary key (Family_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Std_FamilyParamDef_Tb')
            and   type = 'U')
   drop table Std_FamilyParamDef_Tb
go
create table Std_FamilyParamDef_Tb (	
	ParamDef_ID           varchar(16)          not null,
	Family_ID             varchar(16)          not null,
	IsShared              tinyint              not null,
    DefName               varchar(100)         not null,
    DisplayName           varchar(100)         not null,
    DefBuiltInParameter   int                  null,
    DefParameterGroup     int                  null,
    DefParameterType      int                  null,
    DefVisible            tinyint              null,     
    DefIsReadOnly         tinyint              null, 
	StorageType           int                  null,
	DisplayUnitType       int                  null,	    
	IsInstance            tinyint              null,
    Formula               varchar(200)         null,
    IsParameterLockable   tinyint              null,
    IsParameterLocked     tinyint              null,
    IsDeterminedByFormula tinyint              null,
    IsReadOnly            tinyint              null,    
    IsReporting           tinyint              null,
    CanAssignFormula      tinyint              null,    
    GUID                  varchar(36)          null, 
    DefaultValue          varchar(200)         null,
    RangValue             varchar(600)         null,
    IsNormer              int                  null,    
    IsShow                tinyint              null default(1),
    DataOrder             int                  null default(0),
	OperUsrID             varchar(16)          null,
	OperDate              datetime             null default(getdate()),  
	UpdateUsrID           varchar(16)          null,
	UpdateDate            datetime             null,    	
    constraint Std_FamilyParamDef_PK primary key (ParamDef_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Std_FamilyFile_Tb')
            and   type = 'U')
   drop table Std_FamilyFile_Tb
go
create table Std_FamilyFile_Tb 
(   
	Family_ID            varchar(16)          not null,
	SerialNo             int                  not null,
	FileName             varchar(200)         null,	
	Alias                varchar(100)         null,
	FileSize             bigint               null,
	SavePath             varchar(300)         null,	
	Server_ID            varchar(16)          null,	
	Picture2d            varchar(300)         null,	
	Picture3d            varchar(300)         null,   
    PictureSm            varchar(300)         null,
    Version              varchar(30)          null,
    Remark               varchar(300)         null,
	DownloadTimes        int                  null,    
	constraint Std_FamilyFile_PK primary key (Family_ID, SerialNo)
)
go

if exists (select 1
            from  sysobjects
           where  id = object_id('Std_FamilyType_Tb')
            and   type = 'U')
   drop table Std_FamilyType_Tb
go
create table Std_FamilyType_Tb (   
	FamilyType_ID        varchar(16)          not null,
	FamilyTypeName       varchar(200)         not null,
    DisplayName          varchar(200)         not null,		
	Family_ID            varchar(16)          not null,
    IsShow               tinyint              not null default(1),
    DataOrder            int                  null,    
    OperUsrID            varchar(16)          null,
    OperDate             datetime             null default(getdate()),
	constraint Std_FamilyType_PK primary key (FamilyType_ID)
)
go
if exists (select 1
            from  sysobjects
           where  id = object_id('Std_FamilyTypeParamValue_Tb')
            and   type = 'U')
   drop table Std_FamilyTypeParamValue_Tb
go
create table Std_FamilyTypeParamValue_Tb (
	ParamDef_ID          varchar(16)          not null,
	FamilyType_ID        varchar(16)          not null,	
    HasValue             tinyint              null,	
	StorageValue         varchar(600)         null,
    StorageValueString   varchar(600)         null,
    Remark               varchar(250)         null,  
	OperUsrID            varchar(16)          null,
	OperDate             datetime             null default(getdate()),  
	UpdateUsrID          varchar(16)          null,
	UpdateDate           datetime             null,     
    constraint Std_FamilyTypeParamValue_PK primary key (ParamDef_ID, FamilyType_ID)
)

if exists (select 1
            from  sysobjects
           where  id = object_id('Std_ZentanorCategory_Tb')
            and   type = 'U')
   drop table Std_ZentanorCategory_Tb
go
create table Std_ZentanorCategory_Tb (
	ZentanorCategory          int                  not null,	
    ZentanorCategoryName      varchar(200)         not null,  
	DataOrder            int                  not null,	
    constraint Std_ZentanorCategory_PK primary key (ZentanorCategory)
)
go
--------------初始化数据--------------------------
delete from Std_ZentanorCategory_Tb;
insert into Std_ZentanorCategory_Tb(ZentanorCategory,ZentanorCategoryName,DataOrder) values(0, '常规', 0);
insert into Std_ZentanorCategory_Tb(ZentanorCategory,ZentanorCategoryName,DataOrder) values(1, '门', 1);
insert into Std_ZentanorCategory_Tb(ZentanorCategory,ZentanorCategoryName,DataOrder) values(2, '窗', 2);
insert into Std_ZentanorCategory_Tb(ZentanorCategory,ZentanorCategoryName,DataOrder) values(3, '建筑柱', 3);
insert into Std_ZentanorCategory_Tb(ZentanorCategory,ZentanorCategoryName,DataOrder) values(4, '结构柱', 4);
insert into Std_ZentanorCategory_Tb(ZentanorCategory,ZentanorCategoryName,DataOrder) values(5, '梁', 5);

delete from Std_Class_Tb;
delete from Std_Family_Tb;
delete from Std_FamilyFile_Tb;
delete from Std_FamilyParamDef_Tb;
delete from Std_FamilyType_Tb;
delete from Std_FamilyTypeParamValue_Tb;

delete from Std_Class_Tb;
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Local','本地标准库','Local','','0',0);

insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Std_JZ','建筑','Local-Std_JZ','Local','1',0);
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Std_JG','结构','Local-Std_JG','Local','2',1);
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Std_GPS','给排水','Local-Std_GPS','Local','3',2);
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Std_NT','暖通','Local-Std_NT','Local','4',3);
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Std_DQ','电气','Local-Std_DQ','Local','5',4);
insert into Std_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Std_SYS','系统','Local-Std_SYS','Local','9',5);

delete from Base_Specialty_Tb;
insert into Base_Specialty_Tb(Spec_ID,SpecName,DataOrder) values('1','建筑','1');
insert into Base_Specialty_Tb(Spec_ID,SpecName,DataOrder) values('2','结构','2');
insert into Base_Specialty_Tb(Spec_ID,SpecName,DataOrder) values('3','给排水','3');
insert into Base_Specialty_Tb(Spec_ID,SpecName,DataOrder) values('4','暖通','4');
insert into Base_Specialty_Tb(Spec_ID,SpecName,DataOrder) values('5','电气','5');
insert into Base_Specialty_Tb(Spec_ID,SpecName,DataOrder) values('9','系统','99');

delete from Rfa_Class_Tb;
delete from Priv_Class_Tb;

insert into Rfa_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('PUBLIC','公有库','PUBLIC','','0',0);
insert into Priv_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('PRIVATE','私有库','PRIVATE','','0',0);

insert into Rfa_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Rfa_JZ','建筑','PUBLIC-Rfa_JZ','PUBLIC','1',0);
insert into Rfa_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Rfa_JG','结构','PUBLIC-Rfa_JG','PUBLIC','2',1);
insert into Rfa_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Rfa_GPS','给排水','PUBLIC-Rfa_GPS','PUBLIC','3',2);
insert into Rfa_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Rfa_NT','暖通','PUBLIC-Rfa_NT','PUBLIC','4',3);
insert into Rfa_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Rfa_DQ','电气','PUBLIC-Rfa_DQ','PUBLIC','5',4);
insert into Rfa_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Rfa_SYS','系统','PUBLIC-Rfa_SYS','PUBLIC','9',5);

insert into Priv_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Priv_JZ','建筑','PRIVATE-Priv_JZ','PRIVATE','1',0);
insert into Priv_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Priv_JG','结构','PRIVATE-Priv_JG','PRIVATE','2',1);
insert into Priv_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Priv_GPS','给排水','PRIVATE-Priv_GPS','PRIVATE','3',2);
insert into Priv_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Priv_NT','暖通','PRIVATE-Priv_NT','PRIVATE','4',3);
insert into Priv_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Priv_DQ','电气','PRIVATE-Priv_DQ','PRIVATE','5',4);
insert into Priv_Class_Tb(Class_ID,ClassName,LevelID,SuperID,Spec_ID,DataOrder) values('Priv_SYS','系统','PRIVATE-Priv_SYS','PRIVATE','9',5);

go
insert into Base_User_Tb(Usr_ID,Dept_ID,UsrName,CnName,UsrPassword)
values('0001','','Admin','初始管理员','<INITIAL_ADMIN_PASSWORD_HASH>')
go

");
                        }

                        // The builder parses the master string again to pull out the parts that
                        // sqlcmd takes as separate switches.
                        SqlConnectionStringBuilder connectBuilder = new SqlConnectionStringBuilder(currentMasterConnectString);
                        // The user, server, database and script path are each wrapped in double
                        // quotes, so every value passes through EscapeArgument first; otherwise a
                        // quote or a trailing backslash inside a value would end the quoted
                        // argument early.
                        string arguments = "-U \"{0}\" -S \"{1}\" -d \"{2}\" -i \"{3}\"";
                        arguments = string.Format(arguments, EscapeArgument(connectBuilder.UserID), EscapeArgument(connectBuilder.DataSource), EscapeArgument(connectBuilder.InitialCatalog), EscapeArgument(filePath));

                        // The arguments are passed as one string, and sqlcmd splits them by its
                        // own command-line rules, which EscapeArgument follows.
                        ProcessStartInfo startInfo = new ProcessStartInfo("sqlcmd.exe", arguments);
                        // Only standard output is redirected; standard error is not captured here.
                        startInfo.RedirectStandardOutput = true;
                        // CreateNoWindow keeps sqlcmd from opening a console window, so no prompt
                        // can appear that the user must dismiss before the tool continues.
                        startInfo.CreateNoWindow = true;//解决问题：当脚本有错误时，讲跳出proccess界面，要手动选择是否debugger，点击不是，程序继续进行。
                        // UseShellExecute must be false here: the output can only be redirected
                        // and the environment variables set when the process is started directly
                        // rather than through the shell.
                        startInfo.UseShellExecute = false; //解决问题：'sqlcmd' 不是内部或外部命令，也不是可运行的程序 或批处理文件。
                        // The password goes to sqlcmd through the SQLCMDPASSWORD environment
                        // variable of the child process, so it never appears on the command line
                        // built above.
                        startInfo.EnvironmentVariables["SQLCMDPASSWORD"] = connectBuilder.Password;
                        // Process.Start returns as soon as sqlcmd is launched; the read on the
                        // next line is what waits for it to finish.
                        Process pro = Process.Start(startInfo);
                        // The whole standard output is read before the result is checked. Nothing
                        // here waits on the exit code, so a script failure shows up only as text
                        // in this output.
                        string rst = pro.StandardOutput.ReadToEnd();
                        // Any output, whether notices or error text, is shown in one message box,
                        // while empty output shows nothing.
                        if (!string.IsNullOrEmpty(rst))
                        {
                            // The text is shown as sqlcmd printed it, with no parsing.
                            ZENTANOR.DotNetDll.MessageShowBase.Infomation(rst);
                        }
                        // The database list is reloaded after the script runs so the new database
                        // can be found and selected; if it is not in the list, the selection stays
                        // as it was.
                        LoadRelationDataBases();
                        // Looks for the new name in the reloaded list and stops at the first
                        // match.
                        foreach (object dbItem in drpListDbs.Items)
                        {
                            // Compared exactly, with case, against the name created by the script.
                            if (dbItem.ToString() == "ZENTANOR_FamilyManage")
                            {
                                // Selecting the item sets the database field, so saving right
                                // after creation points at the new database.
                                drpListDbs.SelectedItem = dbItem;
                                // Stops at the first match.
                                break;
                            }
                        }
                    }
                    finally
                    {
                        // Runs whether sqlcmd succeeded, failed, or could not be started.
                        if (System.IO.File.Exists(filePath))
                        {
                            // The script file is removed from the working directory.
                            System.IO.File.Delete(filePath);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Also reports a failure to start sqlcmd, for example when the program cannot be
                // found.
                ZENTANOR.DotNetDll.MessageShowBase.Infomation(exp.Message);
                // The outer finally block still runs after this return.
                return;
            }
            finally
            { 
                // Re-enables the commands on every way out of the method, including the early
                // returns and the catch.
                EnableCommands(true); 
            }
        }
    }
}
