namespace CompressData
{
    /// <summary>
    /// The section window that the period form opens: the stored Foroush_Detail rows.
    /// </summary>
    public class FrmForoushMain : Template.DetailListForm
    {
        public FrmForoushMain() : base("Foroush_Detail", "فروش")
        {
        }
    }
}
