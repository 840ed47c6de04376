// Stands in for the DevExpress XtraEditors control library (a small replacement built on Windows Forms).
// Format and alignment settings named by the lookup columns of the forms.

namespace DevExpress.Utils
{
    public enum FormatType
    {
        None
    }

    public enum HorzAlignment
    {
        Default
    }
}
