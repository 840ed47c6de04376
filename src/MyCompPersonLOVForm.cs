/*
 * Lets the user pick one company or person from a read-only grid and returns the full record. The
 * constructor fills the grid through CompPersDataMod and restores the saved window size. A
 * double-click loads the chosen row into m_obj and ends the dialog with OK. Read GetObject only
 * after an OK result, because before that m_obj holds defaults or an id whose load failed.
 */
#region Using Directives
using System;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace lorvimex
{
    public partial class MyCompPersonLOVForm : Form
    {
        CompPers m_obj = new CompPers();

        public MyCompPersonLOVForm(object parent, ConnectionMgr cMgr, Int32 userId)
        {
            InitializeComponent();

            m_parent = parent;
            m_cMgr = cMgr;
            m_userId = userId;
            m_dm = new CompPersDataMod(cMgr);

            // The count goes to the status label, while the rows are read from m_dm.m_dsData.
            int rowsFound = m_dm.SelectCompPersList(
                m_userId, (int)Enums.CompPersInqListView.each,
                false, -1);

            dgView.DataSource = m_dm.m_dsData.Tables[0];			
            tssLab1.Text = rowsFound.ToString();
            // set form size
            int height = lorvimex.Properties.Settings.Default.m_MyCompPersonLOVFormHeight;
            int width = lorvimex.Properties.Settings.Default.m_MyCompPersonLOVFormWidth;
            // A -1 in either setting keeps the designer size of 1092 by 573.
            if (height != -1 && width != -1)
            {
                this.Size = new Size(width, height);
            }
        }

        private void MyCompPersonLOVForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so Escape reaches here even when the grid has
            // focus.
            if (e.KeyCode == System.Windows.Forms.Keys.Escape) this.Close();
        }

        private void dgView_DoubleClick(object sender, EventArgs e)
        {
            DataGridViewRow row = dgView.CurrentRow;
            if (row != null)
            {
                // This column is hidden but still bound, so its cell holds COMP_PERS_ID.
                object value = row.Cells["colCompPersId"].Value;
                m_obj.m_compPersId = Convert.ToInt32(value);
                if (m_dm.SelectCompPers(m_obj, false, false, -1))
                {
                    // Setting DialogResult closes a modal form, so if the load fails the form
                    // stays open.
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        public CompPers GetObject()
        {
            return m_obj;
        }

        /// <summary>
        /// Runs on every close path. It saves outer Size, matching how the constructor restores it;
        /// a minimized or maximized window keeps the size saved before.
        /// </summary>
        private void MyCompPersonLOVForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            int width, height;
            // store some data between sessions
            Size size = this.Size;
            width = size.Width;
            height = this.Size.Height;
            if (this.WindowState == FormWindowState.Normal)
            {
                lorvimex.Properties.Settings.Default.m_MyCompPersonLOVFormHeight = height;
                lorvimex.Properties.Settings.Default.m_MyCompPersonLOVFormWidth = width;
            }
            lorvimex.Properties.Settings.Default.Save();
        }
    }
}
