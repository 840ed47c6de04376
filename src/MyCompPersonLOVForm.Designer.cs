namespace lorvimex
{
    public partial class MyCompPersonLOVForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel tssLab1;
		private System.Windows.Forms.DataGridView dgView;
		private System.Windows.Forms.DataGridViewTextBoxColumn colCompPersId;
		private System.Windows.Forms.DataGridViewTextBoxColumn colType;
		private System.Windows.Forms.DataGridViewTextBoxColumn colTypeText;
		private System.Windows.Forms.DataGridViewTextBoxColumn colIsActive;
		private System.Windows.Forms.DataGridViewTextBoxColumn colIsActiveText;
		private System.Windows.Forms.DataGridViewTextBoxColumn colCreated;
		private System.Windows.Forms.DataGridViewTextBoxColumn colName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colEmail;
		private System.Windows.Forms.DataGridViewTextBoxColumn colURL;
		private System.Windows.Forms.DataGridViewTextBoxColumn colPhoneNo;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFaxNo;
		private System.Windows.Forms.DataGridViewTextBoxColumn colCountryId;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFullNameEng;
		private System.Windows.Forms.DataGridViewTextBoxColumn colRegionId;
		private System.Windows.Forms.DataGridViewTextBoxColumn colRegionName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colTownId;
		private System.Windows.Forms.DataGridViewTextBoxColumn colTownName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colAddr;
		private System.Windows.Forms.DataGridViewTextBoxColumn colIndustryStdId;
		private System.Windows.Forms.DataGridViewTextBoxColumn colIndustryStdName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colIndustryId;
		private System.Windows.Forms.DataGridViewTextBoxColumn colIndustryName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colText;
		private System.Windows.Forms.DataGridViewTextBoxColumn colKeywords;

        private object m_parent;
        private ConnectionMgr m_cMgr;
        private int m_userId;
        private CompPersDataMod m_dm; 

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
		{
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.tssLab1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.dgView = new System.Windows.Forms.DataGridView();
			this.colCompPersId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTypeText = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colIsActive = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colIsActiveText = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colCreated = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colEmail = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colURL = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colPhoneNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFaxNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colCountryId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFullNameEng = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colRegionId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colRegionName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTownId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTownName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colAddr = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colIndustryStdId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colIndustryStdName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colIndustryId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colIndustryName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colText = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colKeywords = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.statusStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgView)).BeginInit();
			this.SuspendLayout();
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssLab1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 551);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(1092, 22);
			this.statusStrip1.TabIndex = 1;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// tssLab1
			// 
			this.tssLab1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.tssLab1.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.tssLab1.Name = "tssLab1";
			this.tssLab1.Size = new System.Drawing.Size(17, 17);
			this.tssLab1.Text = "0";
			// 
			// dgView
			// 
			this.dgView.AllowUserToAddRows = false;
			this.dgView.AllowUserToDeleteRows = false;
			this.dgView.AllowUserToOrderColumns = true;
			this.dgView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCompPersId,
            this.colType,
            this.colTypeText,
            this.colIsActive,
            this.colIsActiveText,
            this.colCreated,
            this.colName,
            this.colEmail,
            this.colURL,
            this.colPhoneNo,
            this.colFaxNo,
            this.colCountryId,
            this.colFullNameEng,
            this.colRegionId,
            this.colRegionName,
            this.colTownId,
            this.colTownName,
            this.colAddr,
            this.colIndustryStdId,
            this.colIndustryStdName,
            this.colIndustryId,
            this.colIndustryName,
            this.colText,
            this.colKeywords});
			this.dgView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgView.Location = new System.Drawing.Point(0, 0);
			this.dgView.MultiSelect = false;
			this.dgView.Name = "dgView";
			this.dgView.ReadOnly = true;
			this.dgView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgView.Size = new System.Drawing.Size(1092, 551);
			this.dgView.TabIndex = 3;
			this.dgView.DoubleClick += new System.EventHandler(this.dgView_DoubleClick);
			// 
			// colCompPersId
			// 
			this.colCompPersId.DataPropertyName = "COMP_PERS_ID";
			this.colCompPersId.HeaderText = "CompPersId";
			this.colCompPersId.Name = "colCompPersId";
			this.colCompPersId.ReadOnly = true;
			this.colCompPersId.Visible = false;
			// 
			// colType
			// 
			this.colType.DataPropertyName = "TYPE";
			this.colType.HeaderText = "Type";
			this.colType.Name = "colType";
			this.colType.ReadOnly = true;
			this.colType.Visible = false;
			// 
			// colTypeText
			// 
			this.colTypeText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colTypeText.DataPropertyName = "TYPE_TEXT";
			this.colTypeText.HeaderText = "Type";
			this.colTypeText.Name = "colTypeText";
			this.colTypeText.ReadOnly = true;
			this.colTypeText.Width = 56;
			// 
			// colIsActive
			// 
			this.colIsActive.DataPropertyName = "IS_ACTIVE";
			this.colIsActive.HeaderText = "IsActive";
			this.colIsActive.Name = "colIsActive";
			this.colIsActive.ReadOnly = true;
			this.colIsActive.Visible = false;
			// 
			// colIsActiveText
			// 
			this.colIsActiveText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colIsActiveText.DataPropertyName = "IS_ACTIVE_TEXT";
			this.colIsActiveText.HeaderText = "Is active";
			this.colIsActiveText.Name = "colIsActiveText";
			this.colIsActiveText.ReadOnly = true;
			this.colIsActiveText.Width = 72;
			// 
			// colCreated
			// 
			this.colCreated.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colCreated.DataPropertyName = "CREATED";
			this.colCreated.HeaderText = "Created";
			this.colCreated.Name = "colCreated";
			this.colCreated.ReadOnly = true;
			this.colCreated.Width = 69;
			// 
			// colName
			// 
			this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colName.DataPropertyName = "NAME";
			this.colName.HeaderText = "Name";
			this.colName.Name = "colName";
			this.colName.ReadOnly = true;
			this.colName.Width = 60;
			// 
			// colEmail
			// 
			this.colEmail.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colEmail.DataPropertyName = "EMAIL";
			this.colEmail.HeaderText = "Email";
			this.colEmail.Name = "colEmail";
			this.colEmail.ReadOnly = true;
			this.colEmail.Width = 57;
			// 
			// colURL
			// 
			this.colURL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colURL.DataPropertyName = "URL";
			this.colURL.HeaderText = "URL";
			this.colURL.Name = "colURL";
			this.colURL.ReadOnly = true;
			this.colURL.Width = 54;
			// 
			// colPhoneNo
			// 
			this.colPhoneNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colPhoneNo.DataPropertyName = "PHONE_NO";
			this.colPhoneNo.HeaderText = "Phone #";
			this.colPhoneNo.Name = "colPhoneNo";
			this.colPhoneNo.ReadOnly = true;
			this.colPhoneNo.Width = 73;
			// 
			// colFaxNo
			// 
			this.colFaxNo.DataPropertyName = "FAX_NO";
			this.colFaxNo.HeaderText = "FaxNo";
			this.colFaxNo.Name = "colFaxNo";
			this.colFaxNo.ReadOnly = true;
			this.colFaxNo.Visible = false;
			// 
			// colCountryId
			// 
			this.colCountryId.DataPropertyName = "COUNTRY_ID";
			this.colCountryId.HeaderText = "CountryId";
			this.colCountryId.Name = "colCountryId";
			this.colCountryId.ReadOnly = true;
			this.colCountryId.Visible = false;
			// 
			// colFullNameEng
			// 
			this.colFullNameEng.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colFullNameEng.DataPropertyName = "COUNTRY_NAME";
			this.colFullNameEng.HeaderText = "Country";
			this.colFullNameEng.Name = "colFullNameEng";
			this.colFullNameEng.ReadOnly = true;
			this.colFullNameEng.Width = 68;
			// 
			// colRegionId
			// 
			this.colRegionId.DataPropertyName = "REGION_ID";
			this.colRegionId.HeaderText = "RegionId";
			this.colRegionId.Name = "colRegionId";
			this.colRegionId.ReadOnly = true;
			this.colRegionId.Visible = false;
			// 
			// colRegionName
			// 
			this.colRegionName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colRegionName.DataPropertyName = "REGION_NAME";
			this.colRegionName.HeaderText = "State/Province";
			this.colRegionName.Name = "colRegionName";
			this.colRegionName.ReadOnly = true;
			this.colRegionName.Width = 104;
			// 
			// colTownId
			// 
			this.colTownId.DataPropertyName = "TOWN_ID";
			this.colTownId.HeaderText = "TownId";
			this.colTownId.Name = "colTownId";
			this.colTownId.ReadOnly = true;
			this.colTownId.Visible = false;
			// 
			// colTownName
			// 
			this.colTownName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colTownName.DataPropertyName = "TOWN_NAME";
			this.colTownName.HeaderText = "City";
			this.colTownName.Name = "colTownName";
			this.colTownName.ReadOnly = true;
			this.colTownName.Width = 49;
			// 
			// colAddr
			// 
			this.colAddr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colAddr.DataPropertyName = "ADDR";
			this.colAddr.HeaderText = "Addr";
			this.colAddr.Name = "colAddr";
			this.colAddr.ReadOnly = true;
			this.colAddr.Width = 54;
			// 
			// colIndustryStdId
			// 
			this.colIndustryStdId.DataPropertyName = "INDUSTRY_STD_ID";
			this.colIndustryStdId.HeaderText = "IndustryStdId";
			this.colIndustryStdId.Name = "colIndustryStdId";
			this.colIndustryStdId.ReadOnly = true;
			this.colIndustryStdId.Visible = false;
			// 
			// colIndustryStdName
			// 
			this.colIndustryStdName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colIndustryStdName.DataPropertyName = "INDUSTRY_STD_NAME";
			this.colIndustryStdName.HeaderText = "Industry std";
			this.colIndustryStdName.Name = "colIndustryStdName";
			this.colIndustryStdName.ReadOnly = true;
			this.colIndustryStdName.Width = 86;
			// 
			// colIndustryId
			// 
			this.colIndustryId.DataPropertyName = "INDUSTRY_ID";
			this.colIndustryId.HeaderText = "IndustryId";
			this.colIndustryId.Name = "colIndustryId";
			this.colIndustryId.ReadOnly = true;
			this.colIndustryId.Visible = false;
			// 
			// colIndustryName
			// 
			this.colIndustryName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.colIndustryName.DataPropertyName = "INDUSTRY_NAME";
			this.colIndustryName.HeaderText = "Industry";
			this.colIndustryName.Name = "colIndustryName";
			this.colIndustryName.ReadOnly = true;
			// 
			// colText
			// 
			this.colText.DataPropertyName = "TEXT";
			this.colText.HeaderText = "Text";
			this.colText.Name = "colText";
			this.colText.ReadOnly = true;
			this.colText.Visible = false;
			// 
			// colKeywords
			// 
			this.colKeywords.DataPropertyName = "KEYWORDS";
			this.colKeywords.HeaderText = "Keywords";
			this.colKeywords.Name = "colKeywords";
			this.colKeywords.ReadOnly = true;
			this.colKeywords.Visible = false;
			// 
			// MyCompPersonLOVForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1092, 573);
			this.Controls.Add(this.dgView);
			this.Controls.Add(this.statusStrip1);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Name = "MyCompPersonLOVForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "My Companies & Persons";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MyCompPersonLOVForm_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MyCompPersonLOVForm_KeyDown);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgView)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

        #endregion
    }
}
