/*
 * Base class for Revit external commands. Execute wraps the incoming command data in an
 * ExternalDataWrapper and captures Revit's main window handle. It then runs module authorization:
 * it finds the concrete command class in a menu XML embedded in the version-specific menu assembly
 * and registers that entry's listed features through the base class. The protected Revit accessors
 * all read through the wrapper, so they return null until Execute has run. The ShowMessage
 * overloads show task dialogs and fill in a fixed default caption when no title is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RCom = Autodesk.Revit.Creation;
using System.Windows.Forms;

using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Security2;
using ZENTANOR.DotNetDll.RUtility;
using System.Xml;
namespace ZENTANOR.RevitBaseDll.Extends
{
	public  abstract class ExternalCommand :RegisteService,IExternalCommand
    {
        /// <summary>
        /// Revit main window handle taken in Execute; winImpl wraps this same handle.
        /// </summary>
        protected IntPtr activeHandle;
        protected Win32WindowImpl winImpl;
        /// <summary>
        /// Assigned at the start of each Execute. RegisteModule dereferences it, so it must be set
        /// before module authorization runs.
        /// </summary>
        protected ExternalDataWrapper wrapper;
       
        /// <summary>
		/// 命令数据
		/// </summary>
		protected ExternalCommandData CommandData
		{
			get
			{
                // Every accessor below follows this pattern and returns null when Execute has not
                // yet built the wrapper.
                if (wrapper == null) { return null; }
				return wrapper.CommandData;
			}
		}
		protected UIApplication UIApp
		{
			get
			{
                if (wrapper == null) { return null; }
				return wrapper.UIApp;
			}
		}
		protected UIDocument UIDoc
		{
			get
			{
                if (wrapper == null) { return null; }
				return wrapper.UIDoc;
			}
		}
		protected Autodesk.Revit.ApplicationServices.Application App
		{
			get
			{
                if (wrapper == null) { return null; }
				return wrapper.App;
			}
		}
		protected Autodesk.Revit.DB.Document Doc
		{
			get
			{
                if (wrapper == null) { return null; }
				return wrapper.Doc;
			}
		}
		protected Autodesk.Revit.Creation.Application AppCreater
		{
			get
			{
                if (wrapper == null) { return null; }
				return wrapper.AppCreater;
			}
		}
		protected Autodesk.Revit.Creation.Document DocCreater
		{
			get
			{
                if (wrapper == null) { return null; }
				return wrapper.DocCreater;
			}
		}

        
        /// <summary>
        /// 模块授权
        /// </summary>
        private void RegisteModule()
        { 
            string classname = this.GetType().FullName;
            string xmlName = "ZENTANOR.RevitMenu.MenuConfig.xml";
            // The menu assembly path depends on the running Revit version number, so each Revit
            // release reads its own menu configuration.
            string menuPath = RevitStartHelper.GetRevitMenuDll(wrapper.App.VersionNumber);
           
            // The menu assembly is loaded into the process and the XML is read from its embedded
            // resources. GetManifestResourceStream returns null when no resource has this name.
            using (System.IO.Stream s = System.Reflection.Assembly.LoadFrom(menuPath).GetManifestResourceStream(xmlName))
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, loading does not fetch external resources such as DTDs that
                // the XML refers to.
                doc.XmlResolver = null;
                doc.Load(s);

                var root = doc.DocumentElement;                
                string modules = "";
                // Only Button elements under Panel elements directly below the root are scanned.
                XmlNodeList nodes = root.SelectNodes("Panel/Button");
                foreach (XmlNode node in nodes)
                {
                    // Buttons with three or fewer child nodes are passed over and never supply
                    // module text.
                    if (node.ChildNodes.Count > 3)
                    {
                        var classNameNode = node.SelectSingleNode("ClassName");
                        string cname = classNameNode.InnerText.Trim();
                        var mnode = node.SelectSingleNode("Modules");
                        modules = mnode.InnerText.Trim();
                        // The full type name of the running command is compared without regard to
                        // case, through ToUpper on both sides.
                        if (cname.ToUpper() == classname.ToUpper())
                        {
                            break;
                        }
                    }
                }

                // Empty module text means no features are registered.
                if (modules.Length > 0)
                {
                    // Module names are separated by commas, so "A,B" gives two entries. Each must
                    // match a Features member name exactly, or Enum.Parse throws
                    // ArgumentException.
                    string[] mods = modules.Split(',');
                    List<Features> featurelst = new List<Features>();
                    foreach (var mod in mods)
                    {
                        featurelst.Add((Features)Enum.Parse(typeof(Features), mod));
                    }

                    // The features are registered together with the MajorVersion and MinorVersion
                    // pair through the inherited Registe.
                    base.Registe(MultiFeature.Create(new VersionInfo(MajorVersion, MinorVersion), featurelst.ToArray()));
                }
            }
        }

        public virtual Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
		{
            // A new wrapper is built on every call, so the accessors reflect the command data of
            // the current invocation.
            wrapper = new ExternalDataWrapper(commandData);            
            activeHandle = RevitProcess.GetMainWindowHandle();
            winImpl = new Win32WindowImpl(activeHandle);
            //模块授权
            this.RegisteModule();           

            // Unit setup is skipped when no document is open.
            if (this.Doc != null)
            {
                Configuration.SetUintType(this.Doc);
            }
			// The base implementation reports success and leaves message and elements untouched.
			return Result.Succeeded;

		}

        #region 展示对话框

        protected TaskDialogResult ShowMessage(string strMessage)
        {
            // Passes an empty title, while the other overloads substitute the default caption.
            return MessageShow.Show(string.Empty, strMessage);
        }

        protected TaskDialogResult ShowMessage(string strMessage, TaskDialogCommonButtons buttons)
        {
            string strCaption = "示例工作室";
            // No button is preselected, because the default is TaskDialogResult.None.
            return TaskDialog.Show(strCaption, strMessage, buttons, TaskDialogResult.None);
        }


        protected TaskDialogResult ShowMessage(string strMessage, TaskDialogCommonButtons buttons, TaskDialogResult defaultButton)
        {
            string strCaption = "示例工作室";
            return TaskDialog.Show(strCaption, strMessage, buttons, defaultButton);
        }


        protected TaskDialogResult ShowMessage(string strTitle, string strMessage)
        {
            // A null or empty title is replaced by the default caption.
            if (string.IsNullOrEmpty(strTitle))
                strTitle = "示例工作室";

            return TaskDialog.Show(strTitle, strMessage);
        }


        protected TaskDialogResult ShowMessage(string strTitle, string strMessage, TaskDialogCommonButtons buttons)
        {
            if (string.IsNullOrEmpty(strTitle))
                strTitle = "示例工作室";

            return TaskDialog.Show(strTitle, strMessage, buttons, TaskDialogResult.None);
        }


        protected TaskDialogResult ShowMessage(string strTitle, string strMessage, TaskDialogCommonButtons buttons, TaskDialogResult defaultButton)
        {
            if (string.IsNullOrEmpty(strTitle))
                strTitle = "示例工作室";

            return TaskDialog.Show(strTitle, strMessage, buttons, defaultButton);
        }

        #endregion


	}
}
