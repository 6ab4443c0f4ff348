/*
 * Checks the price fields of a sale line against rules that depend on the year passed to the
 * constructor. It returns the message of the first rule broken, or null if none is broken.
 * KharidPriceRules runs the same checks.
 */
namespace CompressDataNew.MyClass
{
    public class ForoushPriceRules : PriceRulesValidator
    {
        public ForoushPriceRules(int sal) : base(sal)
        {
        }

        /// <summary>
        /// From year 1396 on, a zero price must carry a discount and no tax or charges. Each
        /// foreign amount and its equivalent must also be both zero or both nonzero. Up to 1395
        /// only a zero rial price is refused, and with a null Sal no rule applies.
        /// </summary>
        protected override string Rules()
        {
            int? sal = base.Sal;
            if (sal.HasValue && sal.Value >= 1396)
            {
                // The amounts are nullable, so an amount whose setter was never called makes the
                // sum null, and every == or > test is then false, letting the line pass. Example
                // for year 1396: Price 0, PriceArzi 0, Takhfif 500 and Maliat 10 gets past the
                // discount test and stops at the tax test.
                if ((base.Price + base.PriceArzi) == 0M)
                {
                    if ((base.Takhfif + base.TakhfifArzi) == 0M)
                    {
                        return "مقدار مبلغ کالا/خدمات و مبلغ تخفیف نمی توانند همزمان صفر باشند.";
                    }
                    if ((base.Maliat + base.MaliatArzi) > 0M)
                    {
                        return "در حالتی که مبلغ کالا/خدمت صفر باشد، مقادیر مالیات و عوارض ارزش افزوده و مالیات مکسوره و سایر عوارض نیز باید صفر باشند.";
                    }
                    if ((base.Avarez + base.AvarezArzi) > 0M)
                    {
                        return "در حالتی که مبلغ کالا/خدمت صفر باشد، مقادیر مالیات و عوارض ارزش افزوده و مالیات مکسوره و سایر عوارض نیز باید صفر باشند.";
                    }
                    if ((base.Maksoore + base.MaksooreArzi) > 0M)
                    {
                        return "در حالتی که مبلغ کالا/خدمت صفر باشد، مقادیر مالیات و عوارض ارزش افزوده و مالیات مکسوره و سایر عوارض نیز باید صفر باشند.";
                    }
                    if ((base.SayerAvarez + base.SayerAvarezArzi) > 0M)
                    {
                        return "در حالتی که مبلغ کالا/خدمت صفر باشد، مقادیر مالیات و عوارض ارزش افزوده و مالیات مکسوره و سایر عوارض نیز باید صفر باشند.";
                    }
                }
                // Only the Price, Takhfif and Maksoore groups have an equivalent value, so only
                // they get this pairing test. Tax and charge amounts are not paired.
                if ((base.PriceArzi > 0M && base.PriceMoadel == 0M)
                    || (base.TakhfifArzi > 0M && base.TakhfifMoadel == 0M)
                    || (base.MaksooreArzi > 0M && base.MaksooreMoadel == 0M))
                {
                    return "مقدار مبلغ معادل ریالی نمی تواند صفر باشد.";
                }
                if ((base.PriceArzi == 0M && base.PriceMoadel > 0M)
                    || (base.TakhfifArzi == 0M && base.TakhfifMoadel > 0M)
                    || (base.MaksooreArzi == 0M && base.MaksooreMoadel > 0M))
                {
                    return "مقدار مبلغ ارزی را وارد نمایید.";
                }
            }
            if (sal.HasValue && sal.Value <= 1395 && base.Price == 0M)
            {
                return "مبلغ کالا/خدمت نمی تواند صفر باشد.";
            }
            return null;
        }
    }
}
