/*
 * Shows a user's saved search requests in a master grid, and two result lists (companies and
 * persons, world messages) in tabbed detail grids, all bound to binding sources of the long-lived
 * m_dm. The constructor loads the user record, fills m_dm through RefreshRows, binds the grids and
 * restores window size and splitter from application settings; closing the form saves them back.
 * Search, delete one, delete all and the callback toggle each use their own SearchDataMod inside a
 * transaction from BeginTrans. Each commits and then calls RefreshRows when the call reports
 * success, or rolls back otherwise. Double-clicking a result row opens a view-only dialog for that
 * record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lorvimex {
    public class SearchGridForm : Form {

        object m_parent;
        ConnectionMgr m_cMgr;
        /// <summary>
        /// Its m_userId keys every load and delete in this form, and its m_email is shown in the
        /// callback box.
        /// </summary>
        SysUser m_user = new SysUser();
        /// <summary>
        /// Data module behind all three grids; the action handlers write through separate
        /// SearchDataMod objects and only reload this one through RefreshRows.
        /// </summary>
        SearchDataMod m_dm;

        public SearchGridForm(object parent, ConnectionMgr cMgr, int userId) {

            InitializeComponent();

            m_parent = parent;
            m_cMgr   = cMgr;

            // Only the id is set before SelectUser, which receives this same m_user object.
            m_user.m_userId = userId;
            SysUserDataMod dmUser = new SysUserDataMod(m_cMgr);
            // Read without a lock and outside a transaction (trIndex -1), the pattern every read
            // in this form follows.
            dmUser.SelectUser(m_user, 
                                    /*bool lockRec=*/ false, 
                                    /*bool isTrans=*/   false, 
                                    /*int trIndex=*/    -1);

            m_dm = new SearchDataMod(m_cMgr);
            // RefreshRows already binds the two detail grids; the assignments below set the same
            // sources again and bind the master grid as well.
            RefreshRows();

            dgViewMaster.DataSource   = m_dm.m_masterBsData1;
            dgViewDetails.DataSource  = m_dm.m_detailsBsData1;
            dgViewDetails2.DataSource = m_dm.m_detailsBsData2;
            // RefreshRows has already filled the data and set up the relations by then, so the
            // detail grids show results for the first master row as soon as the form opens.
            m_dm.ProcessRelations1();

            // A -1 in either value keeps the size from InitializeComponent; only when both are set
            // is the saved outer Size applied, the same Size that FormClosing stores.
            int height = Properties.Settings.Default.m_SearchGridFormHeight;
            int width  = Properties.Settings.Default.m_SearchGridFormWidth;
            if (height != -1 && width != -1) {
                this.Size = new Size(width, height);
            }

            // The same rule applies to the splitter: -1 keeps the designer distance of 186.
            int sd = Properties.Settings.Default.m_SearchGridFormSplitDist;
            if (sd != -1) {
                splitContainer1.SplitterDistance = sd;
            }
        }

        /// <summary>
        /// Checking shows the callback group with the user's email in its read-only box; unchecking
        /// hides the group and clears the text.
        /// </summary>
        private void cbCallback_CheckedChanged(object sender, EventArgs e) {

            bool chk = ((CheckBox)sender).Checked;
            if (chk) {
                gbCallback.Visible = true;
                tbEmail.Text       = m_user.m_email;
            } else {
                gbCallback.Visible = false;
                tbEmail.Text       = "";
            }
        }

        /// <summary>
        /// An empty request text does nothing. The checkbox goes to ExecuteSearch as 1 or 0, and
        /// only a positive return commits and reloads; zero or a negative value rolls back and
        /// leaves the grids as they were. The finally block restores the cursor even when an
        /// exception escapes.
        /// </summary>
        private void bSearch_Click(object sender, EventArgs e) {

            if (tbRequest.Text.Length == 0) { return; }

            try {
                Cursor = Cursors.WaitCursor;

                bool isCallback = cbCallback.Checked;

                // The transaction runs on this separate module, so m_dm and the bound grids change
                // only in the reload after a commit.
                SearchDataMod dm = new SearchDataMod(m_cMgr);
                int trIndex      = dm.BeginTrans();
                int ret          = dm.ExecuteSearch(m_user.m_userId, tbRequest.Text, isCallback ? 1 : 0, true, trIndex);

                if (ret > 0) {
                    dm.Commit(trIndex);
                    RefreshRows();
                } else {
                    dm.Rollback(trIndex);
                }
            } finally {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Reloads the user's requests and both result lists into m_dm and shows, in the status
        /// label, the count returned by the first select. Only the first of the three selects
        /// passes true for clearDataSet; the other two pass false.
        /// </summary>
        private void RefreshRows() {

            try {
                Cursor = Cursors.WaitCursor;

                int rowsFound = m_dm.SelectSearchRequestList(m_user.m_userId, /*bool isTrans=*/ false, /*int trIndex=*/ -1, /*bool clearDataSet=*/ true);
                // Both result lists are loaded with the 'each' value of Enums.CompPersInqListView.
                m_dm.SelectCompPersListSrcRes(m_user.m_userId, (int)Enums.CompPersInqListView.each, /*bool isTrans=*/ false, /*int trIndex=*/ -1, /*bool clearDataSet=*/ false);
                m_dm.SelectWorldMsgListSrcRes(m_user.m_userId, (int)Enums.CompPersInqListView.each, /*bool isTrans=*/ false, /*int trIndex=*/ -1, /*bool clearDataSet=*/ false);

                tssLab1.Text = rowsFound.ToString();

                // Under Mono a detail grid does not follow a reload or a relation made after it was
                // bound, so the relations are made here and the detail grids bound anew.
                m_dm.ProcessRelations1();
                dgViewDetails.DataSource  = null;
                dgViewDetails.DataSource  = m_dm.m_detailsBsData1;
                dgViewDetails2.DataSource = null;
                dgViewDetails2.DataSource = m_dm.m_detailsBsData2;

            } finally {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the current company/person row read-only. The id comes from the hidden
        /// colCompPersId cell, and the dialog opens only when SelectCompPers returns true. Because
        /// finally runs after ShowDialog returns, the wait cursor stays on this form while the
        /// dialog is open.
        /// </summary>
        private void dgViewDetails_DoubleClick(object sender, EventArgs e) {

            try {
                Cursor = Cursors.WaitCursor;
                
                CompPersDataMod  dm   = new CompPersDataMod(m_cMgr);
                CompPers compPers     = new CompPers();

                DataGridViewRow row   = ((DataGridView)sender).CurrentRow;
                if (row != null) {
                    object val = row.Cells["colCompPersId"].Value;
                    compPers.m_compPersId = Convert.ToInt32(val);
                }

                bool ret = dm.SelectCompPers(compPers, 
                                             /*bool lockRec=*/   false, 
                                             /*bool isTrans=*/   false, 
                                             /*int trIndex=*/    -1);

                 if (ret) {
                    // The dialog gets 0 as userId, VIEW mode, this form as parent and the loaded
                    // record.
                    MyCompPersonBlankForm form = new MyCompPersonBlankForm(
                                                   m_cMgr,
                                                   /*int userId*/   0, 
                                                   (int)MyCompPersonBlankForm.Modes.VIEW,
                                                   /*object parent*/ this,
                                                   compPers);

                    form.ShowDialog();
                }
            } finally  {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Follows the same flow as the company/person handler for the world-message grid: the id
        /// comes from hidden colWrMsgId, then SelectWorldMsg runs, then a VIEW-mode
        /// MyWorldMsgBlankForm opens.
        /// </summary>
        private void dgViewDetails2_DoubleClick(object sender, EventArgs e) {

            try {
                Cursor = Cursors.WaitCursor;
                
                WorldMsgDataMod  dm   = new WorldMsgDataMod(m_cMgr);
                WorldMsg worldMsg     = new WorldMsg();

                DataGridViewRow row  = ((DataGridView)sender).CurrentRow;
                if (row != null) {
                    object val = row.Cells["colWrMsgId"].Value;
                    worldMsg.m_wrMsgId = Convert.ToInt32(val);
                }

                bool ret = dm.SelectWorldMsg(worldMsg, 
                                             /*bool lockRec=*/   false, 
                                             /*bool isTrans=*/   false, 
                                             /*int trIndex=*/    -1);

                 if (ret) {
                    MyWorldMsgBlankForm form = new MyWorldMsgBlankForm(
                                                   m_cMgr,
                                                   /*int userId*/   0,
                                                   (int)MyWorldMsgBlankForm.Modes.VIEW,
                                                   /*object parent*/ this,
                                                   worldMsg);

                    form.ShowDialog();
                }
            } finally {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Deletes the current master row's request after a Yes/No prompt that defaults to No
        /// (Button2). An id of 0, which is also what remains when there is no current row, skips
        /// the prompt entirely.
        /// </summary>
        private void miDeleteOneRequest_Click(object sender, EventArgs e) {

            int    id = 0;
            string txt = "";

            DataGridViewRow row = dgViewMaster.CurrentRow;
            if (row != null) {
                object val = row.Cells["colId"].Value;
                id = Convert.ToInt32(val);

                val = row.Cells["colRequest"].Value;
                txt = val.ToString();
            }
                
            if (id != 0) {
                DialogResult res =  MessageBox.Show("Delete object '" + txt + "'?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (res == DialogResult.Yes) {

                    SearchDataMod dm = new SearchDataMod(m_cMgr);
                    int trIndex      = dm.BeginTrans();

                    // Runs in the transaction opened just above; a false result rolls back and the
                    // grids keep their rows.
                    bool b = dm.DeleteSearchRequest(id,  /*bool isTrans=*/ true , trIndex);
                    if (b) {
                        dm.Commit(trIndex);
                        RefreshRows();
                    } else {
                        dm.Rollback(trIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes every request of m_user in one transaction after a prompt that defaults to No;
        /// nothing happens while the user id is 0.
        /// </summary>
        private void miDeleteAllRequests_Click(object sender, EventArgs e) {
                
            if (m_user.m_userId != 0) {
                DialogResult res = MessageBox.Show("Delete objects?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (res == DialogResult.Yes) {

                    SearchDataMod dm = new SearchDataMod(m_cMgr);
                    int trIndex      = dm.BeginTrans();

                    bool b           = dm.DeleteSearchRequests(m_user.m_userId, /*bool isTrans=*/ true, trIndex);
                    if (b) {
                        dm.Commit(trIndex);
                        RefreshRows();
                    } else {
                        dm.Rollback(trIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Flips the callback flag of the current request. The hidden IS_CLB cell counts as set
        /// only when it equals 1, and the opposite is written: a cell of 1 sends false, a cell of 0
        /// sends true.
        /// </summary>
        private void miCheckUncheckCallback_Click(object sender, EventArgs e) {

            DataGridViewRow row = dgViewMaster.CurrentRow;
            if (row != null) {

                object val    = row.Cells["colId"].Value;
                int    id     = Convert.ToInt32(val);

                val           = row.Cells["colIsClb"].Value;
                bool isCallb  = (Convert.ToInt16(val) == 1);

                SearchDataMod dm = new SearchDataMod(m_cMgr);
                int trIndex      = dm.BeginTrans();

                bool b           = dm.CheckUncheckCallback(id, !isCallb, /*bool isTrans=*/ true, trIndex);
                if (b) {
                    dm.Commit(trIndex);
                    RefreshRows();
                } else {
                    dm.Rollback(trIndex);
                }
            }
        }

        /// <summary>
        /// Replaces the clipboard contents with the current request's text; with no current row the
        /// clipboard is left alone.
        /// </summary>
        private void miCopyRequestToClipboard_Click(object sender, EventArgs e) {

            DataGridViewRow row  = dgViewMaster.CurrentRow;
            if (row != null) {
                object val       = row.Cells["colRequest"].Value;
                string txt       = val.ToString();

                Clipboard.Clear();
                Clipboard.SetText(txt);
            }
        }

        private void dgViewMaster_RowLeave(object sender, DataGridViewCellEventArgs e) {

            // Under Mono a detail grid keeps its current row when the request changes, past the end
            // of a shorter result list, so both result lists go back to their first row first.
            m_dm.m_detailsBsData1.Position = 0;
            m_dm.m_detailsBsData2.Position = 0;
        }

        /// <summary>
        /// Shows the row's full TEXT as the tooltip for any cell of a company/person row; a
        /// negative RowIndex, as for the column header, gets no tooltip.
        /// </summary>
        private void dgViewDetails_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e) {

            if (e.RowIndex < 0) { return; }
            DataGridViewRow row  = dgViewDetails.Rows[e.RowIndex];
            if (row != null) {
                object val       = row.Cells["colText"].Value;
                e.ToolTipText = ("Text: " + val.ToString());
            }
        }

        /// <summary>
        /// Does the same for the world-message grid, reading colText2.
        /// </summary>
        private void dgViewDetails2_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e) {

            if (e.RowIndex < 0) { return; }
            DataGridViewRow row  = dgViewDetails2.Rows[e.RowIndex];
            if (row != null) {
                object val       = row.Cells["colText2"].Value;
                e.ToolTipText = ("Text: " + val.ToString());
            }
        }

        /// <summary>
        /// Size is saved only in the Normal window state, so a maximized or minimized size is never
        /// stored. The splitter distance is saved in every state, and Save writes all of them.
        /// </summary>
        private void SearchGridForm_FormClosing(object sender, FormClosingEventArgs e) {

            if (WindowState == FormWindowState.Normal) {
                Properties.Settings.Default.m_SearchGridFormHeight   = this.Size.Height;
                Properties.Settings.Default.m_SearchGridFormWidth    = this.Size.Width;
            }
            Properties.Settings.Default.m_SearchGridFormSplitDist= splitContainer1.SplitterDistance;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Owns the context menu and the tooltip, which are created with it, so Dispose frees them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tssLab1;
        private GroupBox gbTop;
        private TextBox tbRequest;
        private Button bSearch;
        private CheckBox cbCallback;
        private GroupBox gbCallback;
        private TextBox tbEmail;
        private Label label1;
        private DataGridView dgViewMaster;
        private DataGridView dgViewDetails;
        private SplitContainer splitContainer1;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private DataGridView dgViewDetails2;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem miDeleteOneRequest;
        private ToolStripMenuItem miDeleteAllRequests;
        private ToolTip toolTip1;
        /// <summary>
        /// colId and colIsClb are hidden; the context-menu handlers read them by name for the
        /// request id and callback flag.
        /// </summary>
        private DataGridViewTextBoxColumn colId;
        private DataGridViewTextBoxColumn colCreatedM;
        private DataGridViewTextBoxColumn colIsClbText;
        private DataGridViewTextBoxColumn colRequest;
        private DataGridViewTextBoxColumn colIsClb;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem miCheckUncheckCallback;
        private ToolStripMenuItem miCopyRequestToClipboard;
        private DataGridViewTextBoxColumn colWrMsgId;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn colCustomerId;
        private DataGridViewTextBoxColumn colCustomerName;
        private DataGridViewTextBoxColumn colCustomerEmail;
        private DataGridViewTextBoxColumn colCustomerPhoneNo;
        private DataGridViewTextBoxColumn colOfferId;
        private DataGridViewTextBoxColumn colOffer;
        private DataGridViewTextBoxColumn colLookForId;
        private DataGridViewTextBoxColumn colLookFor;
        private DataGridViewTextBoxColumn colText2;
        private DataGridViewTextBoxColumn colRequestId2;
        /// <summary>
        /// The company/person double-click handler reads this hidden column by name to get the
        /// record id.
        /// </summary>
        private DataGridViewTextBoxColumn colCompPersId;
        private DataGridViewTextBoxColumn colType;
        private DataGridViewTextBoxColumn colTypeText;
        private DataGridViewTextBoxColumn colIsActive;
        private DataGridViewTextBoxColumn colIsActiveText;
        private DataGridViewTextBoxColumn colCreated;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colEmail;
        private DataGridViewTextBoxColumn colURL;
        private DataGridViewTextBoxColumn colPhoneNo;
        private DataGridViewTextBoxColumn colFaxNo;
        private DataGridViewTextBoxColumn colCountryId;
        private DataGridViewTextBoxColumn colFullNameEng;
        private DataGridViewTextBoxColumn colRegionId;
        private DataGridViewTextBoxColumn colRegionName;
        private DataGridViewTextBoxColumn colTownId;
        private DataGridViewTextBoxColumn colTownName;
        private DataGridViewTextBoxColumn colAddr;
        private DataGridViewTextBoxColumn colIndustryStdId;
        private DataGridViewTextBoxColumn colIndustryStdName;
        private DataGridViewTextBoxColumn colIndustryId;
        private DataGridViewTextBoxColumn colIndustryName;
        private DataGridViewTextBoxColumn colText;
        private DataGridViewTextBoxColumn colKeywords;
        private DataGridViewTextBoxColumn colRequestId;

        /// <summary>
        /// Disposes the designer container first, then lets the base form dispose itself and its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: request text, Search button and callback controls docked on top, a
        /// horizontal split with the master grid above and a two-tab result area below, and a
        /// status strip for the request count. Columns bind through DataPropertyName to fields of
        /// the bound sources, while the handlers find cells by column Name, so renaming either side
        /// breaks them.
        /// </summary>
        private void InitializeComponent() {

            components = new System.ComponentModel.Container();
            statusStrip1 = new System.Windows.Forms.StatusStrip();
            tssLab1 = new System.Windows.Forms.ToolStripStatusLabel();
            gbTop = new System.Windows.Forms.GroupBox();
            gbCallback = new System.Windows.Forms.GroupBox();
            tbEmail = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            cbCallback = new System.Windows.Forms.CheckBox();
            bSearch = new System.Windows.Forms.Button();
            tbRequest = new System.Windows.Forms.TextBox();
            dgViewMaster = new System.Windows.Forms.DataGridView();
            colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colCreatedM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colIsClbText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colRequest = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colIsClb = new System.Windows.Forms.DataGridViewTextBoxColumn();
            contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            miDeleteOneRequest = new System.Windows.Forms.ToolStripMenuItem();
            miDeleteAllRequests = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            miCheckUncheckCallback = new System.Windows.Forms.ToolStripMenuItem();
            miCopyRequestToClipboard = new System.Windows.Forms.ToolStripMenuItem();
            dgViewDetails = new System.Windows.Forms.DataGridView();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            groupBox1 = new System.Windows.Forms.GroupBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            tabControl1 = new System.Windows.Forms.TabControl();
            tabPage1 = new System.Windows.Forms.TabPage();
            tabPage2 = new System.Windows.Forms.TabPage();
            dgViewDetails2 = new System.Windows.Forms.DataGridView();
            colWrMsgId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colCustomerId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colCustomerName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colCustomerEmail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colCustomerPhoneNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colOfferId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colOffer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colLookForId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colLookFor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colText2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colRequestId2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            colCompPersId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colTypeText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colIsActive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colIsActiveText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colCreated = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colEmail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colURL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colPhoneNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colFaxNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colCountryId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colFullNameEng = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colRegionId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colRegionName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colTownId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colTownName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colAddr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colIndustryStdId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colIndustryStdName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colIndustryId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colIndustryName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colKeywords = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colRequestId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            statusStrip1.SuspendLayout();
            gbTop.SuspendLayout();
            gbCallback.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgViewMaster)).BeginInit();
            contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgViewDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgViewDetails2)).BeginInit();
            SuspendLayout();
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tssLab1 });
            statusStrip1.Location = new System.Drawing.Point(0, 551);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new System.Drawing.Size(1092, 22);
            statusStrip1.TabIndex = 1;
            statusStrip1.Text = "statusStrip1";
            // 
            // tssLab1
            // 
            tssLab1.BorderSides = (ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom);
            tssLab1.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            tssLab1.Name = "tssLab1";
            tssLab1.Size = new System.Drawing.Size(17, 17);
            tssLab1.Text = "0";
            // 
            // gbTop
            // 
            gbTop.Controls.Add(gbCallback);
            gbTop.Controls.Add(cbCallback);
            gbTop.Controls.Add(bSearch);
            gbTop.Controls.Add(tbRequest);
            gbTop.Dock = System.Windows.Forms.DockStyle.Top;
            gbTop.Location = new System.Drawing.Point(0, 0);
            gbTop.Name = "gbTop";
            gbTop.Size = new System.Drawing.Size(1092, 140);
            gbTop.TabIndex = 2;
            gbTop.TabStop = false;
            // 
            // gbCallback
            // 
            gbCallback.Controls.Add(tbEmail);
            gbCallback.Controls.Add(label1);
            gbCallback.Location = new System.Drawing.Point(444, 36);
            gbCallback.Name = "gbCallback";
            gbCallback.Size = new System.Drawing.Size(305, 65);
            gbCallback.TabIndex = 4;
            gbCallback.TabStop = false;
            gbCallback.Visible = false;
            // 
            // tbEmail
            // 
            tbEmail.Location = new System.Drawing.Point(10, 39);
            tbEmail.Name = "tbEmail";
            tbEmail.ReadOnly = true;
            tbEmail.Size = new System.Drawing.Size(200, 20);
            tbEmail.TabIndex = 1;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(7, 20);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(294, 13);
            label1.TabIndex = 0;
            label1.Text = "You will be notified in this window and on the registered email";
            // 
            // cbCallback
            // 
            cbCallback.AutoSize = true;
            cbCallback.Location = new System.Drawing.Point(444, 14);
            cbCallback.Name = "cbCallback";
            cbCallback.Size = new System.Drawing.Size(102, 17);
            cbCallback.TabIndex = 3;
            cbCallback.Text = "Callback search";
            cbCallback.UseVisualStyleBackColor = true;
            cbCallback.CheckedChanged += new System.EventHandler(cbCallback_CheckedChanged);
            // 
            // bSearch
            // 
            bSearch.Location = new System.Drawing.Point(363, 12);
            bSearch.Name = "bSearch";
            bSearch.Size = new System.Drawing.Size(75, 23);
            bSearch.TabIndex = 2;
            bSearch.Text = "Search";
            bSearch.UseVisualStyleBackColor = true;
            bSearch.Click += new System.EventHandler(bSearch_Click);
            // 
            // tbRequest
            // 
            tbRequest.Location = new System.Drawing.Point(7, 12);
            tbRequest.MaxLength = 2000;
            tbRequest.Multiline = true;
            tbRequest.Name = "tbRequest";
            tbRequest.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            tbRequest.Size = new System.Drawing.Size(350, 120);
            tbRequest.TabIndex = 1;
            toolTip1.SetToolTip(tbRequest, "Type or past text separated by spaces");
            // 
            // dgViewMaster
            // 
            dgViewMaster.AllowUserToAddRows = false;
            dgViewMaster.AllowUserToDeleteRows = false;
            dgViewMaster.AllowUserToOrderColumns = true;
            dgViewMaster.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgViewMaster.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colId, colCreatedM, colIsClbText, colRequest, colIsClb });
            dgViewMaster.ContextMenuStrip = contextMenuStrip1;
            dgViewMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            dgViewMaster.Location = new System.Drawing.Point(3, 16);
            dgViewMaster.MultiSelect = false;
            dgViewMaster.Name = "dgViewMaster";
            dgViewMaster.ReadOnly = true;
            dgViewMaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgViewMaster.Size = new System.Drawing.Size(1086, 167);
            dgViewMaster.TabIndex = 5;
            dgViewMaster.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(dgViewMaster_RowLeave);
            // 
            // colId
            // 
            colId.DataPropertyName = "ID";
            colId.HeaderText = "ID";
            colId.Name = "colId";
            colId.ReadOnly = true;
            colId.Visible = false;
            colId.Width = 5;
            // 
            // colCreatedM
            // 
            colCreatedM.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colCreatedM.DataPropertyName = "CREATED";
            colCreatedM.HeaderText = "Created";
            colCreatedM.Name = "colCreatedM";
            colCreatedM.ReadOnly = true;
            colCreatedM.Width = 69;
            // 
            // colIsClbText
            // 
            colIsClbText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colIsClbText.DataPropertyName = "IS_CLB_TEXT";
            colIsClbText.HeaderText = "Callback";
            colIsClbText.Name = "colIsClbText";
            colIsClbText.ReadOnly = true;
            colIsClbText.Width = 73;
            // 
            // colRequest
            // 
            colRequest.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            colRequest.DataPropertyName = "REQUEST";
            colRequest.HeaderText = "Request";
            colRequest.Name = "colRequest";
            colRequest.ReadOnly = true;
            // 
            // colIsClb
            // 
            colIsClb.DataPropertyName = "IS_CLB";
            colIsClb.HeaderText = "IS_CALLBACK";
            colIsClb.Name = "colIsClb";
            colIsClb.ReadOnly = true;
            colIsClb.Visible = false;
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { miDeleteOneRequest, miDeleteAllRequests, toolStripMenuItem1, miCheckUncheckCallback, miCopyRequestToClipboard });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new System.Drawing.Size(199, 98);
            // 
            // miDeleteOneRequest
            // 
            miDeleteOneRequest.Name = "miDeleteOneRequest";
            miDeleteOneRequest.Size = new System.Drawing.Size(198, 22);
            miDeleteOneRequest.Text = "Delete request";
            miDeleteOneRequest.Click += new System.EventHandler(miDeleteOneRequest_Click);
            // 
            // miDeleteAllRequests
            // 
            miDeleteAllRequests.Name = "miDeleteAllRequests";
            miDeleteAllRequests.Size = new System.Drawing.Size(198, 22);
            miDeleteAllRequests.Text = "Delete all requests";
            miDeleteAllRequests.Click += new System.EventHandler(miDeleteAllRequests_Click);
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new System.Drawing.Size(195, 6);
            // 
            // miCheckUncheckCallback
            // 
            miCheckUncheckCallback.Name = "miCheckUncheckCallback";
            miCheckUncheckCallback.Size = new System.Drawing.Size(198, 22);
            miCheckUncheckCallback.Text = "Check/uncheck callback";
            miCheckUncheckCallback.Click += new System.EventHandler(miCheckUncheckCallback_Click);
            // 
            // miCopyRequestToClipboard
            // 
            miCopyRequestToClipboard.Name = "miCopyRequestToClipboard";
            miCopyRequestToClipboard.Size = new System.Drawing.Size(198, 22);
            miCopyRequestToClipboard.Text = "Copy request to clipboard";
            miCopyRequestToClipboard.Click += new System.EventHandler(miCopyRequestToClipboard_Click);
            // 
            // dgViewDetails
            // 
            dgViewDetails.AllowUserToAddRows = false;
            dgViewDetails.AllowUserToDeleteRows = false;
            dgViewDetails.AllowUserToOrderColumns = true;
            dgViewDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgViewDetails.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colCompPersId, colType, colTypeText, colIsActive, colIsActiveText, colCreated, colName, colEmail, colURL, colPhoneNo, colFaxNo, colCountryId, colFullNameEng, colRegionId, colRegionName, colTownId, colTownName, colAddr, colIndustryStdId, colIndustryStdName, colIndustryId, colIndustryName, colText, colKeywords, colRequestId });
            dgViewDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            dgViewDetails.Location = new System.Drawing.Point(3, 3);
            dgViewDetails.MultiSelect = false;
            dgViewDetails.Name = "dgViewDetails";
            dgViewDetails.ReadOnly = true;
            dgViewDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgViewDetails.Size = new System.Drawing.Size(1072, 170);
            dgViewDetails.TabIndex = 6;
            dgViewDetails.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(dgViewDetails_CellToolTipTextNeeded);
            dgViewDetails.DoubleClick += new System.EventHandler(dgViewDetails_DoubleClick);
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(0, 140);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(groupBox1);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(groupBox2);
            splitContainer1.Size = new System.Drawing.Size(1092, 411);
            splitContainer1.SplitterDistance = 186;
            splitContainer1.TabIndex = 7;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(dgViewMaster);
            groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox1.ForeColor = System.Drawing.SystemColors.ControlText;
            groupBox1.Location = new System.Drawing.Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(1092, 186);
            groupBox1.TabIndex = 6;
            groupBox1.TabStop = false;
            groupBox1.Text = "My Requests (use right button)";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(tabControl1);
            groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox2.ForeColor = System.Drawing.SystemColors.ControlText;
            groupBox2.Location = new System.Drawing.Point(0, 0);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(1092, 221);
            groupBox2.TabIndex = 7;
            groupBox2.TabStop = false;
            groupBox2.Text = "Results (double-click)";
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl1.Location = new System.Drawing.Point(3, 16);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(1086, 202);
            tabControl1.TabIndex = 7;
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(dgViewDetails);
            tabPage1.Location = new System.Drawing.Point(4, 22);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new System.Windows.Forms.Padding(3);
            tabPage1.Size = new System.Drawing.Size(1078, 176);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "Companies & Persons";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(dgViewDetails2);
            tabPage2.Location = new System.Drawing.Point(4, 22);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new System.Windows.Forms.Padding(3);
            tabPage2.Size = new System.Drawing.Size(1078, 176);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "World Messages";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // dgViewDetails2
            // 
            dgViewDetails2.AllowUserToAddRows = false;
            dgViewDetails2.AllowUserToDeleteRows = false;
            dgViewDetails2.AllowUserToOrderColumns = true;
            dgViewDetails2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgViewDetails2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colWrMsgId, dataGridViewTextBoxColumn1, dataGridViewTextBoxColumn2, dataGridViewTextBoxColumn3, colCustomerId, colCustomerName, colCustomerEmail, colCustomerPhoneNo, colOfferId, colOffer, colLookForId, colLookFor, colText2, colRequestId2 });
            dgViewDetails2.Dock = System.Windows.Forms.DockStyle.Fill;
            dgViewDetails2.Location = new System.Drawing.Point(3, 3);
            dgViewDetails2.MultiSelect = false;
            dgViewDetails2.Name = "dgViewDetails2";
            dgViewDetails2.ReadOnly = true;
            dgViewDetails2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgViewDetails2.Size = new System.Drawing.Size(1072, 170);
            dgViewDetails2.TabIndex = 4;
            dgViewDetails2.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(dgViewDetails2_CellToolTipTextNeeded);
            dgViewDetails2.DoubleClick += new System.EventHandler(dgViewDetails2_DoubleClick);
            // 
            // colWrMsgId
            // 
            colWrMsgId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colWrMsgId.DataPropertyName = "WR_MSG_ID";
            colWrMsgId.HeaderText = "ID";
            colWrMsgId.Name = "colWrMsgId";
            colWrMsgId.ReadOnly = true;
            colWrMsgId.Width = 43;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.DataPropertyName = "IS_ACTIVE";
            dataGridViewTextBoxColumn1.HeaderText = "IS_ACTIVE";
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.ReadOnly = true;
            dataGridViewTextBoxColumn1.Visible = false;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewTextBoxColumn2.DataPropertyName = "IS_ACTIVE_TEXT";
            dataGridViewTextBoxColumn2.HeaderText = "Is active";
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            dataGridViewTextBoxColumn2.ReadOnly = true;
            dataGridViewTextBoxColumn2.Visible = false;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewTextBoxColumn3.DataPropertyName = "CREATED";
            dataGridViewTextBoxColumn3.HeaderText = "Created";
            dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            dataGridViewTextBoxColumn3.ReadOnly = true;
            dataGridViewTextBoxColumn3.Width = 69;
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
            colCustomerName.Width = 60;
            // 
            // colCustomerEmail
            // 
            colCustomerEmail.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colCustomerEmail.DataPropertyName = "CUSTOMER_EMAIL";
            colCustomerEmail.HeaderText = "Email";
            colCustomerEmail.Name = "colCustomerEmail";
            colCustomerEmail.ReadOnly = true;
            colCustomerEmail.Width = 57;
            // 
            // colCustomerPhoneNo
            // 
            colCustomerPhoneNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colCustomerPhoneNo.DataPropertyName = "CUSTOMER_PHONE_NO";
            colCustomerPhoneNo.HeaderText = "Phone #";
            colCustomerPhoneNo.Name = "colCustomerPhoneNo";
            colCustomerPhoneNo.ReadOnly = true;
            colCustomerPhoneNo.Width = 73;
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
            colOffer.Width = 55;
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
            colLookFor.Width = 85;
            // 
            // colText2
            // 
            colText2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            colText2.DataPropertyName = "TEXT";
            colText2.HeaderText = "Text";
            colText2.Name = "colText2";
            colText2.ReadOnly = true;
            // 
            // colRequestId2
            // 
            colRequestId2.DataPropertyName = "REQUEST_ID";
            colRequestId2.HeaderText = "REQUEST_ID";
            colRequestId2.Name = "colRequestId2";
            colRequestId2.ReadOnly = true;
            colRequestId2.Visible = false;
            // 
            // colCompPersId
            // 
            colCompPersId.DataPropertyName = "COMP_PERS_ID";
            colCompPersId.HeaderText = "CompPersId";
            colCompPersId.Name = "colCompPersId";
            colCompPersId.ReadOnly = true;
            colCompPersId.Visible = false;
            colCompPersId.Width = 5;
            // 
            // colType
            // 
            colType.DataPropertyName = "TYPE";
            colType.HeaderText = "Type";
            colType.Name = "colType";
            colType.ReadOnly = true;
            colType.Visible = false;
            // 
            // colTypeText
            // 
            colTypeText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colTypeText.DataPropertyName = "TYPE_TEXT";
            colTypeText.HeaderText = "Type";
            colTypeText.Name = "colTypeText";
            colTypeText.ReadOnly = true;
            colTypeText.Width = 56;
            // 
            // colIsActive
            // 
            colIsActive.DataPropertyName = "IS_ACTIVE";
            colIsActive.HeaderText = "IsActive";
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
            colIsActiveText.Visible = false;
            colIsActiveText.Width = 72;
            // 
            // colCreated
            // 
            colCreated.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colCreated.DataPropertyName = "CREATED";
            colCreated.HeaderText = "Created";
            colCreated.Name = "colCreated";
            colCreated.ReadOnly = true;
            colCreated.Width = 69;
            // 
            // colName
            // 
            colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colName.DataPropertyName = "NAME";
            colName.HeaderText = "Name";
            colName.Name = "colName";
            colName.ReadOnly = true;
            colName.Width = 60;
            // 
            // colEmail
            // 
            colEmail.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colEmail.DataPropertyName = "EMAIL";
            colEmail.HeaderText = "Email";
            colEmail.Name = "colEmail";
            colEmail.ReadOnly = true;
            colEmail.Width = 57;
            // 
            // colURL
            // 
            colURL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colURL.DataPropertyName = "URL";
            colURL.HeaderText = "URL";
            colURL.Name = "colURL";
            colURL.ReadOnly = true;
            colURL.Width = 54;
            // 
            // colPhoneNo
            // 
            colPhoneNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colPhoneNo.DataPropertyName = "PHONE_NO";
            colPhoneNo.HeaderText = "Phone #";
            colPhoneNo.Name = "colPhoneNo";
            colPhoneNo.ReadOnly = true;
            colPhoneNo.Width = 73;
            // 
            // colFaxNo
            // 
            colFaxNo.DataPropertyName = "FAX_NO";
            colFaxNo.HeaderText = "FaxNo";
            colFaxNo.Name = "colFaxNo";
            colFaxNo.ReadOnly = true;
            colFaxNo.Visible = false;
            // 
            // colCountryId
            // 
            colCountryId.DataPropertyName = "COUNTRY_ID";
            colCountryId.HeaderText = "CountryId";
            colCountryId.Name = "colCountryId";
            colCountryId.ReadOnly = true;
            colCountryId.Visible = false;
            // 
            // colFullNameEng
            // 
            colFullNameEng.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colFullNameEng.DataPropertyName = "COUNTRY_NAME";
            colFullNameEng.HeaderText = "Country";
            colFullNameEng.Name = "colFullNameEng";
            colFullNameEng.ReadOnly = true;
            colFullNameEng.Width = 68;
            // 
            // colRegionId
            // 
            colRegionId.DataPropertyName = "REGION_ID";
            colRegionId.HeaderText = "RegionId";
            colRegionId.Name = "colRegionId";
            colRegionId.ReadOnly = true;
            colRegionId.Visible = false;
            // 
            // colRegionName
            // 
            colRegionName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colRegionName.DataPropertyName = "REGION_NAME";
            colRegionName.HeaderText = "State/Province";
            colRegionName.Name = "colRegionName";
            colRegionName.ReadOnly = true;
            colRegionName.Width = 104;
            // 
            // colTownId
            // 
            colTownId.DataPropertyName = "TOWN_ID";
            colTownId.HeaderText = "TownId";
            colTownId.Name = "colTownId";
            colTownId.ReadOnly = true;
            colTownId.Visible = false;
            // 
            // colTownName
            // 
            colTownName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colTownName.DataPropertyName = "TOWN_NAME";
            colTownName.HeaderText = "City";
            colTownName.Name = "colTownName";
            colTownName.ReadOnly = true;
            colTownName.Width = 49;
            // 
            // colAddr
            // 
            colAddr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colAddr.DataPropertyName = "ADDR";
            colAddr.HeaderText = "Addr";
            colAddr.Name = "colAddr";
            colAddr.ReadOnly = true;
            colAddr.Width = 54;
            // 
            // colIndustryStdId
            // 
            colIndustryStdId.DataPropertyName = "INDUSTRY_STD_ID";
            colIndustryStdId.HeaderText = "IndustryStdId";
            colIndustryStdId.Name = "colIndustryStdId";
            colIndustryStdId.ReadOnly = true;
            colIndustryStdId.Visible = false;
            // 
            // colIndustryStdName
            // 
            colIndustryStdName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colIndustryStdName.DataPropertyName = "INDUSTRY_STD_NAME";
            colIndustryStdName.HeaderText = "Industry std";
            colIndustryStdName.Name = "colIndustryStdName";
            colIndustryStdName.ReadOnly = true;
            colIndustryStdName.Width = 86;
            // 
            // colIndustryId
            // 
            colIndustryId.DataPropertyName = "INDUSTRY_ID";
            colIndustryId.HeaderText = "IndustryId";
            colIndustryId.Name = "colIndustryId";
            colIndustryId.ReadOnly = true;
            colIndustryId.Visible = false;
            // 
            // colIndustryName
            // 
            colIndustryName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colIndustryName.DataPropertyName = "INDUSTRY_NAME";
            colIndustryName.HeaderText = "Industry";
            colIndustryName.Name = "colIndustryName";
            colIndustryName.ReadOnly = true;
            colIndustryName.Width = 69;
            // 
            // colText
            // 
            colText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            colText.DataPropertyName = "TEXT";
            colText.HeaderText = "Text";
            colText.Name = "colText";
            colText.ReadOnly = true;
            // 
            // colKeywords
            // 
            colKeywords.DataPropertyName = "KEYWORDS";
            colKeywords.HeaderText = "Keywords";
            colKeywords.Name = "colKeywords";
            colKeywords.ReadOnly = true;
            colKeywords.Visible = false;
            // 
            // colRequestId
            // 
            colRequestId.DataPropertyName = "REQUEST_ID";
            colRequestId.HeaderText = "REQUEST_ID";
            colRequestId.Name = "colRequestId";
            colRequestId.ReadOnly = true;
            colRequestId.Visible = false;
            // 
            // SearchGridForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1092, 573);
            Controls.Add(splitContainer1);
            Controls.Add(gbTop);
            Controls.Add(statusStrip1);
            Name = "SearchGridForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "My Search";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(SearchGridForm_FormClosing);
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            gbTop.ResumeLayout(false);
            gbTop.PerformLayout();
            gbCallback.ResumeLayout(false);
            gbCallback.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dgViewMaster)).EndInit();
            contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgViewDetails)).EndInit();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).EndInit();
            splitContainer1.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgViewDetails2)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
