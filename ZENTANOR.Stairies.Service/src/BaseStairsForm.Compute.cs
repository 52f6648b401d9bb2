using System;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Stairies.Service
{
    public partial class BaseStairsForm
    {
        /// <summary>
        /// Loads the riser counts the standard allows for the storey height between the chosen
        /// levels and selects the first, with its tread depths, then shows the riser height, the
        /// run length and the slope. Returns false when no levels or no riser count are chosen.
        /// </summary>
        protected virtual bool ComputeRiserTreadInfo()
        {
            var baseLevel = this.drpBaseLevels.GetTagItemT<Level>();
            var topLevel = this.drpTopLevels.GetTagItemT<Level>();
            if (baseLevel == null || topLevel == null)
            {
                return false;
            }
            var height = topLevel.Elevation.FromAPI() - baseLevel.Elevation.FromAPI();

            int floorHeight;
            StairsConfigParams.StepWidthConfigItem[] stepConfigs;
            StairsConfigParams.GetFloorTreadConfigs(height, out floorHeight, out stepConfigs);
            this.drpRisersNumber.BeginLoad();
            this.drpRisersNumber.Items.Clear();
            foreach (var item in stepConfigs)
            {
                this.drpRisersNumber.Items.Add(item);
            }
            this.drpRisersNumber.EndLoad();
            if (this.drpRisersNumber.Items.Count > 0)
            {
                this.drpRisersNumber.SelectedIndex = 0;
            }
            var stepConfig = this.drpRisersNumber.SelectedItem as StairsConfigParams.StepWidthConfigItem;
            if (stepConfig == null)
            {
                MessageShowBase.Infomation("踏步数数据异常，请检查！");
                return false;
            }
            ComboBoxExtend.LoadItems(this.drpTreadDepth, Array.ConvertAll(stepConfig.Widths, w => (object)w));
            this.drpTreadDepth.SelectedIndex = 0;

            var riserNumber = this.RisersNumberTotal;
            this.txtRiserHeight.Text = Math.Round(height / riserNumber, 0).ToString();
            // With a landing beam the last riser lands on the beam, so the run has one tread fewer.
            var stairsSpan = this.StairBeamOption == StairBeamOptions.UseLangdingBeam
                ? (riserNumber - 1) * this.TreadDepth
                : riserNumber * this.TreadDepth;
            this.txtStairsSpan.Text = stairsSpan.ToString();
            this.txtStairsSlope.Text = Math.Round(Math.Atan(this.RiserHeight / this.TreadDepth).ToAngle(), 1).ToString();
            return true;
        }
    }
}
