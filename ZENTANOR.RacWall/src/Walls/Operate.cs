/*
 * Stores a string id and an integer flag on Revit elements through extensible storage, and reads
 * them back. Every method looks up one schema by a fixed GUID. AddXRacData registers that schema
 * the first time it is needed and attaches an entity holding both fields. The two GetXRacData
 * overloads read the entity back, and only the single-argument one hides elements listed in
 * m_NotRacData.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.Attributes;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RacWall.Walls
{
    public class Operate
    {
        public static bool m_DelRacData = true;
        /// <summary>
        /// This identifies the stored schema. Changing it makes Schema.Lookup miss the schema, so
        /// data already on elements would no longer be read.
        /// </summary>
        public static Guid m_GuidElementRacData = new Guid("E4949FC4-722C-4a90-9617-990A6569CA56");
        /// <summary>
        /// Holds element ids as text, e.g. "12345", whose stored id the single-argument GetXRacData
        /// reports as empty.
        /// </summary>
        public static List<string> m_NotRacData = new List<string>();

        /// <summary>
        /// Returns false, after writing the message to the console, if any step throws, for example
        /// when no Revit transaction is open for the write.
        /// </summary>
        public static bool AddXRacData(Element element, string strRacId, int intFlag)
        {
            bool bResult = true;
            try
            {
                // Lookup returns null until the schema is registered in the session. The builder
                // below then creates it once, with both fields.
                Schema schema = Schema.Lookup(m_GuidElementRacData);
                if (schema == null)
                {
                    SchemaBuilder schemaBuilder = new SchemaBuilder(m_GuidElementRacData);
                    schemaBuilder.SetReadAccessLevel(AccessLevel.Public);
                    schemaBuilder.SetWriteAccessLevel(AccessLevel.Public);
                    schemaBuilder.SetSchemaName("ZentanorElementRacData");
                    schemaBuilder.SetDocumentation("");

                    schemaBuilder.AddSimpleField("RacDataId", typeof(String));
                    schemaBuilder.AddSimpleField("Flag", typeof(int));

                    schema = schemaBuilder.Finish();

                }

                Entity entity = new Entity(schema);
                Field racdataField = schema.GetField("RacDataId");
                entity.Set(racdataField, strRacId);

                racdataField = schema.GetField("Flag");
                entity.Set(racdataField, intFlag);

                // SetEntity replaces any entity of this schema already on the element, so a second
                // call overwrites both fields.
                element.SetEntity(entity);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// Returns "" when the schema is not registered, the element has no entity of it, or the
        /// element's id is listed in m_NotRacData.
        /// </summary>
        public static string GetXRacData(Element element)
        {

            string strData = "";

            Schema schema = Schema.Lookup(m_GuidElementRacData);
            if (schema != null)
            {
                Entity entity = element.GetEntity(schema);
                if (entity.IsValid())
                {
                    Field racdataField;

                    racdataField = schema.GetField("RacDataId");
                    strData = entity.Get<string>(racdataField);

                    if (m_NotRacData.Contains(element.Id.IntegerValue.ToString()))
                        strData = "";
                }
            }


            return strData;
        }

        /// <summary>
        /// Gives -1 in intFlag when nothing is stored. Unlike the other overload, it does not
        /// consult m_NotRacData.
        /// </summary>
        public static string GetXRacData(Element element, out int intFlag)
        {

            string strData = "";
            intFlag = -1;
            Schema schema = Schema.Lookup(m_GuidElementRacData);
            if (schema != null)
            {
                Entity entity = element.GetEntity(schema);
                if (entity.IsValid())
                {
                    Field racdataField;

                    racdataField = schema.GetField("RacDataId");
                    strData = entity.Get<string>(racdataField);

                    racdataField = schema.GetField("Flag");
                    intFlag = entity.Get<int>(racdataField);
                }
            }

            return strData;
        }
    }
}
