namespace CompressData
{
    /// <summary>
    /// The section window that the period form opens: the stored Gharardad_Detail rows.
    /// </summary>
    public class FrmGharardadMain : Template.DetailListForm
    {
        public FrmGharardadMain() : base("Gharardad_Detail", "پرداخت قرارداد")
        {
        }
    }
}
