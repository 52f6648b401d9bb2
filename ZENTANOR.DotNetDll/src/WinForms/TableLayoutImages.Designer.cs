using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.WinForms
{
    public class TableLayoutImages : UserControl
    {
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TableLayoutImages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TableLayoutImages";
            this.Size = new System.Drawing.Size(307, 247);
            this.ResumeLayout(false);
        }

        #endregion

        private IContainer components;

        private List<ToolTip> picTips = new List<ToolTip>();

        public TableLayoutImages()
        {
            selectedItem = null;
            selectedItemOld = null;
            SelectedColor = Color.Red;
            InitializeComponent();
            InitData();
        }

        private void InitData()
        {
            foreach (ToolTip tip in picTips)
            {
                tip.Dispose();
            }
            picTips.Clear();
            foreach (Control item in this.Controls.Cast<Control>().ToArray())
            {
                PictureBox picBox = item as PictureBox;
                Image oldImage = picBox != null ? picBox.Image : null;
                item.Dispose();
                if (oldImage != null)
                {
                    oldImage.Dispose();
                }
            }
            this.Controls.Clear();
            if (!this.AutoScroll)
            {
                this.AutoScroll = true;
            }
        }

        PictureBox selectedItem = null;
        PictureBox selectedItemOld = null;

        public void LoadImages(Dictionary<string, Image> images, int intCols, Size imageSize)
        {
            LoadImages(images, intCols, imageSize, false);
        }

        public void LoadImages(Dictionary<string, Image> images, int intCols, Size imageSize,bool toolTip)
        {
            InitData();

            int intRows = 0;
            if (images.Count / intCols >= 1)
            {
                intRows = images.Count / intCols;
            }
            if (images.Count % intCols > 0)
            {
                intRows++;
            }

            var lstItem = images.ToList().ToArray();
            var lstList = PubMethod.SplitArray(lstItem, intCols);
            PictureBox firstPicBox = null;
            for (int i = 0; i < lstList.Count; i++)
            {
                var item = lstList[i];
                for (int j = 0; j < item.Length; j++)
                {
                    KeyValuePair<string, Image> targetItem = item[j];
                    PictureBox currentPicBox = new PictureBox();
                    currentPicBox.Name = "picBox" + PubMethod.CreateGuidKey();
                    currentPicBox.Tag = targetItem;
                    currentPicBox.Image = (Image)targetItem.Value.Clone();
                    currentPicBox.Image.Tag = targetItem.Value.Tag;
                    currentPicBox.Size = imageSize;
                    currentPicBox.Click += Image_Click;
                    currentPicBox.MouseEnter += Image_MouseEnter;
                    currentPicBox.MouseLeave += Image_MouseLeave;
                    currentPicBox.SizeMode = PictureBoxSizeMode.StretchImage;

                    ToolTip _picTip;
                    if (toolTip)
                    {
                        _picTip = new ToolTip();
                        _picTip.SetToolTip(currentPicBox, targetItem.Key);
                        picTips.Add(_picTip);
                    }

                    int curLeft = (j * currentPicBox.Width) + ((j + 1) * 3);
                    int curTop = (i * currentPicBox.Height) + ((i + 1) * 3);
                    currentPicBox.Location = new Point(curLeft, curTop);

                    if (firstPicBox == null)
                    {
                        firstPicBox = currentPicBox;
                    }

                    this.Controls.Add(currentPicBox);
                }
            }
            if (firstPicBox != null)
            {
                SelectPicBoxItem(firstPicBox);
            }
            this.Refresh();
        }

        protected PictureBox[] PictureBoxs
        {
            get
            {
                List<PictureBox> lstPictureBox = new List<PictureBox>();
                foreach (Control item in this.Controls)
                {
                    if (item is PictureBox)
                    {
                        lstPictureBox.Add(item as PictureBox);
                    }
                }
                return lstPictureBox.ToArray();
            }
        }

        private void Image_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void Image_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        public event System.EventHandler<EventArgs> ImageClicked;

        protected virtual void OnImageClicked(EventArgs e)
        {
            if (this.ImageClicked != null)
            {
                this.ImageClicked(this, e);
            }
        }

        private void Image_Click(object sender, EventArgs e)
        {
            SelectPicBoxItem((PictureBox)sender);
            OnImageClicked(e);
        }

        private void SelectPicBoxItem(PictureBox picBoxCurrent)
        {
            for (int i = 0; i < this.Controls.Count; i++)
            {
                PictureBox picBox = this.Controls[i] as PictureBox;
                if (picBoxCurrent == picBox)
                {
                    SetImageBoxStyle(picBox, true);
                }
                else
                {
                    SetImageBoxStyle(picBox, false);
                }
            }

            if (selectedItem == null || selectedItem != picBoxCurrent)
            {
                string oldKey = null;
                if (selectedItem != null)
                {
                    selectedItemOld = selectedItem;
                    oldKey = ((KeyValuePair<string, Image>)selectedItem.Tag).Key;
                }
                selectedItem = picBoxCurrent;
                var targetItem = (KeyValuePair<string, Image>)selectedItem.Tag;
                OnSelectImageChanged(new SelectedImageEventArgs(oldKey,targetItem.Key, targetItem.Value));
            }
        }

        public string SelectedKeyOld
        {
            get
            {
                if (selectedItemOld == null)
                {
                    return null;
                }
                return ((KeyValuePair<string, Image>)selectedItemOld.Tag).Key;
            }
        }

        public string SelectedKey
        {
            get
            {
                if (selectedItem == null)
                {
                    return null;
                }

                return ((KeyValuePair<string, Image>)selectedItem.Tag).Key;
            }
            set
            {                
                foreach (PictureBox item in this.PictureBoxs)
                {
                    var tagItem = (KeyValuePair<string, Image>)item.Tag;
                    if (tagItem.Key == value)
                    {
                        SelectPicBoxItem(item);
                    }
                }                
            }
        }

        public KeyValuePair<string, Image>? SelectedItem
        {
            get
            {
                if (selectedItem == null)
                {
                    return null;
                }
                var targetItem = (KeyValuePair<string, Image>)selectedItem.Tag;
                return targetItem;
            }
            set
            {
                if (value != null)
                {
                    foreach (PictureBox item in this.PictureBoxs)
                    {
                        var tagItem = (KeyValuePair<string, Image>)item.Tag;
                        if (tagItem.Key == value.Value.Key)
                        {
                            SelectPicBoxItem(item);
                        }
                    }
                }
            }
        }

        public int ImageCount
        {
            get
            {
                return this.Controls.Count;
            }
        }


        protected virtual void OnSelectImageChanged(SelectedImageEventArgs e)
        {
            if (this.SelectImageChanged != null)
            {
                this.SelectImageChanged(this, e);
            }
        }

        public event System.EventHandler<SelectedImageEventArgs> SelectImageChanged;

        private void SetImageBoxStyle(PictureBox picBox, bool selected)
        {
            var tagItem = (KeyValuePair<string, Image>)picBox.Tag;
            if (selected)
            {
                if (picBox.Image != null)
                {
                    picBox.Image.Dispose();
                }
                picBox.Image = AddRedBorder((Image)tagItem.Value.Clone());
                picBox.Image.Tag = tagItem.Value.Tag;
            }
            else
            {
                if (picBox.Image != null)
                {
                    picBox.Image.Dispose();
                }
                picBox.Image = (Image)tagItem.Value.Clone();
                picBox.Image.Tag = tagItem.Value.Tag;
            }
        }

        public Color SelectedColor { get; set; }
        /// <summary>
        /// 加上选中颜色的边框
        /// </summary>
        private Image AddRedBorder(Image image)
        {
            try
            {
                using (Graphics g = Graphics.FromImage(image))
                {
                    int width = 16;
                    Pen p = new Pen(SelectedColor, (float)width);
                    g.DrawLine(p, 0, 0, image.Width, 0);
                    g.DrawLine(p, 0, 0, 0, image.Height);
                    g.DrawLine(p, image.Width, 0, image.Width, image.Height);
                    g.DrawLine(p, 0, image.Height, image.Width, image.Height);
                    g.Dispose();
                    p.Dispose();
                }
                return image;
            }
            catch
            {
                return image;
            }
        }
    }
}
