/*
 * Pager control that tracks the current page against a total row count and a rows-per-page choice,
 * and raises PageChanged after each navigation. Each button handler updates Page, copies it into
 * the page text box, and enables or disables the first/previous and next/last buttons. Setting
 * TotalRows or changing the rows-per-page choice recomputes the page total and pulls Page back
 * into range. Page is a plain property, so setting it directly changes neither the text box nor
 * the buttons.
 */
using System;
using System.Windows.Forms;

namespace ZENTANOR.XTManage.Common.Forms
{
    public partial class ZentanorPagination : UserControl
    {
        public ZentanorPagination()
        {
            InitializeComponent();
            this.Page = 1;
            // These are the rows-per-page choices, and index 0 makes the starting PageRows 5.
            this.drpPageRows.DataSource = new int[6] { 5, 10, 15, 20, 30, 50 };
            this.drpPageRows.SelectedIndex = 0;
        }

        /// <summary>
        /// The {0} placeholder receives TotalPage.
        /// </summary>
        private string m_StrTotal = "/{0} 页";
        private int m_TotalRows;
        public int Page { get; set; }
        public int TotalRows
        {
            get
            {
                return m_TotalRows;
            }
            set
            {
                m_TotalRows = value;
                this.lblTotal.Text = string.Format(m_StrTotal, TotalPage);

                // The setter only ever enables next and last, and it raises no PageChanged. With
                // Page 5, 23 rows and 10 per page, TotalPage is 3, so Page is clamped to 3. With 0
                // rows, TotalPage is 0 and Page stays as it was.
                if ( this.Page < this.TotalPage)
                {
                    this.btnLastPage.Enabled = true;
                    this.btnNextPage.Enabled = true;
                }
                else if (this.Page > this.TotalPage && this.TotalPage > 0)
                {
                    this.Page = this.TotalPage;
                    this.txtPage.Text = this.Page.ToString();
                }
    
            }
        }
        public int TotalPage
        {
            get
            {
                // Rounds the division up: 23 rows at 10 per page gives 3 pages, 20 rows gives 2,
                // and 0 rows gives 0.
                if (TotalRows % PageRows == 0)
                    return this.TotalRows / PageRows;
                else
                    return this.TotalRows / PageRows + 1;
            }
        }
        public int PageRows
        {
            get { return Convert.ToInt32(this.drpPageRows.SelectedValue); }
        }

        public event EventHandler PageChanged;

        private void OnPageChanged(EventArgs e)
        {
            // The null check covers the case where no handler is subscribed.
            if (PageChanged != null)
                PageChanged(this, e);
        }

        private void ZentanorPagination_Load(object sender, EventArgs e)
        {
            // Load treats the control as being on its first page. Next and last are disabled only
            // when TotalPage equals Page, as with 1 page of 1.
            this.btnFirstPage.Enabled = false;
            this.btnPrevPage.Enabled =false;
            if (this.TotalPage == this.Page)
            {
                this.btnLastPage.Enabled = false;
                this.btnNextPage.Enabled = false;
            }

            this.txtPage.Text = this.Page.ToString();
        }

        private void btnFirstPage_Click(object sender, EventArgs e)
        {
            this.Page = 1;
            this.txtPage.Text = this.Page.ToString();
            this.btnFirstPage.Enabled = false;
            this.btnPrevPage.Enabled = false;
            // When there is a single page, next and last keep whatever state they already had.
            if (this.TotalPage != 1)
            {
                this.btnLastPage.Enabled = true;
                this.btnNextPage.Enabled = true;
            }
            OnPageChanged(e);
        }

        private void btnPrevPage_Click(object sender, EventArgs e)
        {
            // Page never drops below 1 here, and PageChanged is still raised when the page did not
            // move.
            if (this.Page > 1)
            {
                this.Page--;
                this.txtPage.Text = this.Page.ToString();
            }

            if (this.Page == 1)
            {
                this.btnFirstPage.Enabled = false;
                this.btnPrevPage.Enabled = false;
                if (this.TotalPage != 1)
                {
                    this.btnLastPage.Enabled = true;
                    this.btnNextPage.Enabled = true;
                }
            }
            else
            {
                this.btnLastPage.Enabled = true;
                this.btnNextPage.Enabled = true;
            }

            OnPageChanged(e);
        }

        private void btnJumpPage_Click(object sender, EventArgs e)
        {
            try
            {
                // Empty text keeps the current Page. Text that is not a number throws, and the
                // catch resets to page 1.
                if (!string.IsNullOrEmpty(this.txtPage.Text))
                    this.Page = Convert.ToInt32(this.txtPage.Text);
                
                
                // With TotalPage 5, an input of 3 enables all four buttons and 5 disables next and
                // last. Inputs of 1, 0, 9 or -2 fall to the else branch and reset to page 1.
                if (this.Page > 1 && this.Page < this.TotalPage)
                {
                    this.btnFirstPage.Enabled = true;
                    this.btnPrevPage.Enabled = true;
                    this.btnLastPage.Enabled = true;
                    this.btnNextPage.Enabled = true;
                }
                else if (this.Page == this.TotalPage)
                {
                    this.btnLastPage.Enabled = false;
                    this.btnNextPage.Enabled = false;
                    this.btnFirstPage.Enabled = true;
                    this.btnPrevPage.Enabled = true;
                }
                else
                {
                    this.Page = 1;
                    this.txtPage.Text = this.Page.ToString();
                    this.btnFirstPage.Enabled = false;
                    this.btnPrevPage.Enabled = false;
                    this.btnLastPage.Enabled = true;
                    this.btnNextPage.Enabled = true;
                }


                OnPageChanged(e);
            }
            catch (Exception)
            {
                // This passes null sender and arguments, so PageChanged handlers receive a null
                // EventArgs on this path.
                this.btnFirstPage_Click(null, null);
            }
        }

        private void btnNextPage_Click(object sender, EventArgs e)
        {
            // This mirrors the previous-page handler: Page never exceeds TotalPage, and the event
            // fires even at the end.
            if (this.Page < this.TotalPage)
            {
                this.Page++;
                this.txtPage.Text = this.Page.ToString();
            }

            if (this.Page == this.TotalPage)
            {
                this.btnLastPage.Enabled = false;
                this.btnNextPage.Enabled = false;
                if (this.TotalPage != 1)
                {
                    this.btnFirstPage.Enabled = true;
                    this.btnPrevPage.Enabled = true;
                }                
            }
            else
            {
                this.btnFirstPage.Enabled = true;
                this.btnPrevPage.Enabled = true;
            }

            OnPageChanged(e);
        }

        private void btnLastPage_Click(object sender, EventArgs e)
        {
            // With 0 rows, TotalPage is 0, so Page becomes 0 here.
            this.Page = this.TotalPage;
            this.txtPage.Text = this.Page.ToString();
            this.btnLastPage.Enabled = false;
            this.btnNextPage.Enabled = false;
            if (this.TotalPage != 1)
            {
                this.btnFirstPage.Enabled = true;
                this.btnPrevPage.Enabled = true;
            }

            OnPageChanged(e);
        }

        private void drpPageRows_SelectedValueChanged(object sender, EventArgs e)
        {
            this.lblTotal.Text = string.Format(m_StrTotal, TotalPage);

            // Suppose Page is 4 with 20 rows at 5 per page. Switching to 10 per page gives 2
            // pages, so Page is clamped to 2. Page 0, as left by the last-page handler with no
            // rows, is raised to 1.
            if (this.Page > this.TotalPage && this.TotalPage > 0)
            {
                this.Page = this.TotalPage;
                this.txtPage.Text = this.Page.ToString();
            }
            else if (this.Page < 1)
            {
                this.Page = 1;
                this.txtPage.Text = this.Page.ToString();
            }

            // Unlike the click handlers, this sets all four buttons directly from the page
            // comparisons.
            this.btnLastPage.Enabled = this.btnNextPage.Enabled = this.Page < this.TotalPage;
            this.btnFirstPage.Enabled = this.btnPrevPage.Enabled = this.Page > 1;

            OnPageChanged(e);

        }

    }
}
