using System.Windows.Forms;

namespace CustomControl
{
	/// <summary>
	/// The grip in the corner of the CheckComBoListBox popup that the user drags to resize it.
	/// </summary>
	public class LabelS : System.Windows.Forms.Label
	{
		protected override void OnPaint(PaintEventArgs e)
		{
			ControlPaint.DrawSizeGrip(e.Graphics, this.BackColor, this.ClientRectangle);
		}
	}
}
