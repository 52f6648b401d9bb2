/*
 * Copies a text file into a target directory under the same file name, trimming each line and
 * dropping lines that end up empty, then returns the new file's path. The directory is created
 * when missing, an existing target file is overwritten, and both sides use the system default
 * encoding.
 */
using System;
using System.Text;
using System.IO;

namespace ZENTANOR.DotNetDll.Shared
{
    public class CodeClear
    {
        /// <summary>
        ///  清除空行及行首尾空白
        /// </summary>
        /// <param name="strFile"></param>
        /// <param name="strSavePath"></param>
        /// <returns></returns>
        public static string Clear(string strFile, string strSavePath)
        {
            if (!Directory.Exists(strSavePath))
            {
                Directory.CreateDirectory(strSavePath);
            }
            string strTargeteFile = Path.Combine(strSavePath, Path.GetFileName(strFile));

            using (StreamReader reader = new StreamReader(strFile, Encoding.Default))
            {
                using (StreamWriter writer = new StreamWriter(strTargeteFile, false, Encoding.Default))
                {

                    while (!reader.EndOfStream)
                    {
                        string strCode = reader.ReadLine();
                        // For example, "   int a = 1;  " is written as "int a = 1;", while a line
                        // of only spaces or tabs is left out.
                        strCode = strCode.Trim();
                        if (strCode.Length > 0)
                        {
                            writer.WriteLine(strCode);
                        }
                    }
                }
            }

            return strTargeteFile;
        }
    }
}
