/*
 * Filters world messages by a country, region and town picked through lookup dialogs, where a
 * level can be picked only after its parent. Show loads the offer or looking-for values of that
 * place into the left grid. The current value row then drives the message list on the right
 * through ShowMessages, which reuses the place saved at Show time. Favourites are read per user
 * into the second tab and changed in short transactions. Window size is restored from and saved to
 * application settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace lorvimex {
    /// <summary>
    /// Browses the active world messages of all users by place: Show lists the offer or
    /// looking-for values used there with their message counts, and picking a value lists its
    /// messages. The second tab keeps the user's favourite messages with a note. Messages open
    /// read-only on double-click.
    /// </summary>
    public class BrowseViewsForm : Form {

        /// <summary>
        /// Shared by every data module and lookup dialog the form creates.
        /// </summary>
        ConnectionMgr m_cMgr;
        /// <summary>
        /// Owner of the favourites; also handed to the region and town lookups and to the message
        /// view.
        /// </summary>
        int m_userId;
        /// <summary>
        /// Two separate instances, so the value grid and the message grid are bound to the data
        /// sets of different modules.
        /// </summary>
        WorldMsgDataMod m_dmValues;
        WorldMsgDataMod m_dmMsgs;
        /// <summary>
        /// Only reads the favourites list; adding and deleting use a fresh module per call.
        /// </summary>
        BrowseViewsDataMod m_dmFavorites;

        /// <summary>
        /// Ids currently chosen in the pickers, 0 when none; a region lookup needs a nonzero
        /// country and a town lookup a nonzero region.
        /// </summary>
        int m_countryId;
        int m_regionId;
        int m_townId;

        // The place of the listed values, kept so that picking a value later lists its messages
        // for the same place even after the pickers changed.
        int m_shownCountryId;
        int m_shownRegionId;
        int m_shownTownId;

        // Set while the value list is reloaded, when the grid raises SelectionChanged for rows that
        // are still being filled.
        bool m_loading;

        public BrowseViewsForm(object parent, ConnectionMgr cMgr, int userId) {

            InitializeComponent();

            m_cMgr        = cMgr;
            m_userId      = userId;
            m_dmValues    = new WorldMsgDataMod(m_cMgr);
            m_dmMsgs      = new WorldMsgDataMod(m_cMgr);
            m_dmFavorites = new BrowseViewsDataMod(m_cMgr);

            RefreshFavorites();

            // A stored -1 in either dimension keeps the designer size instead of a saved one.
            int height = Properties.Settings.Default.m_BrowseViewsFormHeight;
            int width  = Properties.Settings.Default.m_BrowseViewsFormWidth;
            if (height != -1 && width != -1) {
                this.Size = new Size(width, height);
            }
        }

        /// <summary>
        /// Cancelling the lookup leaves country, region and town as they were.
        /// </summary>
        private void bCountry_Click(object sender, EventArgs e) {

            LOVCountriesForm form = new LOVCountriesForm(m_cMgr);
            if (form.ShowDialog() == DialogResult.OK) {
                m_countryId    = form.GetCountryId();
                tbCountry.Text = form.GetCountryName();
                ClearRegion();
            }
        }

        private void bCountryClear_Click(object sender, EventArgs e) {

            m_countryId    = 0;
            tbCountry.Text = "";
            ClearRegion();
        }

        /// <summary>
        /// The region lookup is filtered by the chosen country, so it is refused while m_countryId
        /// is 0.
        /// </summary>
        private void bRegion_Click(object sender, EventArgs e) {

            if (m_countryId == 0) {
                MessageBox.Show("Choose country");
                return;
            }
            LOVRegionsForm form = new LOVRegionsForm(m_cMgr, m_countryId, tbCountry.Text, m_userId);
            if (form.ShowDialog() == DialogResult.OK) {
                m_regionId    = form.GetRegionId();
                tbRegion.Text = form.GetRegionName();
                ClearTown();
            }
        }

        private void bRegionClear_Click(object sender, EventArgs e) {
            ClearRegion();
        }

        /// <summary>
        /// Same guard one level down: a town lookup needs the region id.
        /// </summary>
        private void bTown_Click(object sender, EventArgs e) {

            if (m_regionId == 0) {
                MessageBox.Show("Choose state/province");
                return;
            }
            LOVTownsForm form = new LOVTownsForm(m_cMgr, tbCountry.Text, m_regionId, tbRegion.Text, m_userId);
            if (form.ShowDialog() == DialogResult.OK) {
                m_townId    = form.GetTownId();
                tbTown.Text = form.GetTownName();
            }
        }

        private void bTownClear_Click(object sender, EventArgs e) {
            ClearTown();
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

        /// <summary>
        /// Changing the pickers alone lists nothing; only this handler reloads the values and
        /// records the place used for them.
        /// </summary>
        private void bShow_Click(object sender, EventArgs e) {

            try {
                Cursor    = Cursors.WaitCursor;
                // Keeps SelectionChanged from querying messages for each interim row while the
                // list is replaced; the single ShowMessages after the finally does it once.
                m_loading = true;

                m_shownCountryId = m_countryId;
                m_shownRegionId  = m_regionId;
                m_shownTownId    = m_townId;

                // 0 asks for offers and 1 for looking-for values, and the value column header is
                // taken from the same radio button.
                int type = rbOffer.Checked ? 0 : 1;
                m_dmValues.SelectOfferLookForList(type, m_shownCountryId, m_shownRegionId, m_shownTownId, false, -1);

                // Bound only on the first load that yields a table; later Shows keep that binding,
                // and with no table the grid stays unbound.
                if (dgValues.DataSource == null && m_dmValues.m_dsData.Tables.Count > 0) {
                    dgValues.DataSource = m_dmValues.m_dsData.Tables[0];
                }
                colValue.HeaderText = rbOffer.Checked ? rbOffer.Text : rbLookFor.Text;

            } finally {
                m_loading = false;
                Cursor    = Cursors.Default;
            }
            // Outside the try, so it runs only when the load did not throw, and only after
            // m_loading is cleared.
            ShowMessages();
        }

        private void dgValues_SelectionChanged(object sender, EventArgs e) {

            if (!m_loading) {
                ShowMessages();
            }
        }

        /// <summary>
        /// Reloads the messages of the already current value, which SelectionChanged would not do
        /// because the selection stays the same.
        /// </summary>
        private void dgValues_DoubleClick(object sender, EventArgs e) {
            ShowMessages();
        }

        /// <summary>
        /// Lists the active messages of the current value in the place of the last Show; no
        /// current value empties the list.
        /// </summary>
        private void ShowMessages() {

            // With no current row, for example an empty value list, the message data is cleared so
            // messages of an earlier value do not stay visible.
            DataGridViewRow row = dgValues.CurrentRow;
            if (row == null) {
                m_dmMsgs.m_dsData.Clear();
                return;
            }

            int id = Convert.ToInt32(row.Cells["colValueId"].Value);
            try {
                Cursor = Cursors.WaitCursor;

                // Asks only for the active status of Enums.CompPersInqListView; the grid is bound
                // by the same first-table rule as the value grid.
                m_dmMsgs.SelectWorldMsgListGeo(id, (int)Enums.CompPersInqListView.active, m_shownCountryId, m_shownRegionId, m_shownTownId, false, -1);

                if (dgMsgs.DataSource == null && m_dmMsgs.m_dsData.Tables.Count > 0) {
                    dgMsgs.DataSource = m_dmMsgs.m_dsData.Tables[0];
                }
            } finally {
                Cursor = Cursors.Default;
            }
        }

        private void RefreshFavorites() {

            try {
                Cursor = Cursors.WaitCursor;

                m_dmFavorites.SelectFavoritesList(m_userId);

                if (dgFavorites.DataSource == null && m_dmFavorites.m_dsData.Tables.Count > 0) {
                    dgFavorites.DataSource = m_dmFavorites.m_dsData.Tables[0];
                }
            } finally {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Saves the current message with the note as the user's favourite; with no current message
        /// row nothing happens.
        /// </summary>
        private void bAddFavorite_Click(object sender, EventArgs e) {

            DataGridViewRow row = dgMsgs.CurrentRow;
            if (row == null) { return; }

            int customerId = Convert.ToInt32(row.Cells["colCustomerId"].Value);
            int wrMsgId    = Convert.ToInt32(row.Cells["colWrMsgId"].Value);

            try {
                Cursor = Cursors.WaitCursor;

                // A fresh module owns the transaction; the number from BeginTrans must reach
                // CreateNewFavorite and then Commit or Rollback.
                BrowseViewsDataMod dm = new BrowseViewsDataMod(m_cMgr);
                int connNo            = dm.BeginTrans();
                if (dm.CreateNewFavorite(m_userId, customerId, wrMsgId, tbNote.Text, /*bool isTrans=*/ true, connNo)) {
                    dm.Commit(connNo);
                    tbNote.Clear();
                    RefreshFavorites();
                } else {
                    dm.Rollback(connNo);
                }
            } finally {
                Cursor = Cursors.Default;
            }
        }

        private void bDeleteFavorite_Click(object sender, EventArgs e) {

            DataGridViewRow row = dgFavorites.CurrentRow;
            if (row == null) { return; }

            int    id   = Convert.ToInt32(row.Cells["colFavId"].Value);
            // The name only labels the question; the delete goes by the hidden ID column.
            string name = row.Cells["colFavCustomerName"].Value.ToString();

            // No is the default button, so pressing Enter keeps the favourite.
            DialogResult res = MessageBox.Show("Delete object '" + name + "'?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (res != DialogResult.Yes) { return; }

            try {
                Cursor = Cursors.WaitCursor;

                BrowseViewsDataMod dm = new BrowseViewsDataMod(m_cMgr);
                int connNo            = dm.BeginTrans();
                // The list is reloaded only after a committed delete; a failed one is rolled back
                // and the list left as it is.
                if (dm.DeleteFavorite(id, /*bool isTrans=*/ true, connNo)) {
                    dm.Commit(connNo);
                    RefreshFavorites();
                } else {
                    dm.Rollback(connNo);
                }
            } finally {
                Cursor = Cursors.Default;
            }
        }

        private void dgMsgs_DoubleClick(object sender, EventArgs e) {
            ViewMessage(dgMsgs.CurrentRow, "colWrMsgId");
        }

        private void dgFavorites_DoubleClick(object sender, EventArgs e) {
            ViewMessage(dgFavorites.CurrentRow, "colFavWrMsgId");
        }

        /// <summary>
        /// Reads the message by the id in the given column, with no record lock and no transaction,
        /// then opens it in VIEW mode; a missing row or a failed read opens nothing.
        /// </summary>
        private void ViewMessage(DataGridViewRow row, string idColumn) {

            if (row == null) { return; }

            WorldMsg obj  = new WorldMsg();
            obj.m_wrMsgId = Convert.ToInt32(row.Cells[idColumn].Value);

            bool ret;
            try {
                Cursor = Cursors.WaitCursor;
                // If the read throws, the finally only restores the cursor and the exception skips
                // the dialog.
                ret = new WorldMsgDataMod(m_cMgr).SelectWorldMsg(obj, /*bool lockRec=*/ false, /*bool isTrans=*/ false, -1);
            } finally {
                Cursor = Cursors.Default;
            }

            if (ret) {
                using (MyWorldMsgBlankForm form = new MyWorldMsgBlankForm(m_cMgr, m_userId, (int)MyWorldMsgBlankForm.Modes.VIEW, this, obj)) {
                    form.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Size is stored only in the normal window state, so closing maximized or minimized keeps
        /// the last normal size; settings are saved in every case.
        /// </summary>
        private void BrowseViewsForm_FormClosing(object sender, FormClosingEventArgs e) {

            if (WindowState == FormWindowState.Normal) {
                Properties.Settings.Default.m_BrowseViewsFormHeight = this.Size.Height;
                Properties.Settings.Default.m_BrowseViewsFormWidth  = this.Size.Width;
            }
            Properties.Settings.Default.Save();
        }

        private System.ComponentModel.IContainer components;
        private GroupBox gbFilter;
        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox tbCountry;
        private Button bCountry;
        private Button bCountryClear;
        private TextBox tbRegion;
        private Button bRegion;
        private Button bRegionClear;
        private TextBox tbTown;
        private Button bTown;
        private Button bTownClear;
        private RadioButton rbOffer;
        private RadioButton rbLookFor;
        private Button bShow;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private SplitContainer splitContainer1;
        private DataGridView dgValues;
        private DataGridView dgMsgs;
        private Panel pnlAddFavorite;
        private Label label4;
        private TextBox tbNote;
        private Button bAddFavorite;
        private DataGridView dgFavorites;
        private Panel pnlFavorites;
        private Button bDeleteFavorite;
        /// <summary>
        /// Each column's Name is the key the handlers pass to row.Cells and its DataPropertyName
        /// ties it to a column of the loaded table, so renaming either must be matched.
        /// </summary>
        private DataGridViewTextBoxColumn colValueId;
        private DataGridViewTextBoxColumn colValue;
        private DataGridViewTextBoxColumn colQnt;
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
        private DataGridViewTextBoxColumn colFavId;
        private DataGridViewTextBoxColumn colFavCreated;
        private DataGridViewTextBoxColumn colFavCompPersId;
        private DataGridViewTextBoxColumn colFavCustomerName;
        private DataGridViewTextBoxColumn colFavWrMsgId;
        private DataGridViewTextBoxColumn colFavOffer;
        private DataGridViewTextBoxColumn colFavLookFor;
        private DataGridViewTextBoxColumn colFavText;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the area filter docked at the top and a tab control filling the rest, with value
        /// and message grids side by side and the favourites grid.
        /// </summary>
        private void InitializeComponent() {

            components = new System.ComponentModel.Container();
            gbFilter = new System.Windows.Forms.GroupBox();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            tbCountry = new System.Windows.Forms.TextBox();
            bCountry = new System.Windows.Forms.Button();
            bCountryClear = new System.Windows.Forms.Button();
            tbRegion = new System.Windows.Forms.TextBox();
            bRegion = new System.Windows.Forms.Button();
            bRegionClear = new System.Windows.Forms.Button();
            tbTown = new System.Windows.Forms.TextBox();
            bTown = new System.Windows.Forms.Button();
            bTownClear = new System.Windows.Forms.Button();
            rbOffer = new System.Windows.Forms.RadioButton();
            rbLookFor = new System.Windows.Forms.RadioButton();
            bShow = new System.Windows.Forms.Button();
            tabControl1 = new System.Windows.Forms.TabControl();
            tabPage1 = new System.Windows.Forms.TabPage();
            tabPage2 = new System.Windows.Forms.TabPage();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            dgValues = new System.Windows.Forms.DataGridView();
            dgMsgs = new System.Windows.Forms.DataGridView();
            pnlAddFavorite = new System.Windows.Forms.Panel();
            label4 = new System.Windows.Forms.Label();
            tbNote = new System.Windows.Forms.TextBox();
            bAddFavorite = new System.Windows.Forms.Button();
            dgFavorites = new System.Windows.Forms.DataGridView();
            pnlFavorites = new System.Windows.Forms.Panel();
            bDeleteFavorite = new System.Windows.Forms.Button();
            colValueId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colQnt = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            colFavId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colFavCreated = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colFavCompPersId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colFavCustomerName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colFavWrMsgId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colFavOffer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colFavLookFor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colFavText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            gbFilter.SuspendLayout();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dgMsgs)).BeginInit();
            pnlAddFavorite.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgFavorites)).BeginInit();
            pnlFavorites.SuspendLayout();
            SuspendLayout();
            // 
            // gbFilter
            // 
            gbFilter.Controls.Add(label1);
            gbFilter.Controls.Add(tbCountry);
            gbFilter.Controls.Add(bCountry);
            gbFilter.Controls.Add(bCountryClear);
            gbFilter.Controls.Add(label2);
            gbFilter.Controls.Add(tbRegion);
            gbFilter.Controls.Add(bRegion);
            gbFilter.Controls.Add(bRegionClear);
            gbFilter.Controls.Add(label3);
            gbFilter.Controls.Add(tbTown);
            gbFilter.Controls.Add(bTown);
            gbFilter.Controls.Add(bTownClear);
            gbFilter.Controls.Add(rbOffer);
            gbFilter.Controls.Add(rbLookFor);
            gbFilter.Controls.Add(bShow);
            gbFilter.Dock = System.Windows.Forms.DockStyle.Top;
            gbFilter.Location = new System.Drawing.Point(0, 0);
            gbFilter.Name = "gbFilter";
            gbFilter.Size = new System.Drawing.Size(1092, 78);
            gbFilter.TabIndex = 0;
            gbFilter.TabStop = false;
            gbFilter.Text = "Area";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(8, 22);
            label1.Name = "label1";
            label1.Text = "Country";
            // 
            // tbCountry
            // 
            tbCountry.Location = new System.Drawing.Point(95, 19);
            tbCountry.Name = "tbCountry";
            tbCountry.ReadOnly = true;
            tbCountry.Size = new System.Drawing.Size(160, 20);
            tbCountry.TabStop = false;
            // 
            // bCountry
            // 
            bCountry.Location = new System.Drawing.Point(257, 18);
            bCountry.Name = "bCountry";
            bCountry.Size = new System.Drawing.Size(24, 22);
            bCountry.TabIndex = 1;
            bCountry.Text = "...";
            bCountry.UseVisualStyleBackColor = true;
            bCountry.Click += new System.EventHandler(bCountry_Click);
            // 
            // bCountryClear
            // 
            bCountryClear.Location = new System.Drawing.Point(283, 18);
            bCountryClear.Name = "bCountryClear";
            bCountryClear.Size = new System.Drawing.Size(24, 22);
            bCountryClear.TabIndex = 2;
            bCountryClear.Text = "X";
            bCountryClear.UseVisualStyleBackColor = true;
            bCountryClear.Click += new System.EventHandler(bCountryClear_Click);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(320, 22);
            label2.Name = "label2";
            label2.Text = "State/Province";
            // 
            // tbRegion
            // 
            tbRegion.Location = new System.Drawing.Point(412, 19);
            tbRegion.Name = "tbRegion";
            tbRegion.ReadOnly = true;
            tbRegion.Size = new System.Drawing.Size(160, 20);
            tbRegion.TabStop = false;
            // 
            // bRegion
            // 
            bRegion.Location = new System.Drawing.Point(574, 18);
            bRegion.Name = "bRegion";
            bRegion.Size = new System.Drawing.Size(24, 22);
            bRegion.TabIndex = 3;
            bRegion.Text = "...";
            bRegion.UseVisualStyleBackColor = true;
            bRegion.Click += new System.EventHandler(bRegion_Click);
            // 
            // bRegionClear
            // 
            bRegionClear.Location = new System.Drawing.Point(600, 18);
            bRegionClear.Name = "bRegionClear";
            bRegionClear.Size = new System.Drawing.Size(24, 22);
            bRegionClear.TabIndex = 4;
            bRegionClear.Text = "X";
            bRegionClear.UseVisualStyleBackColor = true;
            bRegionClear.Click += new System.EventHandler(bRegionClear_Click);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(637, 22);
            label3.Name = "label3";
            label3.Text = "City";
            // 
            // tbTown
            // 
            tbTown.Location = new System.Drawing.Point(680, 19);
            tbTown.Name = "tbTown";
            tbTown.ReadOnly = true;
            tbTown.Size = new System.Drawing.Size(160, 20);
            tbTown.TabStop = false;
            // 
            // bTown
            // 
            bTown.Location = new System.Drawing.Point(842, 18);
            bTown.Name = "bTown";
            bTown.Size = new System.Drawing.Size(24, 22);
            bTown.TabIndex = 5;
            bTown.Text = "...";
            bTown.UseVisualStyleBackColor = true;
            bTown.Click += new System.EventHandler(bTown_Click);
            // 
            // bTownClear
            // 
            bTownClear.Location = new System.Drawing.Point(868, 18);
            bTownClear.Name = "bTownClear";
            bTownClear.Size = new System.Drawing.Size(24, 22);
            bTownClear.TabIndex = 6;
            bTownClear.Text = "X";
            bTownClear.UseVisualStyleBackColor = true;
            bTownClear.Click += new System.EventHandler(bTownClear_Click);
            // 
            // rbOffer
            // 
            rbOffer.AutoSize = true;
            rbOffer.Checked = true;
            rbOffer.Location = new System.Drawing.Point(95, 48);
            rbOffer.Name = "rbOffer";
            rbOffer.Size = new System.Drawing.Size(48, 17);
            rbOffer.TabIndex = 7;
            rbOffer.TabStop = true;
            rbOffer.Text = "Offer";
            rbOffer.UseVisualStyleBackColor = true;
            // 
            // rbLookFor
            // 
            rbLookFor.AutoSize = true;
            rbLookFor.Location = new System.Drawing.Point(180, 48);
            rbLookFor.Name = "rbLookFor";
            rbLookFor.Size = new System.Drawing.Size(79, 17);
            rbLookFor.TabIndex = 8;
            rbLookFor.Text = "Looking for";
            rbLookFor.UseVisualStyleBackColor = true;
            // 
            // bShow
            // 
            bShow.Location = new System.Drawing.Point(412, 45);
            bShow.Name = "bShow";
            bShow.Size = new System.Drawing.Size(75, 23);
            bShow.TabIndex = 9;
            bShow.Text = "Show";
            bShow.UseVisualStyleBackColor = true;
            bShow.Click += new System.EventHandler(bShow_Click);
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl1.Location = new System.Drawing.Point(0, 78);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(1092, 495);
            tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(splitContainer1);
            tabPage1.Location = new System.Drawing.Point(4, 22);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new System.Windows.Forms.Padding(3);
            tabPage1.Size = new System.Drawing.Size(1084, 469);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "Browse (double-click a message)";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(dgFavorites);
            tabPage2.Controls.Add(pnlFavorites);
            tabPage2.Location = new System.Drawing.Point(4, 22);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new System.Windows.Forms.Padding(3);
            tabPage2.Size = new System.Drawing.Size(1084, 469);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "Favourites";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(3, 3);
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(dgValues);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(dgMsgs);
            splitContainer1.Panel2.Controls.Add(pnlAddFavorite);
            splitContainer1.Size = new System.Drawing.Size(1078, 463);
            splitContainer1.SplitterDistance = 260;
            splitContainer1.TabIndex = 0;
            // 
            // dgValues
            // 
            dgValues.AllowUserToAddRows = false;
            dgValues.AllowUserToDeleteRows = false;
            dgValues.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgValues.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colValueId, colValue, colQnt });
            dgValues.Dock = System.Windows.Forms.DockStyle.Fill;
            dgValues.MultiSelect = false;
            dgValues.Name = "dgValues";
            dgValues.ReadOnly = true;
            dgValues.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgValues.TabIndex = 0;
            dgValues.SelectionChanged += new System.EventHandler(dgValues_SelectionChanged);
            dgValues.DoubleClick += new System.EventHandler(dgValues_DoubleClick);
            // 
            // colValueId
            // 
            colValueId.DataPropertyName = "ID";
            colValueId.HeaderText = "ID";
            colValueId.Name = "colValueId";
            colValueId.ReadOnly = true;
            colValueId.Visible = false;
            // 
            // colValue
            // 
            colValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            colValue.DataPropertyName = "VALUE";
            colValue.HeaderText = "Offer";
            colValue.Name = "colValue";
            colValue.ReadOnly = true;
            // 
            // colQnt
            // 
            colQnt.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colQnt.DataPropertyName = "QNT";
            colQnt.HeaderText = "Qnt";
            colQnt.Name = "colQnt";
            colQnt.ReadOnly = true;
            // 
            // dgMsgs
            // 
            dgMsgs.AllowUserToAddRows = false;
            dgMsgs.AllowUserToDeleteRows = false;
            dgMsgs.AllowUserToOrderColumns = true;
            dgMsgs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgMsgs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colWrMsgId, colIsActive, colIsActiveText, colCreated, colCustomerId, colCustomerName, colCustomerEmail, colCustomerPhoneNo, colOfferId, colOffer, colLookForId, colLookFor, colText });
            dgMsgs.Dock = System.Windows.Forms.DockStyle.Fill;
            dgMsgs.MultiSelect = false;
            dgMsgs.Name = "dgMsgs";
            dgMsgs.ReadOnly = true;
            dgMsgs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgMsgs.TabIndex = 0;
            dgMsgs.DoubleClick += new System.EventHandler(dgMsgs_DoubleClick);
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
            colIsActiveText.DataPropertyName = "IS_ACTIVE_TEXT";
            colIsActiveText.HeaderText = "Is active";
            colIsActiveText.Name = "colIsActiveText";
            colIsActiveText.ReadOnly = true;
            colIsActiveText.Visible = false;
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
            // pnlAddFavorite
            // 
            pnlAddFavorite.Controls.Add(label4);
            pnlAddFavorite.Controls.Add(tbNote);
            pnlAddFavorite.Controls.Add(bAddFavorite);
            pnlAddFavorite.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlAddFavorite.Name = "pnlAddFavorite";
            pnlAddFavorite.Size = new System.Drawing.Size(814, 30);
            pnlAddFavorite.TabIndex = 1;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(3, 8);
            label4.Name = "label4";
            label4.Text = "Note";
            // 
            // tbNote
            // 
            tbNote.Location = new System.Drawing.Point(40, 5);
            tbNote.Name = "tbNote";
            tbNote.Size = new System.Drawing.Size(400, 20);
            tbNote.TabIndex = 0;
            // 
            // bAddFavorite
            // 
            bAddFavorite.Location = new System.Drawing.Point(446, 3);
            bAddFavorite.Name = "bAddFavorite";
            bAddFavorite.Size = new System.Drawing.Size(120, 23);
            bAddFavorite.TabIndex = 1;
            bAddFavorite.Text = "Add to favourites";
            bAddFavorite.UseVisualStyleBackColor = true;
            bAddFavorite.Click += new System.EventHandler(bAddFavorite_Click);
            // 
            // dgFavorites
            // 
            dgFavorites.AllowUserToAddRows = false;
            dgFavorites.AllowUserToDeleteRows = false;
            dgFavorites.AllowUserToOrderColumns = true;
            dgFavorites.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgFavorites.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colFavId, colFavCreated, colFavCompPersId, colFavCustomerName, colFavWrMsgId, colFavOffer, colFavLookFor, colFavText });
            dgFavorites.Dock = System.Windows.Forms.DockStyle.Fill;
            dgFavorites.MultiSelect = false;
            dgFavorites.Name = "dgFavorites";
            dgFavorites.ReadOnly = true;
            dgFavorites.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgFavorites.TabIndex = 0;
            dgFavorites.DoubleClick += new System.EventHandler(dgFavorites_DoubleClick);
            // 
            // colFavId
            // 
            colFavId.DataPropertyName = "ID";
            colFavId.HeaderText = "ID";
            colFavId.Name = "colFavId";
            colFavId.ReadOnly = true;
            colFavId.Visible = false;
            // 
            // colFavCreated
            // 
            colFavCreated.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colFavCreated.DataPropertyName = "CREATED";
            colFavCreated.HeaderText = "Created";
            colFavCreated.Name = "colFavCreated";
            colFavCreated.ReadOnly = true;
            // 
            // colFavCompPersId
            // 
            colFavCompPersId.DataPropertyName = "COMP_PERS_ID";
            colFavCompPersId.HeaderText = "COMP_PERS_ID";
            colFavCompPersId.Name = "colFavCompPersId";
            colFavCompPersId.ReadOnly = true;
            colFavCompPersId.Visible = false;
            // 
            // colFavCustomerName
            // 
            colFavCustomerName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colFavCustomerName.DataPropertyName = "CUSTOMER_NAME";
            colFavCustomerName.HeaderText = "Name";
            colFavCustomerName.Name = "colFavCustomerName";
            colFavCustomerName.ReadOnly = true;
            // 
            // colFavWrMsgId
            // 
            colFavWrMsgId.DataPropertyName = "WR_MSG_ID";
            colFavWrMsgId.HeaderText = "WR_MSG_ID";
            colFavWrMsgId.Name = "colFavWrMsgId";
            colFavWrMsgId.ReadOnly = true;
            colFavWrMsgId.Visible = false;
            // 
            // colFavOffer
            // 
            colFavOffer.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colFavOffer.DataPropertyName = "OFFER";
            colFavOffer.HeaderText = "Offer";
            colFavOffer.Name = "colFavOffer";
            colFavOffer.ReadOnly = true;
            // 
            // colFavLookFor
            // 
            colFavLookFor.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            colFavLookFor.DataPropertyName = "LOOK_FOR";
            colFavLookFor.HeaderText = "Looking for";
            colFavLookFor.Name = "colFavLookFor";
            colFavLookFor.ReadOnly = true;
            // 
            // colFavText
            // 
            colFavText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            colFavText.DataPropertyName = "TEXT";
            colFavText.HeaderText = "Note";
            colFavText.Name = "colFavText";
            colFavText.ReadOnly = true;
            // 
            // pnlFavorites
            // 
            pnlFavorites.Controls.Add(bDeleteFavorite);
            pnlFavorites.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlFavorites.Name = "pnlFavorites";
            pnlFavorites.Size = new System.Drawing.Size(1078, 30);
            pnlFavorites.TabIndex = 1;
            // 
            // bDeleteFavorite
            // 
            bDeleteFavorite.Location = new System.Drawing.Point(3, 3);
            bDeleteFavorite.Name = "bDeleteFavorite";
            bDeleteFavorite.Size = new System.Drawing.Size(75, 23);
            bDeleteFavorite.TabIndex = 0;
            bDeleteFavorite.Text = "Delete";
            bDeleteFavorite.UseVisualStyleBackColor = true;
            bDeleteFavorite.Click += new System.EventHandler(bDeleteFavorite_Click);
            // 
            // BrowseViewsForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1092, 573);
            Controls.Add(tabControl1);
            Controls.Add(gbFilter);
            Name = "BrowseViewsForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "Browse Views";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(BrowseViewsForm_FormClosing);
            gbFilter.ResumeLayout(false);
            gbFilter.PerformLayout();
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabPage2.ResumeLayout(false);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).EndInit();
            splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dgMsgs)).EndInit();
            pnlAddFavorite.ResumeLayout(false);
            pnlAddFavorite.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dgFavorites)).EndInit();
            pnlFavorites.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
