/*
 * Holds one purchase detail row as plain properties with no behavior. It matches ForoushDetail
 * field for field, except that the other party's fields carry Foroushande in place of Kharidar.
 */
namespace CompressData.MyClass
{
    /// <summary>
    /// One checked row of Kharid_Detail, as the check stores it.
    /// </summary>
    public class KharidDetail
    {
        /// <summary>
        /// Radiff, KalaCode and ForoushandeHozeh are nullable, so a missing value stays null. The
        /// other int codes read as 0 when never set.
        /// </summary>
        public int? Radiff { get; set; }
        public bool IsHagholAmalKari { get; set; }
        public string KalaKhadamatName { get; set; }
        public int? KalaCode { get; set; }
        public bool BargashtType { get; set; }
        public decimal Price { get; set; }
        public decimal MaliatArzeshAfzoodeh { get; set; }
        public decimal AvarezArzeshAfzoodeh { get; set; }
        public string ForoushandePostCode { get; set; }
        public string ForoushandePerCityCode { get; set; }
        public string ForoushandeTell { get; set; }
        public string ForoushandeAddress { get; set; }
        public string ForoushandeName { get; set; }
        public string ForoushandeLastNameSherkatName { get; set; }
        public string ForoushandeEconomicNO { get; set; }
        public string ForoushandeNationalCode { get; set; }
        public int HCForoushandeTypeCode { get; set; }
        public int? ForoushandeHozeh { get; set; }
        public int StateCode { get; set; }
        public int CityCode { get; set; }
        public int HCForoushandeType1Code { get; set; }
        public bool Sarjam { get; set; }
        public bool Takhfif { get; set; }
    }
}
