/*
 * A modal dialog that lists the cities of one region and lets the user pick one or create, rename
 * or delete one. The constructor shows the given country and region in read-only boxes, collapses
 * the top group so the hidden edit panel takes no space, and loads the cities through
 * RefTownsDataMod. The Create and Edit links open the panel and set m_mode, and OK then runs the
 * matching data-module call. Deletes, creates and updates each run in their own transaction, which
 * is committed or rolled back according to the call's bool result, and the list is reloaded after
 * a commit. A double-click returns the chosen city through GetTownId and GetTownName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace lorvimex
{
    public class LOVTownsForm : Form
    {
        private IContainer components;
        private GroupBox gbTop;
        private GroupBox gbActions;
        private LinkLabel llDelete;
        private LinkLabel llEdit;
        private LinkLabel llCreateNew;
        private Button bCancel;
        private Button bOK;
        private TextBox tbTown;
        private TextBox tbCountry;
        private Label label1;
        private TextBox tbRegion;
        private Label label2;
        /// <summary>
        /// Used in the panel caption, the grid header and the status messages.
        /// </summary>
        private const string m_persistentName = "City";
        private RefTownsDataMod m_dm;
        private int m_regionId;
        private int m_userId;
        /// <summary>
        /// Height of gbTop with the panel closed. The panel opens at this height plus
        /// gbActions.Height.
        /// </summary>
        private int m_gbTopHeight;
        /// <summary>
        /// 0 means no pending action, 1 means create and 2 means edit. bOK_Click switches on this
        /// value.
        /// </summary>
        private int m_mode;
        /// <summary>
        /// Shared by Edit, Delete and the double-click pick. GetTownId returns the id set by
        /// whichever of these ran last.
        /// </summary>
        private int m_townId;
        private string m_countryName = "";
        private string m_regionName = "";
        private string m_townName = "";
        private DataGridView dgView;
        private DataGridViewTextBoxColumn colTownId;
        private DataGridViewTextBoxColumn colTownName;
        private DataGridViewTextBoxColumn colRegionId;
        private DataGridViewTextBoxColumn colCreatorId;
        private DataGridViewTextBoxColumn colIsCreator;

        public LOVTownsForm(ConnectionMgr cMgr, string countryName, int regionId, string regionName, int userId)
        {
            InitializeComponent();
            m_countryName = countryName;
            m_regionId = regionId;
            m_regionName = regionName;
            m_userId = userId;

            tbCountry.Text = m_countryName;
            tbRegion.Text = m_regionName;

            // The designer's 173-pixel height includes the 76-pixel panel, which starts hidden, so
            // the top group collapses to 97. The grid is docked to fill, so it takes up the space
            // this frees.
            gbTop.Size = new System.Drawing.Size(gbTop.Width, gbTop.Height - gbActions.Height);
            m_gbTopHeight = gbTop.Height;

            m_dm = new RefTownsDataMod(cMgr);
            m_dm.SelectTowns(m_regionId, m_userId, false, -1);

            dgView.DataSource = m_dm.m_dsData.Tables[0];
        }

        private void llCreateNew_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            gbActions.Visible = true;
            // The height is set from the stored collapsed height rather than added to the current
            // one, so a repeated click keeps it at 97 + 76 = 173. The text box is not cleared, so
            // text left from an earlier edit stays in it.
            gbTop.Size = new System.Drawing.Size(gbTop.Width, m_gbTopHeight + gbActions.Height);
            gbActions.Text = m_persistentName+" (new)";
            tbTown.Focus();
            m_mode = 1;
        }

        private void llEdit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (dgView.CurrentRow == null)
                return;
            gbActions.Visible = true;
            gbTop.Size = new System.Drawing.Size(gbTop.Width, m_gbTopHeight + gbActions.Height);
            gbActions.Text = m_persistentName + " (edit)";
            tbTown.Focus();
            m_mode = 2;
            // Setting tbTown.Text below raises tbTown_TextChanged, so a stored "new YORK" is shown
            // as "New york".
            var currRow = dgView.CurrentRow;
            if (currRow != null)
            {
                Object townId = currRow.Cells["colTownId"].Value;
                m_townId = Convert.ToInt32(townId);
                String townName = currRow.Cells["colTownName"].Value.ToString();
                tbTown.Text = townName;
            }
        }

        private void llDelete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var currRow = dgView.CurrentRow;
            if (currRow != null)
            {
                Object townId = currRow.Cells["colTownId"].Value;
                String townName = currRow.Cells["colTownName"].Value.ToString();
                DialogResult res = MessageBox.Show("Delete '"+townName+"'?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (res == DialogResult.Yes)
                {
                    // A No leaves the panel's mode and city as they were.
                    m_mode = 0;
                    m_townId = Convert.ToInt32(townId);
                    // The transaction id from BeginTrans must be passed to both the delete call
                    // and the matching Commit or Rollback.
                    int trId = m_dm.BeginTrans();
                    if(m_dm.DeleteTown(m_townId, m_userId, true, trId))
                    {
                        m_dm.Commit(trId);
                        MessageBox.Show(m_persistentName+" deleted successfully", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        m_dm.SelectTowns(m_regionId, m_userId, false, -1);
                    }
                    else
                    {
                        m_dm.Rollback(trId);
                        MessageBox.Show("Error", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Subtracts from the current height, so it expects the panel to be open (173 becomes 97).
        /// It leaves m_mode and the text box unchanged. bOK_Click also calls it after a successful
        /// save.
        /// </summary>
        private void bCancel_Click(object sender, EventArgs e)
        {
            gbActions.Visible = false;
            gbTop.Size = new System.Drawing.Size(gbTop.Size.Width, gbTop.Height - gbActions.Size.Height);
            gbActions.Text = m_persistentName;
        }

        private void LOVTownsForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Rewrites the text with an initial capital and the rest in lower case. For example, "sAN
        /// jOSE" becomes "San jose".
        /// </summary>
        private void tbTown_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            String text = tb.Text;
            if (text.Length > 0)
            {
                String firstChar = text.Substring(0, 1).ToUpper();
                String rest = "";
                if (text.Length > 1)
                {
                    rest = text.Substring(1).ToLower();
                }

                // The handler is unhooked because clearing Text and calling AppendText both raise
                // TextChanged, which would run this handler again.
                tbTown.TextChanged -= tbTown_TextChanged;
                // The caret position is saved before the text is cleared, because clearing the
                // text resets it.
                int caret = tb.SelectionStart;
                tb.Text = "";
                // AppendText leaves the caret at the end; it is put back where it was, so typing
                // continues in place.
                tb.AppendText(firstChar + rest);
                tb.SelectionStart = caret;
                tbTown.TextChanged += tbTown_TextChanged;
            }
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            // Blank input is rejected before the mode is checked, even when m_mode is 0 and
            // nothing would be saved.
            if (tbTown.Text.Length == 0)
            {
                MessageBox.Show(m_persistentName+" can't be blank", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            switch (m_mode)
            {
                case 0:
                    break;
                case 1:
                    {
                        int trId = m_dm.BeginTrans();
                        // The new city is created under the region this dialog was opened for.
                        if (m_dm.CreateNewTown(tbTown.Text, m_regionId, m_userId, true, trId))
                        {
                            m_dm.Commit(trId);
                            MessageBox.Show(m_persistentName+" created successfully", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // The panel is closed before the list is reloaded.
                            bCancel_Click(sender, e);
                            m_dm.SelectTowns(m_regionId, m_userId, false, -1);
                        }
                        else
                        {
                            m_dm.Rollback(trId);
                            MessageBox.Show("Error", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        break;
                    }
                case 2:
                    {
                        int trId = m_dm.BeginTrans();
                        // Renames the row captured by llEdit_LinkClicked, using the text as
                        // rewritten by tbTown_TextChanged.
                        if (m_dm.UpdateTown(m_townId, tbTown.Text, m_userId, true, trId))
                        {
                            m_dm.Commit(trId);
                            MessageBox.Show(m_persistentName+" updated successfully", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            bCancel_Click(sender, e);
                            m_dm.SelectTowns(m_regionId, m_userId, false, -1);
                        }
                        else
                        {
                            m_dm.Rollback(trId);
                            MessageBox.Show("Error", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        break;
                    }
            }
        }

        private void dgView_DoubleClick(object sender, EventArgs e)
        {
            var currRow = dgView.CurrentRow;
            if (currRow != null)
            {
                Object townId = currRow.Cells["colTownId"].Value;
                m_townId = Convert.ToInt32(townId);
                m_townName = currRow.Cells["colTownName"].Value.ToString();
                // Setting DialogResult closes a dialog shown with ShowDialog, and the caller then
                // reads the two getters.
                this.DialogResult = DialogResult.OK;
            }
        }

        public int GetTownId()
        {
            return m_townId;
        }

        /// <summary>
        /// Empty until a row has been double-clicked. An Edit or Delete does not set it.
        /// </summary>
        public String GetTownName()
        {
            return m_townName;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// gbActions sits inside gbTop and starts hidden. gbTop is docked to the top and dgView
        /// fills the rest, so resizing gbTop moves the grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbTop = new System.Windows.Forms.GroupBox();
            this.tbRegion = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.gbActions = new System.Windows.Forms.GroupBox();
            this.bCancel = new System.Windows.Forms.Button();
            this.bOK = new System.Windows.Forms.Button();
            this.tbTown = new System.Windows.Forms.TextBox();
            this.llDelete = new System.Windows.Forms.LinkLabel();
            this.llEdit = new System.Windows.Forms.LinkLabel();
            this.llCreateNew = new System.Windows.Forms.LinkLabel();
            this.tbCountry = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dgView = new System.Windows.Forms.DataGridView();
            this.colTownId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTownName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRegionId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCreatorId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIsCreator = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbTop.SuspendLayout();
            this.gbActions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgView)).BeginInit();
            this.SuspendLayout();
            // 
            // gbTop
            // 
            this.gbTop.Controls.Add(this.tbRegion);
            this.gbTop.Controls.Add(this.label2);
            this.gbTop.Controls.Add(this.gbActions);
            this.gbTop.Controls.Add(this.llDelete);
            this.gbTop.Controls.Add(this.llEdit);
            this.gbTop.Controls.Add(this.llCreateNew);
            this.gbTop.Controls.Add(this.tbCountry);
            this.gbTop.Controls.Add(this.label1);
            this.gbTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbTop.Location = new System.Drawing.Point(0, 0);
            this.gbTop.Name = "gbTop";
            this.gbTop.Size = new System.Drawing.Size(451, 173);
            this.gbTop.TabIndex = 0;
            this.gbTop.TabStop = false;
            // 
            // tbRegion
            // 
            this.tbRegion.Location = new System.Drawing.Point(90, 37);
            this.tbRegion.MaxLength = 128;
            this.tbRegion.Name = "tbRegion";
            this.tbRegion.ReadOnly = true;
            this.tbRegion.Size = new System.Drawing.Size(300, 20);
            this.tbRegion.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "State/Province:";
            // 
            // gbActions
            // 
            this.gbActions.Controls.Add(this.bCancel);
            this.gbActions.Controls.Add(this.bOK);
            this.gbActions.Controls.Add(this.tbTown);
            this.gbActions.Location = new System.Drawing.Point(8, 91);
            this.gbActions.Name = "gbActions";
            this.gbActions.Size = new System.Drawing.Size(310, 76);
            this.gbActions.TabIndex = 6;
            this.gbActions.TabStop = false;
            this.gbActions.Text = m_persistentName;
            this.gbActions.Visible = false;
            // 
            // bCancel
            // 
            this.bCancel.Location = new System.Drawing.Point(229, 46);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 2;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(148, 46);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 1;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // tbTown
            // 
            this.tbTown.Location = new System.Drawing.Point(5, 20);
            this.tbTown.MaxLength = 128;
            this.tbTown.Name = "tbTown";
            this.tbTown.Size = new System.Drawing.Size(300, 20);
            this.tbTown.TabIndex = 0;
            this.tbTown.TextChanged += new System.EventHandler(this.tbTown_TextChanged);
            // 
            // llDelete
            // 
            this.llDelete.AutoSize = true;
            this.llDelete.Location = new System.Drawing.Point(103, 66);
            this.llDelete.Name = "llDelete";
            this.llDelete.Size = new System.Drawing.Size(38, 13);
            this.llDelete.TabIndex = 5;
            this.llDelete.TabStop = true;
            this.llDelete.Text = "Delete";
            this.llDelete.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llDelete_LinkClicked);
            // 
            // llEdit
            // 
            this.llEdit.AutoSize = true;
            this.llEdit.Location = new System.Drawing.Point(72, 66);
            this.llEdit.Name = "llEdit";
            this.llEdit.Size = new System.Drawing.Size(25, 13);
            this.llEdit.TabIndex = 4;
            this.llEdit.TabStop = true;
            this.llEdit.Text = "Edit";
            this.llEdit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llEdit_LinkClicked);
            // 
            // llCreateNew
            // 
            this.llCreateNew.AutoSize = true;
            this.llCreateNew.Location = new System.Drawing.Point(5, 66);
            this.llCreateNew.Name = "llCreateNew";
            this.llCreateNew.Size = new System.Drawing.Size(61, 13);
            this.llCreateNew.TabIndex = 3;
            this.llCreateNew.TabStop = true;
            this.llCreateNew.Text = "Create new";
            this.llCreateNew.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llCreateNew_LinkClicked);
            // 
            // tbCountry
            // 
            this.tbCountry.Location = new System.Drawing.Point(90, 14);
            this.tbCountry.MaxLength = 128;
            this.tbCountry.Name = "tbCountry";
            this.tbCountry.ReadOnly = true;
            this.tbCountry.Size = new System.Drawing.Size(300, 20);
            this.tbCountry.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Country:";
            // 
            // dgView
            // 
            this.dgView.AllowUserToAddRows = false;
            this.dgView.AllowUserToDeleteRows = false;
            this.dgView.AllowUserToOrderColumns = true;
            this.dgView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTownId,
            this.colTownName,
            this.colRegionId,
            this.colCreatorId,
            this.colIsCreator});
            this.dgView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgView.Location = new System.Drawing.Point(0, 173);
            this.dgView.MultiSelect = false;
            this.dgView.Name = "dgView";
            this.dgView.ReadOnly = true;
            this.dgView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgView.Size = new System.Drawing.Size(451, 342);
            this.dgView.TabIndex = 1;
            this.dgView.DoubleClick += new System.EventHandler(this.dgView_DoubleClick);
            // 
            // colTownId
            // 
            this.colTownId.DataPropertyName = "TOWN_ID";
            this.colTownId.HeaderText = "TOWN_ID";
            this.colTownId.Name = "colTownId";
            this.colTownId.ReadOnly = true;
            this.colTownId.Visible = false;
            // 
            // colTownName
            // 
            this.colTownName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colTownName.DataPropertyName = "TOWN_NAME";
            this.colTownName.HeaderText = m_persistentName;
            this.colTownName.Name = "colTownName";
            this.colTownName.ReadOnly = true;
            this.colTownName.Width = 49;
            // 
            // colRegionId
            // 
            this.colRegionId.DataPropertyName = "REGION_ID";
            this.colRegionId.HeaderText = "REGION_ID";
            this.colRegionId.Name = "colRegionId";
            this.colRegionId.ReadOnly = true;
            this.colRegionId.Visible = false;
            // 
            // colCreatorId
            // 
            this.colCreatorId.DataPropertyName = "CREATOR_ID";
            this.colCreatorId.HeaderText = "CREATOR_ID";
            this.colCreatorId.Name = "colCreatorId";
            this.colCreatorId.ReadOnly = true;
            this.colCreatorId.Visible = false;
            // 
            // colIsCreator
            // 
            this.colIsCreator.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colIsCreator.DataPropertyName = "IS_CREATOR";
            this.colIsCreator.HeaderText = "You\'re owner";
            this.colIsCreator.Name = "colIsCreator";
            this.colIsCreator.ReadOnly = true;
            // 
            // LOVTownsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(451, 515);
            this.Controls.Add(this.dgView);
            this.Controls.Add(this.gbTop);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LOVTownsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Cities";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LOVTownsForm_KeyDown);
            this.gbTop.ResumeLayout(false);
            this.gbTop.PerformLayout();
            this.gbActions.ResumeLayout(false);
            this.gbActions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
