using System.Drawing;
using System.Windows.Forms;

namespace CustomControl
{
	/// <summary>
	/// The drop-down button of CheckComBoListBox: a flat button that shows the combo box arrow.
	/// </summary>
	public class Buttons : System.Windows.Forms.Button
	{
		protected override void OnPaint(PaintEventArgs e)
		{
			ControlPaint.DrawComboButton(e.Graphics, this.ClientRectangle, ButtonState.Flat);
		}
	}
}
