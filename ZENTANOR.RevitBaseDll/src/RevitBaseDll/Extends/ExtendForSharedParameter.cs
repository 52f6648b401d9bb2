using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ZENTANOR.DotNetDll;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary> UIApplication扩展类，共享参数扩展。 </summary>
    public static class ExtendForSharedParameter
    {
        private const string SHAREDFILE = "ZentanorSharedParameters.txt";
        private const string SHAREDGROUP = "ZentanorParameters";

        /// <summary> 获取或创建自定义的共享参数文件。 </summary>
        /// <param name="uiApp"> UIApplication扩展类事件参数对象。 </param>
        /// <param name="strFileName"> 文件名。 </param>
        /// <returns> 共享参数文件对象。 </returns>
        public static DefinitionFile GetSharedParameterFile(this UIApplication uiApp, string strFileName)
        {
            string fileName;

            //判断是否包涵文件路径
            if (strFileName.IndexOf("\\") >= 0)
                fileName = strFileName;
            else
                //获得运行路径
                fileName = Path.Combine(AppBaseInfo.AppRunPath, strFileName);
            DefinitionFile defFile = null;
            FileInfo info = new FileInfo(fileName);
            bool blnExist = info.Exists;
            // Creating an empty file first lets OpenSharedParameterFile open it instead of failing
            // on a missing path.
            if (!blnExist)
            {
                FileStream stream = File.Create(fileName);
                stream.Close();
            }
            // This replaces the application-wide shared parameter file setting for the rest of the
            // session.
            uiApp.Application.SharedParametersFilename = fileName;
            defFile = uiApp.Application.OpenSharedParameterFile();

            return defFile;
        }

        /// <summary> 获取或创建自定义的共享参数族参数。 </summary>
        /// <param name="uiApp"> UIApplication扩展类事件参数对象。 </param>
        /// <param name="strParaName"> 参数名。 </param>
        /// <param name="paramType"> 参数数值类型。 </param>
        /// <param name="strFileName"> 共享参数文件。 </param>
        /// <param name="strGroupName"> 共享参数文件组。 </param>
        /// <param name="blnVisible"> 是否可见参数。 </param>
        /// <returns> 参数定义对象。 </returns>
        public static Definition GetSharedParameter(this UIApplication uiApp, string strParaName,
            ParameterType paramType, string strFileName = SHAREDFILE, string strGroupName = SHAREDGROUP, bool blnVisible = true)
        {
            DefinitionFile defFile = GetSharedParameterFile(uiApp, strFileName);
            if (defFile == null)
                return null;

            DefinitionGroups groups = defFile.Groups;

            DefinitionGroup group = null;

            group = groups[strGroupName];
            if (group == null)
            {
                // Groups and definitions are created on demand, so a first call writes them into
                // the shared parameter file.
                groups.Create(strGroupName);
                group = groups[strGroupName];
            }

            Definition def = group.Definitions[strParaName];

            if (def == null)
            {
                // An existing definition is returned as is; paramType and blnVisible only take
                // effect when it is first created.
                def = group.Definitions.Create(strParaName, paramType, blnVisible);
            }
            return def;
        }

        /// <summary> 获取族中的指定共享参数。 </summary>
        /// <param name="uiApp"> UIApplication扩展类事件参数对象。 </param>
        /// <param name="strParaName"> 参数名。 </param>
        /// <param name="definiton"> 参数定义对象。 </param>
        /// <returns> Ture：获取成功，False：获取失败。 </returns>
        public static bool ExistDefinition(this UIApplication uiApp, string strParaName, ref Definition definiton)
        {
            // Always reads the default file and group and never creates either, unlike
            // GetSharedParameter.
            string strFileName = SHAREDFILE;
            string strGroupName = SHAREDGROUP;

            DefinitionFile defFile = GetSharedParameterFile(uiApp, strFileName);
            if (defFile == null)
                return false;

            DefinitionGroups groups = defFile.Groups;

            DefinitionGroup group = null;

            group = groups[strGroupName];
            if (group == null)
            {
                return false;
            }

            definiton = group.Definitions[strParaName];

            if (definiton == null)
            {
                return false;
            }
            return true;
        }

        /// <summary> 创建实例参数绑定。 </summary>
        /// <param name="uiApp"> UIApplication扩展类事件参数对象。 </param>
        /// <param name="strParaName"> 参数名。 </param>
        /// <param name="cat"> 内置类别过滤器。 </param>
        /// <param name="paramType"> 参数数值类型。 </param>
        /// <param name="strFileName"> 共享参数文件。 </param>
        /// <param name="strGroupName"> 共享参数文件组。 </param>
        /// <param name="blnBindType"> 绑定类型。 </param>
        public static void BindSharedParameter(this UIApplication uiApp, string strParaName, BuiltInCategory cat,
            ParameterType paramType = ParameterType.Text
            , string strFileName = SHAREDFILE, string strGroupName = SHAREDGROUP, bool blnBindType = false)
        {
            List<BuiltInCategory> lstCategorie = new List<BuiltInCategory>();
            lstCategorie.Add(cat);
            // The single-category overload always passes visible = true.
            BindSharedParameter(uiApp, strParaName, lstCategorie, paramType, strFileName, strGroupName, blnBindType, true);
        }

        /// <summary> 创建实例参数绑定。 </summary>
        /// <param name="uiApp"> UIApplication扩展类事件参数对象。 </param>
        /// <param name="strParaName"> 参数名。 </param>
        /// <param name="lstCategorie"> 内置类别列表。 </param>
        /// <param name="paramType"> 参数数值类型。 </param>
        /// <param name="strFileName"> 文件名。 </param>
        /// <param name="strGroupName"> 组名。 </param>
        /// <param name="blnBindType"> 绑定类型。 </param>
        /// <param name="blnVisible"> 可见性。 </param>
        public static void BindSharedParameter(this UIApplication uiApp, string strParaName, List<BuiltInCategory> lstCategorie,
            ParameterType paramType = ParameterType.Text
            , string strFileName = SHAREDFILE, string strGroupName = SHAREDGROUP, bool blnBindType = false, bool blnVisible = true)
        {
            Definition paraDef;
            bool blnV = blnVisible;
            paraDef = GetSharedParameter(uiApp, strParaName, paramType, strFileName, strGroupName, blnV);
            BindSharedParameter(uiApp, paraDef, lstCategorie, blnBindType);
        }

        /// <summary> 绑定共享参数扩展类。 </summary>
        /// <param name="uiApp"> UIApplication扩展类事件参数对象。 </param>
        /// <param name="paraDef"> 参数定义对象。 </param>
        /// <param name="lstCategorie"> 目标类别列表。 </param>
        /// <param name="blnBindType"> 是否绑定为类型参数。 </param>
        public static void BindSharedParameter(this UIApplication uiApp, Definition paraDef, List<BuiltInCategory> lstCategorie, bool blnBindType = false)
        {
            CategorySet cates = uiApp.Application.Create.NewCategorySet();
            Category cat;
            foreach (BuiltInCategory bic in lstCategorie)
            {
                // Categories are read from the active document; a null one, for a category the
                // document lacks, would be inserted as is.
                cat = uiApp.ActiveUIDocument.Document.Settings.Categories[bic];
                cates.Insert(cat);
            }

            // IsContains also merges the categories already bound into cates, so rebinding adds
            // categories and never drops existing ones.
            bool blnCon = IsContains(uiApp, paraDef, cates); // 判断是否已经存在 
            Binding bind;
            if (blnBindType)
                bind = uiApp.Application.Create.NewTypeBinding(cates); // 类型类参数
            else
                bind = uiApp.Application.Create.NewInstanceBinding(cates);//实例类参数

            if (blnCon)
                uiApp.ActiveUIDocument.Document.ParameterBindings.ReInsert(paraDef, bind);// 编辑类型 
            else
                uiApp.ActiveUIDocument.Document.ParameterBindings.Insert(paraDef, bind); // 不存在则将类型类参数绑定新的类别
        }

        private static bool IsContains(UIApplication uiApp, Definition paraDef, CategorySet category)
        {
            DefinitionBindingMapIterator it = uiApp.ActiveUIDocument.Document.ParameterBindings.ForwardIterator();
            while (it.MoveNext())
            {
                Definition paraDefKey = it.Key; // 判断是否相同 
                ElementBinding paraValue = it.Current as ElementBinding;
                // Matching is by name only, ignoring case, not by definition identity.
                if (paraDef.Name.Equals(paraDefKey.Name, StringComparison.CurrentCultureIgnoreCase))
                {
                    // Assumes the existing binding is an ElementBinding; any other binding type
                    // makes paraValue null here.
                    foreach (Category cat in paraValue.Categories)
                    {
                        if (!category.Contains(cat))
                        {
                            category.Insert(cat);
                        }
                    }
                    return true;
                }
            }
            return false;
        }
    }
}
