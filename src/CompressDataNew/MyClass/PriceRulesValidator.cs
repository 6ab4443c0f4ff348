/*
 * Base for year-dependent price validation. Callers pass amounts as strings through chained
 * setters, which turn each string into a nullable decimal. Validate then hands control to the
 * subclass's Rules, which reads these protected values and returns an error message or null. No
 * rule runs before Validate, so the setters can be called in any order, and a later call replaces
 * earlier values.
 */
namespace CompressDataNew.MyClass
{
    using System;

    public abstract class PriceRulesValidator
    {
        /// <summary>
        /// Every amount starts as null and stays null until its setter runs. Subclasses compare
        /// these values with lifted operators, so an unset amount fails every == and &gt; test
        /// rather than counting as zero.
        /// </summary>
        protected decimal? Avarez { get; set; }
        protected decimal? AvarezArzi { get; set; }

        protected decimal? KhalesPrice { get; set; }
        protected decimal? KhalesPriceArzi { get; set; }
        protected decimal? KhalesPriceMoadel { get; set; }

        protected decimal? Maksoore { get; set; }
        protected decimal? MaksooreArzi { get; set; }
        protected decimal? MaksooreMoadel { get; set; }

        protected decimal? Maliat { get; set; }
        protected decimal? MaliatArzi { get; set; }

        protected decimal? NaKhalesPrice { get; set; }
        protected decimal? NaKhalesPriceArzi { get; set; }
        protected decimal? NaKhalesPriceMoadel { get; set; }

        protected decimal? Price { get; set; }
        protected decimal? PriceArzi { get; set; }
        protected decimal? PriceDafater { get; set; }
        protected decimal? PriceDafaterArzi { get; set; }
        protected decimal? PriceDafaterMoadel { get; set; }
        protected decimal? PriceMoadel { get; set; }
        protected decimal? PriceParvane { get; set; }
        protected decimal? PriceParvaneArzi { get; set; }
        protected decimal? PriceParvaneMoadel { get; set; }

        /// <summary>
        /// Implementations return the message for the first rule broken, or null when the values
        /// are accepted. They read the protected properties directly.
        /// </summary>
        protected abstract string Rules();

        /// <summary>
        /// Set only by the int constructor. With the parameterless constructor it stays null, and
        /// the shown subclasses then accept every line.
        /// </summary>
        protected int? Sal { get; set; }
        protected decimal? SayerAvarez { get; set; }
        protected decimal? SayerAvarezArzi { get; set; }

        protected decimal? Takhfif { get; set; }
        protected decimal? TakhfifArzi { get; set; }
        protected decimal? TakhfifMoadel { get; set; }

        protected decimal? TotalPrice { get; set; }
        protected decimal? TotalPriceArzi { get; set; }
        protected decimal? TotalPriceMoadel { get; set; }

        public PriceRulesValidator()
        {
        }

        public PriceRulesValidator(int sal) => this.Sal = sal;

        /// <summary>
        /// Each setter maps an empty string to "0" before Convert.ToDecimal. That call parses with
        /// the current culture, returns 0 for a null string, and throws FormatException or
        /// OverflowException on other bad text. Under a culture with '.' as the decimal point,
        /// riali "" and arzi "12.5" store 0 and 12.5. Returning this lets calls chain and end in
        /// Validate.
        /// </summary>
        public PriceRulesValidator SetAvarez(string riali, string arzi)
        {
            this.Avarez = Convert.ToDecimal(riali == "" ? "0" : riali);
            this.AvarezArzi = Convert.ToDecimal(arzi == "" ? "0" : arzi);
            return this;
        }

        /// <summary>
        /// Sets all three related values together, so calling it again overwrites the values of any
        /// earlier call, including ones that were left as empty strings.
        /// </summary>
        public PriceRulesValidator SetKhalesPrice(string riali, string arzi, string moadel)
        {
            this.KhalesPrice = Convert.ToDecimal(riali == "" ? "0" : riali);
            this.KhalesPriceArzi = Convert.ToDecimal(arzi == "" ? "0" : arzi);
            this.KhalesPriceMoadel = Convert.ToDecimal(moadel == "" ? "0" : moadel);
            return this;
        }

        public PriceRulesValidator SetMaksoore(string riali, string arzi, string moadel)
        {
            this.Maksoore = Convert.ToDecimal(riali == "" ? "0" : riali);
            this.MaksooreArzi = Convert.ToDecimal(arzi == "" ? "0" : arzi);
            this.MaksooreMoadel = Convert.ToDecimal(moadel == "" ? "0" : moadel);
            return this;
        }

        public PriceRulesValidator SetMaliat(string riali, string arzi)
        {
            this.Maliat = Convert.ToDecimal(riali == "" ? "0" : riali);
            this.MaliatArzi = Convert.ToDecimal(arzi == "" ? "0" : arzi);
            return this;
        }

        public PriceRulesValidator SetNaKhalesPrice(string riali, string arzi, string moadel)
        {
            this.NaKhalesPrice = Convert.ToDecimal(riali == "" ? "0" : riali);
            this.NaKhalesPriceArzi = Convert.ToDecimal(arzi == "" ? "0" : arzi);
            this.NaKhalesPriceMoadel = Convert.ToDecimal(moadel == "" ? "0" : moadel);
            return this;
        }

        /// <summary>
        /// The shown rules read all three values set here. An empty moadel stored as 0 alongside a
        /// positive arzi is what triggers the equivalent-missing message.
        /// </summary>
        public PriceRulesValidator SetPrice(string riali, string arzi, string moadel)
        {
            this.Price = Convert.ToDecimal(riali == "" ? "0" : riali);
            this.PriceArzi = Convert.ToDecimal(arzi == "" ? "0" : arzi);
            this.PriceMoadel = Convert.ToDecimal(moadel == "" ? "0" : moadel);
            return this;
        }

        public PriceRulesValidator SetPriceDafater(string riali, string arzi, string moadel)
        {
            this.PriceDafater = Convert.ToDecimal(riali == "" ? "0" : riali);
            this.PriceDafaterArzi = Convert.ToDecimal(arzi == "" ? "0" : arzi);
            this.PriceDafaterMoadel = Convert.ToDecimal(moadel == "" ? "0" : moadel);
            return this;
        }

        public PriceRulesValidator SetPriceParvane(string riali, string arzi, string moadel)
        {
            this.PriceParvane = Convert.ToDecimal(riali == "" ? "0" : riali);
            this.PriceParvaneArzi = Convert.ToDecimal(arzi == "" ? "0" : arzi);
            this.PriceParvaneMoadel = Convert.ToDecimal(moadel == "" ? "0" : moadel);
            return this;
        }

        public PriceRulesValidator SetSayerAvarez(string riali, string arzi)
        {
            this.SayerAvarez = Convert.ToDecimal(riali == "" ? "0" : riali);
            this.SayerAvarezArzi = Convert.ToDecimal(arzi == "" ? "0" : arzi);
            return this;
        }

        public PriceRulesValidator SetTakhfif(string riali, string arzi, string moadel)
        {
            this.Takhfif = Convert.ToDecimal(riali == "" ? "0" : riali);
            this.TakhfifArzi = Convert.ToDecimal(arzi == "" ? "0" : arzi);
            this.TakhfifMoadel = Convert.ToDecimal(moadel == "" ? "0" : moadel);
            return this;
        }

        public PriceRulesValidator SetTotalPrice(string riali, string arzi, string moadel)
        {
            this.TotalPrice = Convert.ToDecimal(riali == "" ? "0" : riali);
            this.TotalPriceArzi = Convert.ToDecimal(arzi == "" ? "0" : arzi);
            this.TotalPriceMoadel = Convert.ToDecimal(moadel == "" ? "0" : moadel);
            return this;
        }

        /// <summary>
        /// Checks whatever values are set at the moment of the call. Changing values with the
        /// setters and calling again re-runs the rules on the new state.
        /// </summary>
        public string Validate() => this.Rules();
    }
}
