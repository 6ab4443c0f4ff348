namespace CompressData.MyClass
{
    /// <summary>
    /// Totals of the last check, set by its setSecurity: the kind of list, its year and season
    /// (or month), the row counts, and the sums of the amount, value-added tax, levy and withheld
    /// tax, apart for returned rows (the fields ending in B).
    /// </summary>
    public static class Security
    {
        public static string _NoeEtelaat = string.Empty;
        public static string _Sal = string.Empty;
        public static string _FaslYaMah = string.Empty;
        public static int _Tedad;
        public static int _Tedad_Sent;
        public static decimal _Mablagh;
        public static decimal _MAA;
        public static decimal _ASH;
        public static decimal _MM;
        public static decimal _MB;
        public static decimal _AAB;
        public static decimal _AB;
        public static decimal _MMB;
    }
}
