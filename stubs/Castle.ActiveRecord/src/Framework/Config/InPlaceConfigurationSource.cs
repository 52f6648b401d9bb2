// Replacement of the ActiveRecord in-code configuration (Castle.ActiveRecord), written from its
// callers: NHibernate settings given per record base type.
using System;
using System.Collections.Generic;

namespace Castle.ActiveRecord.Framework.Config
{
    /// <summary>
    /// NHibernate settings ("dialect", "connection.driver_class", "connection.connection_string",
    /// ...) for the records under a base type.
    /// </summary>
    public class InPlaceConfigurationSource
    {
        private readonly Dictionary<Type, IDictionary<string, string>> m_Settings = new Dictionary<Type, IDictionary<string, string>>();

        public void Add(Type type, IDictionary<string, string> properties)
        {
            m_Settings[type] = properties;
        }

        /// <summary>
        /// The settings given for the type, else those of the nearest base type that has some.
        /// </summary>
        public IDictionary<string, string> GetProperties(Type type)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                IDictionary<string, string> props;
                if (m_Settings.TryGetValue(t, out props))
                    return props;
            }
            return null;
        }
    }
}
