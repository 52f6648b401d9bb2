/*
 * A drop-down multi-select control: a read-only text box and a button sit on the control, and the
 * button toggles a borderless, taskbar-free form placed just below it. That form holds a checked
 * list, "select all" and "clear" labels, and a resize grip. Checking or unchecking an item keeps
 * the text box in step as a comma-joined list of item strings, appending on check and cutting the
 * entry on uncheck. Layout fixes the control's height from the text box and sizes the popup to the
 * control's width. The grip drags the popup taller, and the popup hides when the list loses focus
 * unless the cursor is over the button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CustomControl
{
	/// <summary>
	/// MultiCheckComboBox의 요약 설명입니다.
	/// </summary>		
	public class CheckComBoListBox : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Shows the comma-joined strings of the checked items; Text and EmptyText both read and
		/// write this box directly.
		/// </summary>
		private System.Windows.Forms.TextBox tbSelectedValue;
		private Buttons btnSelect;
		private LabelS lbGrip;
		private System.Windows.Forms.CheckedListBox chkListBox;
		private System.Windows.Forms.Label lbSelectAll;
		private System.Windows.Forms.Label lbSelectNo;
		/// <summary>
		/// A separate top-level form acting as the drop-down; it is not in this control's Controls,
		/// so its Location is set in screen coordinates.
		/// </summary>
		private System.Windows.Forms.Form frmChkList;
		private System.Windows.Forms.Panel palBack;
		private System.Windows.Forms.Panel palCheck;

		/// <summary>
		/// Holds the cursor's distance from the popup's bottom-right corner, taken on a left press
		/// on the grip.
		/// </summary>
		private Point DragOffset;

		public System.EventHandler SelectedIndexChanged;

		#region CheckCompos Property
		public CheckedListBox.ObjectCollection Items
		{
			get{return chkListBox.Items;}
		}

		/// <summary>
		/// Shares the text box with Text, so setting it replaces whatever selection is currently
		/// displayed.
		/// </summary>
		public string EmptyText
		{
			set{this.tbSelectedValue.Text = value;}
			private get{return this.tbSelectedValue.Text;}
		}

		public int Count
		{
			get{return this.chkListBox.Items.Count;}
		}

		public override string Text
		{
			get{return this.tbSelectedValue.Text;}
			set{this.tbSelectedValue.Text = value;}
		}


		#endregion CheckCompos Property 

		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Child controls are built after InitializeComponent; the Layout handler later sets most
		/// of their sizes and positions.
		/// </summary>
		public CheckComBoListBox()
		{
			// 이 호출은 Windows.Forms 폼 디자이너에 필요합니다.
			InitializeComponent();			
			this.Name = "CheckComBoListBox";
			this.Layout += new LayoutEventHandler(this.CheckComBoListBox_Layout);


			this.tbSelectedValue = new System.Windows.Forms.TextBox();
			this.tbSelectedValue.ReadOnly = true;
			this.tbSelectedValue.BorderStyle = BorderStyle.None;

			this.btnSelect = new Buttons();
			this.btnSelect.FlatStyle = FlatStyle.Flat;
			this.btnSelect.Click +=new EventHandler(this.btnSelect_Click);
			
			this.lbSelectAll = new System.Windows.Forms.Label();												
			this.lbSelectAll.BackColor = Color.Transparent;
			this.lbSelectAll.Text  = "全选";
			this.lbSelectAll.Size  = new Size(40,20);			
			this.lbSelectAll.ForeColor = Color.Blue;
			this.lbSelectAll.Cursor = Cursors.Default;
			this.lbSelectAll.TextAlign = ContentAlignment.MiddleCenter;
			lbSelectAll.Click +=new EventHandler(lbSelectAll_Click);

			this.lbSelectNo = new System.Windows.Forms.Label();												
			this.lbSelectNo.BackColor = Color.Transparent;
			this.lbSelectNo.Text  = "取消";
			this.lbSelectNo.Size  = new Size(40,20);			
			this.lbSelectNo.ForeColor = Color.Blue;
			this.lbSelectNo.Cursor = Cursors.Default;
			this.lbSelectNo.TextAlign = ContentAlignment.MiddleCenter;
			this.lbSelectNo.Click +=new EventHandler(lbSelectNo_Click);

			this.chkListBox = new System.Windows.Forms.CheckedListBox();
			this.chkListBox.BorderStyle = BorderStyle.None;
			this.chkListBox.Location = new Point(0,0);
			// A single click toggles an item, which raises ItemCheck and so updates the text box.
			this.chkListBox.CheckOnClick = true;		
			this.chkListBox.ScrollAlwaysVisible = true;
			this.chkListBox.LostFocus +=new EventHandler(this.chkListBox_LostFocus);
			this.chkListBox.ItemCheck +=new ItemCheckEventHandler(this.chkListBox_ItemCheck);
			this.chkListBox.SelectedIndexChanged +=new EventHandler(this.chkListBox_SelectedIndexChanged);

			this.frmChkList = new System.Windows.Forms.Form();
			this.frmChkList.FormBorderStyle = FormBorderStyle.None;
			// Manual start position makes the form honour the Location assigned in
			// btnSelect_Click.
			this.frmChkList.StartPosition  = FormStartPosition.Manual;
			this.frmChkList.BackColor      = SystemColors.Control;
			this.frmChkList.ShowInTaskbar  =false;

			this.lbGrip          = new LabelS();
			this.lbGrip.Size	 = new Size(9,18);
			this.lbGrip.BackColor = Color.Transparent;
			this.lbGrip.Cursor   = Cursors.Default;
			this.lbGrip.MouseDown +=new MouseEventHandler(this.lbGrip_MouseDown);
			this.lbGrip.MouseMove +=new MouseEventHandler(this.lbGrip_MouseMove);
			
			this.palBack = new System.Windows.Forms.Panel();
			this.palBack.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.palBack.BackColor = System.Drawing.Color.White;
			this.palBack.AutoScroll = false;

			this.palCheck = new System.Windows.Forms.Panel();
			this.palCheck.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.palCheck.BackColor = System.Drawing.Color.White;

			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.ResizeRedraw,true);

			// The text box and button live on the control itself, while the list, labels and grip
			// go onto the popup form below.
			this.palBack.Controls.Add(this.tbSelectedValue);
			this.palBack.Controls.Add(this.btnSelect);
			this.Controls.Add(this.palBack);

			this.palCheck.Controls.Add(this.chkListBox);
			this.palCheck.Controls.Add(this.lbSelectAll);
			this.palCheck.Controls.Add(this.lbSelectNo);
			this.palCheck.Controls.Add(this.lbGrip);

			this.frmChkList.Controls.Add(this.palCheck);
		
		}

		#region 一般函数
		public int Add(object item)
		{
			return this.chkListBox.Items.Add(item);
		}

		
		public void AddRange(object[] items)
		{
			this.chkListBox.Items.AddRange(items);
		}	  

		public void Clear()
		{
			this.chkListBox.Items.Clear();
		}

		/// <summary>
		/// Goes through the list, so ItemCheck fires and the text box is updated as for a click.
		/// </summary>
		public void SetItemChecked(int index,bool value)
		{
			this.chkListBox.SetItemChecked(index,value);
		}		  
		
		public int SelectIndex
		{
			get{return this.chkListBox.SelectedIndex;}
			set{this.chkListBox.SelectedIndex = value;}
		}

		#endregion 一般函数

		#region 事件函数

		/// <summary>
		/// Pins the grip 1 pixel inside the popup's bottom-right corner and the two labels on its
		/// bottom edge at x 5 and 50. Example: a 200x150 popup with the 9x18 grip puts the grip at
		/// Left 190, Top 131.
		/// </summary>
		private void ReloationGrip()
		{
			this.lbGrip.Top = this.frmChkList.Height - this.lbGrip.Height - 1;
			this.lbGrip.Left = this.frmChkList.Width - this.lbGrip.Width - 1;
			this.lbSelectAll.Left = 5;
			this.lbSelectAll.Top = this.frmChkList.Height - this.lbSelectAll.Height;
			this.lbSelectNo.Left = 50;
			this.lbSelectNo.Top = this.frmChkList.Height - this.lbSelectNo.Height;		
		
		}

		/// <summary>
		/// Overrides any caller-set height on every layout. Example: a 20-pixel text box gives a
		/// 26-pixel control, a 24-pixel back panel and a 16x20 button at x Width-20.
		/// </summary>
		private void CheckComBoListBox_Layout(object sender, LayoutEventArgs e)
		{
			this.Height				= this.tbSelectedValue.Height + 6;
			this.palBack.Size	= new Size(this.Width,this.Height - 2);

			this.btnSelect.Size     = new Size(16,this.Height - 6);
			this.btnSelect.Location = new Point(this.Width -this.btnSelect.Width - 4,0);
				
			this.tbSelectedValue.Location = new Point(2,2);
			this.tbSelectedValue.Width = this.Width - this.btnSelect.Width - 4;

			// Each layout resets the popup to 150 pixels high, discarding a grip resize. The list
			// then gets 150 minus the 20-pixel label height, which is 130.
			this.chkListBox.Height = 150;
			this.frmChkList.Size     = new Size(this.Width,this.chkListBox.Height);
			this.palCheck.Size = this.frmChkList.Size;
			this.chkListBox.Width = this.frmChkList.Width;
			this.chkListBox.Height = this.frmChkList.Height - this.lbSelectNo.Height;
			this.ReloationGrip();
		}

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			if(!this.frmChkList.Visible)
			{
				// Converts the client area to screen coordinates so the popup opens directly under
				// the back panel.
				Rectangle rect	= this.RectangleToScreen(this.ClientRectangle);
				this.frmChkList.Location = new Point(rect.X,rect.Y + this.palBack.Height);
				this.frmChkList.Show();
				this.frmChkList.BringToFront();
				this.ReloationGrip();
			}
			else
			{
				this.frmChkList.Hide();
			}
		}

		/// <summary>
		/// Each SetItemChecked also fires ItemCheck, but the text is then replaced by the join
		/// built here, minus its trailing comma. Example: items A and B give "A,B," and then "A,B".
		/// With no items the text is left as it was.
		/// </summary>
		private void lbSelectAll_Click(object sender, System.EventArgs e)
		{
			System.Text.StringBuilder stb = new System.Text.StringBuilder();
			for(int i =0;i<this.chkListBox.Items.Count;i++)
			{
				this.chkListBox.SetItemChecked(i,true);
				stb.Append(this.chkListBox.Items[i].ToString() +",");
			}
			if(!string.IsNullOrEmpty(stb.ToString()))
			{this.tbSelectedValue.Text = stb.ToString().Remove(stb.ToString().Length-1);}
		}

		/// <summary>
		/// Unchecking fires ItemCheck removals one by one; clearing afterwards guarantees an empty
		/// box.
		/// </summary>
		private void lbSelectNo_Click(object sender, System.EventArgs e)
		{
			for(int i =0;i<this.chkListBox.Items.Count;i++)
			{
				this.chkListBox.SetItemChecked(i,false);
			}
			this.tbSelectedValue.Clear();
		}

		private void chkListBox_LostFocus(object sender, System.EventArgs e)
		{
			// When the cursor is over the button, the hide is left to btnSelect_Click's toggle, so
			// pressing the button closes an open popup instead of reopening it.
			if(!this.btnSelect.RectangleToScreen(this.btnSelect.ClientRectangle).Contains(Cursor.Position))
			{this.frmChkList.Hide();}
		}

		/// <summary>
		/// ItemCheck is raised before the state changes, so e.NewValue gives the state being
		/// applied. Unchecking handles the first entry here and inner or last entries in
		/// RemoveInnerEntry.
		/// </summary>
		private void chkListBox_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if(e.NewValue == CheckState.Checked)
			{
				this.tbSelectedValue.Text += string.IsNullOrEmpty(this.tbSelectedValue.Text) ? this.chkListBox.Items[e.Index].ToString() : ","+this.chkListBox.Items[e.Index].ToString();
			}
			else
			{
				// Cuts the item plus its comma from the front; Math.Min keeps the length in range
				// when it is the only entry. Example: "A" with item A gives Min(1,2)=1 and so "";
				// "A,B" gives Substring(2), which is "B".
				if(this.Text == this.chkListBox.Items[e.Index].ToString() || this.Text.StartsWith(this.chkListBox.Items[e.Index].ToString()+","))
				{this.tbSelectedValue.Text = this.Text.Substring(Math.Min(this.Text.Length, this.chkListBox.Items[e.Index].ToString().Length + 1));}
				else
				{this.tbSelectedValue.Text = RemoveInnerEntry(this.tbSelectedValue.Text, this.chkListBox.Items[e.Index].ToString());}
			}
		}

		/// <summary>
		/// Ordinal search for the item between commas, then at the end. Example: "A,B,C" with B
		/// finds ",B," at 1 and removes 2 characters, giving "A,C". "A,B" with B matches only the
		/// ending and gives Remove(2), which is "A". An absent item returns the text unchanged.
		/// </summary>
		private static string RemoveInnerEntry(string text, string item)
		{
			int i = text.IndexOf("," + item + ",", StringComparison.Ordinal);
			if(i >= 0)
			{return text.Remove(i, item.Length + 1);}
			return text.EndsWith("," + item, StringComparison.Ordinal) ? text.Remove(text.Length - item.Length - 1) : text;
		}

		private void chkListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		#endregion EventFunction
		
		private void lbGrip_MouseDown(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				int x		= Math.Abs(Cursor.Position.X - this.frmChkList.RectangleToScreen(frmChkList.ClientRectangle).Right);
				int y		= Math.Abs(Cursor.Position.Y - this.frmChkList.RectangleToScreen(frmChkList.ClientRectangle).Bottom);
				this.DragOffset = new Point(x,y);
			}
		}

		/// <summary>
		/// The new height is the cursor's distance below the popup's top. It is clamped to the
		/// current height, so dragging only grows the popup, and the width stays the control's
		/// width. The list gets the height minus the grip, but never under 50. Example: popup at y
		/// 300 and cursor at 520 give height 220 and a 202-pixel list.
		/// </summary>
		private void lbGrip_MouseMove(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				int x		= Cursor.Position.X - this.frmChkList.Location.X;
				int y		= Cursor.Position.Y - this.frmChkList.Location.Y;

 				if(x < this.Width)
				{x = this.Width; }
				if(y <frmChkList.Height)
				{y = this.frmChkList.Height; }

				this.frmChkList.Size	= new Size(this.Width,y);
				this.palCheck.Size		= this.frmChkList.Size;
				this.chkListBox.Height= this.frmChkList.Height - this.lbGrip.Height < 50 ? 50 : this.frmChkList.Height - this.lbGrip.Height;
				this.ReloationGrip();

				this.SetStyle(ControlStyles.UserPaint,true);
				this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
				this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

			}
		}


		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here; base.Dispose handles the control
			// itself.
			if( disposing && this.components != null ) 
			{
				this.components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Visual Form Designer에서 생성된 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion
	}
}
