/*
 * Runs a repeated pick-and-rename loop for Revit grids from a modeless form. OnLoad fills the
 * defaults, loads saved form data and queues ExecuteCommand through the base form's external event
 * object. That handler calls Execute over and over until the form is disposed, a pick fails, or a
 * cancel arrives while the application is not cancelling. Execute builds the new name from prefix,
 * sequence text and suffix, and resolves a clash with an existing grid as chosen in cboMeans. It
 * then advances and zero-pads the sequence through SetNowValue. The tran field is shared by both
 * methods: with chkBack unchecked one transaction spans every rename, otherwise each rename is
 * committed on its own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.UI.Selection;
using System.Linq;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitGrid.Manages;

namespace ZENTANOR.RevitGrid.Forms
{
    /// <summary>
    /// 轴号编辑
    /// </summary>
    public partial class GridNumResetForm :ModelessForm
    {
        /// <summary>
        /// Created in ExecuteCommand and then started, committed or rolled back in Execute, so both
        /// methods must work on this same instance.
        /// </summary>
        private Transaction tran;
        //单独回退
        bool isSingle;

        /// <summary>
        /// 轴号编辑
        /// </summary>
        public GridNumResetForm() :base()
        {
            InitializeComponent();
            base.AutoConfigForm();
        }

        protected override void OnLoad( EventArgs e )
        {
            // Initial sets the defaults and binds cboMeans before base.LoadFormData runs, and
            // picking starts only after both, so Execute reads the loaded control values.
            base.OnLoad( e );
            //初始化
            Initial();

            //加载数据
            base.LoadFormData();
            //执行命令
            ExecuteCommand();
        }

        /// <summary>
        /// 执行命令
        /// </summary>
        private void ExecuteCommand()
        {
            //请求执行
            base.ExternalEventObject.Raise( e =>
            {
                // Runs inside the external event callback. The empty loop spins until
                // base.IsAppCancel turns false, before any transaction is created.
                try
                {
                    //等待外部程序取消
                    while( base.IsAppCancel )
                    {
                    }

                    // The checkbox is read once here to decide whether one outer transaction is
                    // opened; Execute reads it again on every pick.
                    isSingle = chkBack.Checked;
                    tran = new Transaction( wrapper.Doc, "ZentanorChangeGridName" );
                    // In shared mode the transaction opens now and stays open across all picks
                    // until the loop ends.
                    if( !isSingle )
                    {
                        tran.Start();//标记开始事务
                    }

                    // Loop outcomes: Succeeded picks again; Cancelled picks again only while
                    // base.IsAppCancel is true and otherwise ends the session; Failed ends it; a
                    // disposed form also ends it.
                    while( true )
                    {
                        if( IsDisposed )
                        {
                            break;
                        }
                        Result result = Execute();
                        //取消
                        if( result == Result.Cancelled )
                        {
                            if( !base.IsAppCancel )//窗体取消
                                break;
                        }
                        else if( result == Result.Failed )
                        {
                            break;
                        }
                    }

                    if( !isSingle && tran.HasStarted() )
                    {
                        // Commits the shared transaction, which holds every rename of the session.
                        tran.Commit();//完成提交
                    }

                    //跳出编辑
                    this.Close();
                }
                catch( Exception ex )
                {
                    // An exception that escapes the loop is only shown, and Close is skipped, so
                    // the form stays open.
                    MessageShow.Show( ex );
                }
            } );
        }

        /// <summary>
        /// 拾取轴网并修改轴号
        /// </summary>
        /// <returns>执行结果</returns>
        public Result Execute()
        {
            // Each call handles one pick. A null reference from PickReference returns Cancelled,
            // and ExecuteCommand then decides whether to stop.
            try
            {
                  //选择
                Autodesk.Revit.DB.Reference pickGridReference = wrapper.UIApp.PickReference(
                       "请选择要更改的轴网 <ESC>:取消",
                       SelectionFilters.Grid,
                       ObjectType.Element );
                if (pickGridReference == null)
                {
                    return Result.Cancelled;
                }
                
                Element element = wrapper.Doc.GetElement(pickGridReference.ElementId);
                if (element != null)
                {
                    Grid grid = element as Grid;
                    if (grid != null)
                    {
                        isSingle = chkBack.Checked;
                        // Values are looked up by control name among the form's direct children
                        // only. A control that is not found leaves its string null, which
                        // concatenates as empty.
                        System.Windows.Forms.Control[] txts = Controls.Find("txtNow", false);
                        System.Windows.Forms.Control[] txtPrefixs = Controls.Find("txtPrefix", false);
                        System.Windows.Forms.Control[] txtPostfixs = Controls.Find("txtPostfix", false);
                        System.Windows.Forms.Control[] cboMeanCtl = Controls.Find("cboMeans", false);
                        //获取轴号
                        string gridName = null;
                        string prefix = null;
                        string postfix = null;
                        string txt = null;
                        string nameKey = null;

                        if (cboMeanCtl != null && cboMeanCtl.Length > 0)
                        {
                            System.Windows.Forms.Control means = cboMeanCtl[0];
                            System.Windows.Forms.ComboBox meanBox = means as System.Windows.Forms.ComboBox;
                            if (meanBox != null)
                            {
                                // SelectedValue is the int id column bound in Initial; it is
                                // converted back to GridEditMeans when a clash is found.
                                nameKey = meanBox.SelectedValue.ToString();
                            }
                        }
                        if (txts != null && txts.Length > 0)
                        {
                            txt = txts[0].Text;
                        }
                        if (txtPrefixs != null && txtPrefixs.Length > 0)
                        {
                            prefix = txtPrefixs[0].Text;
                        }
                        if (txtPostfixs != null && txtPostfixs.Length > 0)
                        {
                            postfix = txtPostfixs[0].Text;
                        }
                        // Example: prefix "A", sequence "01" and an empty suffix give "A01".
                        gridName = prefix + txt + postfix;

                        //是否重新开始事物
                        if( isSingle )
                        {
                            // Per-pick mode commits anything still open and starts a fresh
                            // transaction, so each rename can be undone on its own. Shared mode
                            // starts one only if none is open.
                            if( tran.HasStarted() )
                            {
                                tran.Commit();
                            }
                            tran.Start( );
                        }
                        else if( !tran.HasStarted() )
                        {
                            tran.Start();
                        }

                        //获取其他同名轴
                        List<Grid> grids = wrapper.Doc.GetGrids( ( Autodesk.Revit.DB.View )null, false );
                        // Finds any grid whose DATUM_TEXT already equals the new name. The picked
                        // grid itself matches if it already carries that name.
                        Grid gOld = grids.Find( p => { return p.GetParameter( BuiltInParameter.DATUM_TEXT ).GetParameterValue() != null && ( p.GetParameter( BuiltInParameter.DATUM_TEXT ).GetParameterValue() ).Equals( gridName ); } );
                        if( gOld != null )
                        {//重名了
                            GridEditMeans means = ( GridEditMeans )Convert.ToInt32(nameKey);
                            switch( means )
                            {//转换名称
                                // Swap case. With picked "3" and existing "5", the picked grid
                                // becomes "5bak1", the existing grid takes "3", and the picked
                                // grid then takes "5". The temporary name frees "5" first, because
                                // two grids cannot hold the same name at once.
                                case GridEditMeans.ConvertName:
                                    {
                                        string old = grid.GetParameter( BuiltInParameter.DATUM_TEXT ).GetParameterValue().ToString( );
                                        grid.SetParameter( BuiltInParameter.DATUM_TEXT, gridName + "bak1" );
                                        gOld.SetParameter( BuiltInParameter.DATUM_TEXT, old );
                                        grid.SetParameter( BuiltInParameter.DATUM_TEXT, gridName );
                                        break;
                                    }
                                case GridEditMeans.EditOldGridName:
                                    {
                                        // The existing "5" is renamed "5bak1" before the picked
                                        // grid takes "5".
                                        gOld.GetParameter( BuiltInParameter.DATUM_TEXT ) 
                                            .SetParameterValue( 
                                                gOld.GetParameter( BuiltInParameter.DATUM_TEXT ).GetParameterValue()
                                             + "bak1" );
                                        grid.SetParameter( BuiltInParameter.DATUM_TEXT, gridName );
                                        break;
                                    }
                                // No grid is renamed, but SetNowValue below still advances the
                                // sequence.
                                case GridEditMeans.NotEditName:
                                default:
                                    {
                                        break;
                                    }
                            }
                        }
                        else
                        {
                            grid.SetParameter( BuiltInParameter.DATUM_TEXT, gridName );
                        }

                        if(!isSingle)
                        {
                            // In shared mode nothing is committed between picks, so the document
                            // is regenerated instead while the transaction stays open.
                            wrapper.Doc.Regenerate();
                        }

                        if( isSingle )
                        {
                            tran.Commit( );
                        }
                        //设置序号
                        SetNowValue( true );
                    }
                }
            }
            catch( Exception err )
            {
                // Rolls back whatever transaction is open. In shared mode that discards every
                // rename since the session began, and the Failed result then ends the loop.
                if( tran != null && tran.GetStatus() == Autodesk.Revit.DB.TransactionStatus.Started )
                {
                    tran.RollBack( );
                }
                MessageShow.Show( err );
                return Result.Failed;
            }
            return Result.Succeeded;
        }

       

        /// <summary>
        /// Resets the text fields and fills dudNumber with 0 to 100, selecting 0. It binds cboMeans
        /// to a table whose id column holds GridEditMeans values and whose name column is the text
        /// shown.
        /// </summary>
        private void Initial()
        {
            txtNow.Text = "1";
            txtPostfix.Text = "";
            txtPrefix.Text = "";

            for( int iii = 0; iii <= 100; iii++ )
            {
                dudNumber.Items.Add( iii );
            }
            dudNumber.SelectedIndex = 0;

            string keyName = "id";
            string valueName = "name";
            //种类
            System.Data.DataTable table = new System.Data.DataTable( "MeansTable" );
            table.Columns.Add( new DataColumn( keyName, typeof( int ) ) );
            table.Columns.Add( new DataColumn( valueName, typeof( string ) ) );

            System.Data.DataRow row = table.NewRow();
            row [ keyName ] = ( int )GridEditMeans.ConvertName;
            row [ valueName ] = "互换编号";
            table.Rows.Add( row );
            row = table.NewRow();
            row [ keyName ] = ( int )GridEditMeans.NotEditName;
            row [ valueName ] = "不修改编号";
            table.Rows.Add( row );
            row = table.NewRow();
            row [ keyName ] = ( int )GridEditMeans.EditOldGridName;
            row [ valueName ] = "修改原同名对象编号";
            table.Rows.Add( row );

            cboMeans.DataSource = table;
            cboMeans.DisplayMember = valueName;
            cboMeans.ValueMember = keyName;
        }

        /// <summary>
        /// Clamps the padding count to 0..100 on leaving: empty or non-numeric text becomes "0",
        /// 150 becomes "100" and -3 becomes "0". Each change of Text raises TextChanged, which
        /// re-pads txtNow.
        /// </summary>
        private void dudNumber_Leave( object sender, EventArgs e )
        {
            if( string.IsNullOrEmpty( dudNumber.Text ) )
            {
                dudNumber.Text = "0";
                return;
            }
            int result = -1;
            if( int.TryParse( dudNumber.Text, out result ) )
            {
                if( result < 0 )
                {
                    dudNumber.Text = "0";
                }
                if( result > 100 )
                {
                    dudNumber.Text = "100";
                }
            }
            else
            {
                dudNumber.Text = "0";
            }
        }

        
        /// <summary>
        /// Re-pads the current sequence without advancing it whenever the padding count changes.
        /// </summary>
        private void dudNumber_TextChanged( object sender, EventArgs e )
        {
            SetNowValue(false);
        }
        /// <summary>
        /// 设置序号
        /// </summary>
        /// <param name="isAdd">是否添加序号</param>
        public void SetNowValue( bool isAdd )
        {
            // Gets the sequence without leading zeros from NowValueAdd, then prepends zeros. With
            // padding count 3 and value "12", the loop runs for iii 0 and 1, giving "0012".
            // Non-numeric padding text leaves txtNow unchanged.
            StringBuilder sb = null;
            int count = 0;
            if( int.TryParse( dudNumber.Text, out count ) )
            {
                sb = new StringBuilder();
                string nowValue = NowValueAdd( isAdd );
                for( int iii = 0; iii <= ( count - nowValue.Length ); iii++ )
                {
                    sb.Append( 0 );
                }
                txtNow.Text = sb.ToString() + nowValue;
            }
        }

        /// <summary>
        /// Strips leading zeros from txtNow, then passes that value with isAdd to
        /// GridNameManage.NowValueAdd.
        /// </summary>
        private string NowValueAdd( bool isAdd )
        {
            string nowvalue = GetNowValue();
            return GridNameManage.NowValueAdd( isAdd, nowvalue );
        }

        /// <summary>
        /// 获取当前序号
        /// </summary>
        /// <returns></returns>
        private string GetNowValue()
        {
            //去除前导零
            string number = txtNow.Text;
            // Scans every character except the last for the first non-zero one; for example,
            // "0012" gives "12". If no non-zero character is found, the text is returned
            // unchanged.
            List<char> listChars = txtNow.Text.ToList();
            for (int iii = 0; iii < listChars.Count - 1; iii++)
            {
                if( !listChars[iii].Equals( '0' ) )
                {
                    number = txtNow.Text.Substring( iii );
                    break;
                }
            }

            return number;
        }

        /// <summary>
        /// dudNumber is enabled only while txtNow parses as an integer: "12" enables it, "B2"
        /// disables it.
        /// </summary>
        private void txtNow_Leave( object sender, EventArgs e )
        {
            int result = -1;
            if( int.TryParse( txtNow.Text, out result ) )
            {
                dudNumber.Enabled = true;
            }
            else
            {
                dudNumber.Enabled = false;
            }
        }
        /// <summary>
        /// 回车键处理键盘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridNumResetForm_KeyUp( object sender, KeyEventArgs e )
        {
            // Forwards the key to the Revit version handler only when a key callback is
            // registered.
            if( KeyEventCallback.Instance.CallBackEvent != null )
            {
                base.wrapper.RvtVersion.KeyEventCall( sender, e );
            }
            //Tab
            if( e.KeyCode == Keys.Tab )
            {
                // ProcessTabKey(false) selects the previous control in tab order.
                ProcessTabKey( false );
                return;
            }
        }
    }
}
