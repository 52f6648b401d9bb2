using System;
using System.IO;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.DataService;
using ZENTANOR.FamilyDB.Componets;
using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.FamilyDB.UIs
{
    /// <summary>
    /// Reads a family file into the family library: the family record, its file (copied to the
    /// library's save path through the file service), its parameter definitions and its types.
    /// </summary>
    public static class FamilyInfoReader
    {
        /// <summary>
        /// 把族文件存入族库（族、文件、参数定义和类型在一个事务中）；失败时提示并返回false
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="dataBase">族库数据</param>
        /// <param name="dataService">文件服务</param>
        /// <param name="server">族文件存储路径</param>
        /// <param name="strWorkPath">工作目录</param>
        /// <param name="strClassID">所在分类ID</param>
        /// <param name="strFullFileName">族文件全名</param>
        /// <param name="intDataOrder">族在分类中的顺序</param>
        /// <param name="handler">上传进度</param>
        public static bool SaveFamilyInfosFile(XDataTypes xdataType, SqlDataBase dataBase, IFileOperate dataService, DbServerData server,
            string strWorkPath, string strClassID, string strFullFileName, int intDataOrder, ProcessingHandler handler)
        {
            Document doc = null;
            bool isStarted = false;
            try
            {
                doc = ExternalDataWrapper.Current.App.OpenDocumentFile(strFullFileName);
                string strNow = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                string strFileName = Path.GetFileName(strFullFileName);
                DbFamilyData family = new DbFamilyData
                {
                    FamilyName = Path.GetFileNameWithoutExtension(strFullFileName),
                    DisplayName = Path.GetFileNameWithoutExtension(strFullFileName),
                    Class_ID = strClassID,
                    IsShow = true,
                    DataOrder = intDataOrder,
                    OperUsrID = LoginUserInfo.LoginUserID,
                    OperDate = strNow
                };
                dataBase.BeginTransaction(xdataType);
                isStarted = true;
                dataBase.AddFamilyData(xdataType, family);

                // The file goes under a folder named after the family; local records keep that
                // folder relative to the local library path.
                string strServerPath = PubMethod.Combine(server.SavePath, family.Family_ID);
                string strError = dataService.UploadFileHelper(strFullFileName, PubMethod.Combine(strServerPath, strFileName), handler);
                if (!string.IsNullOrEmpty(strError))
                {
                    throw new Exception(strError);
                }
                DbFamilyFileData file = new DbFamilyFileData
                {
                    Family_ID = family.Family_ID,
                    SerialNo = 0,
                    FileName = strFileName,
                    Alias = strFileName,
                    FileSize = new FileInfo(strFullFileName).Length,
                    SavePath = xdataType == XDataTypes.Local ? family.Family_ID : strServerPath,
                    Server_ID = server.Server_ID
                };
                dataBase.AddFamilyFileData(xdataType, file);

                FamilyManager famManager = doc.FamilyManager;
                int intOrder = 0;
                foreach (FamilyParameter famParam in famManager.Parameters)
                {
                    DbFamilyParamDefData paramDef = CreateFamilyParamDef(famManager, famParam, xdataType, family.Family_ID);
                    paramDef.DataOrder = intOrder++;
                    dataBase.AddFamilyParamDefData(xdataType, paramDef);
                }
                intOrder = 0;
                foreach (FamilyType famType in famManager.Types)
                {
                    DbFamilyTypeData type = new DbFamilyTypeData
                    {
                        FamilyTypeName = famType.Name,
                        DisplayName = famType.Name,
                        Family_ID = family.Family_ID,
                        IsShow = true,
                        DataOrder = intOrder++,
                        OperUsrID = LoginUserInfo.LoginUserID,
                        OperDate = strNow
                    };
                    dataBase.AddFamilyTypeData(xdataType, type);
                }
                dataBase.CommitTransaction(xdataType);
                return true;
            }
            catch (Exception ex)
            {
                if (isStarted)
                {
                    dataBase.RollbackTransaction(xdataType);
                }
                MessageShowBase.Error("族文件 " + Path.GetFileName(strFullFileName) + " 保存失败：" + ex.Message);
                return false;
            }
            finally
            {
                if (doc != null)
                {
                    doc.Close(false);
                }
            }
        }

        /// <summary>
        /// 由族参数创建族参数定义数据
        /// </summary>
        public static DbFamilyParamDefData CreateFamilyParamDef(FamilyManager famManager, FamilyParameter famParam, XDataTypes xdataType, string strFamilyID)
        {
            Definition definition = famParam.Definition;
            DbFamilyParamDefData data = new DbFamilyParamDefData
            {
                Family_ID = strFamilyID,
                DefName = definition.Name,
                DisplayName = definition.Name,
                IsShared = famParam.IsShared,
                DefParameterGroup = definition.ParameterGroup,
                DefParameterType = definition.ParameterType,
                IsInstance = famParam.IsInstance,
                IsReporting = famParam.IsReporting,
                DefVisible = true,
                IsShow = true,
                OperUsrID = LoginUserInfo.LoginUserID,
                OperDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
            };
            data.XDataType = xdataType;
            InternalDefinition internalDef = definition as InternalDefinition;
            if (internalDef != null)
            {
                data.DefBuiltInParameter = internalDef.BuiltInParameter;
            }
            ExternalDefinition externalDef = definition as ExternalDefinition;
            if (externalDef != null)
            {
                data.GUID = externalDef.GUID.ToString();
            }
            return data;
        }
    }
}
