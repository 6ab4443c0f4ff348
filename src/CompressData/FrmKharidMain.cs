namespace CompressData
{
    /// <summary>
    /// The section window that the period form opens: the stored Kharid_Detail rows.
    /// </summary>
    public class FrmKharidMain : Template.DetailListForm
    {
        public FrmKharidMain() : base("Kharid_Detail", "خرید")
        {
        }
    }
}
