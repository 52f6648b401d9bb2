/*
 * Names a shared parameter by file, group and parameter name and resolves it to an
 * ExternalDefinition on request. The SharedParameterDefine for the file is created on the first
 * GetDeinition call and reused after that until Dispose releases it. A later GetDeinition call
 * creates a fresh one.
 */
using System;
using Autodesk.Revit;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public class DefinitionInfos : IDisposable
    {
        private SharedParameterDefine m_SharedParameterDefine;

        public DefinitionInfos(string strSharedFileName, string strGroupName, string strParameterName)
        {
            SharedFileName = strSharedFileName;
            GroupName = strGroupName;
            ParameterName = strParameterName;
            m_SharedParameterDefine = null;
        }

        public string SharedFileName { get; private set; }
        public string GroupName { get; private set; }
        public string ParameterName { get; private set; }

        public ExternalDefinition GetDeinition()
        {
            if (m_SharedParameterDefine == null)
            {
                m_SharedParameterDefine = new SharedParameterDefine(this.SharedFileName);
            }

            Definition definition = m_SharedParameterDefine.GetParameter(this.GroupName, this.ParameterName);
            // The as cast gives null when GetParameter returns null or returns a definition that
            // is not an ExternalDefinition.
            return definition as ExternalDefinition;
        }

        public void Dispose()
        {
            if (m_SharedParameterDefine != null)
            {
                m_SharedParameterDefine.Dispose();
                m_SharedParameterDefine = null;
            }
        }
    }
}
