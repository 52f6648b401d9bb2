using ZENTANOR.FrameSection;

namespace ZENTANOR.RevitBeam.WallFrameSection
{
    /// <summary>
    /// 门洞口：在框选的边柱之间开门洞，设门边柱和门过梁
    /// </summary>
    public class DoorOpening : WallOpeningForm
    {
        public DoorOpening()
        {
            this.Name = "DoorOpening";
            this.Text = "门洞口";
        }

        protected override StandardSteelType SteelType
        {
            get { return StandardSteelType.DoorColumn; }
        }

        protected override Autodesk.Revit.UI.Result Create()
        {
            return new DoorOpeningCreate(wrapper, this).CreateOpeining();
        }
    }
}
