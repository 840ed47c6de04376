/*
 * Lists the user's industries and lets the user create, rename or delete one in a panel that opens
 * above the grid. Each create, rename and delete runs in its own transaction from the data module.
 * On success it is committed and the list is queried again; on failure it is rolled back. The
 * panel is shown by growing the top group box by the panel's height and hidden by shrinking it
 * back, while m_mode tells OK which action the panel is doing. A double-click returns a row to the
 * caller with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lorvimex
{
    /// <summary>
    /// Lookup of the user-maintained industries. It can create, rename and delete industries, and
    /// it returns the industry the user double-clicks.
    /// </summary>
    public class LOVIndustriesForm : Form
    {
        public LOVIndustriesForm(ConnectionMgr cMgr, int userId)
        {
            InitializeComponent();
            m_userId = userId;
            // The action panel starts hidden, so the top box is collapsed by its height.
            gbTop.Size = new Size(gbTop.Width, gbTop.Height - gbActions.Height);
            // m_gbTopHeight holds the collapsed height. At the designer sizes, 120 minus the
            // panel's 76 gives 44, and ShowActions grows it back to 120.
            m_gbTopHeight = gbTop.Height;
            m_dm = new RefIndustriesDataMod(cMgr);
            m_dm.SelectIndustries(m_userId, false, -1);
            dgView.DataSource = m_dm.m_dsData.Tables[0];
        }

        private const string m_persistentName = "Industry";
        private RefIndustriesDataMod m_dm;
        private int m_userId;
        private int m_gbTopHeight;
        /// <summary>
        /// 1 create, 2 edit, 0 nothing for OK to do.
        /// </summary>
        private int m_mode;
        private int m_industryId;
        private string m_industryName = "";

        /// <summary>
        /// The height is computed from the stored collapsed value rather than added to the current
        /// one. Calling this again while the panel is open therefore only retitles it and switches
        /// m_mode, which bOK_Click reads.
        /// </summary>
        private void ShowActions(string title, int mode)
        {
            gbActions.Visible = true;
            gbTop.Size = new Size(gbTop.Width, m_gbTopHeight + gbActions.Height);
            gbActions.Text = title;
            tbIndustry.Focus();
            m_mode = mode;
        }

        private void llCreateNew_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowActions(m_persistentName + " (new)", 1);
            // Create mode starts with an empty box and leaves m_industryId as it was, since case 1
            // doesn't use it.
            tbIndustry.Text = "";
        }

        private void llEdit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DataGridViewRow dr = dgView.CurrentRow;
            if (dr != null)
            {
                ShowActions(m_persistentName + " (edit)", 2);
                // The row's id is kept for the UpdateIndustry call on OK; selecting another row
                // afterwards doesn't change it.
                m_industryId = Convert.ToInt32(dr.Cells["colIndustryId"].Value);
                tbIndustry.Text = dr.Cells["colIndustryName"].Value.ToString();
            }
        }

        private void llDelete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DataGridViewRow dr = dgView.CurrentRow;
            if (dr != null)
            {
                string sName = dr.Cells["colIndustryName"].Value.ToString();
                if (MessageBox.Show("Delete '" + sName + "'?", "Question",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // m_industryId is overwritten next with the row being deleted. Clearing the
                    // mode stops a later OK from running an edit against that deleted id.
                    m_mode = 0;
                    m_industryId = Convert.ToInt32(dr.Cells["colIndustryId"].Value);
                    int trId = m_dm.BeginTrans();
                    if (m_dm.DeleteIndustry(m_industryId, m_userId, true, trId))
                    {
                        m_dm.Commit(trId);
                        MessageBox.Show(m_persistentName + " deleted successfully", "Information",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        m_dm.SelectIndustries(m_userId, false, -1);
                    }
                    else
                    {
                        m_dm.Rollback(trId);
                        MessageBox.Show("Error", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            gbActions.Visible = false;
            gbTop.Size = new Size(gbTop.Width, m_gbTopHeight);
            gbActions.Text = m_persistentName;
        }

        private void LOVIndustriesForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Because of KeyPreview, Escape reaches the form even from the text box, and it closes
            // the whole dialog, not just the panel.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Capitalises the first letter and lowers the rest as the user types.
        /// </summary>
        private void tbIndustry_TextChanged(object sender, EventArgs e)
        {
            string s = tbIndustry.Text;
            if (s.Length > 0)
            {
                string sFirstChar = s.Substring(0, 1).ToUpper();
                string sTheRest = s.Length > 1 ? s.Substring(1).ToLower() : "";
                // The handler is detached while rewriting, because setting Text raises TextChanged
                // again and would re-enter here. The caret is saved and restored because clearing
                // and appending move it to the end. For example, typing "aPPLE" gives "Apple".
                tbIndustry.TextChanged -= tbIndustry_TextChanged;
                int caret = tbIndustry.SelectionStart;
                tbIndustry.Text = "";
                tbIndustry.AppendText(sFirstChar + sTheRest);
                tbIndustry.SelectionStart = caret;
                tbIndustry.TextChanged += tbIndustry_TextChanged;
            }
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            // The blank check comes first, so it shows even when m_mode is 0 and nothing would be
            // saved.
            if (tbIndustry.Text.Length == 0)
            {
                MessageBox.Show(m_persistentName + " can't be blank", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            bool bDone;
            string sAction;
            int trId;
            switch (m_mode)
            {
                case 1:
                    trId = m_dm.BeginTrans();
                    bDone = m_dm.CreateNewIndustry(tbIndustry.Text, m_userId, true, trId);
                    sAction = "created";
                    break;
                case 2:
                    trId = m_dm.BeginTrans();
                    bDone = m_dm.UpdateIndustry(m_industryId, tbIndustry.Text, m_userId, true, trId);
                    sAction = "updated";
                    break;
                // With m_mode 0, as after a delete, OK does nothing and the panel stays open. trId
                // and bDone are read only after this return.
                default:
                    return;
            }

            if (bDone)
            {
                m_dm.Commit(trId);
                MessageBox.Show(m_persistentName + " " + sAction + " successfully", "Information",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Reuses the Cancel handler to collapse the panel before the list is queried
                // again.
                bCancel_Click(sender, e);
                m_dm.SelectIndustries(m_userId, false, -1);
            }
            else
            {
                m_dm.Rollback(trId);
                MessageBox.Show("Error", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgView_DoubleClick(object sender, EventArgs e)
        {
            DataGridViewRow dr = dgView.CurrentRow;
            if (dr != null)
            {
                // Edit and Delete also write m_industryId, so the getter reports the chosen row
                // only after the dialog has returned OK.
                m_industryId = Convert.ToInt32(dr.Cells["colIndustryId"].Value);
                m_industryName = dr.Cells["colIndustryName"].Value.ToString();
                DialogResult = DialogResult.OK;
            }
        }

        public int GetIndustryId()
        {
            return m_industryId;
        }

        /// <summary>
        /// Set only by a double-click.
        /// </summary>
        public string GetIndustryName()
        {
            return m_industryName;
        }

        #region Designer

        /// <summary>
        /// gbActions sits inside gbTop below the three links, and the grid fills the rest, so
        /// changing gbTop's height opens and closes the panel. gbTop is added after the grid, so it
        /// docks first at the top.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbTop = new GroupBox();
            this.gbActions = new GroupBox();
            this.bCancel = new Button();
            this.bOK = new Button();
            this.tbIndustry = new TextBox();
            this.llDelete = new LinkLabel();
            this.llEdit = new LinkLabel();
            this.llCreateNew = new LinkLabel();
            this.dgView = new DataGridView();
            this.colIndustryId = new DataGridViewTextBoxColumn();
            this.colIndustryName = new DataGridViewTextBoxColumn();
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
            this.gbTop.Dock = DockStyle.Top;
            this.gbTop.Location = new Point(0, 0);
            this.gbTop.Name = "gbTop";
            this.gbTop.Size = new Size(459, 120);
            this.gbTop.TabIndex = 0;
            this.gbTop.TabStop = false;
            // 
            // gbActions
            // 
            this.gbActions.Controls.Add(this.bCancel);
            this.gbActions.Controls.Add(this.bOK);
            this.gbActions.Controls.Add(this.tbIndustry);
            this.gbActions.Location = new Point(8, 36);
            this.gbActions.Name = "gbActions";
            this.gbActions.Size = new Size(310, 76);
            this.gbActions.TabIndex = 3;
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
            // tbIndustry
            // 
            this.tbIndustry.Location = new Point(5, 20);
            this.tbIndustry.MaxLength = 128;
            this.tbIndustry.Name = "tbIndustry";
            this.tbIndustry.Size = new Size(300, 20);
            this.tbIndustry.TabIndex = 0;
            this.tbIndustry.TextChanged += new EventHandler(this.tbIndustry_TextChanged);
            // 
            // llDelete
            // 
            this.llDelete.AutoSize = true;
            this.llDelete.Location = new Point(103, 16);
            this.llDelete.Name = "llDelete";
            this.llDelete.TabIndex = 2;
            this.llDelete.TabStop = true;
            this.llDelete.Text = "Delete";
            this.llDelete.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llDelete_LinkClicked);
            // 
            // llEdit
            // 
            this.llEdit.AutoSize = true;
            this.llEdit.Location = new Point(72, 16);
            this.llEdit.Name = "llEdit";
            this.llEdit.TabIndex = 1;
            this.llEdit.TabStop = true;
            this.llEdit.Text = "Edit";
            this.llEdit.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llEdit_LinkClicked);
            // 
            // llCreateNew
            // 
            this.llCreateNew.AutoSize = true;
            this.llCreateNew.Location = new Point(5, 16);
            this.llCreateNew.Name = "llCreateNew";
            this.llCreateNew.TabIndex = 0;
            this.llCreateNew.TabStop = true;
            this.llCreateNew.Text = "Create new";
            this.llCreateNew.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llCreateNew_LinkClicked);
            // 
            // dgView
            // 
            this.dgView.AllowUserToAddRows = false;
            this.dgView.AllowUserToDeleteRows = false;
            this.dgView.AllowUserToOrderColumns = true;
            this.dgView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgView.Columns.AddRange(new DataGridViewColumn[] {
                this.colIndustryId,
                this.colIndustryName,
                this.colCreatorId,
                this.colIsCreator});
            this.dgView.Dock = DockStyle.Fill;
            this.dgView.Location = new Point(0, 120);
            this.dgView.MultiSelect = false;
            this.dgView.Name = "dgView";
            this.dgView.ReadOnly = true;
            this.dgView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgView.Size = new Size(459, 414);
            this.dgView.TabIndex = 1;
            this.dgView.DoubleClick += new EventHandler(this.dgView_DoubleClick);
            // 
            // colIndustryId
            // 
            this.colIndustryId.DataPropertyName = "INDUSTRY_ID";
            this.colIndustryId.HeaderText = "INDUSTRY_ID";
            this.colIndustryId.Name = "colIndustryId";
            this.colIndustryId.ReadOnly = true;
            this.colIndustryId.Visible = false;
            // 
            // colIndustryName
            // 
            this.colIndustryName.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.colIndustryName.DataPropertyName = "INDUSTRY_NAME";
            this.colIndustryName.HeaderText = m_persistentName;
            this.colIndustryName.Name = "colIndustryName";
            this.colIndustryName.ReadOnly = true;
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
            // LOVIndustriesForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(459, 534);
            this.Controls.Add(this.dgView);
            this.Controls.Add(this.gbTop);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LOVIndustriesForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Industries";
            this.KeyDown += new KeyEventHandler(this.LOVIndustriesForm_KeyDown);
            this.gbTop.ResumeLayout(false);
            this.gbTop.PerformLayout();
            this.gbActions.ResumeLayout(false);
            this.gbActions.PerformLayout();
            ((ISupportInitialize)(this.dgView)).EndInit();
            this.ResumeLayout(false);
        }

        private GroupBox gbTop;
        private GroupBox gbActions;
        private LinkLabel llDelete;
        private LinkLabel llEdit;
        private LinkLabel llCreateNew;
        private Button bCancel;
        private Button bOK;
        private TextBox tbIndustry;
        private DataGridView dgView;
        private DataGridViewTextBoxColumn colIndustryId;
        private DataGridViewTextBoxColumn colIndustryName;
        private DataGridViewTextBoxColumn colCreatorId;
        private DataGridViewTextBoxColumn colIsCreator;

        #endregion
    }
}
