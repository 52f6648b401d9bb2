/*
 * Opens a shared parameter file through the application held by ExternalDataWrapper.Current and
 * exposes lookup and get-or-create for its groups and parameter definitions. Setting the file name
 * swaps the application-wide shared parameter file and reopens the definition file. Every lookup
 * and add works on that open file until Dispose releases it.
 */
using System;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public class SharedParameterDefine : IDisposable
    {
        #region 属性

        /// <summary>
        /// Captured when the object is constructed, so later changes to ExternalDataWrapper.Current
        /// do not affect it.
        /// </summary>
        ExternalDataWrapper wrapper = ExternalDataWrapper.Current;
        /// <summary>
        /// 修改共享参数文件路径时，会同时改变已打开的定义文件（defineFile）
        /// </summary>
        private string m_SharedParametersFilename;
        public string CurrentSharedParamFileName
        {
            get
            {
                return m_SharedParametersFilename;
            }

            set
            {
                m_SharedParametersFilename = value;
                // The previous definition file is released before the application is pointed at
                // the new path and reopened. Setting the name again after Dispose makes the object
                // usable once more.
                if (defineFile != null)
                {
                    defineFile.Dispose();
                }
                // This changes the shared parameter file for the whole application, not just for
                // this object.
                wrapper.App.SharedParametersFilename = CurrentSharedParamFileName;
                defineFile = wrapper.App.OpenSharedParameterFile();
            }
        }
        private DefinitionFile defineFile = null;
        #endregion

        public SharedParameterDefine(string sharedParamFileName)
        {
            CurrentSharedParamFileName = sharedParamFileName;
        }

        public DefinitionGroups Groups
        {
            get { return defineFile.Groups; }
        }
        public DefinitionGroup GetGroup(string strGroupName)
        {
            return defineFile.Groups[strGroupName];
        }

        public Definition GetParameter(string strGroupName, string strParameterName)
        {
            DefinitionGroup group = GetGroup(strGroupName);
            if (group == null)
            {
                return null;
            }
            return group.Definitions[strParameterName];
        }

        public bool ContainsGroup(string strGroupName)
        {
            DefinitionGroup group = defineFile.Groups[strGroupName];
            return group != null;
        }

        public bool ContainsParameter(string strGroupName, string strParameterName)
        {
            DefinitionGroup group = defineFile.Groups[strGroupName];
            return ContainsParameter(group, strParameterName);
        }

        /// <summary>
        /// A null group counts as not containing the parameter. The name-based overload passes
        /// through the result of a missing-group lookup here, and it reaches this null case.
        /// </summary>
        public bool ContainsParameter(DefinitionGroup group, string strParameterName)
        {
            if (group == null)
            {
                return false;
            }
            Definition def = group.Definitions[strParameterName];
            return def != null;
        }

        /// <summary>
        /// 添加共享参数组
        /// </summary>
        public DefinitionGroup AddGroup(string strGroupName)
        {
            // Get-or-create runs inside a transaction on wrapper.Doc, so the caller must not
            // already have a transaction open on that document. Asking for an existing group
            // returns it unchanged.
            Transaction tr = new Transaction(wrapper.Doc, "CreateSharedParameters1");
            tr.Start();
            try
            {
                DefinitionGroup groupInstance = defineFile.Groups[strGroupName];
                if (groupInstance == null)
                {
                    groupInstance = defineFile.Groups.Create(strGroupName);
                }
                tr.Commit();
                return groupInstance;
            }
            catch (Exception e)
            {
                // On any failure the transaction is rolled back, the exception is shown to the
                // user, and null is returned instead of rethrowing.
                tr.RollBack();
                MessageShow.Show(e);
                return null;
            }
        }

        /// <summary>
        /// 添加共享参数 group必须存在
        /// </summary>
        public ExternalDefinition AddParameter(DefinitionGroup group, string strParameterName, ParameterType parameterType, bool visible)
        {
            Transaction tr = new Transaction(wrapper.Doc, "CreateSharedParameters2");
            tr.Start();
            try
            {
                Definition parameterInstance = group.Definitions[strParameterName];
                if (parameterInstance == null)
                {
                    parameterInstance = group.Definitions.Create(strParameterName, parameterType, visible);
                }
                tr.Commit();
                // An existing definition is returned as found and is not recreated with the given
                // type or visibility. The cast yields null if that definition is not an
                // ExternalDefinition.
                return parameterInstance as ExternalDefinition;
            }
            catch (Exception e)
            {
                tr.RollBack();
                MessageShow.Show(e);
                return null;
            }
        }

        public void Dispose()
        {
            // Clearing the field makes a second Dispose do nothing.
            if (null != defineFile)
            {
                defineFile.Dispose();
                defineFile = null;
            }
        }
    }
}
