/*
 * Replaces the type of a set of beams and resets their reference level, start and end offsets and
 * concrete grade from values chosen in a dialog. BeamModify fills the dialog with defaults from
 * the first element and, if the user confirms, passes the whole list to CreateBeam. CreateBeam
 * runs the per-element overload for each element inside one transaction, so every beam is changed
 * together or none is.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using Autodesk.Revit.UI;
using System.Linq;

namespace ZENTANOR.RevitBeam.NewBeam
{
    /// <summary>
    /// 梁的更换
    /// </summary>
    public class BeamModifyClass
    {
        /// <summary>
        /// TSZ封装好的RevitAPI扩展能力
        /// </summary>
        protected ExternalDataWrapper wrapper;

        /// <summary>
        /// 采用构造函数传入扩展类
        /// </summary>
        /// <param name="wrapper"></param>
        public BeamModifyClass(ExternalDataWrapper wrapper)
        {
            // The wrapper supplies the active document that CreateBeam opens its transaction on
            // and regenerates.
            this.wrapper = wrapper;
        }

        

        /// <summary>
        /// 修改梁构建
        /// </summary>
        /// <param name="listElement"></param>
        /// <returns></returns>
        public Result BeamModify(List<Element> listElement)
        {
            // An empty list returns Cancelled before any dialog is shown.
            if(listElement.Count < 1)
            {
                return (Result.Cancelled);
            }
            BeamModifyForm beamModForm = new BeamModifyForm();
            // The dialog is seeded from the first element only, even when several are passed in.
            beamModForm.SetDefaultData(listElement[0] as FamilyInstance);
            // Any dialog result other than OK leaves the model untouched, yet the method still
            // returns Succeeded below.
            if (beamModForm.ShowDialog() == DialogResult.OK)
            {
                CreateBeam(listElement, beamModForm);
            }
            return (Result.Succeeded);

        }


        /// <summary>
        /// 创建梁
        /// </summary>
        /// <param name="list"></param>
        /// <param name="form"></param>
        /// <returns></returns>
        private bool CreateBeam(List<Element> list, BeamModifyForm form)
        {
            //开事务
            Transaction transBeamTag = new Transaction(wrapper.Doc, "CreateBeam");
            transBeamTag.Start();
            try
            {
                FamilySymbol beamSymbol = form.BeamSymbol;
                list.ForEach(p =>
                {
                    CreateBeam(p, beamSymbol, form);
                });
               
            }
            catch
            {
                // A failure on any single beam rolls back the changes already made to earlier
                // beams in the same loop.
                transBeamTag.RollBack();
                return false;
            }
            // Commit happens only when no exception was thrown and the transaction is still open.
            if (transBeamTag.HasStarted())
            {
                transBeamTag.Commit();
            }
            return true;
        }


        private bool CreateBeam(Element el,FamilySymbol beamSymbol, BeamModifyForm form)
        {
            
          
            // If the element is not a FamilyInstance, beam is null and reading Symbol throws,
            // which the caller's catch turns into a rollback.
            FamilyInstance beam = el as FamilyInstance;
            if(beam.Symbol != null)
            {
                beam.Symbol = beamSymbol;
                beam.SetRefLevel(form.BaseLevel.Id);
                // The form's offsets are converted with ConvertToAPI before being written to the
                // beam.
                beam.SetStartOffset(form.StartOffset.ConvertToAPI());
                beam.SetEndOffset(form.EndOffset.ConvertToAPI());
                // Regenerate applies the new type, level and offsets so that the size read next
                // reflects them.
                wrapper.Doc.Regenerate();
                XYZ beamSize = beam.GetRectangleBeamSize();
                string beamSizeString = "";
                if(beamSize.Z > 0)
                {
                    beamSizeString += beamSize.Z.ConvertFromAPI().Round().ToString();

                }
                if (beamSize.Y > 0)
                {
                    if(beamSizeString.Length >0)
                    {
                        beamSizeString += "x";
                    }
                    beamSizeString += beamSize.Y.ConvertFromAPI().Round().ToString();
                }
                // The concrete grade is written from the form's text for every beam that has a
                // type.
                beam.SetConcreteGrade(form.ConcreteText);
            }
            return true;
        }
    }
}
