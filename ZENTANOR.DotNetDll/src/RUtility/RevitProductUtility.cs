// Stand-in for the host program's installation records: the installed Revit products are read
// from RevitProducts.xml beside this assembly (one <RevitProduct> element each, paths relative
// to that file), which names the host stand-in's install folder and add-in folder on this machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace ZENTANOR.DotNetDll.RUtility
{
    /// <summary>
    /// 获取已安装的Revit产品
    /// </summary>
    public static class RevitProductUtility
    {
        /// <summary>
        /// 产品列表文件名(位于本程序集目录)
        /// </summary>
        public const string ProductsFileName = "RevitProducts.xml";

        /// <summary>
        /// 所有已安装的Revit产品，列表文件不存在时为空列表
        /// </summary>
        public static List<RevitProduct> GetAllInstalledRevitProducts()
        {
            List<RevitProduct> products = new List<RevitProduct>();
            string strFile = Path.Combine(AppBaseInfo.DllRunPath, ProductsFileName);
            if (!File.Exists(strFile))
            {
                return products;
            }
            string strFolder = Path.GetDirectoryName(strFile);
            foreach (XElement item in XDocument.Load(strFile).Root.Elements("RevitProduct"))
            {
                RevitProduct product = new RevitProduct();
                product.Name = (string)item.Attribute("Name");
                product.Product = (ProductType)Enum.Parse(typeof(ProductType), (string)item.Attribute("Product"));
                product.Version = (RevitVersion)Enum.Parse(typeof(RevitVersion), (string)item.Attribute("Version"));
                product.InstallLocation = FullFolder(strFolder, (string)item.Attribute("InstallLocation"));
                product.AllUsersAddInFolder = FullFolder(strFolder, (string)item.Attribute("AllUsersAddInFolder"));
                product.CurrentUserAddInFolder = FullFolder(strFolder, (string)item.Attribute("CurrentUserAddInFolder"));
                product.DataOrder = (int?)item.Attribute("DataOrder") ?? products.Count;
                products.Add(product);
            }
            return products;
        }

        /// <summary>
        /// A folder relative to the list file, as a full path ending with the directory separator.
        /// </summary>
        private static string FullFolder(string strBaseFolder, string strFolder)
        {
            if (string.IsNullOrEmpty(strFolder))
            {
                return strFolder;
            }
            string strFullFolder = Path.GetFullPath(Path.Combine(strBaseFolder, strFolder));
            return strFullFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? strFullFolder : strFullFolder + Path.DirectorySeparatorChar;
        }
    }
}
