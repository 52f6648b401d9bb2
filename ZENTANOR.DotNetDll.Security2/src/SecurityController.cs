/*
 * Integrity check over three assemblies: this one, the one defining ConfigFile and the one
 * defining FormDataProvide. Check1-3 hash each assembly file into ht1 with CRC32, MD5 and SHA1,
 * keyed by assembly full name. Check4-6 copy the saved hashes from a serialized Hashtable file
 * next to this assembly into ht2. CheckAll first writes ht1 to that file if the file does not
 * exist, then compares the two tables. The comparison is made only when both tables hold three
 * entries, so Check1-3 and Check4-6 must run before CheckAll.
 */
using System.Collections;
using System;
using System.Security;
using System.Reflection;
using ZENTANOR.DotNetDll.Configration;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.DotNetDll.Security2 {
    /// <summary>
    /// 程序自身防止被非法修改
    /// </summary>
    public sealed class SecurityController : IDisposable {
        /// <summary>
        /// The three assemblies whose files are hashed; they are set once in the constructor.
        /// </summary>
        Assembly assembly1;
        Assembly assembly2;
        Assembly assembly3;
        /// <summary>
        /// Hashes computed at run time, keyed by assembly FullName; each entry is computed once and
        /// is never cleared.
        /// </summary>
        Hashtable ht1;
        /// <summary>
        /// Hashes read from the cache file; Initialize clears it so that Check4-6 load it again.
        /// </summary>
        Hashtable ht2;

        private static SecurityController _Default;
        /// <summary>
        /// Created lazily without locking, so two threads reading it at the same time could each
        /// build an instance.
        /// </summary>
        public static SecurityController Default {
            get {
                if (_Default == null)
                    _Default = new SecurityController();
                return _Default;
            }
        }

        private SecurityController()
        {
            ht1 = new Hashtable();
            ht2 = new Hashtable();
            assembly1 = Assembly.GetAssembly(this.GetType());
            assembly2 = Assembly.GetAssembly(typeof(ConfigFile));
            assembly3 =Assembly.GetAssembly(typeof(FormDataProvide));
        }
        /// <summary>
        /// Clears only ht2 and always reports success.
        /// </summary>
        public Results Initialize()
        {
            try {
                if (ht2 == null)
                    ht2 = new Hashtable();
                ht2.Clear();
            }
            catch {
            }
            return Results.Success;
        }
        /// <summary>
        /// Computes the CRC32 of the assembly file only if no hash is stored yet; it always returns
        /// Success, and exceptions from hashing propagate.
        /// </summary>
        public Results Check1()
        {
            if (!ht1.ContainsKey(assembly1.FullName)) {
                string temp = HashHelper.ComputeCRC32(assembly1.Location);
                ht1[assembly1.FullName] = temp;
            }
            return Results.Success;
        }
        public Results Check2()
        {
            if (!ht1.ContainsKey(assembly2.FullName)) {
                string temp = HashHelper.ComputeMD5(assembly2.Location);
                ht1[assembly2.FullName] = temp;
            }
            return Results.Success;
        }
        public Results Check3()
        {
            if (!ht1.ContainsKey(assembly3.FullName)) {
                string temp = HashHelper.ComputeSHA1(assembly3.Location);
                ht1[assembly3.FullName] = temp;
            }
            return Results.Success;
        }
        /// <summary>
        /// Reads the cache file again on each call while the key is missing; if the file is absent
        /// or lacks this key, ht2 stays without it.
        /// </summary>
        public Results Check4()
        {
            if (!ht2.ContainsKey(assembly1.FullName)) {
                Hashtable hash2 = LoadHashCache();
                if (hash2 != null) {
                    if (hash2.ContainsKey(assembly1.FullName)) {
                        ht2[assembly1.FullName] = hash2[assembly1.FullName];
                    }
                }
            }
            return Results.Success;
        }
        public Results Check5()
        {
            if (!ht2.ContainsKey(assembly2.FullName)) {
                Hashtable hash2 = LoadHashCache();
                if (hash2 != null) {
                    if (hash2.ContainsKey(assembly2.FullName)) {
                        ht2[assembly2.FullName] = hash2[assembly2.FullName];
                    }
                }
            }
            return Results.Success;
        }
        public Results Check6()
        {
            if (!ht2.ContainsKey(assembly3.FullName)) {
                Hashtable hash2 = LoadHashCache();
                if (hash2 != null) {
                    if (hash2.ContainsKey(assembly3.FullName)) {
                        ht2[assembly3.FullName] = hash2[assembly3.FullName];
                    }
                }
            }
            return Results.Success;
        }

        /// <summary>
        /// Saving happens first, so on a run where the cache file does not exist yet, ht1 is
        /// written and ht2, loaded earlier, is still short. The loop condition then fails and
        /// Success is returned. The while body runs at most once because of the break. Failed is
        /// returned only when a saved hash differs from the computed one; any exception also ends
        /// in Success.
        /// </summary>
        public Results CheckAll()
        {
            try {
                SaveHashCache();
                while ((assembly1 != null && assembly2 != null && assembly3 != null) && (ht1 != null && ht1.Count == 3 && ht2 != null && ht2.Count == 3)) {
                    if (assembly1 != null) {
                        if (ht1.ContainsKey(assembly1.FullName)) {
                            if (ht2.ContainsKey(assembly1.FullName)) {
                                string s1 = ht1[assembly1.FullName].ToString();
                                string s2 = ht2[assembly1.FullName].ToString();
                                if (s1 != s2)
                                    return Results.Failed;
                            }
                        }
                    }
                    if (assembly2 != null) {
                        if (ht1.ContainsKey(assembly2.FullName)) {
                            if (ht2.ContainsKey(assembly2.FullName)) {
                                string s1 = ht1[assembly2.FullName].ToString();
                                string s2 = ht2[assembly2.FullName].ToString();
                                if (s1 != s2)
                                    return Results.Failed;
                            }
                        }
                    }
                    if (assembly3 != null) {
                        if (ht1.ContainsKey(assembly3.FullName)) {
                            if (ht2.ContainsKey(assembly3.FullName)) {
                                string s1 = ht1[assembly3.FullName].ToString();
                                string s2 = ht2[assembly3.FullName].ToString();
                                if (s1 != s2)
                                    return Results.Failed;
                            }
                        }
                    }
                    break;
                }
            }
            catch {
            }
            return Results.Success;
        }

        /// <summary>
        /// Check1-3 return only Success, so this gives Success unless one of them throws, and that
        /// exception reaches the caller.
        /// </summary>
        public Results PrepareCheck()
        {
            Results rs1 = Check1();
            Results rs2 = Check2();
            Results rs3 = Check3();
            if (rs1 != rs2 || rs1 != rs3)
                return Results.Failed;
            else
                return Results.Success;
        }
        /// <summary>
        /// An empty path for an assembly loaded from the global assembly cache makes both
        /// LoadHashCache and SaveHashCache skip all file work.
        /// </summary>
        private string GetCachePath()
        {
            Assembly asm = Assembly.GetAssembly(this.GetType());
            if (asm.GlobalAssemblyCache)
                return string.Empty;
            else
                return System.IO.Path.GetDirectoryName(asm.Location);
        }
        /// <summary>
        /// The cache file name is kept base64-encoded and decoded as UTF-8 on each read.
        /// </summary>
        private string SecurityName
        {
            get {
                string retstr = "VFNaLkRvdE5ldERsbC5TZWN1cml0eS5kbGw=";
                byte[] bytebase64 = Convert.FromBase64String(retstr);
                return System.Text.Encoding.UTF8.GetString(bytebase64);
            }
        }

        /// <summary>
        /// The while loop runs at most once. It returns null when there is no cache path, when the
        /// file is missing, or when the file does not deserialize to a Hashtable. The file is read
        /// with a single Read call sized to its length.
        /// </summary>
        private Hashtable LoadHashCache()
        {
            string cachePath = this.GetCachePath();
            while (!string.IsNullOrEmpty(cachePath)) {
                string dllName = System.IO.Path.Combine(cachePath, this.SecurityName);
                if(System.IO.File.Exists(dllName)){
                    byte[] abyte;
                    using (System.IO.FileStream filestream = new System.IO.FileStream(dllName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read)) {
                        abyte = new byte[filestream.Length];
                        filestream.Read(abyte, 0, abyte.Length);
                    }
                    Hashtable hs = SerializerHelper.DeSerializeBytes(abyte) as Hashtable;
                    return hs;
                }
                break;
            }
            return null;
        }
        /// <summary>
        /// Writes only when ht1 holds all three hashes, and never overwrites an existing file, so
        /// the first saved hashes stay in place until the file is deleted.
        /// </summary>
        private void SaveHashCache()
        {
            while (ht1 != null && ht1.Count == 3) {
                string cachePath = this.GetCachePath();
                while (!string.IsNullOrEmpty(cachePath)) {
                    string dllName = System.IO.Path.Combine(cachePath, this.SecurityName);
                    if (!System.IO.File.Exists(dllName)) {
                        byte[] abyte = SerializerHelper.SerializeBytes(ht1);
                        using (System.IO.FileStream filestream = new System.IO.FileStream(dllName, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None)) {
                            filestream.Write(abyte, 0, abyte.Length);
                        }
                    }
                    break;
                }
                return;
            }
        }
        

        #region IDisposable 成员

        /// <summary>
        /// Only suppresses finalization; the Default instance and its tables are kept.
        /// </summary>
        public void Dispose()
        {
             GC.SuppressFinalize(this);
        }

        #endregion
    }
}
