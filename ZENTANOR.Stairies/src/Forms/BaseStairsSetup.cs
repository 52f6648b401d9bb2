/*
 * Base for modeless stairs-setup dialogs: it hides the maximize button on load, shows a stretched
 * preview image picked by stairs style, resets the shared StairsSetupCache.Default when closed,
 * and hands stair creation to AllStairsCreate through the inherited ExecuteCommand helper. The
 * form passes itself as IStairsSetup, so a derived form has to implement that interface for
 * creation to work.
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using ZENTANOR.Stairies.Properties;
using ZENTANOR.Stairies.Service;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.Stairies.Creation;

namespace ZENTANOR.Stairies.Forms
{
    public partial class BaseStairsSetup : ModelessForm
    {
        #region CTOR
        /// <summary>
        /// Sets up the designer part, which only creates the components container, uses font-based
        /// auto scaling and sets the title.
        /// </summary>
        public BaseStairsSetup()
        {
            InitializeComponent(); 
        }
        #endregion

        #region Overrides
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Set after the base load has run, so the dialog's title bar shows no maximize button.
            MaximizeBox = false;
        }

        /// <summary>
        /// Stretches the image to fill the box, then picks a resource by style; a style with no
        /// matching case leaves the box's current image as it was.
        /// </summary>
        protected void LoadPrevImage(PictureBox picBox, StairsStyles createType)
        {
            //set imagesome
            picBox.SizeMode = PictureBoxSizeMode.StretchImage;
            switch (createType)
            {
              
                case StairsStyles.SingleCofferedShaft:
                    picBox.Image = Resources._1;
                    break;
                case StairsStyles.SingleTwoFirstTreadsInSlope:
                    picBox.Image = Resources._2;
                    break;
                case StairsStyles.SingleTwoLastTreadsInSlope:
                    picBox.Image = Resources._3;
                    break;
                case StairsStyles.QuarterWindingLeftRightUp:
                    picBox.Image = Resources._4;
                    break;
                case StairsStyles.QuarterWindingRightLeftUp:
                    picBox.Image = Resources._5;
                    break;
                case StairsStyles.HalfWindingCircular:
                    picBox.Image = Resources._6;
                    break;
                case StairsStyles.HalfWindingElliptic:
                    picBox.Image = Resources._7;
                    break;
                case StairsStyles.HalfWindingBusinessEnd:
                    picBox.Image = Resources._8;
                    break;
                case StairsStyles.QuarterWindingJogged:
                    picBox.Image = Resources._9;
                    break;
                case StairsStyles.HalfWindingTwoFirstTreadsInSlope:
                    picBox.Image = Resources._10;
                    break;
                case StairsStyles.HalfWindingTwoLastTreadsInSlope:
                    picBox.Image = Resources._11;
                    break;
                case StairsStyles.QuarterWindingTwoLastTreadsInSlope:
                    picBox.Image = Resources._12;
                    break;
                case StairsStyles.SingleTwoLastMidTreadsInSlope:
                    picBox.Image = Resources._13;
                    break;
                case StairsStyles.SingleTwoFirstMidTreadsInSlope:
                    picBox.Image = Resources._14;
                    break;
                case StairsStyles.QuarterWindingTwoFirstMidTreadsInSlope:
                    picBox.Image = Resources._1;
                    break;
                case StairsStyles.QuarterWindingTwoLastMidTreadsInSlope:
                    picBox.Image = Resources._1;
                    break;
            }

        }

        /// <summary>
        /// After the base close, the static StairsSetupCache.Default is reset to null, so it no
        /// longer holds a value once this form has closed.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            StairsSetupCache.Default = null;
        }

        protected virtual void ExecuteCommand()
        {
            // The lambda runs only when the inherited ExecuteCommand calls it, and its return
            // value is whatever AllStairsCreate.Execute returns.
            ExecuteCommand(() =>
            {
                // The cast throws InvalidCastException if the concrete form does not implement
                // IStairsSetup; wrapper comes from the base class.
                var create = new AllStairsCreate((IStairsSetup)this, wrapper);
                return create.Execute();
            });
        }

        /// <summary>
        /// Has the same body as ExecuteCommand, so a derived form can override each one separately.
        /// </summary>
        protected virtual void ExecuteCommandNew()
        {
            ExecuteCommand(() =>
            {
                var create = new AllStairsCreate((IStairsSetup)this, wrapper);
                return create.Execute();
            });
        }
        #endregion
    }
}
