/*
 * Loads the countries into a read-only grid once, when the dialog is built. It hands back the id
 * and name of the double-clicked row and closes with OK; Escape closes it without a choice.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lorvimex
{
    /// <summary>
    /// Read-only lookup of countries. It returns the row the user double-clicks.
    /// </summary>
    public class LOVCountriesForm : Form
    {
        private RefCountriesDataMod m_dm;
        private int m_countryId;
        private string m_countryName = "";

        public LOVCountriesForm(ConnectionMgr connMgr)
        {
            InitializeComponent();
            m_dm = new RefCountriesDataMod(connMgr);
            m_dm.SelectCountries(false, -1);
            dgView.DataSource = m_dm.m_dsData.Tables[0];
        }

        private void dgView_DoubleClick(object sender, EventArgs e)
        {
            DataGridViewRow dr = dgView.CurrentRow;
            if (dr != null)
            {
                // The id comes from the hidden colCountryId column, which is bound to COUNTRY_ID,
                // so it can be read although the user never sees it.
                m_countryId = Convert.ToInt32(dr.Cells["colCountryId"].Value);
                m_countryName = dr.Cells["colCountryName"].Value.ToString();
                DialogResult = DialogResult.OK;
            }
        }

        private void LOVCountriesForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees Escape even while the grid has focus.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Returns 0, and GetCountryName returns an empty string, until a row has been
        /// double-clicked.
        /// </summary>
        public int GetCountryId()
        {
            return m_countryId;
        }

        public string GetCountryName()
        {
            return m_countryName;
        }

        #region Designer

        private void InitializeComponent()
        {
            this.dgView = new DataGridView();
            this.colCountryId = new DataGridViewTextBoxColumn();
            this.colCountryName = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.dgView)).BeginInit();
            this.SuspendLayout();
            // 
            // dgView
            // 
            this.dgView.AllowUserToAddRows = false;
            this.dgView.AllowUserToDeleteRows = false;
            this.dgView.AllowUserToOrderColumns = true;
            this.dgView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgView.Columns.AddRange(new DataGridViewColumn[] {
                this.colCountryId,
                this.colCountryName});
            this.dgView.Dock = DockStyle.Fill;
            this.dgView.Location = new Point(0, 0);
            this.dgView.MultiSelect = false;
            this.dgView.Name = "dgView";
            this.dgView.ReadOnly = true;
            this.dgView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgView.Size = new Size(292, 529);
            this.dgView.TabIndex = 1;
            this.dgView.DoubleClick += new EventHandler(this.dgView_DoubleClick);
            // 
            // colCountryId
            // 
            this.colCountryId.DataPropertyName = "COUNTRY_ID";
            this.colCountryId.HeaderText = "COUNTRY_ID";
            this.colCountryId.Name = "colCountryId";
            this.colCountryId.ReadOnly = true;
            this.colCountryId.Visible = false;
            // 
            // colCountryName
            // 
            this.colCountryName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colCountryName.DataPropertyName = "COUNTRY_NAME";
            this.colCountryName.HeaderText = "Country";
            this.colCountryName.Name = "colCountryName";
            this.colCountryName.ReadOnly = true;
            // 
            // LOVCountriesForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(292, 529);
            this.Controls.Add(this.dgView);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LOVCountriesForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Countries";
            this.KeyDown += new KeyEventHandler(this.LOVCountriesForm_KeyDown);
            ((ISupportInitialize)(this.dgView)).EndInit();
            this.ResumeLayout(false);
        }

        private DataGridView dgView;
        private DataGridViewTextBoxColumn colCountryId;
        private DataGridViewTextBoxColumn colCountryName;

        #endregion
    }
}
