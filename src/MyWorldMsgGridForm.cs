/*
 * Loads one user's world messages into a read-only grid through a WorldMsgDataMod, filtered by the
 * status combo, and shows the row count in the status bar. Each context-menu action reads the
 * current row's id, loads the full record through a fresh WorldMsgDataMod and opens a modal
 * MyWorldMsgBlankForm in the matching mode. Edit and delete open a transaction with BeginTrans and
 * end it with Commit or Rollback on the returned connection number. The window size comes from
 * user settings at construction and is written back on closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace lorvimex {
    /// <summary>
    /// Lists the signed-in user's world messages, filtered by active flag, and opens
    /// MyWorldMsgBlankForm to create, edit, view or delete them from the grid's context menu.
    /// </summary>
    public class MyWorldMsgGridForm : Form {

        /// <summary>
        /// Order matches the combo items "Active", "Inactive", "All", so SelectedIndex indexes this
        /// array directly; the default index 2 gives each. A combo item added without a matching
        /// entry here would make RefreshGrid index past the end.
        /// </summary>
        static readonly int[] m_activeFilter = { (int)Enums.CompPersInqListView.active, (int)Enums.CompPersInqListView.inactive, (int)Enums.CompPersInqListView.each };

        ConnectionMgr m_cMgr;
        int m_userId;
        /// <summary>
        /// List model only: its m_dsData feeds the grid, while per-record actions create their own
        /// WorldMsgDataMod.
        /// </summary>
        WorldMsgDataMod m_dm;

        public MyWorldMsgGridForm(object parent, ConnectionMgr cMgr, int userId) {

            // Must run before RefreshGrid, which reads cbActive and dgView; the designer sets
            // SelectedIndex before subscribing the change handler, so no query fires before m_dm
            // exists.
            InitializeComponent();

            m_cMgr   = cMgr;
            m_userId = userId;
            m_dm     = new WorldMsgDataMod(m_cMgr);

            RefreshGrid();

            int height = Properties.Settings.Default.m_MyWorldMsgGridFormHeight;
            int width  = Properties.Settings.Default.m_MyWorldMsgGridFormWidth;
            // -1 is the settings default for a size never saved; both values must be set to
            // replace the designer size.
            if (height != -1 && width != -1) {
                this.Size = new Size(width, height);
            }
        }

        public void RefreshGrid() {

            try {
                Cursor = Cursors.WaitCursor;

                int rowsFound = m_dm.SelectWorldMsgList(m_userId, m_activeFilter[cbActive.SelectedIndex], false, -1);

                // The grid is bound only once, when it has no source and the data set holds a
                // table; later refreshes keep that binding and show new rows only if Tables[0] is
                // the same table object.
                if (dgView.DataSource == null && m_dm.m_dsData.Tables.Count > 0) {
                    dgView.DataSource = m_dm.m_dsData.Tables[0];
                }
                // Shows the count returned by the select, not the grid's row count.
                tssLab1.Text = rowsFound.ToString();

            } finally {
                // Restores the cursor even when the select throws; the exception still propagates.
                Cursor = Cursors.Default;
            }
        }

        private void cbActive_SelectedIndexChanged(object sender, EventArgs e) {
            RefreshGrid();
        }

        private void miNew_Click(object sender, EventArgs e) {
            // An empty WorldMsg and no data model, so no transaction is involved.
            ShowBlankForm(MyWorldMsgBlankForm.Modes.NEW, new WorldMsg(), null, -1);
        }

        private void miCreateLike_Click(object sender, EventArgs e) {

            // Loaded without lock or transaction (connNo -1), unlike edit.
            WorldMsg obj = SelectCurrent(new WorldMsgDataMod(m_cMgr), false, -1);
            if (obj != null) {
                ShowBlankForm(MyWorldMsgBlankForm.Modes.CREATE_LIKE, obj, null, -1);
            }
        }

        /// <summary>
        /// The record is locked in a transaction that the blank form commits on OK and rolls back
        /// on any other close.
        /// </summary>
        private void miEdit_Click(object sender, EventArgs e) {

            // Checked before BeginTrans so that no transaction is opened when there is nothing to
            // edit.
            if (dgView.CurrentRow == null) { return; }

            WorldMsgDataMod dm = new WorldMsgDataMod(m_cMgr);
            int connNo         = dm.BeginTrans();
            WorldMsg obj       = SelectCurrent(dm, true, connNo);
            if (obj != null) {
                ShowBlankForm(MyWorldMsgBlankForm.Modes.EDIT, obj, dm, connNo);
            } else {
                // The select failed and no form will close the transaction, so it is ended here.
                dm.Rollback(connNo);
            }
        }

        private void miView_Click(object sender, EventArgs e) {

            WorldMsg obj = SelectCurrent(new WorldMsgDataMod(m_cMgr), false, -1);
            if (obj != null) {
                ShowBlankForm(MyWorldMsgBlankForm.Modes.VIEW, obj, null, -1);
            }
        }

        private void miDelete_Click(object sender, EventArgs e) {

            DataGridViewRow row = dgView.CurrentRow;
            if (row == null) { return; }

            int    id   = Convert.ToInt32(row.Cells["colWrMsgId"].Value);
            // For id 17 the prompt reads "17, " followed by the customer name.
            string name = id + ", " + row.Cells["colCustomerName"].Value.ToString();

            // Button2 (No) is the default, so pressing Enter does not delete.
            DialogResult res = MessageBox.Show("Delete object '" + name + "'?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (res != DialogResult.Yes) { return; }

            try {
                Cursor = Cursors.WaitCursor;

                WorldMsgDataMod dm = new WorldMsgDataMod(m_cMgr);
                int connNo         = dm.BeginTrans();
                // The grid is refreshed only after a commit; on a false result the rollback leaves
                // the grid unchanged.
                if (dm.DeleteWorldMsg(id, /*bool isTrans=*/ true, connNo)) {
                    dm.Commit(connNo);
                    RefreshGrid();
                } else {
                    dm.Rollback(connNo);
                }
            } finally {
                Cursor = Cursors.Default;
            }
        }

        private void miRefresh_Click(object sender, EventArgs e) {
            RefreshGrid();
        }

        private void dgView_DoubleClick(object sender, EventArgs e) {
            // Takes the same locking edit path as the Edit menu item.
            miEdit_Click(sender, e);
        }

        /// <summary>
        /// A right click makes the row under the mouse current, so the context menu acts on it.
        /// </summary>
        private void dgView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e) {

            // Header cells report index -1 and are skipped.
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && e.ColumnIndex >= 0) {
                dgView.CurrentCell = dgView[e.ColumnIndex, e.RowIndex];
            }
        }

        /// <summary>
        /// Loads the full message of the current row; null when there is no row or the select
        /// fails (lockRec also runs it in the transaction connNo).
        /// </summary>
        private WorldMsg SelectCurrent(WorldMsgDataMod dm, bool lockRec, int connNo) {

            DataGridViewRow row = dgView.CurrentRow;
            if (row == null) { return null; }

            WorldMsg obj  = new WorldMsg();
            // Only the id is taken from the grid; SelectWorldMsg fills the rest of obj.
            obj.m_wrMsgId = Convert.ToInt32(row.Cells["colWrMsgId"].Value);
            try {
                Cursor = Cursors.WaitCursor;
                // lockRec doubles as isTrans, so a locked read always runs in connNo, while
                // unlocked callers pass -1.
                return dm.SelectWorldMsg(obj, lockRec, /*bool isTrans=*/ lockRec, connNo) ? obj : null;
            } finally {
                Cursor = Cursors.Default;
            }
        }

        private void ShowBlankForm(MyWorldMsgBlankForm.Modes mode, WorldMsg obj, WorldMsgDataMod dm, int connNo) {

            // The using block disposes the dialog after ShowDialog returns, since a modal form is
            // not disposed on close.
            using (MyWorldMsgBlankForm form = new MyWorldMsgBlankForm(m_cMgr, m_userId, (int)mode, this, obj)) {
                if (dm != null) {
                    form.SetDataModData(dm, connNo);
                }
                form.ShowDialog();
            }
        }

        private void MyWorldMsgGridForm_FormClosing(object sender, FormClosingEventArgs e) {

            // Only the normal-state size is stored, so a maximized or minimized size is not
            // restored next time; Save runs either way.
            if (WindowState == FormWindowState.Normal) {
                Properties.Settings.Default.m_MyWorldMsgGridFormHeight = this.Size.Height;
                Properties.Settings.Default.m_MyWorldMsgGridFormWidth  = this.Size.Width;
            }
            Properties.Settings.Default.Save();
        }

        private System.ComponentModel.IContainer components;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tssLab1;
        private GroupBox gbFilter;
        private Label label1;
        private ComboBox cbActive;
        private GroupBox gbList;
        private DataGridView dgView;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem miNew;
        private ToolStripMenuItem miCreateLike;
        private ToolStripMenuItem miEdit;
        private ToolStripMenuItem miView;
        private ToolStripMenuItem miDelete;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem miRefresh;
        private DataGridViewTextBoxColumn colWrMsgId;
        private DataGridViewTextBoxColumn colIsActive;
        private DataGridViewTextBoxColumn colIsActiveText;
        private DataGridViewTextBoxColumn colCreated;
        private DataGridViewTextBoxColumn colCustomerId;
        private DataGridViewTextBoxColumn colCustomerName;
        private DataGridViewTextBoxColumn colCustomerEmail;
        private DataGridViewTextBoxColumn colCustomerPhoneNo;
        private DataGridViewTextBoxColumn colOfferId;
        private DataGridViewTextBoxColumn colOffer;
        private DataGridViewTextBoxColumn colLookForId;
        private DataGridViewTextBoxColumn colLookFor;
        private DataGridViewTextBoxColumn colText;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each column's DataPropertyName must match a column name in the list query's table, or
        /// that column stays empty; the hidden columns carry the ids and the active flag.
        /// </summary>
        private void InitializeComponent() {

            components = new System.ComponentModel.Container();
            statusStrip1 = new System.Windows.Forms.StatusStrip();
            tssLab1 = new System.Windows.Forms.ToolStripStatusLabel();
            gbFilter = new System.Windows.Forms.GroupBox();
            label1 = new System.Windows.Forms.Label();
            cbActive = new System.Windows.Forms.ComboBox();
            gbList = new System.Windows.Forms.GroupBox();
            dgView = new System.Windows.Forms.DataGridView();
            contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
            miNew = new System.Windows.Forms.ToolStripMenuItem();
            miCreateLike = new System.Windows.Forms.ToolStripMenuItem();
            miEdit = new System.Windows.Forms.ToolStripMenuItem();
            miView = new System.Windows.Forms.ToolStripMenuItem();
            miDelete = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            miRefresh = new System.Windows.Forms.ToolStripMenuItem();
            colWrMsgId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colIsActive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colIsActiveText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colCreated = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colCustomerId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colCustomerName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colCustomerEmail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colCustomerPhoneNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colOfferId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colOffer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colLookForId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colLookFor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            statusStrip1.SuspendLayout();
            gbFilter.SuspendLayout();
            gbList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgView)).BeginInit();
            contextMenuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tssLab1 });
            statusStrip1.Location = new System.Drawing.Point(0, 551);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new System.Drawing.Size(1092, 22);
            statusStrip1.TabIndex = 2;
            // 
            // tssLab1
            // 
            tssLab1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            tssLab1.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            tssLab1.Name = "tssLab1";
            tssLab1.Size = new System.Drawing.Size(17, 17);
            tssLab1.Text = "0";
            // 
            // gbFilter
            // 
            gbFilter.Controls.Add(label1);
            gbFilter.Controls.Add(cbActive);
            gbFilter.Dock = System.Windows.Forms.DockStyle.Top;
            gbFilter.Location = new System.Drawing.Point(0, 0);
            gbFilter.Name = "gbFilter";
            gbFilter.Size = new System.Drawing.Size(1092, 50);
            gbFilter.TabIndex = 0;
            gbFilter.TabStop = false;
            gbFilter.Text = "Filter";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(8, 22);
            label1.Name = "label1";
            label1.Text = "Status";
            // 
            // cbActive
            // 
            cbActive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbActive.Items.AddRange(new object[] { "Active", "Inactive", "All" });
            cbActive.Location = new System.Drawing.Point(95, 19);
            cbActive.Name = "cbActive";
            cbActive.Size = new System.Drawing.Size(160, 21);
            cbActive.TabIndex = 1;
            cbActive.SelectedIndex = 2;
            cbActive.SelectedIndexChanged += new System.EventHandler(cbActive_SelectedIndexChanged);
            // 
            // gbList
            // 
            gbList.Controls.Add(dgView);
            gbList.Dock = System.Windows.Forms.DockStyle.Fill;
            gbList.Location = new System.Drawing.Point(0, 50);
            gbList.Name = "gbList";
            gbList.Size = new System.Drawing.Size(1092, 501);
            gbList.TabIndex = 1;
            gbList.TabStop = false;
            gbList.Text = "World Messages (use right button)";
            // 
            // dgView
            // 
            dgView.AllowUserToAddRows = false;
            dgView.AllowUserToDeleteRows = false;
            dgView.AllowUserToOrderColumns = true;
            dgView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colWrMsgId, colIsActive, colIsActiveText, colCreated, colCustomerId, colCustomerName, colCustomerEmail, colCustomerPhoneNo, colOfferId, colOffer, colLookForId, colLookFor, colText });
            dgView.ContextMenuStrip = contextMenuStrip1;
            dgView.Dock = System.Windows.Forms.DockStyle.Fill;
            dgView.MultiSelect = false;
            dgView.Name = "dgView";
            dgView.ReadOnly = true;
            dgView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgView.TabIndex = 0;
            dgView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(dgView_CellMouseDown);
            dgView.DoubleClick += new System.EventHandler(dgView_DoubleClick);
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { miNew, miCreateLike, miEdit, miView, miDelete, toolStripMenuItem1, miRefresh });
            contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // miNew
            // 
            miNew.Name = "miNew";
            miNew.Text = "New";
            miNew.Click += new System.EventHandler(miNew_Click);
            // 
            // miCreateLike
            // 
            miCreateLike.Name = "miCreateLike";
            miCreateLike.Text = "Create like";
            miCreateLike.Click += new System.EventHandler(miCreateLike_Click);
            // 
            // miEdit
            // 
            miEdit.Name = "miEdit";
            miEdit.Text = "Edit";
            miEdit.Click += new System.EventHandler(miEdit_Click);
            // 
            // miView
            // 
            miView.Name = "miView";
            miView.Text = "View";
            miView.Click += new System.EventHandler(miView_Click);
            // 
            // miDelete
            // 
            miDelete.Name = "miDelete";
            miDelete.Text = "Delete";
            miDelete.Click += new System.EventHandler(miDelete_Click);
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // miRefresh
            // 
            miRefresh.Name = "miRefresh";
            miRefresh.Text = "Refresh";
            miRefresh.Click += new System.EventHandler(miRefresh_Click);
            // 
            // colWrMsgId
            // 
            colWrMsgId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colWrMsgId.DataPropertyName = "WR_MSG_ID";
            colWrMsgId.HeaderText = "ID";
            colWrMsgId.Name = "colWrMsgId";
            colWrMsgId.ReadOnly = true;
            // 
            // colIsActive
            // 
            colIsActive.DataPropertyName = "IS_ACTIVE";
            colIsActive.HeaderText = "IS_ACTIVE";
            colIsActive.Name = "colIsActive";
            colIsActive.ReadOnly = true;
            colIsActive.Visible = false;
            // 
            // colIsActiveText
            // 
            colIsActiveText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colIsActiveText.DataPropertyName = "IS_ACTIVE_TEXT";
            colIsActiveText.HeaderText = "Is active";
            colIsActiveText.Name = "colIsActiveText";
            colIsActiveText.ReadOnly = true;
            // 
            // colCreated
            // 
            colCreated.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colCreated.DataPropertyName = "CREATED";
            colCreated.HeaderText = "Created";
            colCreated.Name = "colCreated";
            colCreated.ReadOnly = true;
            // 
            // colCustomerId
            // 
            colCustomerId.DataPropertyName = "CUSTOMER_ID";
            colCustomerId.HeaderText = "CUSTOMER_ID";
            colCustomerId.Name = "colCustomerId";
            colCustomerId.ReadOnly = true;
            colCustomerId.Visible = false;
            // 
            // colCustomerName
            // 
            colCustomerName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colCustomerName.DataPropertyName = "CUSTOMER_NAME";
            colCustomerName.HeaderText = "Name";
            colCustomerName.Name = "colCustomerName";
            colCustomerName.ReadOnly = true;
            // 
            // colCustomerEmail
            // 
            colCustomerEmail.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colCustomerEmail.DataPropertyName = "CUSTOMER_EMAIL";
            colCustomerEmail.HeaderText = "Email";
            colCustomerEmail.Name = "colCustomerEmail";
            colCustomerEmail.ReadOnly = true;
            // 
            // colCustomerPhoneNo
            // 
            colCustomerPhoneNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colCustomerPhoneNo.DataPropertyName = "CUSTOMER_PHONE_NO";
            colCustomerPhoneNo.HeaderText = "Phone #";
            colCustomerPhoneNo.Name = "colCustomerPhoneNo";
            colCustomerPhoneNo.ReadOnly = true;
            // 
            // colOfferId
            // 
            colOfferId.DataPropertyName = "OFFER_ID";
            colOfferId.HeaderText = "OFFER_ID";
            colOfferId.Name = "colOfferId";
            colOfferId.ReadOnly = true;
            colOfferId.Visible = false;
            // 
            // colOffer
            // 
            colOffer.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colOffer.DataPropertyName = "OFFER";
            colOffer.HeaderText = "Offer";
            colOffer.Name = "colOffer";
            colOffer.ReadOnly = true;
            // 
            // colLookForId
            // 
            colLookForId.DataPropertyName = "LOOK_FOR_ID";
            colLookForId.HeaderText = "LOOK_FOR_ID";
            colLookForId.Name = "colLookForId";
            colLookForId.ReadOnly = true;
            colLookForId.Visible = false;
            // 
            // colLookFor
            // 
            colLookFor.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colLookFor.DataPropertyName = "LOOK_FOR";
            colLookFor.HeaderText = "Looking for";
            colLookFor.Name = "colLookFor";
            colLookFor.ReadOnly = true;
            // 
            // colText
            // 
            colText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            colText.DataPropertyName = "TEXT";
            colText.HeaderText = "Text";
            colText.Name = "colText";
            colText.ReadOnly = true;
            // 
            // MyWorldMsgGridForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1092, 573);
            Controls.Add(gbList);
            Controls.Add(gbFilter);
            Controls.Add(statusStrip1);
            Name = "MyWorldMsgGridForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "My World Messages";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(MyWorldMsgGridForm_FormClosing);
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            gbFilter.ResumeLayout(false);
            gbFilter.PerformLayout();
            gbList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgView)).EndInit();
            contextMenuStrip1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
