/*
 * Drives a dialog that creates, copies, edits or shows one CompPers record. The constructor builds
 * its own CompPers from the one passed in and fills the controls for the chosen mode. Lookup
 * dialogs set the country, region, town and industry ids. Typing into those editors clears the
 * matching id, and the m_ref flag stops that while the code writes the text itself. On OK,
 * CollectData copies the controls into the record and ValidateData checks it. A new or copied
 * record is inserted in a transaction owned here. An edit is saved through the data module and
 * connection number passed to SetDataModData, and closing the form rolls back that connection
 * unless a commit has already run.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;

namespace lorvimex
{
    public partial class MyCompPersonBlankForm : Form
    {
        #region Enums
        /// <summary>
        /// The constructor takes the mode as an int and casts it to this enum. NEW clears the
        /// record, EDIT and CREATE_LIKE show it, and VIEW shows it read-only. NOTHING has no case
        /// in the constructor or in bOK_Click, and neither does VIEW in bOK_Click, so OK saves
        /// nothing in those modes.
        /// </summary>
        public enum Modes
        {
            NOTHING,
            NEW,
            CREATE_LIKE,
            EDIT,
            VIEW
        }
        #endregion //Enums
        #region Constants

        /// <summary>
        /// These are the window titles for the company and person types. ShowData adds the record's
        /// name after them.
        /// </summary>
        private const string m_persistentCompanyText = "Company";
        private const string m_persistentPersonText = "Person";

        /// <summary>
        /// This imports the ANSI shell entry point. pbImage_DoubleClick calls it with hWnd 0 and
        /// show command 1 to open a temp file, and it ignores the returned value.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "ShellExecuteA")]
        public static extern int ShellExecute(int hWnd, string operation, string file, string parameters, string directory, int showCmd);

        #endregion //Constants

        #region Variables

        private ConnectionMgr m_cMgr;
        private int m_userId;
        /// <summary>
        /// While this is true, the EditValueChanged handlers and cbIsActive_CheckedChanged return
        /// at once. Code sets it around its own writes so that filling an editor with a picked name
        /// does not zero the id that was just picked.
        /// </summary>
        private bool m_ref;
        /// <summary>
        /// This holds a Modes value as an int. Both the constructor and bOK_Click switch on it.
        /// </summary>
        private int m_mode;
        /// <summary>
        /// This is the working record. Lookups write ids and names into it, CollectData writes the
        /// plain fields, and it is passed to the data module on OK.
        /// </summary>
        private CompPers m_obj;
        /// <summary>
        /// bOK_Click casts this to MyCompPersonGridForm after a successful save, so it must be that
        /// type in the NEW, CREATE_LIKE and EDIT modes.
        /// </summary>
        private object m_parent;

        private CompPersDataMod m_extDM;
        /// <summary>
        /// This is the connection number of the caller's open transaction, with -1 meaning none.
        /// bOK_Click sets it back to -1 after a commit.
        /// </summary>
        private int m_connNo = -1;

        #endregion //Variables

        #region Constructor/Destructor

        /// <summary>
        /// The obj argument must not be null in any mode, because the copy is built before the
        /// switch. In NEW mode Clear then empties the copy.
        /// </summary>
        public MyCompPersonBlankForm(ConnectionMgr cMgr, int userId, int mode, object parent, CompPers obj)
        {
            InitializeComponent();

            m_cMgr = cMgr;
            m_userId = userId;
            m_mode = mode;
            m_parent = parent;

            m_obj = new CompPers(obj);

            // m_ref stays set until the end of the constructor so that ShowData's writes to the
            // lookup editors and the check box keep their ids and run no query.
            m_ref = true;
            // The title is taken from the type set in the designer first, because ShowData appends
            // the name to whatever Text already holds.
            if (rbCompany.Checked)
                Text = m_persistentCompanyText;
            if (rbPerson.Checked)
                Text = m_persistentPersonText;

            switch ((Modes)m_mode)
            {
                case Modes.NEW:
                    m_obj.Clear();
                    break;
                case Modes.VIEW:
                    ShowData();
                    CommonMod cMod = new CommonMod();
                    // The VIEW case turns the form read-only only after ShowData has filled the
                    // controls.
                    cMod.MakeReadOnly(Controls, false);
                    break;
                case Modes.EDIT:
                    ShowData();
                    break;
                case Modes.CREATE_LIKE:
                    ShowData();
                    break;
            }

            tbName.Focus();
            // From here on, any user edit to a lookup editor's text zeroes its id.
            m_ref = false;
        }

        #endregion //Constructor/Destructor
        #region Assistants Overrides

        /// <summary>
        /// In EDIT mode bOK_Click calls UpdateCompPers, Commit and Rollback on m_extDM with
        /// m_connNo, so this must be called before the user can press OK. The caller keeps the
        /// transaction open until this form commits it or rolls it back.
        /// </summary>
        public void SetDataModData(CompPersDataMod dm, int connNo)
        {
            m_extDM = dm;
            m_connNo = connNo;
        }
        #endregion //Overrides

        #region Events

        private void bCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void MyCompPersonBlankForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close, including Cancel and the close box, rolls back an edit held in the
            // external transaction; after a commit m_connNo is -1 and nothing is left to undo.
            if ((m_extDM != null) && (m_connNo > -1))
            {
                m_extDM.Rollback(m_connNo);
            }
        }

        #region beCountry

        /// <summary>
        /// Typed text never counts as a selection. Once the id is 0, ValidateData rejects the
        /// record until a country is picked from the list again.
        /// </summary>
        private void beCountry_EditValueChanged(object sender, EventArgs e)
        {
            if (m_ref)
                return;

            m_obj.m_countryId = 0;
        }
        private void beRegion_EditValueChanged(object sender, EventArgs e)
        {
            if (m_ref)
                return;

            m_obj.m_regionId = 0;
        }
        private void beTown_EditValueChanged(object sender, EventArgs e)
        {
            if (m_ref)
                return;

            m_obj.m_townId = 0;
        }
        /// <summary>
        /// After a new country is picked, m_ref is turned off before the region and town text is
        /// cleared. Their handlers then zero m_regionId and m_townId, so both must be picked again
        /// to match the new country.
        /// </summary>
        private void beCountry_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            LOVCountriesForm newForm = new LOVCountriesForm(m_cMgr);
            DialogResult rc = newForm.ShowDialog();
            if (rc == DialogResult.OK)
            {
                m_ref = true;

                m_obj.m_countryId = newForm.GetCountryId();
                m_obj.m_countryName = newForm.GetCountryName();
                beCountry.Text = m_obj.m_countryName;

                m_ref = false;
                beRegion.Text = "";
                beTown.Text = "";
            }
        }
        /// <summary>
        /// A region can only be listed for a chosen country, so a missing country id stops here
        /// with a prompt. Picking a region clears the town the same way as picking a country does.
        /// </summary>
        private void beRegion_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (m_obj.m_countryId == 0)
            {
                MessageBox.Show("Choose country");
                return;
            }
            LOVRegionsForm newForm = new LOVRegionsForm(m_cMgr, m_obj.m_countryId, beCountry.Text, m_userId);
            DialogResult rc = newForm.ShowDialog();
            if (rc == DialogResult.OK)
            {
                m_ref = true;

                m_obj.m_regionId = newForm.GetRegionId();
                m_obj.m_regionName = newForm.GetRegionName();
                beRegion.Text = m_obj.m_regionName;

                m_ref = false;
                beTown.Text = "";
            }
        }
        /// <summary>
        /// A region id is required before towns can be listed. The names shown in the country and
        /// region editors go to the lookup form with the region id.
        /// </summary>
        private void beTown_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (m_obj.m_regionId == 0)
            {
                MessageBox.Show("Choose state/province");
                return;
            }
            LOVTownsForm newForm = new LOVTownsForm(m_cMgr, beCountry.Text, m_obj.m_regionId, beRegion.Text, m_userId);
            DialogResult rc = newForm.ShowDialog();
            if (rc == DialogResult.OK)
            {
                m_ref = true;

                m_obj.m_townId = newForm.GetTownId();
                m_obj.m_townName = newForm.GetTownName();
                beTown.Text = m_obj.m_townName;

                m_ref = false;
            }
        }
        #endregion //beCountry

        #region beIndustry
        private void beIndustryStd_EditValueChanged(object sender, EventArgs e)
        {
            if (m_ref)
                return;

            m_obj.m_industryStdId = 0;
        }
        private void beIndustry_EditValueChanged(object sender, EventArgs e)
        {
            if (m_ref)
                return;

            m_obj.m_industryId = 0;
        }
        /// <summary>
        /// The standard industry and the custom industry are picked on their own. ValidateData only
        /// needs one of the two ids to be non-zero.
        /// </summary>
        private void beIndustryStd_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            LOVIndustriesStdForm newForm = new LOVIndustriesStdForm(m_cMgr);
            DialogResult rc = newForm.ShowDialog();
            if (rc == DialogResult.OK)
            {
                m_ref = true;

                m_obj.m_industryStdId = newForm.GetIndustryId();
                m_obj.m_industryStdName = newForm.GetIndustryName();
                beIndustryStd.Text = m_obj.m_industryStdName;

                m_ref = false;
            }
        }
        private void beIndustry_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            LOVIndustriesForm newForm = new LOVIndustriesForm(m_cMgr,m_userId);
            DialogResult rc = newForm.ShowDialog();
            if (rc == DialogResult.OK)
            {
                m_ref = true;

                m_obj.m_industryId = newForm.GetIndustryId();
                m_obj.m_industryName = newForm.GetIndustryName();
                beIndustry.Text = m_obj.m_industryName;

                m_ref = false;
            }
        }
        #endregion //beIndustry

        /// <summary>
        /// Both radio buttons fire CheckedChanged when the type switches, and each handler sets the
        /// title from whichever button is now checked. So the title always matches the final state,
        /// whichever event runs last.
        /// </summary>
        private void rbCompany_CheckedChanged(object sender, EventArgs e)
        {
            if (rbCompany.Checked)
                Text = m_persistentCompanyText;
            if (rbPerson.Checked)
                Text = m_persistentPersonText;
        }
        private void rbPerson_CheckedChanged(object sender, EventArgs e)
        {
            if (rbCompany.Checked)
                Text = m_persistentCompanyText;
            if (rbPerson.Checked)
                Text = m_persistentPersonText;
        }

        /// <summary>
        /// The picture is shown from the file first, and then the file's bytes are read again for
        /// storage. If the file is larger than the configured limit, CommonMod.ResizeImage builds
        /// smaller bytes from it. With a limit of 100000, a 250000-byte file is resized and an
        /// 80000-byte file is stored as read.
        /// </summary>
        private void llabLoadImage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DialogResult rc = ofdImage.ShowDialog();
            if (rc == DialogResult.OK)
            {
                string fileName = ofdImage.FileName;
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    pbImage.Load(fileName);

                    int maxSize = Properties.Settings.Default.m_maxUploadImageSize;
                    byte[] rawImage = File.ReadAllBytes(fileName);

                    // Check if larger than allowed then squeeze.
                    if (rawImage.Length > maxSize)
                    {
                        CommonMod cMod = new CommonMod();
                        rawImage = cMod.ResizeImage(fileName, maxSize);
                    }

                    // The bytes are copied into a fresh array, so m_obj.m_image does not point at
                    // the array returned by the read or the resize.
                    m_obj.m_image = new byte[rawImage.Length];
                    rawImage.CopyTo(m_obj.m_image, 0);
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }
        /// <summary>
        /// Clearing the image sets m_obj.m_image to null. CollectData does not touch it, so the
        /// next save carries no image.
        /// </summary>
        private void llabClearImage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            pbImage.Image = null;
            m_obj.m_image = null;
        }

        private void llabLoadText_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DialogResult rc = ofdText.ShowDialog();
            if (rc == DialogResult.OK)
            {
                string fileName = ofdText.FileName;
                try
                {
                    // The text box takes the whole file and replaces any text already typed. A
                    // read error leaves the text as it was and shows the message.
                    tbText.Text = File.ReadAllText(fileName);
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        private void llabClearText_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            tbText.Clear();
        }

        private void llabURL_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link text is a mirror of tbURL, which tbURL_TextChanged keeps up to date. Text
            // that cannot be made into an http or https address opens nothing.
            Uri uri = GetWebUri(((LinkLabel)sender).Text);
            if (uri == null)
                return;
            Process.Start(uri.AbsoluteUri);
        }

        private static Uri GetWebUri(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            text = text.Trim();
            Uri uri;
            if (!Uri.TryCreate(text, UriKind.Absolute, out uri) || !IsWebScheme(uri))
            {
                if (!Uri.TryCreate(Uri.UriSchemeHttp + Uri.SchemeDelimiter + text, UriKind.Absolute, out uri) || !IsWebScheme(uri))
                    return null;
            }
            return uri;
        }

        private static bool IsWebScheme(Uri uri)
        {
            return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps;
        }

        private void tbURL_TextChanged(object sender, EventArgs e)
        {
            string s = ((TextBox)sender).Text;
            llabURL.Text = s;
        }

        /// <summary>
        /// The return statements inside the try still run the finally block, so the wait cursor is
        /// always reset. A failed save rolls back its transaction and leaves the form open for
        /// changes.
        /// </summary>
        private void bOK_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                switch ((Modes)m_mode)
                {
                    case Modes.NEW:
                    case Modes.CREATE_LIKE:
                        CollectData();
                        if (!ValidateData())
                            return;

                        // New and copied records use a data module and transaction owned only by
                        // this method. It is committed or rolled back here and never reaches
                        // FormClosing.
                        CompPersDataMod locDm = new CompPersDataMod(m_cMgr);
                        int locConnNo = locDm.BeginTrans();
                        if (locDm.CreateNewCompPers(m_obj, true, locConnNo))
                        {
                            locDm.Commit(locConnNo);
                            ((MyCompPersonGridForm)m_parent).RefreshGrid();
                            Close();
                        }
                        else
                        {
                            locDm.Rollback(locConnNo);
                        }
                        break;
                    case Modes.EDIT:
                        CollectData();
                        if (!ValidateData())
                            return;

                        if (m_extDM.UpdateCompPers(m_obj, true, m_connNo))
                        {
                            m_extDM.Commit(m_connNo);
                            // Clearing the connection number after the commit keeps FormClosing,
                            // which runs during Close, from rolling back the saved edit.
                            m_connNo = -1;
                            ((MyCompPersonGridForm)m_parent).RefreshGrid();
                            Close();
                        }
                        else
                        {
                            m_extDM.Rollback(m_connNo);
                        }
                        break;
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Unchecking asks for the world message ids linked to this record. If the returned list is
        /// not empty, a warning is shown and the box is checked again. That second change fires
        /// this handler with Checked true, which does nothing.
        /// </summary>
        private void cbIsActive_CheckedChanged(object sender, EventArgs e)
        {
            if (m_ref) return;

            bool isChecked = ((CheckBox)sender).Checked;
            if (!isChecked)
            {
                CompPersDataMod dm = new CompPersDataMod(m_cMgr);
                string ids = dm.GetWorldMsgIdListByParentId(m_obj.m_compPersId);
                if (ids.Length > 0)
                {
                    MessageBox.Show("You have linked World Messages with ID's: " + ids, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ((CheckBox)sender).Checked = !isChecked;
                }
            }
        }

        private void pbImage_DoubleClick(object sender, EventArgs e)
        {
            if (m_obj.m_image == null)
                return;

            // GetTempFileName creates an empty .tmp file, deleted once the name is taken. The image
            // is written to the same name with an extension that matches its decoded format, so the
            // shell picks a suitable viewer. Any format not listed gets .jpg.
            string tmpFileName = Path.GetTempFileName();

            // The bitmap is decoded only to read its format and is then disposed. The file written
            // afterwards holds the stored bytes as they are, since ToArray returns the whole
            // stream.
            MemoryStream ms = new MemoryStream(m_obj.m_image);
            Bitmap bmp = new Bitmap(ms);
            ImageFormat imgFormat = bmp.RawFormat;
            bmp.Dispose();
            File.Delete(tmpFileName);
            if (imgFormat.Equals(ImageFormat.Jpeg))
                tmpFileName = Path.ChangeExtension(tmpFileName, "jpg");
            else
                if (imgFormat.Equals(ImageFormat.Bmp))
                    tmpFileName = Path.ChangeExtension(tmpFileName, "bmp");
                else
                    if (imgFormat.Equals(ImageFormat.Gif))
                        tmpFileName = Path.ChangeExtension(tmpFileName, "gif");
                    else
                        if (imgFormat.Equals(ImageFormat.Tiff))
                            tmpFileName = Path.ChangeExtension(tmpFileName, "tiff");
                        else
                            if (imgFormat.Equals(ImageFormat.Png))
                                tmpFileName = Path.ChangeExtension(tmpFileName, "png");
                            else
                                tmpFileName = Path.ChangeExtension(tmpFileName, "jpg");

            File.WriteAllBytes(tmpFileName, ms.ToArray());
            ShellExecute(0, "open", tmpFileName, string.Empty, string.Empty, 1);
        }
        #endregion //Events

        #region Assistants

        /// <summary>
        /// The checks run in a fixed order, and the first empty field shows one message and stops.
        /// For example, a record with a name and email but no country id reports only the country.
        /// The name and email come from CollectData, so they are the text box strings at the moment
        /// OK was pressed.
        /// </summary>
        private bool ValidateData()
        {
            if (m_obj.m_name.Length == 0)
            {
                MessageBox.Show("Name can't be blank", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (m_obj.m_email.Length == 0)
            {
                MessageBox.Show("Email can't be blank", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (m_obj.m_countryId == 0)
            {
                MessageBox.Show("Country can't be blank", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (m_obj.m_regionId == 0)
            {
                MessageBox.Show("State/Province can't be blank", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (m_obj.m_townId == 0)
            {
                MessageBox.Show("City can't be blank", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if ((m_obj.m_industryId == 0) &&
                (m_obj.m_industryStdId == 0))
            {
                MessageBox.Show("Both industry can't be blank", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// This must run before ValidateData, which reads the name and email it sets. Lookup ids
        /// and the image are not set here, because their handlers write them into m_obj directly.
        /// Type 0 means company and 1 means person, following the checked radio button.
        /// </summary>
        private void CollectData()
        {
            m_obj.m_addr = tbAddr.Text;
            m_obj.m_email = tbEmail.Text;
            m_obj.m_faxNo = tbFaxNo.Text;
            m_obj.m_isActive = cbIsActive.Checked;
            m_obj.m_keywords = tbKeywords.Text;
            m_obj.m_name = tbName.Text;
            m_obj.m_phoneNo = tbPhoneNo.Text;
            m_obj.m_text = tbText.Text;
            m_obj.m_url = tbURL.Text;
            m_obj.m_userId = m_userId;
            if (rbCompany.Checked)
                m_obj.m_type = 0;
            if (rbPerson.Checked)
                m_obj.m_type = 1;
        }

        /// <summary>
        /// Setting a radio button fires the type handlers, which reset the title to "Company" or
        /// "Person". The name is appended last, so the title becomes, for example, "Person Smith".
        /// A type other than 0 or 1 leaves the radio buttons as the designer set them.
        /// </summary>
        private void ShowData()
        {
            tbAddr.Text = m_obj.m_addr;
            tbCreated.Text = m_obj.m_created;
            tbEmail.Text = m_obj.m_email;
            tbFaxNo.Text = m_obj.m_faxNo;
            tbKeywords.Text = m_obj.m_keywords;
            tbName.Text = m_obj.m_name;
            tbPhoneNo.Text = m_obj.m_phoneNo;
            tbText.Text = m_obj.m_text;
            tbURL.Text = m_obj.m_url;
            beCountry.Text = m_obj.m_countryName;
            beIndustry.Text = m_obj.m_industryName;
            beIndustryStd.Text = m_obj.m_industryStdName;
            beRegion.Text = m_obj.m_regionName;
            beTown.Text = m_obj.m_townName;
            cbIsActive.Checked = m_obj.m_isActive;
            switch (m_obj.m_type)
            {
                case 0:
                    rbCompany.Checked = true;
                    break;
                case 1:
                    rbPerson.Checked = true;
                    break;
            }

            if (m_obj.m_image != null)
            {
                MemoryStream ms = new MemoryStream(m_obj.m_image);
                pbImage.Image = Image.FromStream(ms);
            }

            Text = Text + " " + m_obj.m_name;
        }
        #endregion //Assistants
    }
}
