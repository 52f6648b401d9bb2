/*
 * Keeps a string-keyed dictionary of settings that is loaded from one file on first use and
 * rewritten in full after each change. Items loads through LoadConfigItems and falls back to an
 * empty dictionary; Add, AddRang, Remove, the indexer setter, Flush and Dispose all queue
 * SaveConfigItemsSync on the thread pool. The save writes either compressed binary serialization
 * or a two-column Key/Value DataTable as XML, matching what the load reads back. SyncObject keeps
 * loading and saving from overlapping, and errors in either are swallowed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Data;

namespace ZENTANOR.DotNetDll.Configration
{
    public class ConfigFile : IConfigFile, IDisposable
    {
        private string m_FileName;
        private ConfigFileFormats m_FileFormat;
        /// <summary>
        /// Null until Items first runs; the members below reach it through Items or ContainsKey,
        /// which load it.
        /// </summary>
        private Dictionary<string, object> listItems;

        public ConfigFile(string strFileName)
            : this(ConfigFileFormats.Binary, strFileName)
        { }

        private object SyncObject = new object();

        public ConfigFile(ConfigFileFormats fileFormat, string strFileName)
        {
            this.m_FileFormat = fileFormat;
            this.m_FileName = strFileName;
        }

        #region IConfigFile 成员

        public Dictionary<string, object> Items
        {
            get
            {
                if (listItems == null)
                {
                    // LoadConfigItems returns null for a missing file, any read or parse error, or
                    // a binary payload that is not a Dictionary<string, object>; each of these
                    // starts from an empty set.
                    listItems = LoadConfigItems();
                    if (listItems == null)
                    {
                        listItems = new Dictionary<string, object>();
                    }
                }
                return listItems;
            }
        }

        public bool ContainsKey(string key)
        {
            return Items.ContainsKey(key);
        }

        public object GetObject(string key)
        {
            if (this.ContainsKey(key))
            {
                // Reading listItems directly works because ContainsKey went through Items, which
                // loaded the field.
                return listItems[key];
            }
            return null;
        }

        public T GetObjectT<T>(string key) where T : class
        {
            if (this.ContainsKey(key))
            {
                // A missing key and a value of another type both give null.
                return listItems[key] as T;
            }
            return null;
        }

        public object this[string key]
        {
            get
            {
                if (this.ContainsKey(key))
                {
                    return Items[key];
                }
                return null;
            }
            set
            {
                // The indexer adds or replaces, so an existing key never causes an exception.
                Items[key] = value;
                SaveConfigItems();
            }
        }

        public bool Remove(string key)
        {
            bool result = Items.Remove(key);
            if (result)
            {
                // Nothing is written when the key was absent.
                this.SaveConfigItems();
            }
            return result;
        }

        public bool Add(string key, object value)
        {
            Items[key] = value;
            // The result only says the save was queued on the thread pool; a failed write is not
            // reported back.
            return this.SaveConfigItems();
        }

        public bool AddRang(Dictionary<string, object> values)
        {
            Dictionary<string, object> dic = this.Items;
            foreach (KeyValuePair<string, object> item in values)
            {
                // Incoming values overwrite existing keys, and the whole batch is saved once at
                // the end.
                dic[item.Key] = item.Value;
            }
            return this.SaveConfigItems();
        }
        private bool SaveConfigItems()
        {
            return ThreadPool.QueueUserWorkItem(new WaitCallback(SaveConfigItemsSync));
        }

        private void SaveConfigItemsSync(object state)
        {
            try
            {
                // The lock stops one save from overlapping another save or a load of the same
                // file.
                lock (SyncObject)
                {
                    string strFileName = this.m_FileName;
                    string path = System.IO.Path.GetDirectoryName(strFileName);
                    if (!System.IO.Directory.Exists(path))
                    {
                        System.IO.Directory.CreateDirectory(path);
                    }


                    // The dictionary is read when this queued job runs, so changes made after the
                    // queuing call may be included in the write.
                    System.Collections.Generic.Dictionary<string, object> objs = this.Items;
                    switch (this.m_FileFormat)
                    {
                        case ConfigFileFormats.Binary:
                            // Serialized first and then compressed; LoadConfigItems decompresses
                            // before deserializing.
                            byte[] buf = SerializerHelper.SerializeBytes(objs);
                            buf = CompressHelper.CompressBytes(buf);
                            // File.Create truncates an existing file, so the new set replaces all
                            // previous contents.
                            using (FileStream fs = File.Create(strFileName))
                            {
                                fs.Write(buf, 0, buf.Length);
                                fs.Flush();
                            }
                            break;
                        case ConfigFileFormats.Xml:
                            DataTable table = new DataTable("ConfigFile");
                            table.Columns.Add("Key", typeof(string));
                            table.Columns.Add("Value", typeof(object));

                            foreach (KeyValuePair<string, object> item in objs)
                            {
                                table.Rows.Add(new object[] { item.Key, item.Value });
                            }

                            table.AcceptChanges();
                            using (FileStream fs = File.Create(strFileName))
                            {
                                table.WriteXml(fs, true);
                                fs.Flush();
                            }
                            break;
                    }
                }
            }
            catch
            { }
        }

        private Dictionary<string, object> LoadConfigItems()
        {
            lock (this.SyncObject)
            {
                string strFileName = this.m_FileName;
                if (File.Exists(strFileName))
                {
                    try
                    {
                        switch (this.m_FileFormat)
                        {
                            case ConfigFileFormats.Binary:
                                byte[] buf;
                                using (FileStream fs = File.OpenRead(strFileName))
                                {
                                    buf = new byte[fs.Length];
                                    fs.Read(buf, 0, (int)fs.Length);
                                }
                                buf = CompressHelper.DeCompressBytes(buf);
                                object sObj = SerializerHelper.DeSerializeBytes(buf);
                                return (sObj as Dictionary<string, object>);
                            case ConfigFileFormats.Xml:
                                DataTable table = new DataTable("ConfigFile");
                                table.Columns.Add("Key", typeof(string));
                                table.Columns.Add("Value", typeof(object));
                                using (FileStream fs = File.OpenRead(strFileName))
                                {
                                    table.ReadXml(fs);
                                }
                                Dictionary<string, object> objValue = new Dictionary<string, object>();

                                foreach (DataRow item in table.Rows)
                                {
                                    // A repeated key makes Dictionary.Add throw, which the catch
                                    // below turns into a null result and so an empty set.
                                    objValue.Add(item["Key"].ToString(), item["Value"]);
                                }
                                return objValue;
                        }
                    }
                    catch
                    {
                    }
                }
                return null;
            }
        }

        #endregion
        #region IDisposable 成员


        public void Flush()
        {
            SaveConfigItems();
        }
        #endregion

        #region IDisposable 成员

        public void Dispose()
        {
            // Dispose only queues a save, so it returns before the file is written.
            this.Flush();
        }

        #endregion
    }
}
