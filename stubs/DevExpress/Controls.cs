// Stands in for the DevExpress XtraEditors control library (a small replacement built on Windows Forms).
// Editor buttons, lookup columns, editor settings and the event arguments of the editors.

using System;
using System.Collections.ObjectModel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Ellipsis,
        Plus
    }

    public enum BestFitMode
    {
        BestFitResizePopup
    }

    public enum TextEditStyles
    {
        Standard
    }

    /// <summary>
    /// A button of an editor. The default button is an ellipsis ("..."), Plus shows "+".
    /// </summary>
    public class EditorButton
    {
        public EditorButton()
            : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; private set; }
    }

    /// <summary>
    /// The buttons of an editor. The editor listens to Changed to rebuild the buttons it shows.
    /// </summary>
    public class EditorButtonCollection : Collection<EditorButton>
    {
        internal event EventHandler Changed;

        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton button in buttons)
            {
                Add(button);
            }
        }

        protected override void InsertItem(int index, EditorButton item)
        {
            base.InsertItem(index, item);
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// A column of a lookup's drop-down list. The list here shows the DisplayMember column only,
    /// so a column is a description kept with the editor's settings.
    /// </summary>
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption)
            : this(fieldName, caption, 20, FormatType.None, "", true, HorzAlignment.Default)
        {
        }

        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType,
            string formatString, bool visible, HorzAlignment alignment)
        {
            FieldName = fieldName;
            Caption = caption;
            Width = width;
            FormatType = formatType;
            FormatString = formatString;
            Visible = visible;
            Alignment = alignment;
        }

        public string FieldName { get; private set; }
        public string Caption { get; private set; }
        public int Width { get; private set; }
        public FormatType FormatType { get; private set; }
        public string FormatString { get; private set; }
        public bool Visible { get; private set; }
        public HorzAlignment Alignment { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; private set; }
    }

    public delegate void ProcessNewValueEventHandler(object sender, ProcessNewValueEventArgs e);

    /// <summary>
    /// Raised by a LookUpEdit left with text that matches no row. A handler that adds the row and
    /// sets Handled keeps the text; otherwise the editor goes back to its previous value.
    /// </summary>
    public class ProcessNewValueEventArgs : EventArgs
    {
        public ProcessNewValueEventArgs(object displayValue)
        {
            DisplayValue = displayValue;
        }

        public object DisplayValue { get; set; }
        public bool Handled { get; set; }
    }
}
