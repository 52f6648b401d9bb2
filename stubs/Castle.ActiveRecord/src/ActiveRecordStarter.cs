// Part of the ActiveRecord replacement (Castle.ActiveRecord), written from its callers: builds one
// NHibernate session factory from the settings and the record classes it is given.
using System;
using System.Collections.Generic;
using System.Reflection;
using Castle.ActiveRecord.Framework.Config;
using NHibernate;
using NHibernate.Cfg;

namespace Castle.ActiveRecord
{
    public static class ActiveRecordStarter
    {
        private const string ProxyFactorySetting = "proxyfactory.factory_class";

        private static bool s_Initialized;
        private static ISessionFactory s_Factory;

        /// <summary>
        /// Maps every record class ([ActiveRecord]) of the assemblies and the given types, and
        /// opens the database that the settings for ActiveRecordBase name. Throws when called
        /// again before ResetInitializationFlag.
        /// </summary>
        public static void Initialize(Assembly[] assemblies, InPlaceConfigurationSource source, params Type[] types)
        {
            if (s_Initialized)
                throw new InvalidOperationException("ActiveRecordStarter.Initialize was already called.");
            IDictionary<string, string> settings = source.GetProperties(typeof(ActiveRecordBase));
            if (settings == null)
                throw new InvalidOperationException("No settings were given for ActiveRecordBase.");

            Dictionary<string, string> props = new Dictionary<string, string>(settings);
            // A proxy factory from an older NHibernate build, not present here, is left to the
            // factory that the served NHibernate brings.
            string proxyFactory;
            if (props.TryGetValue(ProxyFactorySetting, out proxyFactory) && Type.GetType(proxyFactory, false) == null)
                props.Remove(ProxyFactorySetting);

            Configuration cfg = new Configuration();
            cfg.SetProperties(props);
            List<Type> records = new List<Type>();
            foreach (Assembly assembly in assemblies)
            {
                foreach (Type type in assembly.GetTypes())
                {
                    if (MappingBuilder.IsRecord(type) && !records.Contains(type))
                        records.Add(type);
                }
            }
            foreach (Type type in types ?? new Type[0])
            {
                if (MappingBuilder.IsRecord(type) && !records.Contains(type))
                    records.Add(type);
            }
            foreach (Type type in records)
            {
                cfg.AddXmlString(MappingBuilder.Build(type).ToString());
            }

            s_Factory = cfg.BuildSessionFactory();
            s_Initialized = true;
        }

        /// <summary>Lets Initialize run again, with other settings or records.</summary>
        public static void ResetInitializationFlag()
        {
            s_Initialized = false;
        }

        internal static ISessionFactory Factory
        {
            get
            {
                if (s_Factory == null)
                    throw new InvalidOperationException("ActiveRecordStarter.Initialize has not been called.");
                return s_Factory;
            }
        }
    }
}
