namespace CompressData.MyClass
{
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// State the windows of one run share: the period chosen in each period form, the rows of the
    /// last check of each section and whether it passed, and the zones of the Zone table.
    /// </summary>
    public static class Global
    {
        public static List<Foroush> ListForoush = new List<Foroush>();
        public static List<Kharid> ListKharid = new List<Kharid>();
        public static List<Gharardad> ListGharardad = new List<Gharardad>();

        public static List<ForoushDetail> ListForoushDetail = new List<ForoushDetail>();
        public static List<ForoushDetail> ListForoushDetailWrong = new List<ForoushDetail>();
        public static List<ForoushDetailError> ListForoushDetailError = new List<ForoushDetailError>();
        public static List<KharidDetail> ListKharidDetail = new List<KharidDetail>();
        public static List<KharidDetail> ListKharidDetailWrong = new List<KharidDetail>();
        public static List<KharidDetailError> ListKharidDetailError = new List<KharidDetailError>();
        public static List<GharardadDetail> ListGharardadDetail = new List<GharardadDetail>();
        public static List<GharardadDetail> ListGharardadDetailWrong = new List<GharardadDetail>();
        public static List<GharardadDetailError> ListGharardadDetailError = new List<GharardadDetailError>();

        public static bool DoneForoush;
        public static bool DoneKharid;
        public static bool DoneGharardad;

        /// <summary>
        /// Read by FullMethod.StateCode and CityCode; filled by LoadZone at the start.
        /// </summary>
        public static List<Zone> ListZone = new List<Zone>();

        public static void LoadZone()
        {
            DataAccess dac = new DataAccess();
            dac.Createcommand("select ShahrCode, Shahr, Ostan, OstanCode from Zone");
            ListZone = new List<Zone>();
            foreach (DataRow row in dac.ExecuteDataTable().Rows)
            {
                ListZone.Add(new Zone
                {
                    ShahrCode = row["ShahrCode"].ToString(),
                    Shahr = row["Shahr"].ToString(),
                    OstanCode = row["OstanCode"].ToString(),
                    Ostan = row["Ostan"].ToString()
                });
            }
        }
    }
}
