/*
 * Holds province and city names and codes as plain properties, and converts dates between the
 * Gregorian and Persian calendars as text. MiladiToShamsi writes a zero-padded year/month/day
 * string, and shamsitomiladi reads that same fixed layout back.
 */
namespace CompressData.MyClass
{
    using System;
    using System.Globalization;
    using System.Text;

    public class Zone
    {
        private string _Ostan;
        private string _Shahr;
        private string _OstanCode;
        private string _ShahrCode;

        public string MiladiToShamsi(DateTime _date)
        {
            StringBuilder builder = new StringBuilder();
            PersianCalendar calendar = new PersianCalendar();
            int year = calendar.GetYear(_date);
            int month = calendar.GetMonth(_date);
            int day = calendar.GetDayOfMonth(_date);
            // Padding keeps the output ten characters long; a date whose Persian parts are year
            // 1399, month 1, day 5 becomes "1399/01/05".
            builder.Append(year.ToString("0000"));
            builder.Append("/");
            builder.Append(month.ToString("00"));
            builder.Append("/");
            builder.Append(day.ToString("00"));
            return builder.ToString();
        }

        public string Ostan
        {
            get { return _Ostan; }
            set { _Ostan = value; }
        }

        public string Shahr
        {
            get { return _Shahr; }
            set { _Shahr = value; }
        }

        /// <summary>
        /// Reads fixed positions 0-3, 5-6 and 8-9, so any separator character is accepted but the
        /// parts must be zero-padded and the string at least ten characters long, or Substring or
        /// Convert.ToInt32 throws. The result is midnight of that day, and its text follows the
        /// current culture.
        /// </summary>
        public string shamsitomiladi(string s)
        {
            string sal = s.Substring(0, 4);
            string mah = s.Substring(5, 2);
            string roz = s.Substring(8, 2);
            PersianCalendar calendar = new PersianCalendar();
            return calendar.ToDateTime(Convert.ToInt32(sal), Convert.ToInt32(mah), Convert.ToInt32(roz), 0, 0, 0, 0).ToString();
        }

        public string OstanCode
        {
            get { return _OstanCode; }
            set { _OstanCode = value; }
        }

        public string ShahrCode
        {
            get { return _ShahrCode; }
            set { _ShahrCode = value; }
        }
    }
}
