/*
 * Edits one world message (customer, offer and looking-for values, free text, active flag and a
 * set of images) in a dialog opened in one of the Modes. The constructor copies the given WorldMsg
 * and fills the controls through ShowData; on OK, CollectData and ValidateData run, then the
 * message is written and the image list's pending actions are replayed in one transaction, which
 * is committed only if every action succeeds. NEW and CREATE_LIKE open their own transaction,
 * while EDIT uses the data module and connection number passed to SetDataModData. Images arrive
 * lazily: the message carries only the first one, and SelectAllImagesFromDB appends the rest when
 * navigation or editing needs them.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace lorvimex
{
    public partial class MyWorldMsgBlankForm : Form
    {
        /// <summary>
        /// Stored as an int in m_mode. NOTHING has no branch in the constructor or in bOK_Click, so
        /// a form in that mode shows empty controls and OK does nothing.
        /// </summary>
        public enum Modes { NOTHING, NEW, CREATE_LIKE, EDIT, VIEW }

        /// <summary>
        /// Passed to each data module this form creates, for lookup tables, customer lookups, image
        /// fetches and new-message transactions.
        /// </summary>
        private ConnectionMgr m_cMgr = null;
        private int m_userId = 0;
        /// <summary>
        /// While true, beCustomer_EditValueChanged keeps m_obj.m_customerId. It is set around every
        /// programmatic change of the customer text, so that filling the box does not wipe the id
        /// it came with.
        /// </summary>
        private bool m_ref = false;
        private int m_mode = (int)Modes.NOTHING;
        /// <summary>
        /// A private copy made in the constructor. CollectData writes into it, so the caller's
        /// object is never changed by this form.
        /// </summary>
        private WorldMsg m_obj = null;
        /// <summary>
        /// Cast to MyWorldMsgGridForm after a successful save to refresh its grid, so any other
        /// parent type fails at that point.
        /// </summary>
        private object m_parent = null;
        /// <summary>
        /// The transaction connection for EDIT mode. -1 means none. It is reset to -1 after a
        /// commit so that FormClosing does not roll back a finished save.
        /// </summary>
        private int m_connNo = -1;
        /// <summary>
        /// Used only in EDIT mode for the update and the image actions. It must be set through
        /// SetDataModData before OK is pressed in that mode.
        /// </summary>
        private WorldMsgDataMod m_extDM = null;

        /// <summary>
        /// Entries are MyImageData1 objects with m_action 0 (unchanged), 1 (added) or 2 (deleted).
        /// Deleted stored entries stay in the list so that saving can delete them by m_imageId; an
        /// added entry that is removed again leaves the list. m_imagePos
        /// is an index into this list. m_imageUserPos is the 1-based place among entries that are
        /// not deleted, and it is what the counter shows.
        /// </summary>
        private ArrayList m_imageList = new ArrayList();
        private int m_imagePos = 0;
        private int m_imageUserPos = 0;
        /// <summary>
        /// ShowData loads only the first image. The rest are fetched once, when Next reaches the
        /// end or Load or Remove is used, and this flag stops a second fetch.
        /// </summary>
        private bool m_allImagesSelectedFromDB = false;

        /// <summary>
        /// The ANSI entry point of the shell's open command. It is used by pbImage_DoubleClick to
        /// hand a temporary image file to the program the system associates with its extension.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("shell32.dll", EntryPoint = "ShellExecuteA")]
        public static extern int ShellExecute(int hWnd, string operation, string file, string parameters, string directory, int showCmd);

        /// <summary>
        /// InitializeComponent must run first because every later step touches controls. The lookup
        /// data sources are bound before ShowData so that setting EditValue to a stored id can find
        /// its display text.
        /// </summary>
        public MyWorldMsgBlankForm(ConnectionMgr cMgr, int userId, int mode, object parent, WorldMsg obj)
        {
            this.InitializeComponent();

            this.m_cMgr = cMgr;
            this.m_userId = userId;
            this.m_mode = mode;
            this.m_parent = parent;
            this.m_obj = new WorldMsg(obj);

            // Create Datamodule for making lookup tbl data sources 
            WorldMsgDataMod wrmDM = new WorldMsgDataMod(this.m_cMgr);
            // GetOfferLookData(0) feeds the offer list and GetOfferLookData(1) the looking-for
            // list. Each DataTable stays the live source, and the ProcessNewValue handlers append
            // rows to it.
            this.lueOffer.Properties.DataSource = wrmDM.GetOfferLookData(0).Tables[0];
            this.lueLookFor.Properties.DataSource = wrmDM.GetOfferLookData(1).Tables[0];
            
            // Set references to control (until init process will be finished)
            this.m_ref = true;

            // Each mode except NEW shows the copied message. VIEW then makes the controls
            // read-only, and NEW clears the copy so the form starts blank.
            switch ((Modes)this.m_mode)
            {
                case Modes.NEW:
                    {
                        // Clear all
                        this.m_obj.Clear();
                        break;
                    }
                case Modes.VIEW:
                    {
                        this.ShowData();
                        CommonMod cMod = new CommonMod();
                        cMod.MakeReadOnly(this.Controls, false);
                        break;
                    }
                case Modes.EDIT:
                    {
                        this.ShowData();
                        break;
                    }
                case Modes.CREATE_LIKE:
                    {
                        this.ShowData();
                        break;
                    }
            }

            // m_ref is still true here. Focus or any text change raised during construction
            // therefore cannot reset the customer id.
            this.beCustomer.Focus();

            // Remove references
            this.m_ref = false;
        }

        /// <summary>
        /// Hands over an open transaction for EDIT mode. bOK_Click writes through it and commits
        /// it, and FormClosing rolls it back if the form closes without a commit.
        /// </summary>
        public void SetDataModData(WorldMsgDataMod dm, int connNo)
        {
            this.m_extDM = dm;
            this.m_connNo = connNo;
        }

        /// <summary>
        /// Any change the user makes to the customer text drops the chosen id to 0. ValidateData
        /// then rejects the form until a customer is picked again through the button. Programmatic
        /// changes pass while m_ref is true.
        /// </summary>
        private void beCustomer_EditValueChanged(object sender, EventArgs e)
        {
            if (!this.m_ref)
            {
                this.m_obj.m_customerId = 0;
            }
        }

        /// <summary>
        /// Opens the customer/person list. On OK it copies the chosen entry into m_obj and the
        /// read-only email and phone boxes.
        /// </summary>
        private void beCustomer_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            MyCompPersonLOVForm frm = new MyCompPersonLOVForm(this, this.m_cMgr, this.m_userId);
            DialogResult res = frm.ShowDialog();
            if (res == DialogResult.OK)
            {
                CompPers obj = new CompPers(frm.GetObject());
                // The id is assigned before beCustomer.Text changes. m_ref is raised first so the
                // change handler does not clear that new id.
                this.m_ref = true;

                this.m_obj.m_customerId = obj.m_compPersId;
                this.m_obj.m_customerEmail = obj.m_email;
                this.m_obj.m_customerName = obj.m_name;
                this.m_obj.m_customerPhoneNo = obj.m_phoneNo;

                this.beCustomer.Text = this.m_obj.m_customerName;
                this.tbEmail.Text = this.m_obj.m_customerEmail;
                this.tbPhoneNo.Text = this.m_obj.m_customerPhoneNo;

                this.m_ref = false;
            }
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            // Exit
            this.Close();
        }

        /// <summary>
        /// This runs on every close, including Cancel and the window's close box. It rolls back the
        /// transaction handed over by SetDataModData, so any unsaved edit made through m_extDM is
        /// discarded; after a commit m_connNo is -1 and nothing is left to undo.
        /// </summary>
        private void MyWorldMsgBlankForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Rollback data module if connection number is defined
            if (this.m_extDM != null && this.m_connNo > -1)
            {
                this.m_extDM.Rollback(this.m_connNo);
            }
        }

        /// <summary>
        /// Replaces the whole description with the file's contents. A read error only shows a
        /// message and leaves the text as it was.
        /// </summary>
        private void llabLoadText_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Show Open File Dialog
            DialogResult res = this.ofdText.ShowDialog();
            if (res == DialogResult.OK)
            {
                string fileName = this.ofdText.FileName;

                try
                {
                    // Clear texbox & load file
                    this.tbText.Text = File.ReadAllText(fileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void llabClearText_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.tbText.Clear();
        }

        /// <summary>
        /// If validation fails, the method returns early and the finally block still restores the
        /// cursor. On any failed write the transaction is rolled back and the form stays open with
        /// its data, so the user can retry or cancel.
        /// </summary>
        private void bOK_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                switch ((Modes)this.m_mode)
                {
                    case Modes.NEW:
                    // A fresh transaction is opened here, independent of m_extDM. Only image
                    // entries with action 1 are written, attached to the new message id. Entries
                    // that arrived with action 0 from the source message are not written for the
                    // new message.
                    case Modes.CREATE_LIKE:
                        { 
                            // Collect data
                            this.CollectData();

                            // Validate data
                            if (!this.ValidateData())
                            {
                                return;
                            }

                            // Create data module for updating data
                            WorldMsgDataMod dm = new WorldMsgDataMod(this.m_cMgr);

                            // Start transaction
                            int connNo = dm.BeginTrans();

                            // Update data
                            int newWrMsgId = dm.CreateNewWorldMsg(this.m_obj, true, connNo);
                            if (newWrMsgId > 0)
                            {
                                // actCnt counts the attempted image writes and actCntOK the
                                // successful ones. For example, 3 added images with 2 successes
                                // give 3 against 2, so the whole message is rolled back. With no
                                // added images both stay 0 and the commit goes ahead.
                                int actCnt = 0;
                                int actCntOK = 0;
                                foreach (MyImageData1 imageData in this.m_imageList)
                                {
                                    switch (imageData.m_action)
                                    {
                                        case 1: // add
                                            {
                                                if (dm.CreateNewWorldMsgImage(newWrMsgId, imageData.m_image, true, connNo))
                                                {
                                                    actCntOK++;
                                                }
                                                actCnt++;
                                                break;
                                            }
                                        case 0: // nothing
                                            {
                                                break;
                                            }
                                        case 2: // del
                                            {
                                                break;
                                            }
                                    }
                                }

                                if (actCnt == actCntOK)
                                {
                                    // All done OK
                                    // Commit transaction
                                    dm.Commit(connNo);

                                    // Refresh parent dialog
                                    ((MyWorldMsgGridForm)this.m_parent).RefreshGrid();

                                    // Exit
                                    this.Close();
                                }
                                else
                                {
                                    dm.Rollback(connNo);
                                }
                            }
                            else
                            {
                                // Rollback transaction
                                dm.Rollback(connNo);
                            }

                            break;
                        }
                    // Writes through the transaction from SetDataModData. An add uses the entry's
                    // own m_wrMsgId, which ShowData and llabLoadImage copy from m_obj. A delete
                    // uses the stored m_imageId, which is why removed stored images stay in the
                    // list with action 2.
                    case Modes.EDIT:
                        {
                            // Collect data
                            this.CollectData();

                            // Validate data
                            if (!this.ValidateData())
                            {
                                return;
                            }

                            // Update data
                            if (this.m_extDM.UpdateWorldMsg(this.m_obj, true, this.m_connNo))
                            {
                                // Works like the create branch, but both adds and deletes are
                                // counted. For example, 1 add and 2 deletes with one failed delete
                                // give 3 against 2, so the update and every image action are
                                // rolled back.
                                int actCnt = 0;
                                int actCntOK = 0;
                                foreach (MyImageData1 imageData in this.m_imageList)
                                {
                                    switch (imageData.m_action)
                                    {
                                        case 1: // add
                                            {
                                                if (this.m_extDM.CreateNewWorldMsgImage(imageData.m_wrMsgId, imageData.m_image, true, this.m_connNo))
                                                {
                                                    actCntOK++;
                                                }
                                                actCnt++;
                                                break;
                                            }
                                        case 2: // del
                                            {
                                                if (this.m_extDM.DeleteWorldMsgImage(imageData.m_imageId, true, this.m_connNo))
                                                {
                                                    actCntOK++;
                                                }
                                                actCnt++;
                                                break;
                                            }
                                        case 0: // nothing
                                            {
                                                break;
                                            }
                                    }
                                }

                                if (actCnt == actCntOK)
                                {
                                    // Commit data module
                                    this.m_extDM.Commit(this.m_connNo);
                                    // Marks that no transaction is pending, so the Close below
                                    // reaches FormClosing without a second rollback.
                                    this.m_connNo = -1;

                                    // Refresh parent dialog
                                    ((MyWorldMsgGridForm)this.m_parent).RefreshGrid();

                                    // Exit
                                    this.Close();
                                }
                                else
                                {
                                    this.m_extDM.Rollback(this.m_connNo);
                                }
                            }
                            else
                            {
                                this.m_extDM.Rollback(this.m_connNo);
                            }

                            break;
                        }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Called after CollectData, so it checks m_obj rather than the controls. It fails only
        /// when both lookup texts are empty, and one filled field is enough.
        /// </summary>
        private bool ValidateData()
        {
            if (this.m_obj.m_customerId == 0)
            {
                MessageBox.Show("Customer can't be blank", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // m_lookFor and m_offer come from the editors' Text, so this tests what is typed, not
            // whether a list entry was matched.
            if (this.m_obj.m_lookFor.Length == 0 && this.m_obj.m_offer.Length == 0)
            {
                MessageBox.Show("Both offer and looking... can't be blank", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies the controls into m_obj just before validation. The texts are stored as typed,
        /// and the ids are looked up from those texts. A value added through ProcessNewValue maps
        /// to the id 0 given to its row.
        /// </summary>
        private void CollectData()
        {
            this.m_obj.m_isActive = this.cbIsActive.Checked;
            this.m_obj.m_text = this.tbText.Text;
            this.m_obj.m_userId = this.m_userId;
            this.m_obj.m_lookFor = this.lueLookFor.Text;
            this.m_obj.m_offer = this.lueOffer.Text;
            this.m_obj.m_lookForId = Convert.ToInt32(this.lueLookFor.Properties.GetKeyValueByDisplayValue(this.m_obj.m_lookFor));
            this.m_obj.m_offerId = Convert.ToInt32(this.lueOffer.Properties.GetKeyValueByDisplayValue(this.m_obj.m_offer));
        }

        /// <summary>
        /// Fills the controls from m_obj. The lookups are set by id, and the editors show the
        /// matching VALUE text through ValueMember and DisplayMember.
        /// </summary>
        private void ShowData()
        {
            this.tbCreated.Text = this.m_obj.m_created;
            this.tbEmail.Text = this.m_obj.m_customerEmail;
            this.tbID.Text = this.m_obj.m_wrMsgId.ToString();
            this.tbPhoneNo.Text = this.m_obj.m_customerPhoneNo;
            this.tbText.Text = this.m_obj.m_text;
            this.beCustomer.Text = this.m_obj.m_customerName;
            this.cbIsActive.Checked = this.m_obj.m_isActive;
            
            this.lueOffer.EditValue = this.m_obj.m_offerId;
            this.lueLookFor.EditValue = this.m_obj.m_lookForId;

            // Only the image carried by the message itself is loaded here. The counter total comes
            // from m_obj.m_imageQnt, because the other images are not yet in the list. For
            // example, a message with 3 images shows "1/3".
            if (this.m_obj.m_image != null)
            {
                MyImageData1 imageData = new MyImageData1();
                imageData.m_wrMsgId = this.m_obj.m_wrMsgId;
                imageData.m_imageId = this.m_obj.m_imageId;
                // The entry keeps its own copy of the bytes, so later changes to m_obj.m_image do
                // not alter the list.
                imageData.m_image = new byte[this.m_obj.m_image.Length];
                this.m_obj.m_image.CopyTo(imageData.m_image, 0);
                MemoryStream ms = new MemoryStream(this.m_obj.m_image);
                this.pbImage.Image = Image.FromStream(ms);
                this.m_imageList.Add(imageData);
                this.m_imagePos = this.m_imageList.Count - 1;
                this.m_imageUserPos++;
                this.gbImage2.Text = this.m_imageUserPos.ToString() + "/" + this.m_obj.m_imageQnt.ToString();
            }
        }

        /// <summary>
        /// Accepts text that matches no list entry by appending a row to the bound table, with 0 in
        /// the first column (ID) and the typed text in the second (VALUE). Setting Handled tells
        /// the editor the value now exists. It depends on the table's column order being ID, then
        /// VALUE.
        /// </summary>
        private void lueOffer_ProcessNewValue(object sender, DevExpress.XtraEditors.Controls.ProcessNewValueEventArgs e)
        {
            LookUpEdit lue = (LookUpEdit)sender;

            // Add value to table
            DataTable dt = (DataTable)lue.Properties.DataSource;
            DataRow row = dt.NewRow();
            row[0] = 0; // id
            row[1] = e.DisplayValue.ToString(); // value
            dt.Rows.Add(row);
            e.Handled = true;
        }

        /// <summary>
        /// Same as the offer handler, for the looking-for list. Its new rows also get id 0, which
        /// CollectData then stores as m_lookForId.
        /// </summary>
        private void lueLookFor_ProcessNewValue(object sender, DevExpress.XtraEditors.Controls.ProcessNewValueEventArgs e)
        {
            LookUpEdit lue = (LookUpEdit)sender;

            // Add value to table
            DataTable dt = (DataTable)lue.Properties.DataSource;
            DataRow row = dt.NewRow();
            row[0] = 0; // id
            row[1] = e.DisplayValue.ToString(); // value
            dt.Rows.Add(row);
            e.Handled = true;
        }

        /// <summary>
        /// Loads the currently selected customer by id and shows it read-only in the person form.
        /// If the lookup returns false, nothing is shown.
        /// </summary>
        private void llabInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                CompPersDataMod dm = new CompPersDataMod(this.m_cMgr);
                CompPers obj = new CompPers();
                obj.m_compPersId = this.m_obj.m_customerId;
                if (dm.SelectCompPers(obj, false, false, -1))
                {
                    MyCompPersonBlankForm frm = new MyCompPersonBlankForm(this.m_cMgr, this.m_userId, (int)MyCompPersonBlankForm.Modes.VIEW, this, obj);
                    frm.ShowDialog();
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The picture box shows the file as chosen. The bytes kept for saving are the file's own
        /// bytes, or the output of ResizeImage when the file is larger than the
        /// m_maxUploadImageSize setting.
        /// </summary>
        private void llabLoadImage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Show Open File Dialog
            DialogResult res = this.ofdImage.ShowDialog();
            if (res == DialogResult.OK)
            {
                string fileName = this.ofdImage.FileName;

                try
                {
                    this.Cursor = Cursors.WaitCursor;

                    // Clear picture box & load file
                    this.pbImage.Load(fileName);

                    int maxImageSize = lorvimex.Properties.Settings.Default.m_maxUploadImageSize;

                    byte[] buff = File.ReadAllBytes(fileName);
                    if (buff.Length > maxImageSize)
                    {
                        CommonMod cMod = new CommonMod();
                        buff = cMod.ResizeImage(fileName, maxImageSize);
                    }

                    // Fetch the remaining images first, so the new entry comes after the whole set.
                    if (!this.m_allImagesSelectedFromDB)
                    {
                        this.SelectAllImagesFromDB();
                        this.m_allImagesSelectedFromDB = true;
                    }

                    // The new entry is last in the list, so its place equals the number of entries
                    // that are not deleted. For example, 3 fetched images with one marked deleted,
                    // plus this one, give a counter of "3/3".
                    MyImageData1 imageData = new MyImageData1();
                    imageData.m_wrMsgId = this.m_obj.m_wrMsgId;
                    imageData.m_action = 1; // added
                    imageData.m_image = new byte[buff.Length];
                    buff.CopyTo(imageData.m_image, 0);
                    this.m_imageList.Add(imageData);
                    this.m_imagePos = this.m_imageList.Count - 1;
                    this.m_imageUserPos = this.GetRealImageListCount();
                    this.gbImage2.Text = this.m_imageUserPos.ToString() + "/" + this.GetRealImageListCount().ToString();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Works on the entry at m_imagePos. Fetching all images first means the list is complete
        /// before positions are recalculated. After removal the view always returns to the first
        /// remaining image.
        /// </summary>
        private void llabRemoveImage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.m_imageList.Count == 0)
            {
                return;
            }

            if (!this.m_allImagesSelectedFromDB)
            {
                this.SelectAllImagesFromDB();
                this.m_allImagesSelectedFromDB = true;
            }

            // An entry added in this form was never stored: it simply leaves the list.
            if (((MyImageData1)this.m_imageList[this.m_imagePos]).m_action == 1)
            {
                // Removing the entry shifts later indexes, which is why m_imagePos is recalculated
                // from the start below rather than kept.
                this.m_imageList.RemoveAt(this.m_imagePos);
            }
            else
            {
                ((MyImageData1)this.m_imageList[this.m_imagePos]).m_action = 2; // deleted
            }
            this.m_imagePos = 0;
            // Starting at -1 makes the search begin at index 0. For example, removing an added
            // entry from [A, B(added), C] leaves [A, C], shows A and displays "1/2".
            int pos = this.GetRealNextImagePos(-1);
            if (pos != -1)
            {
                this.m_imagePos = pos;

                byte[] buff = ((MyImageData1)this.m_imageList[this.m_imagePos]).m_image;
                MemoryStream ms = new MemoryStream(buff);
                this.pbImage.Image = Image.FromStream(ms);

                this.m_imageUserPos = 1;
                this.gbImage2.Text = this.m_imageUserPos.ToString() + "/" + this.GetRealImageListCount().ToString();
            }
            else
            {
                // No entry is left that is not deleted, but deleted stored entries may remain in
                // the list so that OK can delete them.
                this.pbImage.Image = null;
                gbImage2.Text = "0/0";
                this.m_imageUserPos = 0;
            }
        }

        /// <summary>
        /// Steps back to the nearest entry that is not deleted. At the first entry the search
        /// returns -1 and nothing changes, so there is no wrap-around.
        /// </summary>
        private void llabPrevImage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                int pos = this.GetRealPrevImagePos(this.m_imagePos);
                if (pos != -1)
                {
                    this.m_imagePos = pos;

                    byte[] buff = ((MyImageData1)this.m_imageList[this.m_imagePos]).m_image;
                    MemoryStream ms = new MemoryStream(buff);
                    this.pbImage.Image = Image.FromStream(ms);

                    this.m_imageUserPos--;
                    gbImage2.Text = this.m_imageUserPos.ToString() + "/" + this.GetRealImageListCount().ToString();
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Steps forward to the next entry that is not deleted. At the end of the list it fetches
        /// the remaining images once, if the message has at least two, and tries again.
        /// </summary>
        private void llabNextImage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                int pos = this.GetRealNextImagePos(this.m_imagePos);
                if (pos != -1)
                {
                    this.m_imagePos = pos;

                    byte[] buff = ((MyImageData1)this.m_imageList[this.m_imagePos]).m_image;
                    MemoryStream ms = new MemoryStream(buff);
                    this.pbImage.Image = Image.FromStream(ms);

                    this.m_imageUserPos++;
                    this.gbImage2.Text = this.m_imageUserPos.ToString() + "/" + this.GetRealImageListCount().ToString();
                }
                else
                {
                    if (!this.m_allImagesSelectedFromDB)
                    {
                        // With fewer than 2 images, the only possible image is the one ShowData
                        // already loaded, so there is nothing to fetch.
                        if (this.m_obj.m_imageQnt >= 2)
                        {
                            // Get all images from WrMsgImages
                            this.SelectAllImagesFromDB();
                            // The flag is set before the recursive call. In that call the
                            // end-of-list branch finds it true and stops, so the call recurses at
                            // most once.
                            this.m_allImagesSelectedFromDB = true;
                            llabNextImage_LinkClicked(sender, e);
                        }
                    }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Appends stored images after the current list and asks for positions from m_imageUserPos
        /// + 1 onward. For example, with m_imageQnt 3 and the first image shown, it requests
        /// positions 2, 3 and 4, and an answer with imageId 0 is skipped. A second call would
        /// append the same images again.
        /// </summary>
        private void SelectAllImagesFromDB()
        {
            try
            {
                if (this.m_obj.m_imageQnt == 0)
                {
                    return;
                }

                this.prbarImages.Visible = true;
                // The bar moves one step per image actually added, and the finally block hides it
                // even when the method returns early on zero images.
                this.prbarImages.Maximum = this.m_obj.m_imageQnt - 1;
                this.prbarImages.Step = 1;

                int imagePos = this.m_imageUserPos;
                WorldMsgDataMod dm = new WorldMsgDataMod(this.m_cMgr);
                for (int i = 0; i < this.m_obj.m_imageQnt; i++)
                {
                    int imageId = 0;
                    byte[] image = null;

                    imagePos++;
                    if (dm.SelectWorldMsgImage(imagePos, this.m_obj.m_wrMsgId, out imageId, out image))
                    {
                        if (imageId != 0)
                        {
                            MyImageData1 imageData = new MyImageData1();
                            imageData.m_imageId = imageId;
                            imageData.m_wrMsgId = this.m_obj.m_wrMsgId;
                            imageData.m_image = new byte[image.Length];
                            image.CopyTo(imageData.m_image, 0);
                            this.m_imageList.Add(imageData);
                            this.prbarImages.Value += 1;
                        }
                    }
                }
            }
            finally
            {
                this.prbarImages.Visible = false;
            }
        }

        /// <summary>
        /// Counts entries that are not marked deleted, added ones included. This is the total shown
        /// in the counter, and it is 0 for an empty list.
        /// </summary>
        private int GetRealImageListCount()
        {
            int cnt = 0;
            foreach (MyImageData1 data in this.m_imageList)
            {
                if (data.m_action != 2) // 2 = deleted
                {
                    cnt++;
                }
            }
            return cnt;
        }

        /// <summary>
        /// Returns the index of the first entry after currPos that is not deleted, or -1 if there
        /// is none. Passing -1 searches from the start of the list.
        /// </summary>
        private int GetRealNextImagePos(int currPos)
        {
            int resPos = -1;
            for (int i = currPos + 1; i < this.m_imageList.Count; i++)
            {
                if (((MyImageData1)this.m_imageList[i]).m_action != 2) { // 2 = deleted
                    resPos = i;
                    break;
                }
            }
            return resPos;
        }

        /// <summary>
        /// Returns the index of the last entry before currPos that is not deleted, or -1. With
        /// currPos 0 the loop does not run, and the result is -1.
        /// </summary>
        private int GetRealPrevImagePos(int currPos)
        {
            int resPos = -1;
            for (int i = currPos - 1; i >= 0; i--)
            {
                if (((MyImageData1)this.m_imageList[i]).m_action != 2) { // 2 = deleted
                    resPos = i;
                    break;
                }
            }
            return resPos;
        }

        /// <summary>
        /// Writes the current image to a temporary file and opens it with the system's associated
        /// viewer. The extension is chosen from the image's detected format, because the stored
        /// bytes carry no file name.
        /// </summary>
        private void pbImage_DoubleClick(object sender, EventArgs e)
        {
            if (this.m_imageList.Count == 0)
            {
                return;
            }

            // Show image in standard windows operating system form
            MyImageData1 imageData = (MyImageData1)this.m_imageList[this.m_imagePos];
            // GetTempFileName creates an empty .tmp file. It is deleted because the image is
            // written under the same name with a new extension.
            string imageFilePath = Path.GetTempFileName();
            MemoryStream ms = new MemoryStream(imageData.m_image);
            // The bitmap is opened only to read RawFormat and is then disposed. The file receives
            // the original bytes from the stream, not a re-encoded image.
            Bitmap img = new Bitmap(ms);
            ImageFormat imf = img.RawFormat;
            img.Dispose();
            File.Delete(imageFilePath);
            if (imf.Equals(ImageFormat.Jpeg))
            {
                imageFilePath = Path.ChangeExtension(imageFilePath, "jpg");
            }
            else if (imf.Equals(ImageFormat.Bmp))
            {
                imageFilePath = Path.ChangeExtension(imageFilePath, "bmp");
            }
            else if (imf.Equals(ImageFormat.Gif))
            {
                imageFilePath = Path.ChangeExtension(imageFilePath, "gif");
            }
            else if (imf.Equals(ImageFormat.Tiff))
            {
                imageFilePath = Path.ChangeExtension(imageFilePath, "tiff");
            }
            else if (imf.Equals(ImageFormat.Png))
            {
                imageFilePath = Path.ChangeExtension(imageFilePath, "png");
            }
            else
            {
                // Formats not listed above also get "jpg", so the viewer is chosen by that
                // extension whatever the bytes are.
                imageFilePath = Path.ChangeExtension(imageFilePath, "jpg");
            }
            File.WriteAllBytes(imageFilePath, ms.ToArray());
            // A showCmd of 1 opens the viewer in a normal window. The temporary file is left in
            // place for the viewer to read.
            ShellExecute(0, "open", imageFilePath, string.Empty, string.Empty, 1);
        }
    }
}
