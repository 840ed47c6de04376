namespace lorvimex
{
    public class Enums
    {
        /// <summary>
        /// Which companies and persons or world messages a list shows; the value is passed as flt_is_active.
        /// </summary>
        public enum CompPersInqListView
        {
            each = -1,
            inactive = 0,
            active = 1
        }
    }
}
