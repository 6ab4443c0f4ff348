namespace CompressData.MyClass
{
    /// <summary>
    /// A row of Foroush_Detail that failed the check, with its messages in DecError. The grid shows the
    /// properties as columns in this order, and "چاپ" reads cells 0, 1 and 4: row, buyer and messages.
    /// </summary>
    public class ForoushDetailError
    {
        public object Radif { get; set; }
        public object KharidarName { get; set; }
        public object KharidarAddress { get; set; }
        public object Price { get; set; }
        public string DecError { get; set; }
    }
}
