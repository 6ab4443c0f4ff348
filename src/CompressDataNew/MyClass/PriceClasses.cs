/*
 * Each class derives from PriceRulesValidator and overrides Rules, which reads amount properties
 * held by the base and returns the message of the first rule that fails, or null when every rule
 * passes. Checks run in a fixed order and return at the first hit, so each call reports only one
 * message. Most rules pair a plain amount with its Arzi and Moadel counterparts: a plain-plus-Arzi
 * sum of zero is rejected, a positive Arzi with a zero Moadel is rejected, and a positive Moadel
 * with a zero Arzi is rejected. SaderatPriceRules and VaredatPriceRules choose between two rule
 * sets from a constructor flag, and GharardadPriceRules chooses by the Sal value passed to its
 * base.
 */
namespace CompressDataNew.MyClass
{
    /// <summary>
    /// Applies one of two rule sets depending on Sal: the fuller set from 1396 up, and a shorter
    /// set for 1395 and below.
    /// </summary>
    public class GharardadPriceRules : PriceRulesValidator
    {
        /// <summary>
        /// The sal argument goes to the base constructor, and Rules reads it back through the Sal
        /// property.
        /// </summary>
        public GharardadPriceRules(int sal) : base(sal) { }

        /// <summary>
        /// If Sal is null, neither branch runs and null is returned, so no rule is enforced.
        /// </summary>
        protected override string Rules()
        {
            int? sal = Sal;
            // Sal is copied into a nullable local so both range tests can also compare it against
            // null.
            if (sal >= 1396 && sal != null)
            {
                // Each zero-sum test adds the plain and Arzi amounts. For example, TotalPrice 0
                // and TotalPriceArzi 0 give 0 and return the message, while 500 and 0 give 500 and
                // pass. A null sum is not equal to 0, so it never triggers the message.
                if ((TotalPrice + TotalPriceArzi) == 0 && (TotalPrice + TotalPriceArzi) != null) return "مبلغ کل قرارداد نمی تواند صفر باشد.";
                if ((KhalesPrice + KhalesPriceArzi) == 0 && (KhalesPrice + KhalesPriceArzi) != null) return "مبلغ خالص صورت وضعیت تایید شده نمی تواند صفر باشد.";
                if ((NaKhalesPrice + NaKhalesPriceArzi) == 0 && (NaKhalesPrice + NaKhalesPriceArzi) != null) return "مبلغ ناخالص صورت وضعیت تایید شده نمی تواند صفر باشد.";

                // The three Arzi/Moadel pairs are checked together. For example, NaKhalesPriceArzi
                // 10 with NaKhalesPriceMoadel 0 returns here. A pair where both amounts are
                // nonzero, or both are zero, passes.
                if (((NaKhalesPriceArzi > 0 && NaKhalesPriceMoadel == 0) ||
                    (KhalesPriceArzi > 0 && KhalesPriceMoadel == 0) ||
                    (MaksooreArzi > 0 && MaksooreMoadel == 0)) == true)
                {
                    return "مقدار مبلغ معادل ریالی نمی تواند صفر باشد.";
                }

                // This is the reverse of the previous check. For example, NaKhalesPriceArzi 0 with
                // NaKhalesPriceMoadel 10 returns this message.
                if (((NaKhalesPriceArzi == 0 && NaKhalesPriceMoadel > 0) ||
                    (KhalesPriceArzi == 0 && KhalesPriceMoadel > 0) ||
                    (MaksooreArzi == 0 && MaksooreMoadel > 0)) == true)
                {
                    return "مقدار مبلغ ارزی را وارد نمایید.";
                }
            }

            // The older range checks only the total and NaKhales sums. KhalesPrice and the
            // Arzi/Moadel pairs are not validated here.
            if (sal <= 1395 && sal != null)
            {
                if ((TotalPrice + TotalPriceArzi) == 0 && (TotalPrice + TotalPriceArzi) != null) return "مبلغ کل قرارداد نمی تواند صفر باشد.";
                // The message differs from the one used for the same test in the newer range.
                if ((NaKhalesPrice + NaKhalesPriceArzi) == 0 && (NaKhalesPrice + NaKhalesPriceArzi) != null) return "مبلغ ناخالص پرداختی نمی تواند صفر باشد.";
            }

            // Reached when Sal is in neither range or no rule fired; null means the values passed.
            return null;
        }
    }

    /// <summary>
    /// قوانین مربوط به قیمت های قرارداد دریافت
    /// </summary>
    public class DaryaftGharardadPriceRules : PriceRulesValidator
    {
        /// <summary>
        /// Runs the same checks, in the same order, as the Sal &gt;= 1396 branch of
        /// GharardadPriceRules, but with no Sal condition.
        /// </summary>
        protected override string Rules()
        {
            if ((TotalPrice + TotalPriceArzi) == 0 && (TotalPrice + TotalPriceArzi) != null) return "مبلغ کل قرارداد نمی تواند صفر باشد.";
            if ((KhalesPrice + KhalesPriceArzi) == 0 && (KhalesPrice + KhalesPriceArzi) != null) return "مبلغ خالص صورت وضعیت تایید شده نمی تواند صفر باشد.";
            if ((NaKhalesPrice + NaKhalesPriceArzi) == 0 && (NaKhalesPrice + NaKhalesPriceArzi) != null) return "مبلغ ناخالص صورت وضعیت تایید شده نمی تواند صفر باشد.";

            if (((NaKhalesPriceArzi > 0 && NaKhalesPriceMoadel == 0) ||
                (KhalesPriceArzi > 0 && KhalesPriceMoadel == 0) ||
                (MaksooreArzi > 0 && MaksooreMoadel == 0)) == true)
            {
                return "مقدار مبلغ معادل ریالی نمی تواند صفر باشد.";
            }

            if (((NaKhalesPriceArzi == 0 && NaKhalesPriceMoadel > 0) ||
                (KhalesPriceArzi == 0 && KhalesPriceMoadel > 0) ||
                (MaksooreArzi == 0 && MaksooreMoadel > 0)) == true)
            {
                return "مقدار مبلغ ارزی را وارد نمایید.";
            }
            return null;
        }
    }

    /// <summary>
    /// قوانین مربوط به قیمت های قرارداد صادرات
    /// </summary>
    public class SaderatPriceRules : PriceRulesValidator
    {
        /// <summary>
        /// The constructor always overwrites this field, so the initial value is never used in
        /// Rules.
        /// </summary>
        bool isSaderat = true;

        /// <summary>
        /// قوانین مربوط به قیمت های قرارداد صادرات
        /// </summary>
        /// <param name="isForoush">صادرات - فروش</param>
        public SaderatPriceRules(bool isForoush)
        {
            // Passing true selects the else branch of Rules, and false selects the first branch.
            isSaderat = !isForoush;
        }

        protected override string Rules()
        {
            // The first branch requires both the Dafater and Parvane sums to be nonzero and
            // forbids any positive Takhfif.
            if (isSaderat)
            {
                #region صادرات
                if ((PriceDafater + PriceDafaterArzi) == 0 && (PriceDafater + PriceDafaterArzi) != null) return "مبلغ کالا/خدمات مطابق دفاتر، نمی تواند صفر باشد.";
                if ((PriceParvane + PriceParvaneArzi) == 0 && (PriceParvane + PriceParvaneArzi) != null) return "مبلغ کالا/خدمات مطابق پروانه، نمی تواند صفر باشد.";
                // Only a positive Takhfif sum is rejected here; a zero or null sum passes.
                if ((Takhfif + TakhfifArzi) > 0 && (Takhfif + TakhfifArzi) != null) return "در صادرات، مبلغ تخفیف نمی تواند مقدار داشته باشد.";

                if (((PriceDafaterArzi > 0 && PriceDafaterMoadel == 0) ||
                    (PriceParvaneArzi > 0 && PriceParvaneMoadel == 0) ||
                    (TakhfifArzi > 0 && TakhfifMoadel == 0) ||
                    (MaksooreArzi > 0 && MaksooreMoadel == 0)) == true)
                {
                    return "مقدار مبلغ معادل ریالی نمی تواند صفر باشد.";
                }

                if (((PriceDafaterArzi == 0 && PriceDafaterMoadel > 0) ||
                    (PriceParvaneArzi == 0 && PriceParvaneMoadel > 0) ||
                    (TakhfifArzi == 0 && TakhfifMoadel > 0) ||
                    (MaksooreArzi == 0 && MaksooreMoadel > 0)) == true)
                {
                    return "مقدار مبلغ ارزی را وارد نمایید.";
                }
            }
            #endregion
            else
            {
                #region فروش
                // A zero Dafater sum is allowed in this branch, but only if Takhfif is nonzero and
                // every tax-type sum below is not positive. PriceParvane is not checked in this
                // branch.
                if ((PriceDafater + PriceDafaterArzi) == 0 && (PriceDafater + PriceDafaterArzi) != null)
                {
                    // For example, PriceDafater 0 with Takhfif 0 and TakhfifArzi 0 is rejected,
                    // while Takhfif 50 lets validation go on to the next test.
                    if ((Takhfif + TakhfifArzi) == 0 && (Takhfif + TakhfifArzi) != null) return "مقدار مبلغ کالا/خدمات و مبلغ تخفیف نمی تواند همزمان صفر باشد.";

                    // && binds tighter than ||, so each sum's positive test and null test pair up
                    // before the four results are combined.
                    if ((Maliat + MaliatArzi) > 0 && (Maliat + MaliatArzi) != null ||
                        (Avarez + AvarezArzi) > 0 && (Avarez + AvarezArzi) != null ||
                        (Maksoore + MaksooreArzi) > 0 && (Maksoore + MaksooreArzi) != null ||
                        (SayerAvarez + SayerAvarezArzi) > 0 && (SayerAvarez + SayerAvarezArzi) != null) return "در حالتی که مبلغ کالا/خدمت صفر باشد، مقادیر مالیات و عوارض ارزش افزوده و مالیات مکسوره و سایر عوارض نیز باید صفر باشند.";
                }

                // The Parvane pair is left out of the Arzi/Moadel checks in this branch.
                if (((PriceDafaterArzi > 0 && PriceDafaterMoadel == 0) ||
                    (TakhfifArzi > 0 && TakhfifMoadel == 0) ||
                    (MaksooreArzi > 0 && MaksooreMoadel == 0)) == true)
                {
                    return "مقدار مبلغ معادل ریالی نمی تواند صفر باشد.";
                }

                if (((PriceDafaterArzi == 0 && PriceDafaterMoadel > 0) ||
                    (TakhfifArzi == 0 && TakhfifMoadel > 0) ||
                    (MaksooreArzi == 0 && MaksooreMoadel > 0)) == true)
                {
                    return "مقدار مبلغ ارزی را وارد نمایید.";
                }
                #endregion
            }
            return null;
        }
    }

    /// <summary>
    /// قوانین مربوط به قیمت های قرارداد واردات
    /// </summary>
    public class VaredatPriceRules : PriceRulesValidator
    {
        /// <summary>
        /// The constructor always overwrites this field, so the initial value is never used in
        /// Rules.
        /// </summary>
        bool isVaredat = true;

        /// <summary>
        /// قوانین مربوط به قیمت های قرارداد واردات
        /// </summary>
        /// <param name="isKharid">واردات - خرید</param>
        public VaredatPriceRules(bool isKharid)
        {
            // Passing true selects the else branch of Rules, and false selects the first branch.
            isVaredat = !isKharid;
        }

        protected override string Rules()
        {
            if (isVaredat)
            {
                #region واردات
                if ((PriceDafater + PriceDafaterArzi) == 0 && (PriceDafater + PriceDafaterArzi) != null) return "مبلغ کالا/خدمات مطابق دفاتر، نمی تواند صفر باشد.";
                if ((PriceParvane + PriceParvaneArzi) == 0 && (PriceParvane + PriceParvaneArzi) != null) return "مبلغ کالا/خدمات مطابق پروانه، نمی تواند صفر باشد.";
                // This mirrors the first branch of SaderatPriceRules; only the wording of this
                // message differs.
                if ((Takhfif + TakhfifArzi) > 0 && (Takhfif + TakhfifArzi) != null) return "در واردات، مبلغ تخفیف نمی تواند مقدار داشته باشد.";

                if (((PriceDafaterArzi > 0 && PriceDafaterMoadel == 0) ||
                    (PriceParvaneArzi > 0 && PriceParvaneMoadel == 0) ||
                    (TakhfifArzi > 0 && TakhfifMoadel == 0) ||
                    (MaksooreArzi > 0 && MaksooreMoadel == 0)) == true)
                {
                    return "مقدار مبلغ معادل ریالی نمی تواند صفر باشد.";
                }

                if (((PriceDafaterArzi == 0 && PriceDafaterMoadel > 0) ||
                    (PriceParvaneArzi == 0 && PriceParvaneMoadel > 0) ||
                    (TakhfifArzi == 0 && TakhfifMoadel > 0) ||
                    (MaksooreArzi == 0 && MaksooreMoadel > 0)) == true)
                {
                    return "مقدار مبلغ ارزی را وارد نمایید.";
                }
            }
            #endregion
            else
            {
                #region خرید
                // This mirrors the else branch of SaderatPriceRules: a zero Dafater sum needs a
                // nonzero Takhfif and no positive tax-type sums.
                if ((PriceDafater + PriceDafaterArzi) == 0 && (PriceDafater + PriceDafaterArzi) != null)
                {
                    if ((Takhfif + TakhfifArzi) == 0 && (Takhfif + TakhfifArzi) != null) return "مقدار مبلغ کالا/خدمات و مبلغ تخفیف نمی تواند همزمان صفر باشد.";

                    if ((Maliat + MaliatArzi) > 0 && (Maliat + MaliatArzi) != null ||
                        (Avarez + AvarezArzi) > 0 && (Avarez + AvarezArzi) != null ||
                        (Maksoore + MaksooreArzi) > 0 && (Maksoore + MaksooreArzi) != null ||
                        (SayerAvarez + SayerAvarezArzi) > 0 && (SayerAvarez + SayerAvarezArzi) != null) return "در حالتی که مبلغ کالا/خدمت صفر باشد، مقادیر مالیات و عوارض ارزش افزوده و مالیات مکسوره و سایر عوارض نیز باید صفر باشند.";
                }

                if (((PriceDafaterArzi > 0 && PriceDafaterMoadel == 0) ||
                    (TakhfifArzi > 0 && TakhfifMoadel == 0) ||
                    (MaksooreArzi > 0 && MaksooreMoadel == 0)) == true)
                {
                    return "مقدار مبلغ معادل ریالی نمی تواند صفر باشد.";
                }

                if (((PriceDafaterArzi == 0 && PriceDafaterMoadel > 0) ||
                    (TakhfifArzi == 0 && TakhfifMoadel > 0) ||
                    (MaksooreArzi == 0 && MaksooreMoadel > 0)) == true)
                {
                    return "مقدار مبلغ ارزی را وارد نمایید.";
                }
                #endregion
            }
            return null;
        }
    }

    public class EjarePriceRules : PriceRulesValidator
    {
        /// <summary>
        /// This class checks only the Price and Maksoore amounts, each with its own Arzi and Moadel
        /// values.
        /// </summary>
        protected override string Rules()
        {
            // For example, Price 0 with PriceArzi 0 is rejected, while Price 0 with PriceArzi 20
            // passes on to the pair checks.
            if ((Price + PriceArzi) == 0 && (Price + PriceArzi) != null) return "مبلغ قرارداد اجاره نمی تواند صفر باشد.";

            // For example, PriceArzi 20 with PriceMoadel 0 returns here, and so does a positive
            // MaksooreArzi with a zero MaksooreMoadel.
            if (((PriceArzi > 0 && PriceMoadel == 0) ||
                (MaksooreArzi > 0 && MaksooreMoadel == 0)) == true)
            {
                return "مقدار مبلغ معادل ریالی نمی تواند صفر باشد.";
            }

            if (((PriceArzi == 0 && PriceMoadel > 0) ||
                (MaksooreArzi == 0 && MaksooreMoadel > 0)) == true)
            {
                return "مقدار مبلغ ارزی را وارد نمایید.";
            }

            // Null means no rule fired.
            return null;
        }
    }
}
