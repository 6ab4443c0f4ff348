namespace CompressData.MyClass
{
    /// <summary>
    /// A row of Gharardad_Detail that failed the check, with its messages in DecError. The grid shows the
    /// properties as columns in this order, and "چاپ" reads cells 0, 2 and 4: row, subject and messages.
    /// </summary>
    public class GharardadDetailError
    {
        public object Radif { get; set; }
        public object TarafGaradadAddress { get; set; }
        public object GharardadSubject { get; set; }
        public object TotalPrice { get; set; }
        public string DecError { get; set; }
    }
}
