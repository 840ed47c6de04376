namespace lorvimex
{
    partial class MyCompPersonBlankForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbTop = new System.Windows.Forms.GroupBox();
            this.tbCreated = new System.Windows.Forms.TextBox();
            this.cbIsActive = new System.Windows.Forms.CheckBox();
            this.gbDescr = new System.Windows.Forms.GroupBox();
            this.tbText = new System.Windows.Forms.TextBox();
            this.llabClearText = new System.Windows.Forms.LinkLabel();
            this.llabLoadText = new System.Windows.Forms.LinkLabel();
            this.tbKeywords = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.gbImage = new System.Windows.Forms.GroupBox();
            this.llabClearImage = new System.Windows.Forms.LinkLabel();
            this.llabLoadImage = new System.Windows.Forms.LinkLabel();
            this.pbImage = new System.Windows.Forms.PictureBox();
            this.gbCommon = new System.Windows.Forms.GroupBox();
            this.llabURL = new System.Windows.Forms.LinkLabel();
            this.tbURL = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbFaxNo = new System.Windows.Forms.TextBox();
            this.tbPhoneNo = new System.Windows.Forms.TextBox();
            this.tbEmail = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.gbIndustry = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.beIndustry = new DevExpress.XtraEditors.ButtonEdit();
            this.beIndustryStd = new DevExpress.XtraEditors.ButtonEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.gbLocation = new System.Windows.Forms.GroupBox();
            this.tbAddr = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.beTown = new DevExpress.XtraEditors.ButtonEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.beRegion = new DevExpress.XtraEditors.ButtonEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.beCountry = new DevExpress.XtraEditors.ButtonEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.gbType = new System.Windows.Forms.GroupBox();
            this.rbPerson = new System.Windows.Forms.RadioButton();
            this.rbCompany = new System.Windows.Forms.RadioButton();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.ofdImage = new System.Windows.Forms.OpenFileDialog();
            this.ofdText = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gbTop.SuspendLayout();
            this.gbDescr.SuspendLayout();
            this.gbImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            this.gbCommon.SuspendLayout();
            this.gbIndustry.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.beIndustry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beIndustryStd.Properties)).BeginInit();
            this.gbLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.beTown.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beRegion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beCountry.Properties)).BeginInit();
            this.gbType.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbTop
            // 
            this.gbTop.Controls.Add(this.tbCreated);
            this.gbTop.Controls.Add(this.cbIsActive);
            this.gbTop.Controls.Add(this.gbDescr);
            this.gbTop.Controls.Add(this.gbImage);
            this.gbTop.Controls.Add(this.gbCommon);
            this.gbTop.Controls.Add(this.gbIndustry);
            this.gbTop.Controls.Add(this.gbLocation);
            this.gbTop.Controls.Add(this.gbType);
            this.gbTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbTop.Location = new System.Drawing.Point(0, 0);
            this.gbTop.Name = "gbTop";
            this.gbTop.Size = new System.Drawing.Size(770, 545);
            this.gbTop.TabIndex = 0;
            this.gbTop.TabStop = false;
            // 
            // tbCreated
            // 
            this.tbCreated.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCreated.Location = new System.Drawing.Point(181, 29);
            this.tbCreated.Name = "tbCreated";
            this.tbCreated.ReadOnly = true;
            this.tbCreated.Size = new System.Drawing.Size(100, 20);
            this.tbCreated.TabIndex = 7;
            this.tbCreated.TabStop = false;
            this.toolTip1.SetToolTip(this.tbCreated, "Created");
            // 
            // cbIsActive
            // 
            this.cbIsActive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbIsActive.AutoSize = true;
            this.cbIsActive.Checked = true;
            this.cbIsActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbIsActive.Location = new System.Drawing.Point(684, 18);
            this.cbIsActive.Name = "cbIsActive";
            this.cbIsActive.Size = new System.Drawing.Size(66, 17);
            this.cbIsActive.TabIndex = 6;
            this.cbIsActive.Text = "Is active";
            this.toolTip1.SetToolTip(this.cbIsActive, "You can exclude object from search");
            this.cbIsActive.UseVisualStyleBackColor = true;
            this.cbIsActive.CheckedChanged += new System.EventHandler(this.cbIsActive_CheckedChanged);
            // 
            // gbDescr
            // 
            this.gbDescr.Controls.Add(this.tbText);
            this.gbDescr.Controls.Add(this.llabClearText);
            this.gbDescr.Controls.Add(this.llabLoadText);
            this.gbDescr.Controls.Add(this.tbKeywords);
            this.gbDescr.Controls.Add(this.label12);
            this.gbDescr.Controls.Add(this.label11);
            this.gbDescr.Location = new System.Drawing.Point(12, 326);
            this.gbDescr.Name = "gbDescr";
            this.gbDescr.Size = new System.Drawing.Size(750, 213);
            this.gbDescr.TabIndex = 5;
            this.gbDescr.TabStop = false;
            this.gbDescr.Text = "Description";
            // 
            // tbText
            // 
            this.tbText.Location = new System.Drawing.Point(70, 18);
            this.tbText.Multiline = true;
            this.tbText.Name = "tbText";
            this.tbText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbText.Size = new System.Drawing.Size(668, 163);
            this.tbText.TabIndex = 2;
            this.toolTip1.SetToolTip(this.tbText, "New line - Ctrl+Enter");
            this.tbText.WordWrap = false;
            // 
            // llabClearText
            // 
            this.llabClearText.AutoSize = true;
            this.llabClearText.Location = new System.Drawing.Point(7, 79);
            this.llabClearText.Name = "llabClearText";
            this.llabClearText.Size = new System.Drawing.Size(51, 13);
            this.llabClearText.TabIndex = 4;
            this.llabClearText.TabStop = true;
            this.llabClearText.Text = "Clear text";
            this.llabClearText.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llabClearText_LinkClicked);
            // 
            // llabLoadText
            // 
            this.llabLoadText.AutoSize = true;
            this.llabLoadText.Location = new System.Drawing.Point(7, 56);
            this.llabLoadText.Name = "llabLoadText";
            this.llabLoadText.Size = new System.Drawing.Size(51, 13);
            this.llabLoadText.TabIndex = 3;
            this.llabLoadText.TabStop = true;
            this.llabLoadText.Text = "Load text";
            this.llabLoadText.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llabLoadText_LinkClicked);
            // 
            // tbKeywords
            // 
            this.tbKeywords.Location = new System.Drawing.Point(94, 187);
            this.tbKeywords.MaxLength = 1024;
            this.tbKeywords.Name = "tbKeywords";
            this.tbKeywords.Size = new System.Drawing.Size(644, 20);
            this.tbKeywords.TabIndex = 5;
            this.toolTip1.SetToolTip(this.tbKeywords, "e.g. software development coding database");
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(7, 189);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(80, 13);
            this.label12.TabIndex = 1;
            this.label12.Text = "Your keywords:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(7, 20);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(52, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Your text:";
            // 
            // gbImage
            // 
            this.gbImage.Controls.Add(this.llabClearImage);
            this.gbImage.Controls.Add(this.llabLoadImage);
            this.gbImage.Controls.Add(this.pbImage);
            this.gbImage.Location = new System.Drawing.Point(390, 190);
            this.gbImage.Name = "gbImage";
            this.gbImage.Size = new System.Drawing.Size(372, 129);
            this.gbImage.TabIndex = 4;
            this.gbImage.TabStop = false;
            this.gbImage.Text = "Image";
            // 
            // llabClearImage
            // 
            this.llabClearImage.AutoSize = true;
            this.llabClearImage.Location = new System.Drawing.Point(205, 20);
            this.llabClearImage.Name = "llabClearImage";
            this.llabClearImage.Size = new System.Drawing.Size(62, 13);
            this.llabClearImage.TabIndex = 2;
            this.llabClearImage.TabStop = true;
            this.llabClearImage.Text = "Clear image";
            this.llabClearImage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llabClearImage_LinkClicked);
            // 
            // llabLoadImage
            // 
            this.llabLoadImage.AutoSize = true;
            this.llabLoadImage.Location = new System.Drawing.Point(127, 20);
            this.llabLoadImage.Name = "llabLoadImage";
            this.llabLoadImage.Size = new System.Drawing.Size(62, 13);
            this.llabLoadImage.TabIndex = 1;
            this.llabLoadImage.TabStop = true;
            this.llabLoadImage.Text = "Load image";
            this.llabLoadImage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llabLoadImage_LinkClicked);
            // 
            // pbImage
            // 
            this.pbImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pbImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbImage.Location = new System.Drawing.Point(10, 20);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new System.Drawing.Size(100, 100);
            this.pbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbImage.TabIndex = 0;
            this.pbImage.TabStop = false;
            this.pbImage.DoubleClick += new System.EventHandler(this.pbImage_DoubleClick);
            // 
            // gbCommon
            // 
            this.gbCommon.Controls.Add(this.llabURL);
            this.gbCommon.Controls.Add(this.tbURL);
            this.gbCommon.Controls.Add(this.label13);
            this.gbCommon.Controls.Add(this.tbFaxNo);
            this.gbCommon.Controls.Add(this.tbPhoneNo);
            this.gbCommon.Controls.Add(this.tbEmail);
            this.gbCommon.Controls.Add(this.label10);
            this.gbCommon.Controls.Add(this.label1);
            this.gbCommon.Controls.Add(this.label9);
            this.gbCommon.Controls.Add(this.tbName);
            this.gbCommon.Controls.Add(this.label2);
            this.gbCommon.Location = new System.Drawing.Point(12, 68);
            this.gbCommon.Name = "gbCommon";
            this.gbCommon.Size = new System.Drawing.Size(372, 136);
            this.gbCommon.TabIndex = 1;
            this.gbCommon.TabStop = false;
            this.gbCommon.Text = "Common";
            // 
            // llabURL
            // 
            this.llabURL.AutoSize = true;
            this.llabURL.Location = new System.Drawing.Point(267, 67);
            this.llabURL.Name = "llabURL";
            this.llabURL.Size = new System.Drawing.Size(38, 13);
            this.llabURL.TabIndex = 12;
            this.llabURL.TabStop = true;
            this.llabURL.Text = "http://";
            this.llabURL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llabURL_LinkClicked);
            // 
            // tbURL
            // 
            this.tbURL.Location = new System.Drawing.Point(60, 64);
            this.tbURL.MaxLength = 128;
            this.tbURL.Name = "tbURL";
            this.tbURL.Size = new System.Drawing.Size(200, 20);
            this.tbURL.TabIndex = 4;
            this.tbURL.TextChanged += new System.EventHandler(this.tbURL_TextChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(7, 66);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(32, 13);
            this.label13.TabIndex = 11;
            this.label13.Text = "URL:";
            // 
            // tbFaxNo
            // 
            this.tbFaxNo.Location = new System.Drawing.Point(60, 110);
            this.tbFaxNo.MaxLength = 128;
            this.tbFaxNo.Name = "tbFaxNo";
            this.tbFaxNo.Size = new System.Drawing.Size(200, 20);
            this.tbFaxNo.TabIndex = 6;
            this.toolTip1.SetToolTip(this.tbFaxNo, "country_code(city_code)number\r\ne.g. 49(89)1234567");
            // 
            // tbPhoneNo
            // 
            this.tbPhoneNo.Location = new System.Drawing.Point(60, 87);
            this.tbPhoneNo.MaxLength = 128;
            this.tbPhoneNo.Name = "tbPhoneNo";
            this.tbPhoneNo.Size = new System.Drawing.Size(200, 20);
            this.tbPhoneNo.TabIndex = 5;
            this.toolTip1.SetToolTip(this.tbPhoneNo, "country_code(city_code)number\r\ne.g. 49(89)1234567");
            // 
            // tbEmail
            // 
            this.tbEmail.Location = new System.Drawing.Point(60, 41);
            this.tbEmail.MaxLength = 128;
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Size = new System.Drawing.Size(200, 20);
            this.tbEmail.TabIndex = 3;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(7, 112);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(34, 13);
            this.label10.TabIndex = 8;
            this.label10.Text = "Fax #";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Name *:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(7, 89);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(48, 13);
            this.label9.TabIndex = 7;
            this.label9.Text = "Phone #";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(60, 18);
            this.tbName.MaxLength = 1024;
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(300, 20);
            this.tbName.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Email *:";
            // 
            // gbIndustry
            // 
            this.gbIndustry.Controls.Add(this.label14);
            this.gbIndustry.Controls.Add(this.beIndustry);
            this.gbIndustry.Controls.Add(this.beIndustryStd);
            this.gbIndustry.Controls.Add(this.label8);
            this.gbIndustry.Controls.Add(this.label7);
            this.gbIndustry.Location = new System.Drawing.Point(12, 210);
            this.gbIndustry.Name = "gbIndustry";
            this.gbIndustry.Size = new System.Drawing.Size(372, 109);
            this.gbIndustry.TabIndex = 3;
            this.gbIndustry.TabStop = false;
            this.gbIndustry.Text = "Industry";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(270, 36);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(11, 13);
            this.label14.TabIndex = 8;
            this.label14.Text = "*";
            // 
            // beIndustry
            // 
            this.beIndustry.Location = new System.Drawing.Point(60, 41);
            this.beIndustry.Name = "beIndustry";
            this.beIndustry.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beIndustry.Size = new System.Drawing.Size(200, 20);
            this.beIndustry.TabIndex = 7;
            this.toolTip1.SetToolTip(this.beIndustry, "Create your own");
            this.beIndustry.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beIndustry_ButtonClick);
            this.beIndustry.EditValueChanged += new System.EventHandler(this.beIndustry_EditValueChanged);
            // 
            // beIndustryStd
            // 
            this.beIndustryStd.Location = new System.Drawing.Point(60, 18);
            this.beIndustryStd.Name = "beIndustryStd";
            this.beIndustryStd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beIndustryStd.Size = new System.Drawing.Size(200, 20);
            this.beIndustryStd.TabIndex = 6;
            this.beIndustryStd.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beIndustryStd_ButtonClick);
            this.beIndustryStd.EditValueChanged += new System.EventHandler(this.beIndustryStd_EditValueChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(7, 43);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(45, 13);
            this.label8.TabIndex = 1;
            this.label8.Text = "Custom:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(7, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Standard:";
            // 
            // gbLocation
            // 
            this.gbLocation.Controls.Add(this.tbAddr);
            this.gbLocation.Controls.Add(this.label6);
            this.gbLocation.Controls.Add(this.beTown);
            this.gbLocation.Controls.Add(this.label5);
            this.gbLocation.Controls.Add(this.beRegion);
            this.gbLocation.Controls.Add(this.label4);
            this.gbLocation.Controls.Add(this.beCountry);
            this.gbLocation.Controls.Add(this.label3);
            this.gbLocation.Location = new System.Drawing.Point(390, 68);
            this.gbLocation.Name = "gbLocation";
            this.gbLocation.Size = new System.Drawing.Size(372, 114);
            this.gbLocation.TabIndex = 2;
            this.gbLocation.TabStop = false;
            this.gbLocation.Text = "Location";
            // 
            // tbAddr
            // 
            this.tbAddr.Location = new System.Drawing.Point(60, 87);
            this.tbAddr.MaxLength = 1024;
            this.tbAddr.Name = "tbAddr";
            this.tbAddr.Size = new System.Drawing.Size(300, 20);
            this.tbAddr.TabIndex = 7;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 89);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(32, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "Addr:";
            // 
            // beTown
            // 
            this.beTown.Location = new System.Drawing.Point(60, 64);
            this.beTown.Name = "beTown";
            this.beTown.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beTown.Size = new System.Drawing.Size(200, 20);
            this.beTown.TabIndex = 5;
            this.toolTip1.SetToolTip(this.beTown, "Create your own");
            this.beTown.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beTown_ButtonClick);
            this.beTown.EditValueChanged += new System.EventHandler(this.beTown_EditValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 66);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(34, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "City *:";
            // 
            // beRegion
            // 
            this.beRegion.Location = new System.Drawing.Point(95, 41);
            this.beRegion.Name = "beRegion";
            this.beRegion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beRegion.Size = new System.Drawing.Size(200, 20);
            this.beRegion.TabIndex = 3;
            this.toolTip1.SetToolTip(this.beRegion, "Create your own");
            this.beRegion.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beRegion_ButtonClick);
            this.beRegion.EditValueChanged += new System.EventHandler(this.beRegion_EditValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 43);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "State/Province *:";
            // 
            // beCountry
            // 
            this.beCountry.Location = new System.Drawing.Point(60, 18);
            this.beCountry.Name = "beCountry";
            this.beCountry.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beCountry.Size = new System.Drawing.Size(200, 20);
            this.beCountry.TabIndex = 1;
            this.beCountry.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beCountry_ButtonClick);
            this.beCountry.EditValueChanged += new System.EventHandler(this.beCountry_EditValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Country *:";
            // 
            // gbType
            // 
            this.gbType.Controls.Add(this.rbPerson);
            this.gbType.Controls.Add(this.rbCompany);
            this.gbType.ForeColor = System.Drawing.Color.Red;
            this.gbType.Location = new System.Drawing.Point(12, 18);
            this.gbType.Name = "gbType";
            this.gbType.Size = new System.Drawing.Size(162, 44);
            this.gbType.TabIndex = 0;
            this.gbType.TabStop = false;
            this.gbType.Text = "Type";
            // 
            // rbPerson
            // 
            this.rbPerson.AutoSize = true;
            this.rbPerson.Checked = true;
            this.rbPerson.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbPerson.Location = new System.Drawing.Point(82, 20);
            this.rbPerson.Name = "rbPerson";
            this.rbPerson.Size = new System.Drawing.Size(58, 17);
            this.rbPerson.TabIndex = 1;
            this.rbPerson.TabStop = true;
            this.rbPerson.Text = "Person";
            this.rbPerson.UseVisualStyleBackColor = true;
            this.rbPerson.CheckedChanged += new System.EventHandler(this.rbPerson_CheckedChanged);
            // 
            // rbCompany
            // 
            this.rbCompany.AutoSize = true;
            this.rbCompany.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbCompany.Location = new System.Drawing.Point(7, 20);
            this.rbCompany.Name = "rbCompany";
            this.rbCompany.Size = new System.Drawing.Size(69, 17);
            this.rbCompany.TabIndex = 0;
            this.rbCompany.Text = "Company";
            this.rbCompany.UseVisualStyleBackColor = true;
            this.rbCompany.CheckedChanged += new System.EventHandler(this.rbCompany_CheckedChanged);
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(606, 550);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 1;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(687, 550);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 2;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // ofdImage
            // 
            this.ofdImage.Filter = "Images (*.BMP;*.JPG;*.JPEG;*.GIF;*.PNG)|*.BMP;*.JPG;*.JPEG;*.GIF;*.PNG|All files (*.*)|*.*";
            // 
            // ofdText
            // 
            this.ofdText.Filter = "TXT files (*.TXT)|*.TXT|All files (*.*)|*.*";
            // 
            // MyCompPersonBlankForm
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(770, 575);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.gbTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MyCompPersonBlankForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MyCompPersonBlankForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MyCompPersonBlankForm_FormClosing);
            this.gbTop.ResumeLayout(false);
            this.gbTop.PerformLayout();
            this.gbDescr.ResumeLayout(false);
            this.gbDescr.PerformLayout();
            this.gbImage.ResumeLayout(false);
            this.gbImage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            this.gbCommon.ResumeLayout(false);
            this.gbCommon.PerformLayout();
            this.gbIndustry.ResumeLayout(false);
            this.gbIndustry.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.beIndustry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beIndustryStd.Properties)).EndInit();
            this.gbLocation.ResumeLayout(false);
            this.gbLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.beTown.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beRegion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beCountry.Properties)).EndInit();
            this.gbType.ResumeLayout(false);
            this.gbType.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbTop;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.GroupBox gbType;
        private System.Windows.Forms.RadioButton rbPerson;
        private System.Windows.Forms.RadioButton rbCompany;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.TextBox tbEmail;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox gbLocation;
        private DevExpress.XtraEditors.ButtonEdit beCountry;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.ButtonEdit beTown;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.ButtonEdit beRegion;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbAddr;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox gbIndustry;
        private DevExpress.XtraEditors.ButtonEdit beIndustry;
        private DevExpress.XtraEditors.ButtonEdit beIndustryStd;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox gbCommon;
        private System.Windows.Forms.TextBox tbFaxNo;
        private System.Windows.Forms.TextBox tbPhoneNo;
        private System.Windows.Forms.GroupBox gbImage;
        private System.Windows.Forms.PictureBox pbImage;
        private System.Windows.Forms.LinkLabel llabClearImage;
        private System.Windows.Forms.LinkLabel llabLoadImage;
        private System.Windows.Forms.OpenFileDialog ofdImage;
        private System.Windows.Forms.GroupBox gbDescr;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tbURL;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbKeywords;
        private System.Windows.Forms.LinkLabel llabClearText;
        private System.Windows.Forms.LinkLabel llabLoadText;
        private System.Windows.Forms.OpenFileDialog ofdText;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.LinkLabel llabURL;
        private System.Windows.Forms.TextBox tbText;
        private System.Windows.Forms.CheckBox cbIsActive;
        private System.Windows.Forms.TextBox tbCreated;
        private System.Windows.Forms.Label label14;
    }
}
