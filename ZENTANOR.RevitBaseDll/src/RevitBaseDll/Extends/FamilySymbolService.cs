/*
 * Finds a FamilySymbol for a family that a subclass describes by name, file path and category. The
 * lookup first searches the bound document for a same-named family of that category, then loads
 * the family from file, and only then falls back to a same-named family of any category. Within
 * the family it returns the default symbol or the symbol with the requested name, and duplicates
 * one under that name if none matches. The document is bound at construction, and every failure
 * path yields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 用于批量检测文档族文件入口的FamilySymbol
    /// </summary>
    public abstract class FamilySymbolService : IFamilySymbolService, IFamilyFileService
    {
        /// <summary>
        /// 创建时所依赖的文档对象
        /// </summary>
        protected Document doc;
        /// <summary>
        /// 族文件名称
        /// </summary>
        public abstract String FamilyFileName { get; }
        /// <summary>
        /// 族名称
        /// </summary>
        public abstract String FamilyName { get; }
        /// <summary>
        /// 族入口类型(族符号所属内建类型)
        /// </summary>
        public abstract BuiltInCategory FamilyCategory { get; }

        /// <summary>
        /// Binds to the document held by ExternalDataWrapper.Current at the time of construction;
        /// every later search and load goes through this captured doc.
        /// </summary>
        protected FamilySymbolService()
            : this(ExternalDataWrapper.Current.Doc)
        {
           
        }

        protected FamilySymbolService(Document doc)
        {
            this.doc = doc;
        }

        /// <summary>
        /// 获取一个FamilySymbol对象 该对象可创建出预期族放置类型
        /// </summary>
        /// <returns>FamilySymbol</returns>
        public FamilySymbol GetFamilySymbol()
        {
            // With a single argument, null resolves to the string overload, so this asks for the
            // default symbol under FamilyCategory.
            return GetFamilySymbol(null);
        }


        /// <summary>
        /// 获取一个FamilySymbol对象 该对象可创建出预期族放置类型
        /// </summary>
        /// <returns>FamilySymbol</returns>
        public virtual  FamilySymbol GetFamilySymbol(string strFamilySymbolName,BuiltInCategory bc)
        {
            try
            {
                //获取族名称和族文件名称
                string familyFileName = FamilyFileName;
                string familyName = FamilyName;
                string symName = strFamilySymbolName;

                //先加载族 再在族中创建一个符号

                var pfss = doc.FilterElements<Family>();
                var ofss = new List<Family>() as IList<Family>;

                // Collects every family in the document whose name equals FamilyName; several can
                // share that name across categories.
                foreach (Family item in pfss)
                {
                    if (item.Name == familyName)
                    {
                        ofss.Add(item);
                    }

                }

				//查找文档中满足条件的族文件
                Family fam = ofss.ToList().Find(p => (int)bc != -1
                    && p.FamilyCategory != null
                    && p.FamilyCategory.IsEqual(bc));

                //如果文档中没有被加载 则重新加载

                if (fam == null)
                {
                    // Reached when no same-named family has the wanted category, which includes
                    // every call with bc equal to -1, since the Find condition rejects that value.
                    fam = doc.LoadFamilyExt(familyFileName);
                }

                //如果还是没有找到 则判断是否已有同名族 如果有则取第一个
                if (fam == null && ofss.Count > 0)
                {
                    // A same-named family of another category is used only when loading from file
                    // also gave null.
                    fam = ofss[0];
                }

                //如果都没找到 则返回空

                FamilySymbol familySymbol = null;

                if (fam != null)
                {
                    // No symbol name was requested, so whatever fam.GetFamilySymbol("") returns
                    // becomes the result.
                    if (string.IsNullOrEmpty(symName))
                    {
                        familySymbol = fam.GetFamilySymbol("");
                    }
                    else
                    {
                        foreach (FamilySymbol symbol in fam.Symbols)
                        {
                            if (symbol.Name == symName)
                            {
                                familySymbol = symbol;
                                break;
                            }
                        }

                        // The named symbol is absent but the family has symbols, so one is fetched
                        // and passed to DuplicateT together with symName, and that call's result
                        // is returned.
                        if (familySymbol == null && fam.Symbols.Size > 0)
                        {
                            familySymbol = fam.GetFamilySymbol("");
                            familySymbol = familySymbol.DuplicateT<FamilySymbol>(symName);
                        }
                    }
                }

                // Null when no family was found or loaded, or when a name was given and the family
                // has no symbols.
                return familySymbol;
            }
            catch
            {
                // Any exception, including one from loading or duplicating, is turned into a null
                // result.
                return null;
            }

        }


        /// <summary>
        /// 获取一个FamilySymbol对象 该对象可创建出预期族放置类型
        /// </summary>
        /// <returns>FamilySymbol</returns>
        public virtual FamilySymbol GetFamilySymbol(string strSymbolName)
        {
            // FamilyCategory from the subclass decides which same-named family counts as a match.
            return GetFamilySymbol(strSymbolName, FamilyCategory);
        }

    }

}
