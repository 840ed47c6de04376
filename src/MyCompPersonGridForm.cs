/*
 * Shows a grid of the signed-in user's companies and persons and keeps it in step with a set of
 * filter fields. Every filter change, whether from a combo box, a lookup dialog or a clear button,
 * first updates the id fields and their text boxes and then calls RefreshGrid. RefreshGrid runs
 * one of three queries on the shared data module m_dm. Context-menu items load the current row
 * through SelectCurrent and pass it to MyCompPersonBlankForm; only Edit opens a transaction first
 * and hands it over, while Delete runs its own transaction here. Window size is read from user
 * settings on construction and saved on close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace lorvimex {
    /// <summary>
    /// Lists the signed-in user's companies and persons, filtered by active flag, type, place and
    /// industry (0 = any), and opens MyCompPersonBlankForm to create, edit, view or delete them
    /// from the grid's context menu.
    /// </summary>
    public class MyCompPersonGridForm : Form {

        /// <summary>
        /// Indexed by cbActive.SelectedIndex, so the order must match its items "Active",
        /// "Inactive", "All"; the designer starts at index 2, giving the "each" value.
        /// </summary>
        static readonly int[] m_activeFilter = { (int)Enums.CompPersInqListView.active, (int)Enums.CompPersInqListView.inactive, (int)Enums.CompPersInqListView.each };
        /// <summary>
        /// Indexed by cbType.SelectedIndex: "Any" (0) gives -1, "Company" (1) gives 0 and "Person"
        /// (2) gives 1. RefreshGrid treats -1 as no type filter.
        /// </summary>
        static readonly int[] m_typeFilter   = { -1, 0, 1 };

        ConnectionMgr m_cMgr;
        int m_userId;
        /// <summary>
        /// Holds the dataset that the grid binds to. Create-like, edit, view and delete each build
        /// their own CompPersDataMod instead of reusing this one.
        /// </summary>
        CompPersDataMod m_dm;

        /// <summary>
        /// Filter ids where 0 means no filter. A region is only chosen once a country is set, and a
        /// town only once a region is set; ClearRegion and ClearTown keep that chain consistent.
        /// </summary>
        int m_countryId;
        int m_regionId;
        int m_townId;
        int m_industryStdId;
        int m_industryId;

        public MyCompPersonGridForm(object parent, ConnectionMgr cMgr, int userId) {

            // Must run before RefreshGrid, which reads the combo boxes' SelectedIndex values set
            // in the designer code.
            InitializeComponent();

            m_cMgr   = cMgr;
            m_userId = userId;
            m_dm     = new CompPersDataMod(m_cMgr);

            RefreshGrid();

            // A stored -1 in either setting means no size has been saved yet, so the designer's
            // ClientSize is kept.
            int height = Properties.Settings.Default.m_MyCompPersonGridFormHeight;
            int width  = Properties.Settings.Default.m_MyCompPersonGridFormWidth;
            if (height != -1 && width != -1) {
                this.Size = new Size(width, height);
            }
        }

        /// <summary>
        /// Without a type, place or industry filter the plain list is asked for; with an industry
        /// the list by place and industry; otherwise the list by place and type.
        /// </summary>
        public void RefreshGrid() {

            try {
                Cursor = Cursors.WaitCursor;

                // Example: the "All" entry (index 2) with "Person" (index 2) gives isActive = each
                // and type = 1. With no place or industry set, this falls to the second branch and
                // calls SelectCompPersListGeo with all place ids 0.
                int isActive = m_activeFilter[cbActive.SelectedIndex];
                int type     = m_typeFilter[cbType.SelectedIndex];
                int rowsFound;

                // An industry filter takes precedence. The place ids and type are still passed,
                // even when they are 0 or -1.
                if (m_industryStdId != 0 || m_industryId != 0) {
                    rowsFound = m_dm.SelectCompPersListGeoInd(m_userId, isActive, type, m_countryId, m_regionId, m_townId, m_industryStdId, m_industryId, false, -1);
                } else if (type != -1 || m_countryId != 0 || m_regionId != 0 || m_townId != 0) {
                    rowsFound = m_dm.SelectCompPersListGeo(m_userId, isActive, type, m_countryId, m_regionId, m_townId, false, -1);
                } else {
                    rowsFound = m_dm.SelectCompPersList(m_userId, isActive, false, -1);
                }

                // Binding happens only on the first refresh that produces a table. Later refreshes
                // leave DataSource untouched, so the grid keeps showing that first table object.
                if (dgView.DataSource == null && m_dm.m_dsData.Tables.Count > 0) {
                    dgView.DataSource = m_dm.m_dsData.Tables[0];
                }
                // The status strip label shows the row count returned by the query.
                tssLab1.Text = rowsFound.ToString();

            } finally {
                // Restored in finally so that a failing query does not leave the wait cursor on.
                Cursor = Cursors.Default;
            }
        }

        private void cbFilter_SelectedIndexChanged(object sender, EventArgs e) {
            RefreshGrid();
        }

        private void bCountry_Click(object sender, EventArgs e) {

            LOVCountriesForm form = new LOVCountriesForm(m_cMgr);
            if (form.ShowDialog() == DialogResult.OK) {
                m_countryId     = form.GetCountryId();
                tbCountry.Text  = form.GetCountryName();
                // A region from the previous country no longer applies, so the region and town are
                // dropped before the new query.
                ClearRegion();
                RefreshGrid();
            }
        }

        private void bCountryClear_Click(object sender, EventArgs e) {

            m_countryId    = 0;
            tbCountry.Text = "";
            ClearRegion();
            RefreshGrid();
        }

        private void bRegion_Click(object sender, EventArgs e) {

            // The region lookup is scoped to a country id, so without one there is nothing to
            // list.
            if (m_countryId == 0) {
                MessageBox.Show("Choose country");
                return;
            }
            LOVRegionsForm form = new LOVRegionsForm(m_cMgr, m_countryId, tbCountry.Text, m_userId);
            if (form.ShowDialog() == DialogResult.OK) {
                m_regionId    = form.GetRegionId();
                tbRegion.Text = form.GetRegionName();
                ClearTown();
                RefreshGrid();
            }
        }

        private void bRegionClear_Click(object sender, EventArgs e) {

            ClearRegion();
            RefreshGrid();
        }

        private void bTown_Click(object sender, EventArgs e) {

            // The town lookup is scoped to a region id. The country and region names are passed
            // only as text for display.
            if (m_regionId == 0) {
                MessageBox.Show("Choose state/province");
                return;
            }
            LOVTownsForm form = new LOVTownsForm(m_cMgr, tbCountry.Text, m_regionId, tbRegion.Text, m_userId);
            if (form.ShowDialog() == DialogResult.OK) {
                m_townId    = form.GetTownId();
                tbTown.Text = form.GetTownName();
                RefreshGrid();
            }
        }

        private void bTownClear_Click(object sender, EventArgs e) {

            ClearTown();
            RefreshGrid();
        }

        private void bIndustryStd_Click(object sender, EventArgs e) {

            LOVIndustriesStdForm form = new LOVIndustriesStdForm(m_cMgr);
            if (form.ShowDialog() == DialogResult.OK) {
                m_industryStdId     = form.GetIndustryId();
                tbIndustryStd.Text  = form.GetIndustryName();
                RefreshGrid();
            }
        }

        private void bIndustryStdClear_Click(object sender, EventArgs e) {

            m_industryStdId    = 0;
            tbIndustryStd.Text = "";
            RefreshGrid();
        }

        private void bIndustry_Click(object sender, EventArgs e) {

            LOVIndustriesForm form = new LOVIndustriesForm(m_cMgr, m_userId);
            if (form.ShowDialog() == DialogResult.OK) {
                m_industryId     = form.GetIndustryId();
                tbIndustry.Text  = form.GetIndustryName();
                RefreshGrid();
            }
        }

        private void bIndustryClear_Click(object sender, EventArgs e) {

            m_industryId    = 0;
            tbIndustry.Text = "";
            RefreshGrid();
        }

        /// <summary>
        /// A region belongs to one country and a town to one region, so a new or cleared country
        /// drops both and a new or cleared region drops the town.
        /// </summary>
        private void ClearRegion() {

            m_regionId    = 0;
            tbRegion.Text = "";
            ClearTown();
        }

        private void ClearTown() {

            m_townId    = 0;
            tbTown.Text = "";
        }

        private void miNew_Click(object sender, EventArgs e) {
            ShowBlankForm(MyCompPersonBlankForm.Modes.NEW, new CompPers(), null, -1);
        }

        private void miCreateLike_Click(object sender, EventArgs e) {

            // This is a plain read with no lock and no transaction (connNo -1), the same as in
            // View.
            CompPers obj = SelectCurrent(new CompPersDataMod(m_cMgr), false, -1);
            if (obj != null) {
                ShowBlankForm(MyCompPersonBlankForm.Modes.CREATE_LIKE, obj, null, -1);
            }
        }

        /// <summary>
        /// The record is locked in a transaction that the blank form commits on OK and rolls back
        /// on any other close.
        /// </summary>
        private void miEdit_Click(object sender, EventArgs e) {

            // Checked before BeginTrans so that an empty grid never opens a transaction that
            // nothing would close.
            if (dgView.CurrentRow == null) { return; }

            CompPersDataMod dm = new CompPersDataMod(m_cMgr);
            int connNo         = dm.BeginTrans();
            CompPers obj       = SelectCurrent(dm, true, connNo);
            if (obj != null) {
                ShowBlankForm(MyCompPersonBlankForm.Modes.EDIT, obj, dm, connNo);
            } else {
                // The record could not be selected, so the transaction opened above is ended here;
                // the blank form is never shown to close it.
                dm.Rollback(connNo);
            }
        }

        private void miView_Click(object sender, EventArgs e) {

            CompPers obj = SelectCurrent(new CompPersDataMod(m_cMgr), false, -1);
            if (obj != null) {
                ShowBlankForm(MyCompPersonBlankForm.Modes.VIEW, obj, null, -1);
            }
        }

        private void miDelete_Click(object sender, EventArgs e) {

            DataGridViewRow row = dgView.CurrentRow;
            if (row == null) { return; }

            // The cells are read by column Name ("colCompPersId", "colName"), not by position, so
            // user column reordering does not affect them.
            int    id   = Convert.ToInt32(row.Cells["colCompPersId"].Value);
            string name = row.Cells["colName"].Value.ToString();

            // Button2 makes "No" the default, so pressing Enter does not delete.
            DialogResult res = MessageBox.Show("Delete object '" + name + "'?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (res != DialogResult.Yes) { return; }

            try {
                Cursor = Cursors.WaitCursor;

                CompPersDataMod dm = new CompPersDataMod(m_cMgr);
                int connNo         = dm.BeginTrans();
                // The grid is refreshed only after a successful delete and commit; a false result
                // rolls back and leaves the grid unchanged.
                if (dm.DeleteCompPers(id, /*bool isTrans=*/ true, connNo)) {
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
            // Double-click follows the same path as the Edit menu, including locking the record in
            // a transaction.
            miEdit_Click(sender, e);
        }

        /// <summary>
        /// A right click makes the row under the mouse current, so the context menu acts on it.
        /// </summary>
        private void dgView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e) {

            if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && e.ColumnIndex >= 0) {
                // With FullRowSelect and MultiSelect off, setting CurrentCell also makes this the
                // single selected row, and that row is what CurrentRow returns to the menu
                // handlers.
                dgView.CurrentCell = dgView[e.ColumnIndex, e.RowIndex];
            }
        }

        /// <summary>
        /// Loads the full record of the current row; null when there is no row or the select
        /// fails (lockRec also runs it in the transaction connNo).
        /// </summary>
        private CompPers SelectCurrent(CompPersDataMod dm, bool lockRec, int connNo) {

            DataGridViewRow row = dgView.CurrentRow;
            if (row == null) { return null; }

            // Only the id is set here. The returned object is this same instance once
            // SelectCompPers reports success.
            CompPers obj     = new CompPers();
            obj.m_compPersId = Convert.ToInt32(row.Cells["colCompPersId"].Value);
            try {
                Cursor = Cursors.WaitCursor;
                // lockRec is passed both as the lock flag and as isTrans, so a locked select
                // always runs inside connNo, while an unlocked one passes -1.
                return dm.SelectCompPers(obj, lockRec, /*bool isTrans=*/ lockRec, connNo) ? obj : null;
            } finally {
                Cursor = Cursors.Default;
            }
        }

        private void ShowBlankForm(MyCompPersonBlankForm.Modes mode, CompPers obj, CompPersDataMod dm, int connNo) {

            // The using block disposes the dialog as soon as ShowDialog returns. The grid form is
            // passed to the blank form as well.
            using (MyCompPersonBlankForm form = new MyCompPersonBlankForm(m_cMgr, m_userId, (int)mode, this, obj)) {
                // Only Edit supplies dm, so only that mode receives the open transaction and its
                // connection number.
                if (dm != null) {
                    form.SetDataModData(dm, connNo);
                }
                form.ShowDialog();
            }
        }

        private void MyCompPersonGridForm_FormClosing(object sender, FormClosingEventArgs e) {

            // Size read while maximized or minimized is not the restorable size, so it is stored
            // only in Normal state. Otherwise the earlier saved values are kept, though Save still
            // runs.
            if (WindowState == FormWindowState.Normal) {
                Properties.Settings.Default.m_MyCompPersonGridFormHeight = this.Size.Height;
                Properties.Settings.Default.m_MyCompPersonGridFormWidth  = this.Size.Width;
            }
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Owns contextMenuStrip1, which is created with this container, and is disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tssLab1;
        private GroupBox gbFilter;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private ComboBox cbActive;
        private ComboBox cbType;
        private TextBox tbCountry;
        private Button bCountry;
        private Button bCountryClear;
        private TextBox tbRegion;
        private Button bRegion;
        private Button bRegionClear;
        private TextBox tbTown;
        private Button bTown;
        private Button bTownClear;
        private TextBox tbIndustryStd;
        private Button bIndustryStd;
        private Button bIndustryStdClear;
        private TextBox tbIndustry;
        private Button bIndustry;
        private Button bIndustryClear;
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
        /// <summary>
        /// colCompPersId and colName are looked up by their Name strings in SelectCurrent and
        /// miDelete_Click, so renaming them breaks those handlers. Each column's DataPropertyName
        /// must match a column of the table returned by the data module.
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

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each combo box gets its SelectedIndex before its SelectedIndexChanged handler is
        /// attached, so no refresh fires during construction. The constructor then runs the first
        /// refresh itself.
        /// </summary>
        private void InitializeComponent() {

            components = new System.ComponentModel.Container();
            statusStrip1 = new System.Windows.Forms.StatusStrip();
            tssLab1 = new System.Windows.Forms.ToolStripStatusLabel();
            gbFilter = new System.Windows.Forms.GroupBox();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            cbActive = new System.Windows.Forms.ComboBox();
            cbType = new System.Windows.Forms.ComboBox();
            tbCountry = new System.Windows.Forms.TextBox();
            bCountry = new System.Windows.Forms.Button();
            bCountryClear = new System.Windows.Forms.Button();
            tbRegion = new System.Windows.Forms.TextBox();
            bRegion = new System.Windows.Forms.Button();
            bRegionClear = new System.Windows.Forms.Button();
            tbTown = new System.Windows.Forms.TextBox();
            bTown = new System.Windows.Forms.Button();
            bTownClear = new System.Windows.Forms.Button();
            tbIndustryStd = new System.Windows.Forms.TextBox();
            bIndustryStd = new System.Windows.Forms.Button();
            bIndustryStdClear = new System.Windows.Forms.Button();
            tbIndustry = new System.Windows.Forms.TextBox();
            bIndustry = new System.Windows.Forms.Button();
            bIndustryClear = new System.Windows.Forms.Button();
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
            gbFilter.Controls.Add(label2);
            gbFilter.Controls.Add(cbType);
            gbFilter.Controls.Add(label3);
            gbFilter.Controls.Add(tbCountry);
            gbFilter.Controls.Add(bCountry);
            gbFilter.Controls.Add(bCountryClear);
            gbFilter.Controls.Add(label4);
            gbFilter.Controls.Add(tbRegion);
            gbFilter.Controls.Add(bRegion);
            gbFilter.Controls.Add(bRegionClear);
            gbFilter.Controls.Add(label5);
            gbFilter.Controls.Add(tbTown);
            gbFilter.Controls.Add(bTown);
            gbFilter.Controls.Add(bTownClear);
            gbFilter.Controls.Add(label6);
            gbFilter.Controls.Add(tbIndustryStd);
            gbFilter.Controls.Add(bIndustryStd);
            gbFilter.Controls.Add(bIndustryStdClear);
            gbFilter.Controls.Add(label7);
            gbFilter.Controls.Add(tbIndustry);
            gbFilter.Controls.Add(bIndustry);
            gbFilter.Controls.Add(bIndustryClear);
            gbFilter.Dock = System.Windows.Forms.DockStyle.Top;
            gbFilter.Location = new System.Drawing.Point(0, 0);
            gbFilter.Name = "gbFilter";
            gbFilter.Size = new System.Drawing.Size(1092, 104);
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
            cbActive.SelectedIndexChanged += new System.EventHandler(cbFilter_SelectedIndexChanged);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(320, 22);
            label2.Name = "label2";
            label2.Text = "Type";
            // 
            // cbType
            // 
            cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbType.Items.AddRange(new object[] { "Any", "Company", "Person" });
            cbType.Location = new System.Drawing.Point(412, 19);
            cbType.Name = "cbType";
            cbType.Size = new System.Drawing.Size(160, 21);
            cbType.TabIndex = 2;
            cbType.SelectedIndex = 0;
            cbType.SelectedIndexChanged += new System.EventHandler(cbFilter_SelectedIndexChanged);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(8, 49);
            label3.Name = "label3";
            label3.Text = "Country";
            // 
            // tbCountry
            // 
            tbCountry.Location = new System.Drawing.Point(95, 46);
            tbCountry.Name = "tbCountry";
            tbCountry.ReadOnly = true;
            tbCountry.Size = new System.Drawing.Size(160, 20);
            tbCountry.TabStop = false;
            // 
            // bCountry
            // 
            bCountry.Location = new System.Drawing.Point(257, 45);
            bCountry.Name = "bCountry";
            bCountry.Size = new System.Drawing.Size(24, 22);
            bCountry.TabIndex = 3;
            bCountry.Text = "...";
            bCountry.UseVisualStyleBackColor = true;
            bCountry.Click += new System.EventHandler(bCountry_Click);
            // 
            // bCountryClear
            // 
            bCountryClear.Location = new System.Drawing.Point(283, 45);
            bCountryClear.Name = "bCountryClear";
            bCountryClear.Size = new System.Drawing.Size(24, 22);
            bCountryClear.TabIndex = 4;
            bCountryClear.Text = "X";
            bCountryClear.UseVisualStyleBackColor = true;
            bCountryClear.Click += new System.EventHandler(bCountryClear_Click);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(320, 49);
            label4.Name = "label4";
            label4.Text = "State/Province";
            // 
            // tbRegion
            // 
            tbRegion.Location = new System.Drawing.Point(412, 46);
            tbRegion.Name = "tbRegion";
            tbRegion.ReadOnly = true;
            tbRegion.Size = new System.Drawing.Size(160, 20);
            tbRegion.TabStop = false;
            // 
            // bRegion
            // 
            bRegion.Location = new System.Drawing.Point(574, 45);
            bRegion.Name = "bRegion";
            bRegion.Size = new System.Drawing.Size(24, 22);
            bRegion.TabIndex = 5;
            bRegion.Text = "...";
            bRegion.UseVisualStyleBackColor = true;
            bRegion.Click += new System.EventHandler(bRegion_Click);
            // 
            // bRegionClear
            // 
            bRegionClear.Location = new System.Drawing.Point(600, 45);
            bRegionClear.Name = "bRegionClear";
            bRegionClear.Size = new System.Drawing.Size(24, 22);
            bRegionClear.TabIndex = 6;
            bRegionClear.Text = "X";
            bRegionClear.UseVisualStyleBackColor = true;
            bRegionClear.Click += new System.EventHandler(bRegionClear_Click);
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(637, 49);
            label5.Name = "label5";
            label5.Text = "City";
            // 
            // tbTown
            // 
            tbTown.Location = new System.Drawing.Point(680, 46);
            tbTown.Name = "tbTown";
            tbTown.ReadOnly = true;
            tbTown.Size = new System.Drawing.Size(160, 20);
            tbTown.TabStop = false;
            // 
            // bTown
            // 
            bTown.Location = new System.Drawing.Point(842, 45);
            bTown.Name = "bTown";
            bTown.Size = new System.Drawing.Size(24, 22);
            bTown.TabIndex = 7;
            bTown.Text = "...";
            bTown.UseVisualStyleBackColor = true;
            bTown.Click += new System.EventHandler(bTown_Click);
            // 
            // bTownClear
            // 
            bTownClear.Location = new System.Drawing.Point(868, 45);
            bTownClear.Name = "bTownClear";
            bTownClear.Size = new System.Drawing.Size(24, 22);
            bTownClear.TabIndex = 8;
            bTownClear.Text = "X";
            bTownClear.UseVisualStyleBackColor = true;
            bTownClear.Click += new System.EventHandler(bTownClear_Click);
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(8, 76);
            label6.Name = "label6";
            label6.Text = "Industry std";
            // 
            // tbIndustryStd
            // 
            tbIndustryStd.Location = new System.Drawing.Point(95, 73);
            tbIndustryStd.Name = "tbIndustryStd";
            tbIndustryStd.ReadOnly = true;
            tbIndustryStd.Size = new System.Drawing.Size(160, 20);
            tbIndustryStd.TabStop = false;
            // 
            // bIndustryStd
            // 
            bIndustryStd.Location = new System.Drawing.Point(257, 72);
            bIndustryStd.Name = "bIndustryStd";
            bIndustryStd.Size = new System.Drawing.Size(24, 22);
            bIndustryStd.TabIndex = 9;
            bIndustryStd.Text = "...";
            bIndustryStd.UseVisualStyleBackColor = true;
            bIndustryStd.Click += new System.EventHandler(bIndustryStd_Click);
            // 
            // bIndustryStdClear
            // 
            bIndustryStdClear.Location = new System.Drawing.Point(283, 72);
            bIndustryStdClear.Name = "bIndustryStdClear";
            bIndustryStdClear.Size = new System.Drawing.Size(24, 22);
            bIndustryStdClear.TabIndex = 10;
            bIndustryStdClear.Text = "X";
            bIndustryStdClear.UseVisualStyleBackColor = true;
            bIndustryStdClear.Click += new System.EventHandler(bIndustryStdClear_Click);
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(320, 76);
            label7.Name = "label7";
            label7.Text = "Industry";
            // 
            // tbIndustry
            // 
            tbIndustry.Location = new System.Drawing.Point(412, 73);
            tbIndustry.Name = "tbIndustry";
            tbIndustry.ReadOnly = true;
            tbIndustry.Size = new System.Drawing.Size(160, 20);
            tbIndustry.TabStop = false;
            // 
            // bIndustry
            // 
            bIndustry.Location = new System.Drawing.Point(574, 72);
            bIndustry.Name = "bIndustry";
            bIndustry.Size = new System.Drawing.Size(24, 22);
            bIndustry.TabIndex = 11;
            bIndustry.Text = "...";
            bIndustry.UseVisualStyleBackColor = true;
            bIndustry.Click += new System.EventHandler(bIndustry_Click);
            // 
            // bIndustryClear
            // 
            bIndustryClear.Location = new System.Drawing.Point(600, 72);
            bIndustryClear.Name = "bIndustryClear";
            bIndustryClear.Size = new System.Drawing.Size(24, 22);
            bIndustryClear.TabIndex = 12;
            bIndustryClear.Text = "X";
            bIndustryClear.UseVisualStyleBackColor = true;
            bIndustryClear.Click += new System.EventHandler(bIndustryClear_Click);
            // 
            // gbList
            // 
            gbList.Controls.Add(dgView);
            gbList.Dock = System.Windows.Forms.DockStyle.Fill;
            gbList.Location = new System.Drawing.Point(0, 104);
            gbList.Name = "gbList";
            gbList.Size = new System.Drawing.Size(1092, 447);
            gbList.TabIndex = 1;
            gbList.TabStop = false;
            gbList.Text = "Companies & Persons (use right button)";
            // 
            // dgView
            // 
            dgView.AllowUserToAddRows = false;
            dgView.AllowUserToDeleteRows = false;
            dgView.AllowUserToOrderColumns = true;
            dgView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colCompPersId, colType, colTypeText, colIsActive, colIsActiveText, colCreated, colName, colEmail, colURL, colPhoneNo, colFaxNo, colCountryId, colFullNameEng, colRegionId, colRegionName, colTownId, colTownName, colAddr, colIndustryStdId, colIndustryStdName, colIndustryId, colIndustryName, colText, colKeywords });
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
            // colCompPersId
            // 
            colCompPersId.DataPropertyName = "COMP_PERS_ID";
            colCompPersId.HeaderText = "CompPersId";
            colCompPersId.Name = "colCompPersId";
            colCompPersId.ReadOnly = true;
            colCompPersId.Visible = false;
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
            // 
            // colCreated
            // 
            colCreated.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colCreated.DataPropertyName = "CREATED";
            colCreated.HeaderText = "Created";
            colCreated.Name = "colCreated";
            colCreated.ReadOnly = true;
            // 
            // colName
            // 
            colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colName.DataPropertyName = "NAME";
            colName.HeaderText = "Name";
            colName.Name = "colName";
            colName.ReadOnly = true;
            // 
            // colEmail
            // 
            colEmail.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colEmail.DataPropertyName = "EMAIL";
            colEmail.HeaderText = "Email";
            colEmail.Name = "colEmail";
            colEmail.ReadOnly = true;
            // 
            // colURL
            // 
            colURL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colURL.DataPropertyName = "URL";
            colURL.HeaderText = "URL";
            colURL.Name = "colURL";
            colURL.ReadOnly = true;
            // 
            // colPhoneNo
            // 
            colPhoneNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colPhoneNo.DataPropertyName = "PHONE_NO";
            colPhoneNo.HeaderText = "Phone #";
            colPhoneNo.Name = "colPhoneNo";
            colPhoneNo.ReadOnly = true;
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
            // 
            // colAddr
            // 
            colAddr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colAddr.DataPropertyName = "ADDR";
            colAddr.HeaderText = "Addr";
            colAddr.Name = "colAddr";
            colAddr.ReadOnly = true;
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
            colIndustryName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            colIndustryName.DataPropertyName = "INDUSTRY_NAME";
            colIndustryName.HeaderText = "Industry";
            colIndustryName.Name = "colIndustryName";
            colIndustryName.ReadOnly = true;
            // 
            // colText
            // 
            colText.DataPropertyName = "TEXT";
            colText.HeaderText = "Text";
            colText.Name = "colText";
            colText.ReadOnly = true;
            colText.Visible = false;
            // 
            // colKeywords
            // 
            colKeywords.DataPropertyName = "KEYWORDS";
            colKeywords.HeaderText = "Keywords";
            colKeywords.Name = "colKeywords";
            colKeywords.ReadOnly = true;
            colKeywords.Visible = false;
            // 
            // MyCompPersonGridForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1092, 573);
            Controls.Add(gbList);
            Controls.Add(gbFilter);
            Controls.Add(statusStrip1);
            Name = "MyCompPersonGridForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "My Companies & Persons";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(MyCompPersonGridForm_FormClosing);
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
