/*
 * Shared WinForms helpers for the family library UI. CheckUserLogin gates access per data type: it
 * passes when a connection already exists, tries automatic server login for public, private and
 * history data, and otherwise shows the login dialog. The tree image list loads its bitmaps
 * through ResourceManager, which creates its ResourceInfo on first use. The two remaining helpers
 * look up or toggle items on tool strips and context menus.
 */
using System;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using System.IO;
using ZENTANOR.DotNetDll.Configration;
using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.FamilyDB.Componets;

namespace ZENTANOR.FamilyDB.UIs
{
   public static class WinHelper
    {
       /// <summary>
       /// Stays null until ResourceManager is first read, then holds the one shared instance.
       /// </summary>
       static ResourceInfo resourceManager;

       public static bool CheckUserLogin(XDataTypes xdataType)
       {
           if (!ManageObjects.CheckUserLogin(xdataType))
           {
               switch (xdataType)
               {
                   case XDataTypes.Public:
                   case XDataTypes.Private:
                   case XDataTypes.History:
                       // A successful automatic login returns true without rechecking
                       // ManageObjects.
                       if (LoginManager.AutoLoginServer())
                       {
                           return true;
                       }
                       else
                       {
                           // The key joins the enum name to the prefix, e.g.
                           // "LoginUserInfo.ConnectPrivate", and the stored value is "FALSE".
                           AppConfig.Default.SetKeyValue("LoginUserInfo.Connect" + xdataType, false.ToString().ToUpper());
                           UserLogin frmLogin = new UserLogin();
                           if (frmLogin.ShowDialog()== DialogResult.OK)
                           {
                               // Closing the dialog with OK is not enough; the connection is
                               // checked again.
                               if (!ManageObjects.CheckUserLogin(xdataType))
                               {
                                   return false;
                               }
                               return true;
                           }
                           return false;
                       }
                   // Any other data type has no login path, so the method shows a message and
                   // returns false.
                   default:
                       MessageShowBase.Infomation("未能连接到本地族库!");
                       return false;
               }    
            
           }
           return true;
       }

       public static ResourceInfo ResourceManager
       {
           get
           {
               if (resourceManager== null)
               {
                   // Resources are looked up in the directory that holds this assembly.
                   resourceManager = new ResourceInfo("ZENTANOR.Resource",
                      System.IO.Path.GetDirectoryName(typeof(WinHelper).Assembly.Location));
               }
               return resourceManager;
           }
       }
       /// <summary>
       /// Only top-level items are searched, not nested drop-down items; returns null when no item
       /// matches both type and name.
       /// </summary>
       public static T FindToolStripItem<T>(ToolStrip toolStrip, string strName) where T : ToolStripItem {
    foreach (ToolStripItem item in toolStrip.Items) {
        if (item is T && item.Name == strName) {
            return item as T;
        }
    }
    return default(T);
}
       /// <summary>
       /// 启用或禁止所有菜单项
       /// </summary>
       /// <param name="mnuItems"></param>
       public static void EnableMnueItems(ContextMenuStrip mnuItems, bool isEnable)
       {
           foreach (var item in mnuItems.Items)
           {
               // Separators and other non-menu items keep their state.
               if (item is ToolStripMenuItem)
               {
                   ((ToolStripMenuItem) item).Enabled = isEnable;
               }
           }
       }

       public static ImageList CreateTreeImageList()
       {
           // Nodes refer to images by position, so inserting or removing an entry shifts every
           // later index.
           return new ImageList
           {
               Images =
            {
                // 0   目录已关闭
                ResourceManager.LoadBitmap("Som_FolderClose"),
                // 1   打开搜索卡片
                ResourceManager.LoadBitmap("Som_Find"),
                // 2   查看插入子文件
                ResourceManager.LoadBitmap("Som_Look"),
                // 3   导入导出
                ResourceManager.LoadBitmap("Som_Modify"),
                // 4   可以插入族
                ResourceManager.LoadBitmap("Som_Layer"),
                //5   本地族，系统树
                ResourceManager.LoadBitmap("Sys_System"),
                //6   目录关闭
                ResourceManager.LoadBitmap("Res_ShareClose"),
                //7   本地族
                ResourceManager.LoadBitmap("Som_User"),
                //8   主图标
                AppBaseInfo.RafIcon
            }
           };
       }
    }
}
