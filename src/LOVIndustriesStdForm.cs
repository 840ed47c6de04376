/*
 * A modal picker that lists industries and returns the one the user double-clicks. The constructor
 * loads the rows through RefIndustriesStdDataMod and binds its first table to a read-only grid. A
 * double-click stores the row's id and name and sets DialogResult to OK, which closes the dialog.
 * Escape closes it without storing anything, so the caller should check the dialog result before
 * reading GetIndustryId and GetIndustryName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace lorvimex
{
    public class LOVIndustriesStdForm : Form
    {
        private IContainer components;
        private DataGridView dgView;
        private RefIndustriesStdDataMod m_dm;
        private int m_industryId;
        private string m_industryName = "";

        public LOVIndustriesStdForm(ConnectionMgr connMgr)
        {
            InitializeComponent();

            m_dm = new RefIndustriesStdDataMod(connMgr);
            m_dm.SelectIndustriesStd(false, -1);

            // The grid's hidden id column and its visible name column take their values from the
            // INDUSTRY_ID and INDUSTRY_NAME columns of this table.
            dgView.DataSource = m_dm.m_dsData.Tables[0];
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        private void InitializeComponent()
        {
            this.dgView = new System.Windows.Forms.DataGridView();
            this.colIndustryId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIndustryName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgView)).BeginInit();
            this.SuspendLayout();
            // 
            // dgView
            // 
            this.dgView.AllowUserToAddRows = false;
            this.dgView.AllowUserToDeleteRows = false;
            this.dgView.AllowUserToOrderColumns = true;
            this.dgView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIndustryId,
            this.colIndustryName});
            this.dgView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgView.Location = new System.Drawing.Point(0, 0);
            this.dgView.MultiSelect = false;
            this.dgView.Name = "dgView";
            this.dgView.ReadOnly = true;
            this.dgView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgView.Size = new System.Drawing.Size(292, 529);
            this.dgView.TabIndex = 1;
            this.dgView.DoubleClick += new System.EventHandler(this.dgView_DoubleClick);
            // 
            // colIndustryId
            // 
            this.colIndustryId.DataPropertyName = "INDUSTRY_ID";
            this.colIndustryId.HeaderText = "INDUSTRY_ID";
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
            // LOVIndustriesStdForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 529);
            this.Controls.Add(this.dgView);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LOVIndustriesStdForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Industries";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LOVIndustriesStdForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgView)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private void dgView_DoubleClick(object sender, EventArgs e)
        {
            var currRow = dgView.CurrentRow;
            if (currRow != null)
            {
                // Cells are looked up by the grid column names set in InitializeComponent, not by
                // the names of the data table's columns.
                Object industryId = currRow.Cells["colIndustryId"].Value;
                m_industryId = Convert.ToInt32(industryId);
                m_industryName = currRow.Cells["colIndustryName"].Value.ToString();
                this.DialogResult = DialogResult.OK;
            }
        }

        private void LOVIndustriesStdForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Stays 0, and the name stays empty, until a row has been double-clicked.
        /// </summary>
        public int GetIndustryId()
        {
            return m_industryId;
        }

        public String GetIndustryName()
        {
            return m_industryName;
        }

        private DataGridViewTextBoxColumn colIndustryId;
        private DataGridViewTextBoxColumn colIndustryName;
    }
}
