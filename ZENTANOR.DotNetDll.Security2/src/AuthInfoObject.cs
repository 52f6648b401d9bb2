/*
 * Parses a session-info XML string and turns each sessionInfo/snInfo element into an instance of a
 * type built at runtime. Each child element of the record becomes a string property T_<name>,
 * holding the child's trimmed text with a unit suffix. One of these records is then chosen as the
 * current one. The constructor loads the XML once; GetSNInfos builds the objects,
 * GetInvalidateSNInfo picks one, and GetNodeValue and the type properties read a single property
 * off that pick, so every property read repeats the whole chain. Three lookup switches supply
 * display names, units and categories, attached as component-model attributes that a property grid
 * reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;

namespace ZENTANOR.DotNetDll.Security2
{
    public class AuthInfoObject 
    {
        /// <summary>
        /// XPath from the document root: only snInfo elements directly under a root sessionInfo
        /// element are read.
        /// </summary>
        const string XmlPath = "sessionInfo/snInfo";
        XmlDocument doc = null;
        public AuthInfoObject(string strSessionInfo)
        {
            doc = new XmlDocument();
            // With no resolver, external DTDs or entities referenced by the XML are not fetched
            // while loading.
            doc.XmlResolver = null;
            // Malformed XML makes LoadXml throw, and the constructor lets that exception escape to
            // the caller.
            doc.LoadXml(strSessionInfo);
        }

        public object InvalidateSNInfo
        {
            get
            {
                return GetInvalidateSNInfo();
            }
        }

        public AhenTypeInfo AhenTypeInfomation
        {
            get
            {
                // GetNodeValue returns null only when it caught an exception, and an empty string
                // when the property is absent. So a record without controlType yields an
                // AhenTypeInfo of "", which classifies as Local; a failure yields null here.
                string strType = GetNodeValue("controlType");
                if (strType != null)
                {
                    AhenTypeInfo aht = new AhenTypeInfo(strType);
                    return aht;
                }
                return null;
            }
        }

        /// <summary>
        /// False when no type information could be read; otherwise true only for the Group
        /// classification.
        /// </summary>
        public bool IsGroup
        {
            get
            {
                AhenTypeInfo aht = AhenTypeInfomation;
                if (aht == null)
                    return false;
                return aht.AhenType == AhenTypes.Group;
            }
        }

        /// <summary>
        /// Despite the name, this checks only for the Float classification; false when no type
        /// information could be read.
        /// </summary>
        public bool IsLocalFloat
        {
            get
            {
                AhenTypeInfo aht = AhenTypeInfomation;
                if (aht == null)
                    return false;
                return aht.AhenType == AhenTypes.Float;
            }
        }

        /// <summary>
        /// Selection rule: a single record is returned as is. Otherwise the first record whose
        /// T_status property is missing, null or exactly "0" is returned, else the first record,
        /// and null when there are none. Example: statuses "1", "0", "0" pick the second record.
        /// "status" has no unit in GetUnitName, so the comparison sees the plain trimmed text.
        /// </summary>
        public object GetInvalidateSNInfo()
        {
            object[] allobjects = GetSNInfos();
            // With one record, its status is not examined at all.
            if (allobjects.Length ==1)
                return allobjects[0];
            List<object> invalids = new List<object>();
            foreach (object obj in allobjects)
            {
                Type type = obj.GetType();
                PropertyInfo pinf = type.GetProperty("T_status");
                if (pinf != null)
                {
                    object objvalue = pinf.GetValue(obj, null);
                    // Records with a non-"0" status are skipped; the fallback after the loop may
                    // still return one.
                    if (objvalue != null && objvalue.ToString() != "0")
                    {
                        continue;
                    }
                }
                invalids.Add(obj);
            }
            if (invalids.Count > 0)
                return invalids[0];
            else if (allobjects.Length > 0)
                return allobjects[0];
            return null;
        }

        /// <summary>
        /// For each snInfo node, this gets an instance of its dynamic type and copies every child's
        /// trimmed text plus unit into the matching T_ property. It then fills
        /// T_ZENTANORActivedModules from BitAnswerAgent. The result is an empty array when there
        /// are no nodes.
        /// </summary>
        public object[] GetSNInfos()
        {
            List<object> ls = new List<object>();
            XmlNodeList nodes = doc.SelectNodes(XmlPath);
            foreach (XmlNode node in nodes)
            {
                object obj = GetDynamicAssembly(node);
                Type type = obj.GetType();
                foreach (XmlNode child in node.ChildNodes)
                {
                    string strName = child.Name.Trim();
                    PropertyInfo p = type.GetProperty("T_" + strName);
                    if (p != null)
                    {
                        // Example: <expirationDays> 30 </expirationDays> sets T_expirationDays to
                        // "30" followed by the unit GetUnitName gives for expirationDays.
                        p.SetValue(obj, child.InnerText.Trim() + GetUnitName(strName), null);
                    }
                }
                // The modules message is fetched once per record, after the XML values, so the
                // same message goes into every record.
                PropertyInfo acti = type.GetProperty("T_ZENTANORActivedModules");
                if (acti != null)
                {
                    acti.SetValue(obj, BitAnswerAgent.GetActivedModulesMessage(), null);
                }
                ls.Add(obj);
            }
            return ls.ToArray();
        }

        /// <summary>
        /// Finds the property named "T_" + name on the chosen record by scanning all public
        /// properties; for name "controlType" it looks for T_controlType. Any exception, including
        /// a null record from GetInvalidateSNInfo, is caught and turned into null.
        /// </summary>
        public string GetNodeValue(string name)
        {
            try
            {
                object obj = GetInvalidateSNInfo();
                Type type = obj.GetType();
                PropertyInfo[] props = type.GetProperties();
                foreach (PropertyInfo prop in props)
                {
                    if (prop.Name == "T_" + name)
                    {
                        object objvalue = prop.GetValue(obj, null);
                        if (objvalue != null)
                            return objvalue.ToString();  
                    }
                }
                // Reached when no such property exists or its value is null.
                return string.Empty;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Builds a public type named "T_" plus the sn text with one read-only string property per
        /// child element plus T_ZENTANORActivedModules. A node without an sn child throws here.
        /// </summary>
        private object GetDynamicAssembly(XmlNode snInfo)
        {
            XmlNode node = snInfo.SelectSingleNode("sn");
            string strsn = node.InnerText.Trim();
            // The type name includes the sn text, so records with different sn values get
            // different type and assembly names.
            string typename = "T_" + strsn;

            AssemblyName assemblyName = new AssemblyName("ZENTANOR.Dynamic." + typename);
            Assembly[] assemblys = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly assembly in assemblys)
            {
                if (assembly.FullName == assemblyName.Name)
                {
                    return assembly.CreateInstance(typename);
                }
            }

            AssemblyBuilder MyAssemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.RunAndSave);
            ModuleBuilder MyModuleBuilder =MyAssemblyBuilder.DefineDynamicModule(assemblyName.Name, assemblyName.Name + ".dll");
            TypeBuilder MyTypeBuilder = MyModuleBuilder.DefineType(typename, TypeAttributes.Public);
            // A public parameterless constructor that only calls object's constructor;
            // Activator.CreateInstance below requires it.
            ConstructorBuilder constructor = MyTypeBuilder.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, Type.EmptyTypes);
            ILGenerator il = constructor.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Call, typeof(object).GetConstructor(Type.EmptyTypes));
            il.Emit(OpCodes.Ret);

          
            // Every child element, including sn itself, becomes a property T_<name> backed by a
            // private string field m_T_<name>.
            foreach (XmlNode child in snInfo.ChildNodes)
            {
                string strName = child.Name.Trim();
                FieldBuilder fBuilder = MyTypeBuilder.DefineField("m_T_" + strName, typeof(string), FieldAttributes.Private);
                PropertyBuilder pBuilder = MyTypeBuilder.DefineProperty("T_" + strName, PropertyAttributes.HasDefault, typeof(string), null);
                // This sets only the metadata default; the backing field starts as null until
                // GetSNInfos assigns it.
                pBuilder.SetConstant(string.Empty);

                // The category attribute groups the property under a heading in a property grid;
                // the heading comes from GetCategoryName.
                Type tCategoryAttribute = typeof(CategoryAttribute);
                ConstructorInfo cCategoryAttributeCtor = tCategoryAttribute.GetConstructor(new Type[] { typeof(string) });
                CustomAttributeBuilder cbCategoryAttribute = new CustomAttributeBuilder(cCategoryAttributeCtor, new object[] {GetCategoryName(strName) });
                pBuilder.SetCustomAttribute(cbCategoryAttribute);

                // ReadOnly(true) makes a property grid show the value as uneditable, while the
                // public setter still lets GetSNInfos write it through reflection.
                Type tReadOnlyAttribute = typeof(ReadOnlyAttribute);
                ConstructorInfo cReadOnlyAttributeCtor = tReadOnlyAttribute.GetConstructor(new Type[] { typeof(bool) });
                CustomAttributeBuilder cbReadOnlyAttribute = new CustomAttributeBuilder(cReadOnlyAttributeCtor, new object[] { true });
                pBuilder.SetCustomAttribute(cbReadOnlyAttribute);

                // The description is fixed into the type when it is built, e.g. the display name
                // for expirationDays, a space, then "30" and its unit; empty values give the
                // display name alone.
                string strDescription = GetDisplayName(strName);
                if (child.InnerText != null && child.InnerText.Trim().Length > 0)
                    strDescription = strDescription + " " + child.InnerText.Trim() + GetUnitName(strName);

                Type tDescriptionAttribute = typeof(DescriptionAttribute);
                ConstructorInfo cDescriptionAttributeCtor = tDescriptionAttribute.GetConstructor(new Type[] { typeof(string) });
                CustomAttributeBuilder cbDescriptionAttribute = new CustomAttributeBuilder(cDescriptionAttributeCtor, new object[] { strDescription });
                pBuilder.SetCustomAttribute(cbDescriptionAttribute);

                Type tDisplayNameAttribute = typeof(DisplayNameAttribute);
                ConstructorInfo cDisplayNameAttributeCtor = tDisplayNameAttribute.GetConstructor(new Type[] { typeof(string) });
                CustomAttributeBuilder cbDisplayNameAttribute = new CustomAttributeBuilder(cDisplayNameAttributeCtor, new object[] { GetDisplayName(strName) });
                pBuilder.SetCustomAttribute(cbDisplayNameAttribute);


                //为T_xxx属性创建get方法
                MethodAttributes getSetAttr = MethodAttributes.Public | MethodAttributes.SpecialName | MethodAttributes.HideBySig;
                // Accessors need SpecialName and the get_/set_ prefixes to follow the
                // property-accessor convention; the getter loads this and returns the backing
                // field.
                MethodBuilder methodGetBuilder = MyTypeBuilder.DefineMethod("get_T_" + strName, getSetAttr, typeof(string), Type.EmptyTypes);
                ILGenerator methdodGetIL = methodGetBuilder.GetILGenerator();
                methdodGetIL.Emit(OpCodes.Ldarg_0);
                methdodGetIL.Emit(OpCodes.Ldfld, fBuilder);
                methdodGetIL.Emit(OpCodes.Ret);


                //为T_xxx属性创建set方法
                MethodBuilder methodSetBuilder = MyTypeBuilder.DefineMethod("set_T_" + strName, getSetAttr, null,new Type[] { typeof(string) });
                ILGenerator methdodSetIL = methodSetBuilder.GetILGenerator();
                methdodSetIL.Emit(OpCodes.Ldarg_0);
                methdodSetIL.Emit(OpCodes.Ldarg_1);
                methdodSetIL.Emit(OpCodes.Stfld, fBuilder);
                methdodSetIL.Emit(OpCodes.Ret);

                // Without linking the accessors, the property would have no getter or setter and
                // the reflection reads and writes elsewhere in the class would fail.
                pBuilder.SetGetMethod(methodGetBuilder);
                pBuilder.SetSetMethod(methodSetBuilder);
            }

            // Every built type gets this property whatever the XML holds; its description carries
            // no value, because the value is assigned later in GetSNInfos.
            string strActName = "ZENTANORActivedModules";
            FieldBuilder actfBuilder = MyTypeBuilder.DefineField("m_T_" + strActName, typeof(string), FieldAttributes.Private);
            PropertyBuilder actpBuilder = MyTypeBuilder.DefineProperty("T_" + strActName, PropertyAttributes.HasDefault, typeof(string), null);
            actpBuilder.SetConstant(string.Empty);

            Type acttCategoryAttribute = typeof(CategoryAttribute);
            ConstructorInfo actcCategoryAttributeCtor = acttCategoryAttribute.GetConstructor(new Type[] { typeof(string) });
            CustomAttributeBuilder actcbCategoryAttribute = new CustomAttributeBuilder(actcCategoryAttributeCtor, new object[] { GetCategoryName(strActName) });
            actpBuilder.SetCustomAttribute(actcbCategoryAttribute);

            Type acttReadOnlyAttribute = typeof(ReadOnlyAttribute);
            ConstructorInfo actcReadOnlyAttributeCtor = acttReadOnlyAttribute.GetConstructor(new Type[] { typeof(bool) });
            CustomAttributeBuilder actcbReadOnlyAttribute = new CustomAttributeBuilder(actcReadOnlyAttributeCtor, new object[] { true });
            actpBuilder.SetCustomAttribute(actcbReadOnlyAttribute);

            string strActDescription = GetDisplayName(strActName);
            Type acttDescriptionAttribute = typeof(DescriptionAttribute);
            ConstructorInfo actcDescriptionAttributeCtor = acttDescriptionAttribute.GetConstructor(new Type[] { typeof(string) });
            CustomAttributeBuilder actcbDescriptionAttribute = new CustomAttributeBuilder(actcDescriptionAttributeCtor, new object[] { strActDescription });
            actpBuilder.SetCustomAttribute(actcbDescriptionAttribute);

            Type acttDisplayNameAttribute = typeof(DisplayNameAttribute);
            ConstructorInfo actcDisplayNameAttributeCtor = acttDisplayNameAttribute.GetConstructor(new Type[] { typeof(string) });
            CustomAttributeBuilder actcbDisplayNameAttribute = new CustomAttributeBuilder(actcDisplayNameAttributeCtor, new object[] { GetDisplayName(strActName) });
            actpBuilder.SetCustomAttribute(actcbDisplayNameAttribute);


            //为T_xxx属性创建get方法
            MethodAttributes actgetSetAttr = MethodAttributes.Public | MethodAttributes.SpecialName | MethodAttributes.HideBySig;
            MethodBuilder actmethodGetBuilder = MyTypeBuilder.DefineMethod("get_T_" + strActName, actgetSetAttr, typeof(string), Type.EmptyTypes);
            ILGenerator actmethdodGetIL = actmethodGetBuilder.GetILGenerator();
            actmethdodGetIL.Emit(OpCodes.Ldarg_0);
            actmethdodGetIL.Emit(OpCodes.Ldfld, actfBuilder);
            actmethdodGetIL.Emit(OpCodes.Ret);


            //为T_xxx属性创建set方法
            MethodBuilder actmethodSetBuilder = MyTypeBuilder.DefineMethod("set_T_" + strActName, actgetSetAttr, null, new Type[] { typeof(string) });
            ILGenerator actmethdodSetIL = actmethodSetBuilder.GetILGenerator();
            actmethdodSetIL.Emit(OpCodes.Ldarg_0);
            actmethdodSetIL.Emit(OpCodes.Ldarg_1);
            actmethdodSetIL.Emit(OpCodes.Stfld, actfBuilder);
            actmethdodSetIL.Emit(OpCodes.Ret);

            actpBuilder.SetGetMethod(actmethodGetBuilder);
            actpBuilder.SetSetMethod(actmethodSetBuilder);

            // CreateType completes the type; no members can be added after this point.
            Type type = MyTypeBuilder.CreateType();
            object obj = Activator.CreateInstance(type);
            return obj;
        }

        /// <summary>
        /// Known element names map to fixed labels; any other name is returned unchanged as its own
        /// label.
        /// </summary>
        private string GetDisplayName(string strNodeName)
        {
            switch (strNodeName)
            {
                case "controlType":
                    return "授权方式";
                case "sn":
                    return "授权码";
                case "activateDate":
                    return "激活时间";
                case "lastUpdateDate":
                    return "更新时间";
                case "expirationDays":
                    return "有效期";
                case "startDate":
                    return "起始时间";
                case "endDate":
                    return "结束时间";
                case "usageNumber":
                    return "使用次数";
                case "maxofflineMinutes":
                    return "强制认证";
                case "userNumber":
                    return "用户数";
                case "downloadNumber":
                    return "安装限制";
                case "transferNumber":
                    return "转移次数";
                case "volumeNumber":
                    return "终端限制";
                case "transferVolume":
                    return "浮动机器";
                case "ZENTANORActivedModules":
                    return "激活模块";
                default:
                    return strNodeName;
            }
        }

        /// <summary>
        /// Suffix appended to values in GetSNInfos and in descriptions; unlisted names and date
        /// fields get no suffix.
        /// </summary>
        private string GetUnitName(string strNodeName)
        {
            switch (strNodeName)
            {
                case "controlType":
                    return "";
                case "sn":
                    return "";
                case "activateDate":
                    return "";
                case "lastUpdateDate":
                    return "";
                case "expirationDays":
                    return "天";
                case "startDate":
                    return "";
                case "endDate":
                    return "";
                case "usageNumber":
                    return "次";
                case "maxofflineMinutes":
                    return "天";
                case "userNumber":
                    return "个";
                case "downloadNumber":
                    return "次";
                case "transferNumber":
                    return "次";
                case "volumeNumber":
                    return "台";
                case "transferVolume":
                    return "台";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Only controlType, sn, activateDate and lastUpdateDate fall in the first group. All other
        /// names, including ZENTANORActivedModules and unlisted ones, reach the shared default
        /// group.
        /// </summary>
        private string GetCategoryName(string strNodeName)
        {
            switch (strNodeName)
            {
                case "controlType":
                case "sn":
                case "activateDate":
                case "lastUpdateDate":
                    return "授权信息";
                case "expirationDays":
                case "startDate":
                case "endDate":
                case "usageNumber":
                case "maxofflineMinutes":
                case "userNumber":
                case "downloadNumber":
                case "transferNumber":
                case "volumeNumber":
                case "transferVolume":
                default:
                    return "详细信息";
            }
        }
    }
}
