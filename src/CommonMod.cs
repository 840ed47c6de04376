using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace lorvimex
{
    public class CommonMod
    {
        /// <summary>
        /// With enabled false nothing on the form can be changed: text boxes become read-only,
        /// the other editors are disabled, containers are walked through. Buttons and links stay,
        /// so the form can still be closed.
        /// </summary>
        public void MakeReadOnly(Control.ControlCollection controls, bool enabled)
        {
            foreach (Control c in controls)
            {
                if (c is TextBox)
                    ((TextBox)c).ReadOnly = !enabled;
                else if (c is CheckBox || c is RadioButton || c is DevExpress.XtraEditors.ButtonEdit || c is DevExpress.XtraEditors.LookUpEdit)
                    c.Enabled = enabled;
                else
                    MakeReadOnly(c.Controls, enabled);
            }
        }

        /// <summary>
        /// Returns the picture as JPEG, scaled down step by step until it takes at most maxSize
        /// bytes (or is one pixel wide and high).
        /// </summary>
        public byte[] ResizeImage(string fileName, int maxSize)
        {
            using (Image src = Image.FromFile(fileName))
            {
                double scale = 1.0;
                while (true)
                {
                    int w = Math.Max(1, (int)(src.Width * scale));
                    int h = Math.Max(1, (int)(src.Height * scale));
                    using (Bitmap bmp = new Bitmap(src, w, h))
                    using (MemoryStream ms = new MemoryStream())
                    {
                        bmp.Save(ms, ImageFormat.Jpeg);
                        if (ms.Length <= maxSize || (w == 1 && h == 1))
                            return ms.ToArray();
                    }
                    scale *= 0.75;
                }
            }
        }
    }
}
