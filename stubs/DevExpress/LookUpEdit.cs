// Stands in for the DevExpress XtraEditors control library (a small replacement built on Windows Forms).
// LookUpEdit: an editable drop-down over the rows of a DataTable.

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// The settings of a LookUpEdit: the DataTable it lists, the column shown (DisplayMember) and
    /// the column of the key (ValueMember). Buttons, Columns, AutoSearchColumnIndex, BestFitMode
    /// and TextEditStyle are kept as set; the list shows the DisplayMember column and the
    /// drop-down arrow is its only button.
    /// </summary>
    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        private object m_dataSource = null;
        private string m_displayMember = "";
        private string m_valueMember = "";
        private List<LookUpColumnInfo> m_columns = new List<LookUpColumnInfo>();

        public object DataSource
        {
            get { return m_dataSource; }
            set { m_dataSource = value; OnChanged(); }
        }

        public string DisplayMember
        {
            get { return m_displayMember; }
            set { m_displayMember = value; OnChanged(); }
        }

        public string ValueMember
        {
            get { return m_valueMember; }
            set { m_valueMember = value; OnChanged(); }
        }

        public bool CaseSensitiveSearch { get; set; }
        public int AutoSearchColumnIndex { get; set; }
        public BestFitMode BestFitMode { get; set; }
        public TextEditStyles TextEditStyle { get; set; }

        public List<LookUpColumnInfo> Columns
        {
            get { return m_columns; }
        }

        /// <summary>
        /// Returns the key of the first row whose display value equals text, or null when there is
        /// none. The comparison ignores case unless CaseSensitiveSearch is set.
        /// </summary>
        public object GetKeyValueByDisplayValue(object text)
        {
            int index = FindDisplayValue(Convert.ToString(text, CultureInfo.InvariantCulture));
            return index < 0 ? null : GetKeyValue(index);
        }

        /// <summary>
        /// The rows in list order: the table's DefaultView, or null while there is no table.
        /// </summary>
        internal DataView View
        {
            get
            {
                DataTable table = m_dataSource as DataTable;
                return table == null ? null : table.DefaultView;
            }
        }

        internal int Count
        {
            get
            {
                DataView view = View;
                return CanRead(view) ? view.Count : 0;
            }
        }

        internal string GetDisplayValue(int index)
        {
            return Convert.ToString(View[index][m_displayMember], CultureInfo.InvariantCulture);
        }

        internal object GetKeyValue(int index)
        {
            return View[index][m_valueMember];
        }

        internal int FindDisplayValue(string text)
        {
            StringComparison comparison = CaseSensitiveSearch ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            for (int i = 0; i < Count; i++)
            {
                if (string.Equals(GetDisplayValue(i), text, comparison))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Finds the row of a key. Keys are compared by value and, failing that, by their invariant
        /// text, so an int key finds a row whose key column holds a long; null and DBNull find none.
        /// </summary>
        internal int FindKeyValue(object key)
        {
            if (key == null || key is DBNull)
            {
                return -1;
            }
            string keyText = Convert.ToString(key, CultureInfo.InvariantCulture);
            for (int i = 0; i < Count; i++)
            {
                object rowKey = GetKeyValue(i);
                if (rowKey is DBNull)
                {
                    continue;
                }
                if (Equals(rowKey, key) || Convert.ToString(rowKey, CultureInfo.InvariantCulture) == keyText)
                {
                    return i;
                }
            }
            return -1;
        }

        private bool CanRead(DataView view)
        {
            return view != null
                && view.Table.Columns.Contains(m_displayMember)
                && view.Table.Columns.Contains(m_valueMember);
        }
    }

    /// <summary>
    /// An editable drop-down list. EditValue is the key of the chosen row and the text shows its
    /// display value. Text typed that matches no row raises ProcessNewValue when the editor is
    /// left: if a handler adds the row and sets Handled the text stays, otherwise the editor goes
    /// back to its previous value. Rows added to the table later are listed as they come.
    /// </summary>
    public class LookUpEdit : ComboBox
    {
        private RepositoryItemLookUpEdit m_properties = new RepositoryItemLookUpEdit();
        private DataView m_view = null;
        private object m_editValue = null;
        private bool m_filling = false;

        public event ProcessNewValueEventHandler ProcessNewValue;

        public LookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDown;
            m_properties.Changed += new EventHandler(Properties_Changed);
        }

        public RepositoryItemLookUpEdit Properties
        {
            get { return m_properties; }
        }

        /// <summary>
        /// The key of the chosen row. Setting a key shows its row's display value, or empty text
        /// when no row has that key.
        /// </summary>
        public object EditValue
        {
            get { return m_editValue; }
            set
            {
                m_editValue = value;
                ShowEditValue();
            }
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            if (!m_filling && SelectedIndex >= 0)
            {
                m_editValue = m_properties.GetKeyValue(SelectedIndex);
            }
            base.OnSelectionChangeCommitted(e);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            AcceptText();
            base.OnValidating(e);
        }

        /// <summary>
        /// Takes the text as the new value: empty text clears the value, a known display value
        /// chooses its row, and any other text goes to ProcessNewValue.
        /// </summary>
        private void AcceptText()
        {
            string text = Text;
            if (text.Length == 0)
            {
                m_editValue = null;
                return;
            }
            int index = m_properties.FindDisplayValue(text);
            if (index < 0)
            {
                ProcessNewValueEventArgs args = new ProcessNewValueEventArgs(text);
                if (ProcessNewValue != null)
                {
                    ProcessNewValue(this, args);
                }
                if (!args.Handled)
                {
                    ShowEditValue();
                    return;
                }
                index = m_properties.FindDisplayValue(text);
                if (index < 0)
                {
                    return;
                }
            }
            m_editValue = m_properties.GetKeyValue(index);
            ShowRow(index);
        }

        private void ShowEditValue()
        {
            ShowRow(m_properties.FindKeyValue(m_editValue));
        }

        /// <summary>
        /// Shows a row, or empty text for -1. The index is cleared first so the text is written
        /// even when the row was already selected and typing has changed the text since.
        /// </summary>
        private void ShowRow(int index)
        {
            m_filling = true;
            SelectedIndex = -1;
            SelectedIndex = index;
            if (index < 0)
            {
                Text = "";
            }
            m_filling = false;
        }

        /// <summary>
        /// A new table or new members: listen to the new table's rows, refill the list and show
        /// the current value with it.
        /// </summary>
        private void Properties_Changed(object sender, EventArgs e)
        {
            DataView view = m_properties.View;
            if (view != m_view)
            {
                if (m_view != null)
                {
                    m_view.ListChanged -= new ListChangedEventHandler(View_ListChanged);
                }
                m_view = view;
                if (m_view != null)
                {
                    m_view.ListChanged += new ListChangedEventHandler(View_ListChanged);
                }
            }
            FillItems();
            ShowEditValue();
        }

        /// <summary>
        /// Rows added, changed or removed: refill the list and keep the text as it is, since it may
        /// be text just typed.
        /// </summary>
        private void View_ListChanged(object sender, ListChangedEventArgs e)
        {
            string text = Text;
            FillItems();
            int index = Items.IndexOf(text);
            if (index >= 0)
            {
                ShowRow(index);
            }
            else
            {
                m_filling = true;
                SelectedIndex = -1;
                Text = text;
                m_filling = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_view != null)
            {
                m_view.ListChanged -= new ListChangedEventHandler(View_ListChanged);
                m_view = null;
            }
            base.Dispose(disposing);
        }

        private void FillItems()
        {
            m_filling = true;
            BeginUpdate();
            Items.Clear();
            for (int i = 0; i < m_properties.Count; i++)
            {
                Items.Add(m_properties.GetDisplayValue(i));
            }
            EndUpdate();
            m_filling = false;
        }
    }
}
