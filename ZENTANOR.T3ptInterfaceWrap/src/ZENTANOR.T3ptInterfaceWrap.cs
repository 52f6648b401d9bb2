/*
 * Static wrapper classes put a simple .NET surface over the ClrOfcep_*, ClrOcDataBase,
 * ClrOcDbFigureObjectServer and clr* types, and keep no state of their own. Most methods create
 * the result container, either an entity object or a SortedDictionary<int, int>, pass it with the
 * caller's arguments to the matching Clr* method and return it, so callers never build output
 * objects themselves. Some calls add fixed extra arguments, such as a trailing 1 or true, that
 * callers cannot change. RAxOfcepProxy links the pieces in a set order: it unloads one plugin,
 * loads three, then opens a file, and ClearAll removes figure data before closing the file.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

using  Zentanor.T3ptEntityData;
using Zentanor.T3ptEntityData.Db;
using DCPData = Zentanor.T3ptEntityData.DCPData;

using OFCEP;
using OFCEP.Database;
using OFCEP.Figure;

namespace ZENTANOR.T3ptInterfaceWrap
{
    /// <summary>
    /// Static entry points for adding node and section records, reading floor, member and node
    /// records by integer handle, and querying the modified and empty flags; every call goes to
    /// ClrOfcep_Db_Post, RClrZENTANOR_ZentanorDCP_Db_Warpper or clrCOcDataBaseProxy.
    /// </summary>
    public class RClrOfcep_Db_Post
    {      
        /// <summary>
        /// Builds a TDbPNode from three coordinates and a floor id, which is 0 when omitted, and
        /// adds it through the two-argument overload. The handle returned is the one written into
        /// the clrMetaOprationReturn, not the int that overload returns. -1 is only the starting
        /// value, because a failure throws instead of returning.
        /// </summary>
        public static int AddPNode(double x, double y, double z,int floorId=0)
        {
            int handle = -1;
            try
            {
                DCPData.Ofcep_Db_Post.TDbPNode dataR = new DCPData.Ofcep_Db_Post.TDbPNode();
                // Init runs before any field is set, so the coordinates and floor id assigned
                // below are the values that reach the add call.
                dataR.Init();
                dataR.mCenter.X = x;
                dataR.mCenter.Y = y;
                dataR.mCenter.Z = z;
                dataR.mIdFloor = floorId;
                clrMetaOprationReturn re = new clrMetaOprationReturn();
                // The int result of this call is ignored; only re is read afterwards.
                AddPNode(dataR, re);
                // Convert.ToInt32 turns whatever convertible value mHandle holds into an int; a
                // value outside the int range throws OverflowException, which the catch below
                // wraps again.
                handle = System.Convert.ToInt32(re.mHandle);
            }
            catch (Exception e)
            {
                // Any failure is rethrown as a plain System.Exception carrying only the original
                // message, so callers see neither the original exception type nor its stack trace.
                throw new System.Exception(e.Message);
            }
            return handle;

        }
        /// <summary>
        /// Adds a section record. Unlike AddPNode, this takes the handle from the wrapper call's
        /// return value. The clrMetaOprationReturn is created only to satisfy the call and is not
        /// read afterwards. Failures are wrapped in the same way.
        /// </summary>
        public static int AddSect(DCPData.OfcepB_Property.TDbSect data)
        {
            int handle = -1;
            try
            {                
                clrMetaOprationReturn re = new clrMetaOprationReturn();
                handle = RClrZENTANOR_ZentanorDCP_Db_Warpper.AddSect(data, re);
            }
            catch (Exception e)
            {
                throw new System.Exception(e.Message);
            }
            return handle;

        }

        /// <summary>
        /// Lower-level overload used by the coordinate version above; callers who pass their own
        /// clrMetaOprationReturn can read its fields after the call.
        /// </summary>
        public static int AddPNode(DCPData.Ofcep_Db_Post.TDbPNode dataR, clrMetaOprationReturn re)
        { 
            return ClrOfcep_Db_Post.AddPNode(dataR,re);
        }
        public static int AddDcpPFloor(DCPData.Ofcep_Db_Post.TDbPFloor dataR, clrMetaOprationReturn re)
        {
            return ClrOfcep_Db_Post.AddDcpPFloor(dataR,re);
        }
        /// <summary>
        /// Creates an empty floor record and stamps the requested handle into mHandle before the
        /// lookup, then lets ClrOfcep_Db_Post fill it. The member and node readers below do not
        /// preset a handle on their new objects.
        /// </summary>
        public static DCPData.Ofcep_Db_Post.TDbPFloor getData_PFloor(int handle)
        {
            DCPData.Ofcep_Db_Post.TDbPFloor _TDbPFloor = new DCPData.Ofcep_Db_Post.TDbPFloor();
            _TDbPFloor.mHandle = handle;
            ClrOfcep_Db_Post.getData_PFloor(handle, _TDbPFloor);
            return _TDbPFloor;
        }
        /// <summary>
        /// Returns a member record created on each call and filled in place by ClrOfcep_Db_Post, so
        /// results from separate calls are separate instances.
        /// </summary>
        public static DCPData.Ofcep_Db_Post.TDbPMemb getData_PMemb(int handle)
        { 
            DCPData.Ofcep_Db_Post.TDbPMemb _l = new DCPData.Ofcep_Db_Post.TDbPMemb();    
            ClrOfcep_Db_Post.getData_PMemb(handle,_l);
            return _l;
        }

        /// <summary>
        /// Same pattern for nodes: a new TDbPNode per call, filled by the lookup and returned as it
        /// stands.
        /// </summary>
        public static DCPData.Ofcep_Db_Post.TDbPNode getData_PNode(int handle)
        { 
            DCPData.Ofcep_Db_Post.TDbPNode _l = new DCPData.Ofcep_Db_Post.TDbPNode();
            ClrOfcep_Db_Post.getData_PNode(handle, _l);

            return _l;
           
        }

        /// <summary>
        /// 获取是否修改过
        /// </summary>        
        public static bool IsModify()
        {
            // Maps the proxy's int flag to bool: 0 gives false, and any other value, for example 1
            // or -1, gives true.
            int re = clrCOcDataBaseProxy.IsModify();
            return re == 0 ? false : true;

        }

        /// <summary>
        /// 是否为空
        /// </summary>
        public static bool IsEmpty()
        {
            // Same mapping as IsModify: any non-zero result from the proxy yields true.
            int re = clrCOcDataBaseProxy.IsEmpty();
            return re == 0 ? false : true;
        }

        
    };

    /// <summary>
    /// Static helpers over ClrOcDataBase for key maps, parameter maps, class names and link data.
    /// Results come back either in new SortedDictionary&lt;int, int&gt; instances created here or
    /// in containers the caller supplies.
    /// </summary>
    public class RClrOcDataBase
    {
        public static void GetData_TDbPoint(int handle, Zentanor.T3ptEntityData.Ge.TDbPoint point)
        {
            // Fills the caller's point in place; no new object is created here.
            ClrOcDataBase.getData_TDbPoint(handle, point);
        }       
        public static void GetParameterMap(string type, int key, Dictionary<string, string> dic)
        {
            // The trailing 1 is a fixed argument added on every call. Results go into the caller's
            // dictionary.
            ClrOcDataBase.GetParameterMap(type,key, dic,1);
        }
        public static SortedDictionary<int, int> GetKeyMap(string eType)
        {
            SortedDictionary<int, int> dic = new SortedDictionary<int, int>();
            // A new map is created for each call, so the returned dictionary holds only what
            // ClrOcDataBase.GetKeyMap put into it for this eType, with the same fixed trailing 1.
            ClrOcDataBase.GetKeyMap(eType, dic,1);
            return dic;
        }
        public static void Display(string type, SortedDictionary<int, int> data)
        {
            Dictionary<string, string> dic;
            foreach (int key in data.Keys)
            {
                 dic= new Dictionary<string, string>();
                 GetParameterMap(type, key, dic);
            }
        }
        public static SortedDictionary<int, int> GetKeyMapByFilter(string eType, SortedDictionary<int, int> keysIn)
        {
            SortedDictionary<int, int> dic = new SortedDictionary<int, int>();
            // The caller's keysIn is passed through as the filter input, while the result goes
            // into a separate new dictionary that is returned.
            ClrOcDataBase.GetKeyMapByFilter(eType, keysIn,dic);
            return dic;

        }
        /// <summary>
        /// 单独和关联群组，根据连接点号获得集合
        /// </summary>
        public static SortedDictionary<int, int> GetKeyMapByLinkData_ByHandle(int idFilter, SortedDictionary<int, int> keysIn)
        {
            SortedDictionary<int, int> dic = new SortedDictionary<int, int>();
            // Same shape as GetKeyMapByFilter, but the filter is an integer id instead of a type
            // string; keysIn is input and dic is output.
            ClrOcDataBase.GetKeyMapByLinkData_ByHandle(idFilter, keysIn, dic);
            return dic;

        }
        /// <summary>
        /// 单独和关联群组，根据连接点号获得集合
        /// </summary>
        public static SortedDictionary<int, int> GetKeyMapByLinkData_ByPoolType(string eType, SortedDictionary<int, int> keysIn)
        {
            SortedDictionary<int, int> dic = new SortedDictionary<int, int>();
            // Filters keysIn by a pool type string; the output again goes into a dictionary
            // created for this call.
            ClrOcDataBase.GetKeyMapByLinkData_ByPoolType(eType, keysIn, dic);
            return dic;

        }

        /// <summary>
        /// 获得某一数据的类名
        /// </summary>
        /// <param name="fullName">false:不带组的,true带组名的</param>
        public static string getDataClassName(int idInput, bool fullName)
        {            
            // Forwards both arguments unchanged. getDataClassAndShowName calls this same
            // ClrOcDataBase method with fullName set to true and splits its result on hyphens.
            return ClrOcDataBase.getDataClassName(idInput,fullName);
        }
        /// <summary>
        /// 获得词条: 如: 高强螺栓拼接板/属性
        /// </summary>
        public static string getDataClassShowName(int idInput)
        {
            string show = null;
            // Returns the second hyphen-separated part from getDataClassAndShowName and discards
            // the class-name out value. For "A-B" this yields "B". For a string with no hyphen it
            // yields null.
            return getDataClassAndShowName(idInput,out show);

            
        }
        /// <summary>
        /// 获得类名
        /// </summary>
        public static string getDataClassName(int idInput)
        {
            string show=null;
           // Returns the out value of getDataClassAndShowName, which is the part before the first
           // hyphen, even though the local is named show. For "A-B" this yields "A". With no
           // second part it yields the empty string, not null.
           getDataClassAndShowName(idInput, out show);
           return show;
            
        }
        /// <summary>
        /// 返回词条名字,并且输出类名
        /// </summary>
        /// <param name="className">类名</param>
        /// <returns>词条名</returns>
        public static string getDataClassAndShowName(int idInput, out string className)
        {
            string show = null;
            // className starts as "" so the out parameter is assigned on every path. show stays
            // null unless the split below finds two parts.
            className= "";
            string strClassSub = ClrOcDataBase.getDataClassName(idInput, true);
            if (!string.IsNullOrEmpty(strClassSub))
            {
                // Splitting on '-' with RemoveEmptyEntries drops empty pieces, so "A--B" and
                // "-A-B" both give ["A","B"]. Anything after a second hyphen is ignored: "A-B-C"
                // gives className "A" and show "B".
                string[] subStrs = strClassSub.Split("-".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
                // At least two non-empty parts are needed. A single part such as "A" leaves
                // className "" and returns null, and so does a null or empty class string.
                if (subStrs.Length > 1)
                {
                    show = subStrs[1];
                    className = subStrs[0];
                }
            }
            return show;


        }
        /// <summary>
        /// 并且输出列表图号
        /// </summary>
        /// <param name="blnTrans">是否转换名字</param>
        public static SortedDictionary<int, int> GetLinkDataMap_ByHandle(int key, string eType, int blnTrans)
        {
            // blnTrans is an int flag passed through unchanged; the linked keys come back in a
            // dictionary created for this call.
            SortedDictionary<int, int> l = new SortedDictionary<int, int>();
            ClrOcDataBase.GetLinkDataMap_ByHandle(key, eType, l,  blnTrans);
            return l;
        }
    };

    /// <summary>
    /// Static helpers over ClrOcDbFigureObjectServer for key maps, parameters and figure entities.
    /// Each getData_* method creates a new entity of the requested type, has the server fill it for
    /// the handle and returns it.
    /// </summary>
    public class RClrOcDbFigureObjectServer
    {
        public static SortedDictionary<int, int> GetKeyMapByFilter(string eType, SortedDictionary<int, int> keysIn)
        {
            SortedDictionary<int, int> re = new SortedDictionary<int,int>();
            // keysIn is only the filter input. The matches go into re, which is created here and
            // returned.
            ClrOcDbFigureObjectServer.GetKeyMapByFilter(eType, keysIn, re);
            return re;

        }
      
        /// <summary>
        /// 获得文字的key
        /// </summary>
        public static void GetKeyMap(string str, SortedDictionary<int, int> data)
        {
            // Unlike RClrOcDataBase.GetKeyMap, this fills a dictionary the caller supplies instead
            // of returning a new one. The trailing 1 is fixed.
            ClrOcDbFigureObjectServer.GetKeyMap(str, data,1);
        }
        public static int GetParameterMap(string eType, int key, Dictionary<string, string> parm)
        {
            // Returns the server's int result directly. The parameters go into the caller's
            // dictionary, with the same fixed trailing 1.
            return ClrOcDbFigureObjectServer.GetParameterMap(eType, key,parm, 1);
        }
        /// <summary>
        /// Every getData_* method in this class follows the same steps: new entity, fill by handle,
        /// return. When the method returns normally, the object is the one created here, so it is
        /// never null.
        /// </summary>
        public static Zentanor.T3ptEntityData.Data.Figure.Text.TDbIndex getData_TDbIndex(int handle)
        {
            Zentanor.T3ptEntityData.Data.Figure.Text.TDbIndex _l = new Zentanor.T3ptEntityData.Data.Figure.Text.TDbIndex();
            ClrOcDbFigureObjectServer.getData_TDbIndex(handle, _l);

            return _l;

        }
        public static Zentanor.T3ptEntityData.Data.Figure.Geometry.TDbArc getData_TDbArc(int handle)
        {
            Zentanor.T3ptEntityData.Data.Figure.Geometry.TDbArc _l = new Zentanor.T3ptEntityData.Data.Figure.Geometry.TDbArc();
            ClrOcDbFigureObjectServer.getData_TDbArc(handle, _l);
            return _l;
        }
       
        public static Zentanor.T3ptEntityData.Data.Figure.Geometry.TDbLine  getData_TDbLine(int handle)
        {
            Zentanor.T3ptEntityData.Data.Figure.Geometry.TDbLine _l = new Zentanor.T3ptEntityData.Data.Figure.Geometry.TDbLine();
            ClrOcDbFigureObjectServer.getData_TDbLine(handle, _l);
            return _l;
        }


        public  static  Zentanor.T3ptEntityData.Data.Figure.Geometry.TDbPolyLine getData_TDbPolyLine(int handle)
        {
            Zentanor.T3ptEntityData.Data.Figure.Geometry.TDbPolyLine _l = new  Zentanor.T3ptEntityData.Data.Figure.Geometry.TDbPolyLine();
            ClrOcDbFigureObjectServer.getData_TDbPolyLine(handle, _l);
            return _l;
        }

        public  static  Zentanor.T3ptEntityData.Data.Figure.Dimension.TDbAlignedDimension getData_TDbAlignedDimension(int handle)
        {
            Zentanor.T3ptEntityData.Data.Figure.Dimension.TDbAlignedDimension _l = new  Zentanor.T3ptEntityData.Data.Figure.Dimension.TDbAlignedDimension();
            ClrOcDbFigureObjectServer.getData_TDbAlignedDimension(handle, _l);
            return _l;
        }
        public static Zentanor.T3ptEntityData.Data.Figure.Text.TDbLeader getData_TDbLeader(int handle)
        {
            Zentanor.T3ptEntityData.Data.Figure.Text.TDbLeader _l = new Zentanor.T3ptEntityData.Data.Figure.Text.TDbLeader();
            ClrOcDbFigureObjectServer.getData_TDbLeader(handle, _l);

            return _l;

        }
        public static Zentanor.T3ptEntityData.Data.Figure.Text.TDbText getData_TDbText(int handle)
        {
            Zentanor.T3ptEntityData.Data.Figure.Text.TDbText _l = new Zentanor.T3ptEntityData.Data.Figure.Text.TDbText();
            ClrOcDbFigureObjectServer.getData_TDbText(handle, _l);
            return _l;
        }

        public static Zentanor.T3ptEntityData.Data.Figure.User.TDbWeldTable2D getData_TDbWeldTable2D(int handle)
        {
            Zentanor.T3ptEntityData.Data.Figure.User.TDbWeldTable2D _l = new Zentanor.T3ptEntityData.Data.Figure.User.TDbWeldTable2D();
            ClrOcDbFigureObjectServer.getData_TDbWeldTable2D(handle, _l);
            return _l;
        }
        /// <summary>
        /// 字符串返回
        /// </summary>
        public static string GetKeyMapMessage(SortedDictionary<int, int> keys)
        {
            // Forwards the key map and returns the server's string unchanged.
            return ClrOcDbFigureObjectServer.GetKeyMapMessage(keys);
        }
        /// <summary>
        /// 删除数据库
        /// </summary>
        public static int RemoveData()
        {
            // Returns the server's int result unchanged. RAxOfcepProxy.ClearAll calls this before
            // closing the file.
            return ClrOcDbFigureObjectServer.RemoveData();
        }

        public static Zentanor.T3ptEntityData.Data.Figure.Geometry.TDbLayer getData_TDbLayer(int handle)
        {
            Zentanor.T3ptEntityData.Data.Figure.Geometry.TDbLayer _l = new Zentanor.T3ptEntityData.Data.Figure.Geometry.TDbLayer();
            ClrOcDbFigureObjectServer.getData_TDbLayer(handle, _l);
            return _l;
        }

    };

    /// <summary>
    /// Static forwards to ClrOfcep_UPI_Menu for menu commands. Apart from File_Save and the three
    /// drawing methods that build key maps, each method returns the inner result unchanged.
    /// </summary>
    public class RClrOfcep_UPI_Menu
    {
        //Efficiency_WholeParameters         屋面全参数化布置
        public static bool WholeParameters(uint childType)
        {
            return  ClrOfcep_UPI_Menu.WholeParameters( childType);
        }        
        //File_Import_DBData_Img
        public static bool Import(string pluginName, string proudctMark, uint ImportType)
        {

            return  ClrOfcep_UPI_Menu.Import(pluginName, proudctMark, ImportType);
        }

        //File_Close
        public static bool File_Close()
        {
            return ClrOfcep_UPI_Menu.File_Close();
        }
        /// <summary>
        /// File_Save
        /// </summary>
        /// <param name="fileName">绝对路径两个"\"</param>
        public static bool File_Save(string fileName)
        {
           // Reduces the returned string to a bool: any non-empty string gives true, while null or
           // "" gives false. The string itself is not passed on.
           String retStr= ClrOfcep_UPI_Menu.File_Save(fileName);
           if (!string.IsNullOrEmpty(retStr))
           {
               return true ;
           }
           return false;

        }        
        /// <summary>
        /// File_Open
        /// </summary>
        /// <param name="fileName">绝对路径两个"\"</param>
        public static int File_Open(string fileName)
        {
            // Returns the inner int unchanged; RAxOfcepProxy.LoadFile discards it.
            return ClrOfcep_UPI_Menu.File_Open(fileName);
        }

        //File_Export<ExportType>
        public static bool File_Export(string pluginName, string proudctMark, uint ExportType)
        {
            return ClrOfcep_UPI_Menu.File_Export( pluginName,  proudctMark, ExportType);
       
        }       
        public static bool File_Export2Revit(string fileName,string proudctMark)
        {
            return ClrOfcep_UPI_Menu.File_Export2Revit(fileName, proudctMark);

        }		
        //System_About
        public static bool About()
        {

            return ClrOfcep_UPI_Menu.About();
       
        }

        /// <summary>
        /// Design_DesignPost_All
        /// </summary>
        public static bool Design_DesignPost_All(Dictionary<string, string> pools)
        {

            return  ClrOfcep_UPI_Menu.Design_DesignPost_All( pools);
          
        }

        //Check_CheckTool
        public static bool Check_CheckTool()
        {
            return  ClrOfcep_UPI_Menu.Check_CheckTool();
           
        }
        public static bool Check_CheckStandardcode()
        {
            return  ClrOfcep_UPI_Menu.Check_CheckStandardcode();
      
        }
        public static bool Check_ViewCheckBantch(System.Collections.Generic.Dictionary<string, string> pools)
        {
            return  ClrOfcep_UPI_Menu.Check_ViewCheckBantch( pools);

        }
        public static bool Check_ViewCheck(SortedDictionary<int, int> jlDatas)
        {
            return ClrOfcep_UPI_Menu.Check_ViewCheck(jlDatas);

        }

        public static bool Audit_Dlg_AuditResult(SortedDictionary<int, int> jlDatas)
        {
            return ClrOfcep_UPI_Menu.Audit_Dlg_AuditResult(jlDatas);

        }

        //Audit_AuditStandardcode
        public static bool Audit_AuditStandardcode()
        {

            return  ClrOfcep_UPI_Menu.Audit_AuditStandardcode();
         
        }
        //Audit_ViewAuditBantch
        public static bool Audit_ViewAuditBantch(Dictionary<string,string> pools)
        {

            return  ClrOfcep_UPI_Menu.Audit_ViewAuditBantch( pools);
          
        }
        //Audit_ViewAudit
        public static bool Audit_ViewAudit(SortedDictionary<int, int> jlDatas)
        {
            
            return  ClrOfcep_UPI_Menu.Audit_ViewAudit( jlDatas);
      
        }		

        //Draw_2DFigure_Plan
        /// <summary>
        /// ClrOfcep_UPI_Menu.Draw_2DFigure_Plan
        /// </summary>
        /// <param name="dataDraw">数据</param>
        /// <param name="trans">静态图通常偏移</param>
        public static SortedDictionary<int, int> Draw_2DFigure_Plan(
            SortedDictionary<int, int> dataDraw,
            System.Collections.Generic.List<Zentanor.T3ptEntityData.Ge.TDTranformBy> trans=null
            )
        {

            // When trans is omitted or null, a list holding one default-constructed TDTranformBy
            // is used. An empty list passed explicitly is kept as it is.
            if (trans==null)
            {
                trans = new List<Zentanor.T3ptEntityData.Ge.TDTranformBy>();
                trans.Add(new Zentanor.T3ptEntityData.Ge.TDTranformBy());
            }
            SortedDictionary<int, int> descriptionKeys = new SortedDictionary<int, int>();
         
            // descriptionKeys is created here and passed first, ahead of the drawing data. It is
            // then returned with whatever keys the call placed in it.
            ClrOfcep_UPI_Menu.Draw_2DFigure_Plan(descriptionKeys, dataDraw, trans);
            return descriptionKeys;
        }

        //Draw_2DFigure_JointNodeDetail
        public static SortedDictionary<int, int> Draw_2DFigure_JointNodeDetail(System.Collections.Generic.SortedDictionary<int, int> jiDatas)
        {
            // Same output pattern as the plan drawing, but with no transform list. The caller's
            // jiDatas goes second.
            SortedDictionary<int, int> descriptionKeys = new SortedDictionary<int, int>();
            
            ClrOfcep_UPI_Menu.Draw_2DFigure_JointNodeDetail(descriptionKeys,jiDatas);
            return descriptionKeys;
           
        }

        //Draw_2DFigure_Elevation
        ///<summary>
        ///  ClrOfcep_UPI_Menu.Draw_2DFigure_Elevation 详图专用
        ///</summary>
        /// <param name="pData">数据调用者给出</param>
        /// <param name="trans">视图的平移</param>
        public  static SortedDictionary<int, int> Draw_2DFigure_Elevation(
            System.Collections.Generic.SortedDictionary<int, int> pData, 
            System.Collections.Generic.List<Zentanor.T3ptEntityData.Ge.TDTranformBy> trans=null
            )
        {
            // Same null handling as Draw_2DFigure_Plan: one default TDTranformBy stands in for a
            // missing list.
            if (trans == null)
            {
                trans = new List<Zentanor.T3ptEntityData.Ge.TDTranformBy>();
                trans.Add(new Zentanor.T3ptEntityData.Ge.TDTranformBy());
            }
            SortedDictionary<int, int> descriptionKeys = new SortedDictionary<int, int>();
            // Argument order is output map, caller's data, then transforms; the output map is new
            // on every call.
            ClrOfcep_UPI_Menu.Draw_2DFigure_Elevation(descriptionKeys, pData, trans);
            return descriptionKeys;
        }

        //Draw_2DFigure_JointNodeBoard
        public static bool Draw_2DFigure_JointNodeBoard()
        {

            return  ClrOfcep_UPI_Menu.Draw_2DFigure_JointNodeBoard();
          
        }		

        //Draw_2DFigure_Quantities
        public static bool Draw_2DFigure_Quantities()
        {
           return ClrOfcep_UPI_Menu.Draw_2DFigure_Quantities();		   
		}
    };

    /// <summary>
    /// Static forwards to ClrOfcep_UPI for plugin loading and unloading, project data, joint-node
    /// queries and UI setup. Methods that return maps or result objects create them here and pass
    /// them into the inner call.
    /// </summary>
    public class RClrOfcep_UPI
    {

        public static void _OnLoadPlugin(String pluginName)
        {

            ClrOfcep_UPI._OnLoadPlugin(pluginName);
        }


        //_OnUnLoadPlugin
        public static void _OnUnLoadPlugin(String pluginName)
        {
            ClrOfcep_UPI._OnUnLoadPlugin(pluginName);
       
        }

        //COcDataBase_DbDatalist
        public static bool COcDataBase_DbDatalist()
        {
            return  ClrOfcep_UPI.COcDataBase_DbDatalist();
       
        }

        //Get_AllJointNodeDataPoolString
        public static bool Get_AllJointNodeDataPoolString(Dictionary<string, string> pools)
        {

            return  ClrOfcep_UPI.Get_AllJointNodeDataPoolString(pools);
           
        }

        //Get_Audit_WriteBook
        public static bool Get_Audit_WriteBook(SortedDictionary<int, int> fgData)
        {

            return  ClrOfcep_UPI.Get_Audit_WriteBook(fgData);
            
        }

        //Get_Check_WriteBook
        public static bool Get_Check_WriteBook(SortedDictionary<int, int> fgData)
        {

            return  ClrOfcep_UPI.Get_Check_WriteBook(fgData);
           
        }

        //Get_CurProjctData
        public static bool Get_CurProjctData(string PluginNanme, string strDataProjectPath, string StrProjectName, string GUID)
        {
            return  ClrOfcep_UPI.Get_CurProjctData(PluginNanme, strDataProjectPath, StrProjectName,  GUID);
          
        }

        //Get_JointNode3DDialog
        public static void Get_JointNode3DDialog(string jointNodeKey)
        {
            // The second argument is always true from this wrapper; callers supply only the key.
            ClrOfcep_UPI.Get_JointNode3DDialog(jointNodeKey,true);
       
        }

        //Get_LanguageDLL
        public static bool Get_LanguageDLL(string Language)
        {
            return  ClrOfcep_UPI.Get_LanguageDLL(Language);
       
        }

        //Get_Plugin_Get_MarkName
        public static bool Get_Plugin_Get_MarkName(string MarkName,  string MarkName_Simple)
        {

            return  ClrOfcep_UPI.Get_Plugin_Get_MarkName(MarkName,  MarkName_Simple);
         
        }

        //getAllJointNodeIds
        public static SortedDictionary<int, int> getAllJointNodeIds(Dictionary<string, string> pools, bool bMustBeComposite)
        {
            SortedDictionary<int, int> re = new SortedDictionary<int,int>();
            // The output map goes first, then pools and the flag; the same order is used for
            // getAllJointNodeNumIds below.
            ClrOfcep_UPI.getAllJointNodeIds(re, pools,  bMustBeComposite);
            return re;
        }

        //getAllJointNodeNumIds
        public static SortedDictionary<int, int> getAllJointNodeNumIds(Dictionary<string, string> pools,  bool bMustBeComposite)
        {
            SortedDictionary<int, int> re = new SortedDictionary<int, int>();
            ClrOfcep_UPI.getAllJointNodeNumIds(re, pools,bMustBeComposite);
            return re;
            
        }
        //getJointNodeNumId
        public static int getJointNodeNumId(int JointNodeId)
        {

            return  ClrOfcep_UPI.getJointNodeNumId(JointNodeId);
      
        }

        //Init_COcDataBase
        public static bool Init_COcDataBase(bool bCreateLogFile)
        {

            return  ClrOfcep_UPI.Init_COcDataBase(bCreateLogFile);
           
        }

        //isCompositeointNodeId
        public static bool isCompositeointNodeId(int JointNodId)
        {

            return  ClrOfcep_UPI.isCompositeointNodeId(JointNodId);
            
        }

        public  static SortedDictionary<int,int>  MembSectionPlane_GetAllKeys(int  filterFloorID)
        {
            SortedDictionary<int, int> re = new SortedDictionary<int, int>();
            // The true passed here is fixed; only the floor filter comes from the caller.
            ClrOfcep_UPI.MembSectionPlane_GetAllKeys(re, true, filterFloorID);
            return re;
        }
        //MembSectionPlane_GetAxisAlignedBox
        public  static  bool  MembSectionPlane_GetAxisAlignedBox(int idMembSectionPlane, Zentanor.T3ptEntityData.Ge.TDbPoint ptMin, Zentanor.T3ptEntityData.Ge.TDbPoint ptMax )
        {
            // The plane id moves from the first position to the last in the inner call, after the
            // two points.
            return ClrOfcep_UPI.MembSectionPlane_GetAxisAlignedBox(ptMin, ptMax, idMembSectionPlane);
        }
        //UI_Progress_Init
        public static bool UI_Progress_Init()
        {

            return  ClrOfcep_UPI.UI_Progress_Init();
           
        }
        //UI_SubjectManger_Init
        public static bool UI_SubjectManger_Init()
        {

            return  ClrOfcep_UPI.UI_SubjectManger_Init();
          
        }

     
        //JointNode_Information_No
        public static string JointNode_Information_No(int JointNodeId)
        {

            return  ClrOfcep_UPI.JointNode_Information_No(JointNodeId);
           
        }

        public static int getCompositeJLIdByStandardJLId(int JointNodeId)
        {
            return ClrOfcep_UPI.getCompositeJLIdByStandardJLId(JointNodeId);
        }
        public  static Zentanor.T3ptEntityData.Observer.DataReturnBoardPolyLine GetBoardPolyLineByIds(int comId)
        {
            Zentanor.T3ptEntityData.Observer.DataReturnBoardPolyLine _l = new Zentanor.T3ptEntityData.Observer.DataReturnBoardPolyLine();          
            // The board polyline result object is created here and filled by the inner call for
            // comId.
            ClrOfcep_UPI.GetBoardPolyLineByIds(comId, _l);
            return _l;
        }

        //COcDataBase_QueryDetail
        public static bool COcDataBase_QueryDetail(int DataHandle)
        {

            return  ClrOfcep_UPI.COcDataBase_QueryDetail(DataHandle);
           
        }

        //getJointNodePlanNormal
        public static Zentanor.T3ptEntityData.Ge.TDbVector3 getJointNodePlanNormal(int JointNodeId)
        {
            return ClrOfcep_UPI.getJointNodePlanNormal(JointNodeId);

        }

        //Render_FloatShortBar_Hiddle
        public static bool Render_FloatShortBar_Hiddle()
        {

            return  ClrOfcep_UPI.Render_FloatShortBar_Hiddle();
       
        }
        //Render_FloatShortBar_Show
        public static bool Render_FloatShortBar_Show(Zentanor.T3ptEntityData.Ge.TDbPoint ptMouseClient, ValueType HdcWnd, int dataId)
        {
            // HdcWnd is typed as ValueType, so any struct passed in is boxed before it reaches the
            // inner call.
            return ClrOfcep_UPI.Render_FloatShortBar_Show(ptMouseClient,  HdcWnd, dataId);
           
        }

        public static int getJointNodeMembId(int JointNodeId)
        {
            return ClrOfcep_UPI.getJointNodeMembId(JointNodeId);       
        }

        public static bool getAllJointNodesInSameNum(SortedDictionary<int, int> fgData, int JointNodeId)
        {

            return ClrOfcep_UPI.getAllJointNodesInSameNum(fgData,JointNodeId);

        }

        public  static Zentanor.T3ptEntityData.Ge.TDbClrgetJointNodeDetailInformation  getJointNodeDetailInformation(int JointNodeId)
        {
            Zentanor.T3ptEntityData.Ge.TDbClrgetJointNodeDetailInformation re = new Zentanor.T3ptEntityData.Ge.TDbClrgetJointNodeDetailInformation();
           
            // The detail object is passed first and the joint node id second, the reverse of this
            // wrapper's own order.
            ClrOfcep_UPI.getJointNodeDetailInformation(re, JointNodeId);
            return re;

        }


    };

    /// <summary>
    /// Startup and teardown sequence built on the wrapper classes above.
    /// </summary>
    public class RAxOfcepProxy
    {
        public static void ClearAll()
        {
            // Figure data is removed before the file is closed. The empty catch swallows any
            // exception, so ClearAll never throws, and if RemoveData throws, File_Close does not
            // run.
            try
            {              
                RClrOcDbFigureObjectServer.RemoveData();
                RClrOfcep_UPI_Menu.File_Close();
            }
            catch { }

        }
        public static void LoadOfcep(string appRunPath,string filePath)
        {
            // Paths are built by plain concatenation with a leading backslash, so an appRunPath
            // that already ends in a backslash yields a doubled separator.
            String pathXml = appRunPath + @"\DLL\ZENTANOR_ZentanorDCP_UI_TreeMenuu.dll";
            // The tree-menu plugin is unloaded before the three loads below.
            RClrOfcep_UPI._OnUnLoadPlugin(pathXml);

            String path = appRunPath + @"\DLL\ZENTANOR_T3PT_TaskPluginu.dll";//窗口TaskPlugin
            RClrOfcep_UPI._OnLoadPlugin(path);

            path = appRunPath + @"\DLL\T3pt_Fig2D_Pluginu.dll";
            RClrOfcep_UPI._OnLoadPlugin(path);

            path = appRunPath + @"\DLL\T3PT_UI_FloatShortBaru.dll";
            RClrOfcep_UPI._OnLoadPlugin(path);
            // The file is opened only after all three plugins have been loaded; a null or empty
            // filePath skips opening.
            LoadFile(filePath);
           
        }
        /// <summary>
        /// Loads two plugins in order from the same DLL folder; unlike LoadOfcep, it unloads
        /// nothing and opens no file.
        /// </summary>
        public static void LoadDCP(string appRunPath)
        {
            String path = appRunPath + @"\DLL\OfcepB_Baseu.dll";//其他
            RClrOfcep_UPI._OnLoadPlugin(path);
            path = appRunPath + @"\DLL\ZENTANOR_ZentanorDCP_TaskPluginu.dll"; //构件管理
            RClrOfcep_UPI._OnLoadPlugin(path);
        }

        public static void LoadFile(string filePath)
        { 
             // A null or empty path is skipped. The int that File_Open returns is discarded.
             if(!string.IsNullOrEmpty(filePath))
             {
                 RClrOfcep_UPI_Menu.File_Open(filePath);
             }
        }
    };
}
