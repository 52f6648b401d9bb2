/*
 * Adapts a DbFamily from a TFamilyDataBase to IFamily. The constructor builds a parameter schema
 * from the family's visible type parameters and takes the family's type list. Type operations then
 * work by index on that list. Insert and RemoveAt also update the database service, while Update
 * changes only the type object. GetElementType returns a type's name plus just the stored values
 * for schema parameters.
 */
using System;
using System.Collections.Generic;
using ZENTANOR.RevitBaseDll.Componets;
using System.Drawing;

namespace ZENTANOR.RevitBaseDll.ZentanorElementTypes
{
    public class FamilyService : IFamily
    {
        private TFamilyDataBase m_DbFamilyService = null;
        private DbFamily m_DbFamily = null;
        private List<DbFamilyType> m_DbFamilyTypes = null;
        /// <summary>
        /// Filled once in the constructor. ParameterSchemas returns this same list, so changes made
        /// by callers affect later GetElementType results.
        /// </summary>
        protected List<ParameterSchema> m_ParameterSchemas = new List<ParameterSchema>();

        /// <summary>
        /// Only the two-argument constructor can be used from outside, so every instance has a
        /// database service and a family.
        /// </summary>
        private FamilyService() { }

        public FamilyService(TFamilyDataBase dbFamilyService, DbFamily dbFamily)
        {
            if (dbFamilyService == null || dbFamily == null)
            {
                throw new Exception("族不能为空");
            }
            this.m_DbFamilyService = dbFamilyService;
            this.m_DbFamily = dbFamily;

            SetParameterSchema(dbFamily);
            this.m_DbFamilyTypes = dbFamily.Types;
            // CurrentIndex starts at 0 even when the family has no types, so it is not guaranteed
            // to be a valid index.
            this.CurrentIndex = 0;
        }

        private void SetParameterSchema(DbFamily dbFamily)
        {
            ParameterSchema tempParamSchema;
            foreach (var tempDbParamDef in dbFamily.Parameters)
            {
                // Instance parameters and hidden ones are skipped, and every kept entry is tagged
                // ParameterGroup.Type.
                if (!tempDbParamDef.IsInstance && tempDbParamDef.IsShow)
                {
                    tempParamSchema = new ParameterSchema();

                    tempParamSchema.DefaultValue = tempDbParamDef.DefaultValue;
                    tempParamSchema.DisplayName = tempDbParamDef.DisplayName;
                    tempParamSchema.Name = tempDbParamDef.DefName;
                    tempParamSchema.Options = tempDbParamDef.RangValue;
                    tempParamSchema.ParameterGroup = ParameterGroup.Type;
                    tempParamSchema.ReadOnly = tempDbParamDef.IsReadOnly;

                    this.m_ParameterSchemas.Add(tempParamSchema);

                }
            }
        }

        public string NumRegular
        {
            get { return m_DbFamily.TypeNameRegex; }
            // Writes straight through to the family's TypeNameRegex.
            set { this.m_DbFamily.TypeNameRegex = value; }
        }

        public Image ShowImage
        {
            get { return m_DbFamily.GetImage2d(); }
        }

        public string FamilyPath { get { return m_DbFamily.RfaFileName; } }

        public string FamilyCategory { get { return m_DbFamily.InCategory.ToString(); } }

        public void Update(int index, string TypeName, Dictionary<string, object> dicParam = null)
        {            
            // A null dictionary keeps the current values and only renames. Otherwise the whole
            // parameter dictionary is replaced, not merged.
            if (dicParam != null)
            {
                this.m_DbFamilyTypes[index].StorageParameters = dicParam;                
            }

            this.m_DbFamilyTypes[index].FamilyTypeName = TypeName;
        }

        /// <summary>
        /// The index must be between 0 and the current type count, as List.Insert requires. The new
        /// type is added to the database before it is placed in the local list.
        /// </summary>
        public void Insert(int index, string TypeName, Dictionary<string, object> dicParam)
        {
            DbFamilyType insertType = new DbFamilyType(this.m_DbFamily, TypeName, dicParam);
            m_DbFamilyService.AddType(insertType);
            this.m_DbFamilyTypes.Insert(index, insertType);
        }

        public void RemoveAt(int index)
        {
            // The indexer runs before RemoveType, so an out-of-range index throws before the
            // database is touched.
            m_DbFamilyService.RemoveType(this.m_DbFamilyTypes[index]);
            this.m_DbFamilyTypes.RemoveAt(index);
        }

        public EType GetElementType(int index)
        {
            EType result = new EType();
            result.TypeName = this.m_DbFamilyTypes[index].FamilyTypeName;

            Dictionary<string, object> dicParam = this.m_DbFamilyTypes[index].StorageParameters;
            Dictionary<string, object> dicResult = new Dictionary<string, object>();
            // Only schema-listed names are copied. A missing key or a null dictionary throws
            // inside the try and is skipped. For schema {Width, Height} and stored {Width:300},
            // the result is {Width:300}.
            foreach (var param in this.ParameterSchemas)
            {
                try
                {
                    dicResult.Add(param.Name, dicParam[param.Name]);
                }
                catch { }
            }
            result.TypeParameters = dicResult;
            return result;
        }

        public List<ParameterSchema> ParameterSchemas
        {
            get
            {
                return this.m_ParameterSchemas;
            }
        }

        public string[] TypeNames
        {
            get
            {
                // A new array in list order is built on each call, so editing it does not rename
                // any type.
                var tempNames = new string[m_DbFamilyTypes.Count];
                for (int i = 0; i < m_DbFamilyTypes.Count; i++)
                {
                    tempNames[i] = m_DbFamilyTypes[i].FamilyTypeName;
                }
                return tempNames;
            }
        }


        public int CurrentIndex { get; set; }
    }
}
