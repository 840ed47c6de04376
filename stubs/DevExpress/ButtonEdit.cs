// Stands in for the DevExpress XtraEditors control library (a small replacement built on Windows Forms).
// ButtonEdit: a text box with buttons on its right.

using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// The settings of a ButtonEdit. Between BeginInit and EndInit the owning editor is not told of
    /// changes; EndInit tells it once.
    /// </summary>
    public class RepositoryItemButtonEdit : ISupportInitialize
    {
        private EditorButtonCollection m_buttons = new EditorButtonCollection();
        private int m_initCount = 0;

        internal event EventHandler Changed;

        public RepositoryItemButtonEdit()
        {
            m_buttons.Changed += new EventHandler(Buttons_Changed);
        }

        public EditorButtonCollection Buttons
        {
            get { return m_buttons; }
        }

        public void BeginInit()
        {
            m_initCount++;
        }

        public void EndInit()
        {
            if (m_initCount > 0)
            {
                m_initCount--;
            }
            OnChanged();
        }

        protected void OnChanged()
        {
            if (m_initCount == 0 && Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }

        private void Buttons_Changed(object sender, EventArgs e)
        {
            OnChanged();
        }
    }

    /// <summary>
    /// A text box followed by one Windows Forms button per EditorButton. Clicking a button raises
    /// ButtonClick, and every change of the text raises EditValueChanged.
    /// </summary>
    public class ButtonEdit : Control
    {
        private TextBox m_textBox = new TextBox();
        private RepositoryItemButtonEdit m_properties = new RepositoryItemButtonEdit();

        public event ButtonPressedEventHandler ButtonClick;
        public event EventHandler EditValueChanged;

        public ButtonEdit()
        {
            // The text box takes the focus; the editor itself is passed over when tabbing.
            SetStyle(ControlStyles.Selectable, false);
            m_textBox.Dock = DockStyle.Fill;
            m_textBox.TextChanged += new EventHandler(TextBox_TextChanged);
            Controls.Add(m_textBox);
            m_properties.Changed += new EventHandler(Properties_Changed);
        }

        public RepositoryItemButtonEdit Properties
        {
            get { return m_properties; }
        }

        public override string Text
        {
            get { return m_textBox.Text; }
            set { m_textBox.Text = value; }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            m_textBox.Focus();
        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            if (EditValueChanged != null)
            {
                EditValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Rebuilds the buttons. Controls added later are docked first, so the buttons sit on the
        /// right, left to right in the order of the collection, and the text box fills the rest.
        /// </summary>
        private void Properties_Changed(object sender, EventArgs e)
        {
            SuspendLayout();
            for (int i = Controls.Count - 1; i >= 0; i--)
            {
                if (Controls[i] != m_textBox)
                {
                    Control old = Controls[i];
                    Controls.RemoveAt(i);
                    old.Dispose();
                }
            }
            foreach (EditorButton editorButton in m_properties.Buttons)
            {
                Button button = new Button();
                button.Text = editorButton.Kind == ButtonPredefines.Plus ? "+" : "...";
                button.Tag = editorButton;
                button.TabStop = false;
                button.Dock = DockStyle.Right;
                button.Width = 22;
                button.Click += new EventHandler(Button_Click);
                Controls.Add(button);
            }
            ResumeLayout();
        }

        private void Button_Click(object sender, EventArgs e)
        {
            if (ButtonClick != null)
            {
                ButtonClick(this, new ButtonPressedEventArgs((EditorButton)((Button)sender).Tag));
            }
        }
    }
}
