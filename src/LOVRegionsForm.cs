/*
 * Shows one country's states/provinces in a grid where the user can pick one, or create, rename
 * and delete entries in place. The constructor loads the rows through RefRegionsDataMod and binds
 * the grid to its first table. Create new and Edit reveal an entry panel and set m_mode, which OK
 * reads to choose between create and update. Each write runs under a transaction number from the
 * data module, is committed or rolled back on its result, and is followed by a reload. A
 * double-click stores the row's id and name and sets DialogResult to OK, and the caller then reads
 * them through GetRegionId and GetRegionName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Npgsql;
using NpgsqlTypes;

namespace lorvimex
{
    public class LOVRegionsForm : Form
    {
        public LOVRegionsForm(ConnectionMgr cMgr, int countryId, string countryName, int userId)
        {
            InitializeComponent();
            m_countryId = countryId;
            m_countryName = countryName;
            m_userId = userId;
            this.tbCountry.Text = m_countryName;
            // The designer sizes gbTop with room for the hidden entry panel, so that room is
            // removed here: 155 - 76 leaves 79.
            this.gbTop.Size = new Size(this.gbTop.Width, this.gbTop.Height - gbActions.Height);
            // Stored collapsed height that the show handlers add the panel height to.
            this.m_gbTopHeight = this.gbTop.Height;
            this.m_dm = new RefRegionsDataMod(cMgr);
            // Loads the rows before the grid is bound to Tables[0], so the first table exists when
            // the binding happens.
            this.m_dm.SelectRegions(m_countryId, m_userId, false, -1);
            this.dgView.DataSource = this.m_dm.m_dsData.Tables[0];
        }

        /// <summary>
        /// Used both as the entry panel's caption at rest and as the visible name column header.
        /// </summary>
        private const string m_persistentName = "State/Province";
        private string m_countryName = "";
        /// <summary>
        /// Set only by a double-click on a row; until then GetRegionName returns an empty string.
        /// </summary>
        private string m_regionName = "";
        private RefRegionsDataMod m_dm;
        private int m_countryId;
        private int m_userId;
        /// <summary>
        /// Because both show handlers build the expanded size from this value rather than the
        /// current height, clicking Create new or Edit again does not grow the group further.
        /// </summary>
        private int m_gbTopHeight;
        /// <summary>
        /// 0 means no pending action, 1 means create and 2 means edit; bOK_Click's switch ignores
        /// any other value.
        /// </summary>
        private int m_mode;
        /// <summary>
        /// Shared by Edit, Delete and double-click; Edit's value is the row that OK later updates.
        /// </summary>
        private int m_regionId;

        private void llCreateNew_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.gbActions.Visible = true;
            gbTop.Size = new Size(gbTop.Width, m_gbTopHeight + gbActions.Height);
            this.gbActions.Text = "State/Province (new)";
            this.tbRegion.Focus();
            this.m_mode = 1;
        }

        private void llEdit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Without a selected row there is nothing to edit, so the panel stays closed.
            if (this.dgView.CurrentRow == null)
                return;
            this.gbActions.Visible = true;
            gbTop.Size = new Size(gbTop.Width, m_gbTopHeight + gbActions.Height);
            this.gbActions.Text = "State/Province (edit)";
            this.tbRegion.Focus();
            this.m_mode = 2;

            DataGridViewRow dr = this.dgView.CurrentRow;
            if (dr != null)
            {
                object regionId = dr.Cells["colRegionId"].Value;
                m_regionId = Convert.ToInt32(regionId);
                string sName = dr.Cells["colRegionName"].Value.ToString();
                // Setting Text fires tbRegion_TextChanged, so the loaded name appears recased.
                this.tbRegion.Text = sName;
            }
        }

        private void llDelete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DataGridViewRow dr = this.dgView.CurrentRow;
            if (dr != null)
            {
                object regionId = dr.Cells["colRegionId"].Value;
                string sName = dr.Cells["colRegionName"].Value.ToString();
                DialogResult dres = MessageBox.Show("Delete '" + sName + "'?", "Question",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dres == DialogResult.Yes)
                {
                    // After a delete, pressing OK in a still-open panel has no create or update to
                    // perform; a No leaves the panel as it was.
                    this.m_mode = 0;
                    m_regionId = Convert.ToInt32(regionId);
                    // The returned number ties the delete, Commit and Rollback to one transaction.
                    int nTranNum = m_dm.BeginTrans();
                    if (m_dm.DeleteRegion(m_regionId, m_userId, true, nTranNum))
                    {
                        m_dm.Commit(nTranNum);
                        MessageBox.Show("State/Province deleted successfully", "Information",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Reloads so the deleted row disappears from the grid.
                        m_dm.SelectRegions(m_countryId, m_userId, false, -1);
                    }
                    else
                    {
                        m_dm.Rollback(nTranNum);
                        MessageBox.Show("Error", "Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            this.gbActions.Visible = false;
            // Subtracts from the current height rather than restoring m_gbTopHeight, so it relies
            // on the panel being shown when it runs.
            this.gbTop.Size = new Size(gbTop.Size.Width, this.gbTop.Height - gbActions.Size.Height);
            this.gbActions.Text = m_persistentName;
        }

        private void LOVRegionsForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so Escape reaches this handler even while a child
            // control has focus.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void tbRegion_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            string s = tb.Text;
            if (s.Length > 0)
            {
                string sFirstChar = s.Substring(0, 1).ToUpper();
                string sTheRest = "";
                if (s.Length > 1)
                {
                    sTheRest = s.Substring(1).ToLower();
                }
                // Detaching the handler stops the Text and AppendText writes below from firing it
                // again recursively.
                this.tbRegion.TextChanged -= new EventHandler(tbRegion_TextChanged);
                int caret = tb.SelectionStart;
                tb.Text = "";
                // AppendText leaves the caret at the end; it is put back where it was, so typing
                // continues in place. For example, "nEW yORK" becomes "New york".
                tb.AppendText(sFirstChar + sTheRest);
                tb.SelectionStart = caret;
                this.tbRegion.TextChanged += new EventHandler(tbRegion_TextChanged);
            }
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            // Empty input is rejected before any transaction is opened, whatever the mode.
            if (tbRegion.Text.Length == 0)
            {
                MessageBox.Show("State/Province can't be blank", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            switch (m_mode)
            {
                case 1: //new
                    int nTranNum1 = m_dm.BeginTrans();
                    if (m_dm.CreateNewRegion(tbRegion.Text, m_countryId, m_userId, true, nTranNum1))
                    {
                        m_dm.Commit(nTranNum1);
                        MessageBox.Show("State/Province created successfully", "Information",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Collapses the entry panel before reloading the list.
                        this.bCancel_Click(sender, e);
                        this.m_dm.SelectRegions(m_countryId, m_userId, false, -1);
                    }
                    else
                    {
                        m_dm.Rollback(nTranNum1);
                        MessageBox.Show("Error", "Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case 2: //edit
                    int nTranNum2 = m_dm.BeginTrans();
                    if (m_dm.UpdateRegion(m_regionId, tbRegion.Text,
                        m_userId, true, nTranNum2))
                    {
                        m_dm.Commit(nTranNum2);
                        MessageBox.Show("State/Province updated successfully", "Information",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.bCancel_Click(sender, e);
                        this.m_dm.SelectRegions(m_countryId, m_userId, false, -1);
                    }
                    else
                    {
                        m_dm.Rollback(nTranNum2);
                        MessageBox.Show("Error", "Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
            }
        }

        private void dgView_DoubleClick(object sender, EventArgs e)
        {
            DataGridViewRow dr = this.dgView.CurrentRow;
            if (dr != null)
            {
                object regionId = dr.Cells["colRegionId"].Value;
                m_regionId = Convert.ToInt32(regionId);
                m_regionName = dr.Cells["colRegionName"].Value.ToString();
                // When the form is shown with ShowDialog, setting DialogResult closes it and
                // returns OK to the caller.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Read after the dialog returns. Because Edit and Delete also write m_regionId, this
        /// returns the most recent of those actions or a double-click.
        /// </summary>
        public int GetRegionId()
        {
            return this.m_regionId;
        }

        public string GetRegionName()
        {
            return this.m_regionName;
        }

        #region Designer

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a top group docked to the top, holding the read-only country box, the
        /// three action links and the hidden entry panel, and a read-only, single-row-select grid
        /// that fills the rest. Grid columns bind by DataPropertyName to REGION_ID, REGION_NAME,
        /// COUNTRY_ID, CREATOR_ID and IS_CREATOR. Only the name and IS_CREATOR columns are visible.
        /// The handlers look cells up by the names colRegionId and colRegionName given here.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbTop = new GroupBox();
            this.gbActions = new GroupBox();
            this.bCancel = new Button();
            this.bOK = new Button();
            this.tbRegion = new TextBox();
            this.llDelete = new LinkLabel();
            this.llEdit = new LinkLabel();
            this.llCreateNew = new LinkLabel();
            this.tbCountry = new TextBox();
            this.label1 = new Label();
            this.dgView = new DataGridView();
            this.colRegionId = new DataGridViewTextBoxColumn();
            this.colRegionName = new DataGridViewTextBoxColumn();
            this.colCountryId = new DataGridViewTextBoxColumn();
            this.colCreatorId = new DataGridViewTextBoxColumn();
            this.colIsCreator = new DataGridViewTextBoxColumn();
            this.gbTop.SuspendLayout();
            this.gbActions.SuspendLayout();
            ((ISupportInitialize)(this.dgView)).BeginInit();
            this.SuspendLayout();
            // 
            // gbTop
            // 
            this.gbTop.Controls.Add(this.gbActions);
            this.gbTop.Controls.Add(this.llDelete);
            this.gbTop.Controls.Add(this.llEdit);
            this.gbTop.Controls.Add(this.llCreateNew);
            this.gbTop.Controls.Add(this.tbCountry);
            this.gbTop.Controls.Add(this.label1);
            this.gbTop.Dock = DockStyle.Top;
            this.gbTop.Location = new Point(0, 0);
            this.gbTop.Name = "gbTop";
            this.gbTop.Size = new Size(459, 155);
            this.gbTop.TabIndex = 0;
            this.gbTop.TabStop = false;
            // 
            // gbActions
            // 
            this.gbActions.Controls.Add(this.bCancel);
            this.gbActions.Controls.Add(this.bOK);
            this.gbActions.Controls.Add(this.tbRegion);
            this.gbActions.Location = new Point(8, 71);
            this.gbActions.Name = "gbActions";
            this.gbActions.Size = new Size(310, 76);
            this.gbActions.TabIndex = 5;
            this.gbActions.TabStop = false;
            this.gbActions.Text = m_persistentName;
            this.gbActions.Visible = false;
            // 
            // bCancel
            // 
            this.bCancel.Location = new Point(229, 46);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new Size(75, 23);
            this.bCancel.TabIndex = 2;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new EventHandler(this.bCancel_Click);
            // 
            // bOK
            // 
            this.bOK.Location = new Point(148, 46);
            this.bOK.Name = "bOK";
            this.bOK.Size = new Size(75, 23);
            this.bOK.TabIndex = 1;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new EventHandler(this.bOK_Click);
            // 
            // tbRegion
            // 
            this.tbRegion.Location = new Point(5, 20);
            this.tbRegion.MaxLength = 128;
            this.tbRegion.Name = "tbRegion";
            this.tbRegion.Size = new Size(300, 20);
            this.tbRegion.TabIndex = 0;
            this.tbRegion.TextChanged += new EventHandler(this.tbRegion_TextChanged);
            // 
            // llDelete
            // 
            this.llDelete.AutoSize = true;
            this.llDelete.Location = new Point(103, 46);
            this.llDelete.Name = "llDelete";
            this.llDelete.Size = new Size(38, 13);
            this.llDelete.TabIndex = 4;
            this.llDelete.TabStop = true;
            this.llDelete.Text = "Delete";
            this.llDelete.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llDelete_LinkClicked);
            // 
            // llEdit
            // 
            this.llEdit.AutoSize = true;
            this.llEdit.Location = new Point(72, 46);
            this.llEdit.Name = "llEdit";
            this.llEdit.Size = new Size(25, 13);
            this.llEdit.TabIndex = 3;
            this.llEdit.TabStop = true;
            this.llEdit.Text = "Edit";
            this.llEdit.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llEdit_LinkClicked);
            // 
            // llCreateNew
            // 
            this.llCreateNew.AutoSize = true;
            this.llCreateNew.Location = new Point(5, 46);
            this.llCreateNew.Name = "llCreateNew";
            this.llCreateNew.Size = new Size(61, 13);
            this.llCreateNew.TabIndex = 2;
            this.llCreateNew.TabStop = true;
            this.llCreateNew.Text = "Create new";
            this.llCreateNew.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llCreateNew_LinkClicked);
            // 
            // tbCountry
            // 
            this.tbCountry.Location = new Point(60, 14);
            this.tbCountry.MaxLength = 128;
            this.tbCountry.Name = "tbCountry";
            this.tbCountry.ReadOnly = true;
            this.tbCountry.Size = new Size(300, 20);
            this.tbCountry.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(5, 16);
            this.label1.Name = "label1";
            this.label1.Size = new Size(46, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Country:";
            // 
            // dgView
            // 
            this.dgView.AllowUserToAddRows = false;
            this.dgView.AllowUserToDeleteRows = false;
            this.dgView.AllowUserToOrderColumns = true;
            this.dgView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgView.Columns.AddRange(new DataGridViewColumn[] {
                this.colRegionId,
                this.colRegionName,
                this.colCountryId,
                this.colCreatorId,
                this.colIsCreator});
            this.dgView.Dock = DockStyle.Fill;
            this.dgView.Location = new Point(0, 155);
            this.dgView.MultiSelect = false;
            this.dgView.Name = "dgView";
            this.dgView.ReadOnly = true;
            this.dgView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgView.Size = new Size(459, 379);
            this.dgView.TabIndex = 1;
            this.dgView.DoubleClick += new EventHandler(this.dgView_DoubleClick);
            // 
            // colRegionId
            // 
            this.colRegionId.DataPropertyName = "REGION_ID";
            this.colRegionId.HeaderText = "REGION_ID";
            this.colRegionId.Name = "colRegionId";
            this.colRegionId.ReadOnly = true;
            this.colRegionId.Visible = false;
            // 
            // colRegionName
            // 
            this.colRegionName.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.colRegionName.DataPropertyName = "REGION_NAME";
            this.colRegionName.HeaderText = m_persistentName;
            this.colRegionName.Name = "colRegionName";
            this.colRegionName.ReadOnly = true;
            this.colRegionName.Width = 104;
            // 
            // colCountryId
            // 
            this.colCountryId.DataPropertyName = "COUNTRY_ID";
            this.colCountryId.HeaderText = "COUNTRY_ID";
            this.colCountryId.Name = "colCountryId";
            this.colCountryId.ReadOnly = true;
            this.colCountryId.Visible = false;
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
            this.colIsCreator.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colIsCreator.DataPropertyName = "IS_CREATOR";
            this.colIsCreator.HeaderText = "You're owner";
            this.colIsCreator.Name = "colIsCreator";
            this.colIsCreator.ReadOnly = true;
            // 
            // LOVRegionsForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(459, 534);
            this.Controls.Add(this.dgView);
            this.Controls.Add(this.gbTop);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LOVRegionsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "States/Provinces";
            this.KeyDown += new KeyEventHandler(this.LOVRegionsForm_KeyDown);
            this.gbTop.ResumeLayout(false);
            this.gbTop.PerformLayout();
            this.gbActions.ResumeLayout(false);
            this.gbActions.PerformLayout();
            ((ISupportInitialize)(this.dgView)).EndInit();
            this.ResumeLayout(false);
        }

        private GroupBox gbTop;
        private TextBox tbCountry;
        private Label label1;
        private GroupBox gbActions;
        private LinkLabel llDelete;
        private LinkLabel llEdit;
        private LinkLabel llCreateNew;
        private Button bCancel;
        private Button bOK;
        private TextBox tbRegion;
        /// <summary>
        /// Read-only, so the grid itself is never edited; every change goes through the entry panel
        /// and the data module.
        /// </summary>
        private DataGridView dgView;
        private DataGridViewTextBoxColumn colRegionId;
        private DataGridViewTextBoxColumn colRegionName;
        private DataGridViewTextBoxColumn colCountryId;
        private DataGridViewTextBoxColumn colCreatorId;
        private DataGridViewTextBoxColumn colIsCreator;

        #endregion
    }
}
