namespace lorvimex
{
    partial class MyWorldMsgBlankForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbTop = new System.Windows.Forms.GroupBox();
            this.prbarImages = new System.Windows.Forms.ProgressBar();
            this.gbImage = new System.Windows.Forms.GroupBox();
            this.pbImage = new System.Windows.Forms.PictureBox();
            this.gbImage2 = new System.Windows.Forms.GroupBox();
            this.llabRemoveImage = new System.Windows.Forms.LinkLabel();
            this.llabLoadImage = new System.Windows.Forms.LinkLabel();
            this.llabNextImage = new System.Windows.Forms.LinkLabel();
            this.llabPrevImage = new System.Windows.Forms.LinkLabel();
            this.gbDescr = new System.Windows.Forms.GroupBox();
            this.tbText = new System.Windows.Forms.TextBox();
            this.llabClearText = new System.Windows.Forms.LinkLabel();
            this.llabLoadText = new System.Windows.Forms.LinkLabel();
            this.label11 = new System.Windows.Forms.Label();
            this.tbID = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gbLookFor = new System.Windows.Forms.GroupBox();
            this.lueLookFor = new DevExpress.XtraEditors.LookUpEdit();
            this.gbDoOffer = new System.Windows.Forms.GroupBox();
            this.lueOffer = new DevExpress.XtraEditors.LookUpEdit();
            this.gbCustomer = new System.Windows.Forms.GroupBox();
            this.llabInfo = new System.Windows.Forms.LinkLabel();
            this.beCustomer = new DevExpress.XtraEditors.ButtonEdit();
            this.tbPhoneNo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbEmail = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbCreated = new System.Windows.Forms.TextBox();
            this.cbIsActive = new System.Windows.Forms.CheckBox();
            this.bCancel = new System.Windows.Forms.Button();
            this.bOK = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ofdText = new System.Windows.Forms.OpenFileDialog();
            this.ofdImage = new System.Windows.Forms.OpenFileDialog();
            this.gbTop.SuspendLayout();
            this.gbImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            this.gbImage2.SuspendLayout();
            this.gbDescr.SuspendLayout();
            this.gbLookFor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lueLookFor.Properties)).BeginInit();
            this.gbDoOffer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lueOffer.Properties)).BeginInit();
            this.gbCustomer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.beCustomer.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gbTop
            // 
            this.gbTop.Controls.Add(this.prbarImages);
            this.gbTop.Controls.Add(this.gbImage);
            this.gbTop.Controls.Add(this.gbDescr);
            this.gbTop.Controls.Add(this.tbID);
            this.gbTop.Controls.Add(this.label1);
            this.gbTop.Controls.Add(this.gbLookFor);
            this.gbTop.Controls.Add(this.gbDoOffer);
            this.gbTop.Controls.Add(this.gbCustomer);
            this.gbTop.Controls.Add(this.tbCreated);
            this.gbTop.Controls.Add(this.cbIsActive);
            this.gbTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbTop.Location = new System.Drawing.Point(0, 0);
            this.gbTop.Name = "gbTop";
            this.gbTop.Size = new System.Drawing.Size(749, 475);
            this.gbTop.TabIndex = 4;
            this.gbTop.TabStop = false;
            // 
            // prbarImages
            // 
            this.prbarImages.Location = new System.Drawing.Point(500, 368);
            this.prbarImages.Name = "prbarImages";
            this.prbarImages.Size = new System.Drawing.Size(240, 23);
            this.prbarImages.Step = 1;
            this.prbarImages.TabIndex = 20;
            this.prbarImages.Visible = false;
            // 
            // gbImage
            // 
            this.gbImage.Controls.Add(this.pbImage);
            this.gbImage.Controls.Add(this.gbImage2);
            this.gbImage.Location = new System.Drawing.Point(497, 68);
            this.gbImage.Name = "gbImage";
            this.gbImage.Size = new System.Drawing.Size(246, 293);
            this.gbImage.TabIndex = 19;
            this.gbImage.TabStop = false;
            this.gbImage.Text = "Images";
            // 
            // pbImage
            // 
            this.pbImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbImage.Location = new System.Drawing.Point(3, 16);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new System.Drawing.Size(240, 240);
            this.pbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbImage.TabIndex = 1;
            this.pbImage.TabStop = false;
            this.pbImage.DoubleClick += new System.EventHandler(this.pbImage_DoubleClick);
            // 
            // gbImage2
            // 
            this.gbImage2.Controls.Add(this.llabRemoveImage);
            this.gbImage2.Controls.Add(this.llabLoadImage);
            this.gbImage2.Controls.Add(this.llabNextImage);
            this.gbImage2.Controls.Add(this.llabPrevImage);
            this.gbImage2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbImage2.Location = new System.Drawing.Point(3, 256);
            this.gbImage2.Name = "gbImage2";
            this.gbImage2.Size = new System.Drawing.Size(240, 34);
            this.gbImage2.TabIndex = 0;
            this.gbImage2.TabStop = false;
            // 
            // llabRemoveImage
            // 
            this.llabRemoveImage.AutoSize = true;
            this.llabRemoveImage.Location = new System.Drawing.Point(187, 12);
            this.llabRemoveImage.Name = "llabRemoveImage";
            this.llabRemoveImage.Size = new System.Drawing.Size(47, 13);
            this.llabRemoveImage.TabIndex = 3;
            this.llabRemoveImage.TabStop = true;
            this.llabRemoveImage.Text = "Remove";
            this.llabRemoveImage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llabRemoveImage_LinkClicked);
            // 
            // llabLoadImage
            // 
            this.llabLoadImage.AutoSize = true;
            this.llabLoadImage.Location = new System.Drawing.Point(150, 12);
            this.llabLoadImage.Name = "llabLoadImage";
            this.llabLoadImage.Size = new System.Drawing.Size(31, 13);
            this.llabLoadImage.TabIndex = 2;
            this.llabLoadImage.TabStop = true;
            this.llabLoadImage.Text = "Load";
            this.llabLoadImage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llabLoadImage_LinkClicked);
            // 
            // llabNextImage
            // 
            this.llabNextImage.AutoSize = true;
            this.llabNextImage.Location = new System.Drawing.Point(42, 12);
            this.llabNextImage.Name = "llabNextImage";
            this.llabNextImage.Size = new System.Drawing.Size(29, 13);
            this.llabNextImage.TabIndex = 1;
            this.llabNextImage.TabStop = true;
            this.llabNextImage.Text = "Next";
            this.llabNextImage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llabNextImage_LinkClicked);
            // 
            // llabPrevImage
            // 
            this.llabPrevImage.AutoSize = true;
            this.llabPrevImage.Location = new System.Drawing.Point(7, 12);
            this.llabPrevImage.Name = "llabPrevImage";
            this.llabPrevImage.Size = new System.Drawing.Size(29, 13);
            this.llabPrevImage.TabIndex = 0;
            this.llabPrevImage.TabStop = true;
            this.llabPrevImage.Text = "Prev";
            this.llabPrevImage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llabPrevImage_LinkClicked);
            // 
            // gbDescr
            // 
            this.gbDescr.Controls.Add(this.tbText);
            this.gbDescr.Controls.Add(this.llabClearText);
            this.gbDescr.Controls.Add(this.llabLoadText);
            this.gbDescr.Controls.Add(this.label11);
            this.gbDescr.Location = new System.Drawing.Point(12, 278);
            this.gbDescr.Name = "gbDescr";
            this.gbDescr.Size = new System.Drawing.Size(479, 190);
            this.gbDescr.TabIndex = 18;
            this.gbDescr.TabStop = false;
            this.gbDescr.Text = "Description";
            // 
            // tbText
            // 
            this.tbText.Location = new System.Drawing.Point(70, 18);
            this.tbText.Multiline = true;
            this.tbText.Name = "tbText";
            this.tbText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbText.Size = new System.Drawing.Size(401, 163);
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
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(7, 20);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(52, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Your text:";
            // 
            // tbID
            // 
            this.tbID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbID.Location = new System.Drawing.Point(41, 18);
            this.tbID.Name = "tbID";
            this.tbID.ReadOnly = true;
            this.tbID.Size = new System.Drawing.Size(100, 20);
            this.tbID.TabIndex = 17;
            this.tbID.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "ID:";
            // 
            // gbLookFor
            // 
            this.gbLookFor.Controls.Add(this.lueLookFor);
            this.gbLookFor.Location = new System.Drawing.Point(12, 222);
            this.gbLookFor.Name = "gbLookFor";
            this.gbLookFor.Size = new System.Drawing.Size(387, 50);
            this.gbLookFor.TabIndex = 15;
            this.gbLookFor.TabStop = false;
            this.gbLookFor.Text = "Looking for: (-//-)";
            // 
            // lueLookFor
            // 
            this.lueLookFor.EditValue = "";
            this.lueLookFor.Location = new System.Drawing.Point(80, 18);
            this.lueLookFor.Name = "lueLookFor";
            this.lueLookFor.Properties.AutoSearchColumnIndex = 1;
            this.lueLookFor.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.lueLookFor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.lueLookFor.Properties.CaseSensitiveSearch = true;
            this.lueLookFor.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ID", "Name20", 20, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("VALUE", "Value")});
            this.lueLookFor.Properties.DisplayMember = "VALUE";
            this.lueLookFor.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.lueLookFor.Properties.ValueMember = "ID";
            this.lueLookFor.Size = new System.Drawing.Size(300, 20);
            this.lueLookFor.TabIndex = 20;
            this.lueLookFor.ProcessNewValue += new DevExpress.XtraEditors.Controls.ProcessNewValueEventHandler(this.lueLookFor_ProcessNewValue);
            // 
            // gbDoOffer
            // 
            this.gbDoOffer.Controls.Add(this.lueOffer);
            this.gbDoOffer.Location = new System.Drawing.Point(12, 166);
            this.gbDoOffer.Name = "gbDoOffer";
            this.gbDoOffer.Size = new System.Drawing.Size(387, 50);
            this.gbDoOffer.TabIndex = 14;
            this.gbDoOffer.TabStop = false;
            this.gbDoOffer.Text = "Do offer: (press F4 to close up)";
            // 
            // lueOffer
            // 
            this.lueOffer.EditValue = "";
            this.lueOffer.Location = new System.Drawing.Point(80, 18);
            this.lueOffer.Name = "lueOffer";
            this.lueOffer.Properties.AutoSearchColumnIndex = 1;
            this.lueOffer.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.lueOffer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.lueOffer.Properties.CaseSensitiveSearch = true;
            this.lueOffer.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ID", "Name16", 20, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("VALUE", "Value")});
            this.lueOffer.Properties.DisplayMember = "VALUE";
            this.lueOffer.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.lueOffer.Properties.ValueMember = "ID";
            this.lueOffer.Size = new System.Drawing.Size(300, 20);
            this.lueOffer.TabIndex = 19;
            this.lueOffer.ProcessNewValue += new DevExpress.XtraEditors.Controls.ProcessNewValueEventHandler(this.lueOffer_ProcessNewValue);
            // 
            // gbCustomer
            // 
            this.gbCustomer.Controls.Add(this.llabInfo);
            this.gbCustomer.Controls.Add(this.beCustomer);
            this.gbCustomer.Controls.Add(this.tbPhoneNo);
            this.gbCustomer.Controls.Add(this.label3);
            this.gbCustomer.Controls.Add(this.tbEmail);
            this.gbCustomer.Controls.Add(this.label9);
            this.gbCustomer.Controls.Add(this.label4);
            this.gbCustomer.Location = new System.Drawing.Point(12, 68);
            this.gbCustomer.Name = "gbCustomer";
            this.gbCustomer.Size = new System.Drawing.Size(479, 92);
            this.gbCustomer.TabIndex = 13;
            this.gbCustomer.TabStop = false;
            // 
            // llabInfo
            // 
            this.llabInfo.AutoSize = true;
            this.llabInfo.Location = new System.Drawing.Point(387, 21);
            this.llabInfo.Name = "llabInfo";
            this.llabInfo.Size = new System.Drawing.Size(24, 13);
            this.llabInfo.TabIndex = 13;
            this.llabInfo.TabStop = true;
            this.llabInfo.Text = "info";
            this.llabInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llabInfo_LinkClicked);
            // 
            // beCustomer
            // 
            this.beCustomer.Location = new System.Drawing.Point(80, 18);
            this.beCustomer.Name = "beCustomer";
            this.beCustomer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beCustomer.Size = new System.Drawing.Size(300, 20);
            this.beCustomer.TabIndex = 5;
            this.beCustomer.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beCustomer_ButtonClick);
            this.beCustomer.EditValueChanged += new System.EventHandler(this.beCustomer_EditValueChanged);
            // 
            // tbPhoneNo
            // 
            this.tbPhoneNo.Location = new System.Drawing.Point(80, 64);
            this.tbPhoneNo.MaxLength = 128;
            this.tbPhoneNo.Name = "tbPhoneNo";
            this.tbPhoneNo.ReadOnly = true;
            this.tbPhoneNo.Size = new System.Drawing.Size(200, 20);
            this.tbPhoneNo.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "I am/We\'re:";
            // 
            // tbEmail
            // 
            this.tbEmail.Location = new System.Drawing.Point(80, 41);
            this.tbEmail.MaxLength = 128;
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.ReadOnly = true;
            this.tbEmail.Size = new System.Drawing.Size(200, 20);
            this.tbEmail.TabIndex = 6;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(7, 66);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(48, 13);
            this.label9.TabIndex = 12;
            this.label9.Text = "Phone #";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 43);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Email:";
            // 
            // tbCreated
            // 
            this.tbCreated.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCreated.Location = new System.Drawing.Point(41, 41);
            this.tbCreated.Name = "tbCreated";
            this.tbCreated.ReadOnly = true;
            this.tbCreated.Size = new System.Drawing.Size(100, 20);
            this.tbCreated.TabIndex = 8;
            this.tbCreated.TabStop = false;
            this.toolTip1.SetToolTip(this.tbCreated, "Created");
            // 
            // cbIsActive
            // 
            this.cbIsActive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbIsActive.AutoSize = true;
            this.cbIsActive.Checked = true;
            this.cbIsActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbIsActive.Location = new System.Drawing.Point(665, 18);
            this.cbIsActive.Name = "cbIsActive";
            this.cbIsActive.Size = new System.Drawing.Size(66, 17);
            this.cbIsActive.TabIndex = 7;
            this.cbIsActive.Text = "Is active";
            this.cbIsActive.UseVisualStyleBackColor = true;
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(668, 481);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 6;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(587, 481);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 5;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // ofdText
            // 
            this.ofdText.Filter = "TXT files (*.TXT)|*.TXT|All files (*.*)|*.*";
            // 
            // ofdImage
            // 
            this.ofdImage.Filter = "Images (*.BMP;*.JPG;*.JPEG;*.GIF;*.PNG)|*.BMP;*.JPG;*.JPEG;*.GIF;*.PNG|All files (" +
                "*.*)|*.*";
            // 
            // MyWorldMsgBlankForm
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(749, 507);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.gbTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MyWorldMsgBlankForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "World Message";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MyWorldMsgBlankForm_FormClosing);
            this.gbTop.ResumeLayout(false);
            this.gbTop.PerformLayout();
            this.gbImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            this.gbImage2.ResumeLayout(false);
            this.gbImage2.PerformLayout();
            this.gbDescr.ResumeLayout(false);
            this.gbDescr.PerformLayout();
            this.gbLookFor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lueLookFor.Properties)).EndInit();
            this.gbDoOffer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lueOffer.Properties)).EndInit();
            this.gbCustomer.ResumeLayout(false);
            this.gbCustomer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.beCustomer.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox gbTop;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.ButtonEdit beCustomer;
        private System.Windows.Forms.CheckBox cbIsActive;
        private System.Windows.Forms.TextBox tbCreated;
        private System.Windows.Forms.TextBox tbPhoneNo;
        private System.Windows.Forms.TextBox tbEmail;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox gbCustomer;
        private System.Windows.Forms.GroupBox gbDoOffer;
        private System.Windows.Forms.GroupBox gbLookFor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbID;
        private System.Windows.Forms.GroupBox gbDescr;
        private System.Windows.Forms.TextBox tbText;
        private System.Windows.Forms.LinkLabel llabClearText;
        private System.Windows.Forms.LinkLabel llabLoadText;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ToolTip toolTip1;
        private DevExpress.XtraEditors.LookUpEdit lueOffer;
        private DevExpress.XtraEditors.LookUpEdit lueLookFor;
        private System.Windows.Forms.OpenFileDialog ofdText;
        private System.Windows.Forms.LinkLabel llabInfo;
        private System.Windows.Forms.GroupBox gbImage;
        private System.Windows.Forms.PictureBox pbImage;
        private System.Windows.Forms.GroupBox gbImage2;
        private System.Windows.Forms.LinkLabel llabNextImage;
        private System.Windows.Forms.LinkLabel llabPrevImage;
        private System.Windows.Forms.LinkLabel llabRemoveImage;
        private System.Windows.Forms.LinkLabel llabLoadImage;
        private System.Windows.Forms.OpenFileDialog ofdImage;
        private System.Windows.Forms.ProgressBar prbarImages;
    }
}
