namespace CompressData.MyClass
{
    using System;

    /// <summary>
    /// The period of the stored list: one row of the Kharid table.
    /// </summary>
    public class Kharid
    {
        public Guid Code { get; set; }
        public int HCFaslTypeCode { get; set; }
        public int HCYearCode { get; set; }
        public bool IsSent { get; set; }
    }
}
