using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBeam.Beams
{
    /// <summary>
    /// Reads the first selected beam's section, level offsets and concrete grade into the public
    /// fields that the BeamModifySetup dialog starts from, then gives every selected beam the
    /// dialog's section, level, offsets and grade.
    /// </summary>
    public class BeamModifySetupBus
    {
        private ExternalDataWrapper wrapper;

        /// <summary>
        /// 对话框取初值的梁
        /// </summary>
        public Element element;

        /// <summary>
        /// 梁不是砼梁（不用砼等级）
        /// </summary>
        public bool isSeteel;

        /// <summary>
        /// 砼等级，没有时为 null
        /// </summary>
        public string hard;

        /// <summary>
        /// 起点、终点偏移（毫米）
        /// </summary>
        public string baseOffset, topOffset;

        /// <summary>
        /// 构件材料类别（砼、型钢砼、标准型钢）、截面类型名称与族类型名称
        /// </summary>
        public string compentName, beamName, symbolName;

        public BeamModifySetupBus(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        /// <summary>
        /// 修改所选的梁
        /// </summary>
        public Result ModifyBeam(List<Element> listElement)
        {
            if (listElement == null || listElement.Count < 1)
            {
                return Result.Cancelled;
            }
            element = listElement[0];
            GetElementParameter(element as FamilyInstance);

            BeamModifySetup form = new BeamModifySetup(this);
            if (form.ShowDialog() != DialogResult.OK)
            {
                return Result.Cancelled;
            }

            // One transaction for all beams, so a failure on one leaves every beam as it was.
            Transaction tran = new Transaction(wrapper.Doc, "ModifyBeam");
            tran.Start();
            try
            {
                FamilySymbol symbol = GetSymbol(form);
                Level[] levels = wrapper.Doc.GetLevelInfos().Levels;
                Level level = form.LevelIndex >= 0 && form.LevelIndex < levels.Length ? levels[form.LevelIndex] : null;
                foreach (FamilyInstance beam in listElement)
                {
                    if (symbol != null)
                    {
                        beam.Symbol = symbol;
                    }
                    beam.SetRefLevel(level);
                    beam.SetStartOffset(form.BaseOffSet.ConvertToAPI());
                    beam.SetEndOffset(form.TopOffSet.ConvertToAPI());
                    // Standard steel has no concrete grade.
                    if (!form.Flag)
                    {
                        beam.SetConcreteGrade(form.s);
                    }
                }
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.RollBack();
                MessageShow.Show(ex);
                return Result.Failed;
            }
            return Result.Succeeded;
        }

        /// <summary>
        /// The section type is found from the beam's family: the first section of the three
        /// material kinds whose beam family has that name.
        /// </summary>
        private void GetElementParameter(FamilyInstance beam)
        {
            symbolName = beam.Symbol.Name;
            string familyName = beam.Symbol.Family.Name;
            foreach (object kind in FrameSections.ComponetItems)
            {
                foreach (object item in FrameSections.GetBeamSectItems(kind.ToString()))
                {
                    if (compentName == null && FrameSections.GetBeamFamily(SectionDefinition.ToEnum(item.ToString())) == familyName)
                    {
                        compentName = kind.ToString();
                        beamName = item.ToString();
                    }
                }
            }
            isSeteel = compentName != null && compentName != "砼";
            hard = beam.GetConcreteGrade();
            if (string.IsNullOrEmpty(hard))
            {
                hard = null;
            }
            baseOffset = beam.GetStartOffset().ConvertFromAPI().ToString();
            topOffset = beam.GetEndOffset().ConvertFromAPI().ToString();
        }

        /// <summary>
        /// Standard steel is found by its designation (the 型号 row), other sections by their sizes
        /// in the order of the grid.
        /// </summary>
        private FamilySymbol GetSymbol(BeamModifySetup form)
        {
            Dictionary<string, object> paras = form.SectionParas;
            if (form.Flag)
            {
                object model;
                if (paras.TryGetValue("型号", out model))
                {
                    return wrapper.Doc.GetBeamType(form.BeamType, model.ToString());
                }
                return wrapper.Doc.GetBeamType(form.BeamType, paras);
            }
            List<double> values = paras.Values.Select(v => v.ToString().ToDouble()).ToList();
            return wrapper.Doc.GetBeamType(form.BeamType, values);
        }
    }
}
