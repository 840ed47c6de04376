/*
 * Modal dialog whose OK button is both its accept and cancel button, so Enter, Escape and OK each
 * close it with DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace lorvimex
{
    /// <summary>
    /// Shows the program's name and version.
    /// </summary>
    public class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
        }

        #region Designer

        private void InitializeComponent()
        {
            this.lblProduct = new Label();
            this.bOK = new Button();
            this.SuspendLayout();
            // 
            // lblProduct
            // 
            this.lblProduct.Font = new Font(this.Font.FontFamily, 12F, FontStyle.Bold);
            this.lblProduct.Location = new Point(12, 20);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new Size(240, 24);
            this.lblProduct.Text = "data-katalog 0.1";
            this.lblProduct.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bOK
            // 
            this.bOK.DialogResult = DialogResult.OK;
            this.bOK.Location = new Point(95, 60);
            this.bOK.Name = "bOK";
            this.bOK.Size = new Size(75, 23);
            this.bOK.TabIndex = 0;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            // 
            // AboutForm
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.bOK;
            this.ClientSize = new Size(264, 95);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.bOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About data-katalog";
            this.ResumeLayout(false);
        }

        private Label lblProduct;
        private Button bOK;

        #endregion
    }
}
