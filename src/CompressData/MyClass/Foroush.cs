namespace CompressData.MyClass
{
    using System;

    /// <summary>
    /// The period of the stored list: one row of the Foroush table.
    /// </summary>
    public class Foroush
    {
        public Guid Code { get; set; }
        public int HCFaslTypeCode { get; set; }
        public int HCYearCode { get; set; }
        public bool IsSent { get; set; }
    }
}
