using System;
using System.IO;
using System.Text;
using ZENTANOR.DotNetDll;
using ZENTANOR.TsptInterfaceWrap;

namespace Zentanor.Tests.TsptInterfaceWrap
{
    /// <summary>
    /// Writes a drawing file (DXF text: group code and value lines) from entities given as
    /// "code value" pairs, and reads it as the import commands do.
    /// </summary>
    internal static class DxfDrawing
    {
        public static string Entity(string type, params object[] pairs)
        {
            StringBuilder text = new StringBuilder("0\n" + type + "\n");
            for (int i = 0; i < pairs.Length; i += 2)
                text.Append(pairs[i]).Append('\n').Append(Convert.ToString(pairs[i + 1], System.Globalization.CultureInfo.InvariantCulture)).Append('\n');
            return text.ToString();
        }

        public static string Write(params string[] entities)
        {
            string folder = Path.Combine(Path.GetTempPath(), "tspt-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            AppBaseInfo.TempPath = Path.Combine(folder, "temp");
            string file = Path.Combine(folder, "1F.dwg");
            File.WriteAllText(file, "0\nSECTION\n2\nENTITIES\n" + string.Concat(entities) + "0\nENDSEC\n0\nEOF\n", new UTF8Encoding(false));
            return file;
        }

        public static DwgMgdbWrapp Read(params string[] entities)
        {
            DwgMgdbWrapp dwg = new DwgMgdbWrapp();
            dwg.ReadDwgFile(Write(entities));
            return dwg;
        }
    }
}
