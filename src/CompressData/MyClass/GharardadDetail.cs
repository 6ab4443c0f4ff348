/*
 * Holds one contract payment row as plain properties with no behavior. It carries the contract's
 * date, number and subject, the payment amounts and taxes including MaliatMaksooreh, the other
 * party's identity, address and type codes, and the BargashtType and Takhfif flags.
 */
namespace CompressData.MyClass
{
    /// <summary>
    /// One checked row of Gharardad_Detail, as the check stores it.
    /// </summary>
    public class GharardadDetail
    {
        /// <summary>
        /// Radif here is a plain int, so a missing row number reads as 0, unlike the nullable
        /// Radiff of the sales and purchase rows; TarafGaradadHozeh is the only nullable field.
        /// </summary>
        public int Radif { get; set; }
        public string GharardadDate { get; set; }
        public string GharardadNumber { get; set; }
        public string GharardadSubject { get; set; }
        public bool BargashtType { get; set; }
        public string PaymentDescription { get; set; }
        public decimal PaymentImpurePrice { get; set; }
        public decimal TotalPrice { get; set; }
        public decimal MaliatArzeshAfzoodeh { get; set; }
        public decimal AvarezArzeshAfzoodeh { get; set; }
        public decimal MaliatMaksooreh { get; set; }
        public string TarafGaradadNationalCode { get; set; }
        public string TarafGaradadEconomicNO { get; set; }
        public int HCTarafGaradadTypeCode { get; set; }
        public string TarafGaradadPostCode { get; set; }
        public string TarafGaradadPerCodeCity { get; set; }
        public string TarafGaradadTell { get; set; }
        public string TarafGaradadAddress { get; set; }
        public string TarafGaradadName { get; set; }
        public string TarafGharardadLastNameSherkatName { get; set; }
        public int? TarafGaradadHozeh { get; set; }
        public int StateCode { get; set; }
        public int CityCode { get; set; }
        public int HCTarafGharardadType1Code { get; set; }
        public bool Takhfif { get; set; }
    }
}
