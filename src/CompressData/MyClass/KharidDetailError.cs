namespace CompressData.MyClass
{
    /// <summary>
    /// A row of Kharid_Detail that failed the check, with its messages in DecError. The grid shows the
    /// properties as columns in this order, and "چاپ" reads cells 0, 1 and 4: row, seller and messages.
    /// </summary>
    public class KharidDetailError
    {
        public object Radif { get; set; }
        public object ForoushandeName { get; set; }
        public object ForoushandeAddress { get; set; }
        public object Price { get; set; }
        public string DecError { get; set; }
    }
}
