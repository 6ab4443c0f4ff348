/*
 * Holds one sales detail row as plain properties with no behavior: the item, its amount and
 * value-added tax figures, the buyer's identity, address and type codes, and the BargashtType,
 * Sarjam and Takhfif flags.
 */
namespace CompressData.MyClass
{
    /// <summary>
    /// One checked row of Foroush_Detail, as the check stores it.
    /// </summary>
    public class ForoushDetail
    {
        /// <summary>
        /// Radiff, KalaCode and KharidarHozeh are the nullable ints here, so a missing value stays
        /// null. The other int codes read as 0 when never set.
        /// </summary>
        public int? Radiff { get; set; }
        public bool IsHagholAmalKari { get; set; }
        public string KalaKhadamatName { get; set; }
        public int? KalaCode { get; set; }
        public bool BargashtType { get; set; }
        public decimal Price { get; set; }
        public decimal MaliatArzeshAfzoodeh { get; set; }
        public decimal AvarezArzeshAfzoodeh { get; set; }
        public string KharidarPostCode { get; set; }
        public string KharidarPerCityCode { get; set; }
        public string KharidarTell { get; set; }
        public string KharidarAddress { get; set; }
        public string KharidarName { get; set; }
        public string KharidarLastNameSherkatName { get; set; }
        public string KharidarEconomicNO { get; set; }
        public string KharidarNationalCode { get; set; }
        public int HCKharidarTypeCode { get; set; }
        public int? KharidarHozeh { get; set; }
        public int StateCode { get; set; }
        public int CityCode { get; set; }
        public int HCKharidarType1Code { get; set; }
        public bool Sarjam { get; set; }
        public bool Takhfif { get; set; }
    }
}
