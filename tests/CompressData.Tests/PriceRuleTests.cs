/*
 * Exercises the price-rule validators, each a PriceRulesValidator whose Set methods return the
 * validator so calls chain. Validate returns null when the entered amounts pass, or else the
 * message of the first rule they break. Sale and purchase rules run the same cases, and the two
 * contract validators share one set of cases. Export, import and lease rules get their own cases.
 * Where a loop reuses one validator, values set by an earlier assert stay in force for the later
 * ones, so the order of the asserts matters.
 */
using CompressDataNew.MyClass;
using Xunit;

namespace CompressData.Tests
{
    public class PriceRuleTests
    {
        /// <summary>
        /// Messages are compared verbatim, and BothZero and BothZeroContract differ by only a few
        /// letters, so the two constants cannot be swapped.
        /// </summary>
        const string BothZero = "مقدار مبلغ کالا/خدمات و مبلغ تخفیف نمی توانند همزمان صفر باشند.";
        const string BothZeroContract = "مقدار مبلغ کالا/خدمات و مبلغ تخفیف نمی تواند همزمان صفر باشد.";
        const string TaxOnZero = "در حالتی که مبلغ کالا/خدمت صفر باشد، مقادیر مالیات و عوارض ارزش افزوده و مالیات مکسوره و سایر عوارض نیز باید صفر باشند.";
        const string NoEquivalent = "مقدار مبلغ معادل ریالی نمی تواند صفر باشد.";
        const string NoForeign = "مقدار مبلغ ارزی را وارد نمایید.";

        /// <summary>
        /// Foroush and Kharid hold the same rules, each in its own class.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void SaleAndPurchaseRules(bool foroush)
        {
            // The year given to the constructor picks the rule set. Under 1396 a zero price passes
            // or fails depending on discount and taxes. Under 1395 a zero price is an error on its
            // own, even when the second and third values are filled.
            System.Func<int, PriceRulesValidator> rules = sal => foroush ? (PriceRulesValidator)new ForoushPriceRules(sal) : new KharidPriceRules(sal);
            Assert.Equal(BothZero, rules(1396).SetPrice("0", "", "").SetTakhfif("0", "", "").Validate());
            // With price 0 and discount 5, any one nonzero tax field, whether Maliat, Avarez,
            // Maksoore or SayerAvarez, fails with the same TaxOnZero message.
            Assert.Equal(TaxOnZero, rules(1396).SetPrice("0", "", "").SetTakhfif("5", "", "").SetMaliat("1", "").Validate());
            Assert.Equal(TaxOnZero, rules(1396).SetPrice("0", "", "").SetTakhfif("5", "", "").SetAvarez("", "1").Validate());
            Assert.Equal(TaxOnZero, rules(1396).SetPrice("0", "", "").SetTakhfif("5", "", "").SetMaksoore("1", "", "").Validate());
            Assert.Equal(TaxOnZero, rules(1396).SetPrice("0", "", "").SetTakhfif("5", "", "").SetSayerAvarez("1", "").Validate());
            // A negative tax value is not treated as nonzero here: "-1" validates to null where
            // "1" fails with TaxOnZero.
            Assert.Null(rules(1396).SetPrice("0", "", "").SetTakhfif("5", "", "").SetMaliat("-1", "").Validate());
            Assert.Equal(NoEquivalent, rules(1396).SetPrice("", "10", "").Validate());
            Assert.Equal(NoEquivalent, rules(1396).SetPrice("5", "", "").SetTakhfif("", "3", "0").Validate());
            Assert.Equal(NoForeign, rules(1396).SetPrice("5", "", "").SetMaksoore("", "", "7").Validate());
            Assert.Null(rules(1396).SetPrice("5", "10", "70").Validate());
            // A zero price with no discount set passes under 1396; only price and discount both
            // zero fails.
            Assert.Null(rules(1396).SetPrice("0", "", "").Validate());
            Assert.Equal("مبلغ کالا/خدمت نمی تواند صفر باشد.", rules(1395).SetPrice("0", "10", "70").Validate());
            Assert.Null(rules(1395).SetPrice("5", "10", "").Validate());
        }

        [Fact]
        public void ContractRules()
        {
            string total = "مبلغ کل قرارداد نمی تواند صفر باشد.";
            string khales = "مبلغ خالص صورت وضعیت تایید شده نمی تواند صفر باشد.";
            string naKhales = "مبلغ ناخالص صورت وضعیت تایید شده نمی تواند صفر باشد.";
            // Each validator instance is reused through the loop body, so every assert builds on
            // fields set by the ones above it. For example, the khales check runs with the total
            // already at 1.
            foreach (PriceRulesValidator rules in new PriceRulesValidator[] { new GharardadPriceRules(1396), new DaryaftGharardadPriceRules() })
            {
                Assert.Equal(total, rules.SetTotalPrice("0", "", "").Validate());
                Assert.Equal(khales, rules.SetTotalPrice("1", "", "").SetKhalesPrice("", "0", "").Validate());
                // Setting khales to "1" clears the failure left by the step before, so that
                // validation moves on to the na-khales rule.
                Assert.Equal(naKhales, rules.SetKhalesPrice("1", "", "").SetNaKhalesPrice("0", "0", "0").Validate());
                Assert.Equal(NoEquivalent, rules.SetNaKhalesPrice("1", "2", "0").Validate());
                Assert.Equal(NoForeign, rules.SetNaKhalesPrice("1", "0", "5").Validate());
                Assert.Equal(NoEquivalent, rules.SetNaKhalesPrice("1", "", "").SetMaksoore("", "2", "").Validate());
                // At this point total, khales and na-khales are all "1" with empty other values,
                // so this Maksoore entry is all that remains, and it validates to null.
                Assert.Null(rules.SetMaksoore("", "2", "9").Validate());
            }
            // Under 1396 a nonzero total alone passes. Under 1395 a zero na-khales price brings
            // its own message, and a zero khales price whose second value is 5 is accepted.
            Assert.Null(new GharardadPriceRules(1396).SetTotalPrice("1", "", "").Validate());
            Assert.Equal(total, new GharardadPriceRules(1395).SetTotalPrice("0", "", "").Validate());
            Assert.Equal("مبلغ ناخالص پرداختی نمی تواند صفر باشد.", new GharardadPriceRules(1395).SetTotalPrice("1", "", "").SetNaKhalesPrice("0", "", "").Validate());
            Assert.Null(new GharardadPriceRules(1395).SetTotalPrice("1", "", "").SetNaKhalesPrice("1", "", "").SetKhalesPrice("0", "5", "").Validate());
        }

        [Fact]
        public void ExportImportAndLeaseRules()
        {
            // Each export or import validator is paired with its own discount message, since the
            // two classes word that message differently.
            var exportAndImport = new[] { System.Tuple.Create((PriceRulesValidator)new SaderatPriceRules(false), "در صادرات، مبلغ تخفیف نمی تواند مقدار داشته باشد."), System.Tuple.Create((PriceRulesValidator)new VaredatPriceRules(false), "در واردات، مبلغ تخفیف نمی تواند مقدار داشته باشد.") };
            foreach (var rule in exportAndImport)
            {
                PriceRulesValidator rules = rule.Item1;
                Assert.Equal("مبلغ کالا/خدمات مطابق دفاتر، نمی تواند صفر باشد.", rules.SetPriceDafater("0", "", "").Validate());
                Assert.Equal("مبلغ کالا/خدمات مطابق پروانه، نمی تواند صفر باشد.", rules.SetPriceDafater("1", "", "").SetPriceParvane("0", "", "").Validate());
                // Built with false, these validators reject any discount value: a first value of 0
                // still fails when the second is 1.
                Assert.Equal(rule.Item2, rules.SetPriceParvane("1", "", "").SetTakhfif("0", "1", "").Validate());
                Assert.Equal(NoEquivalent, rules.SetTakhfif("0", "", "").SetPriceParvane("1", "3", "0").Validate());
                Assert.Equal(NoForeign, rules.SetPriceParvane("1", "", "").SetTakhfif("", "", "4").Validate());
                // Clearing the discount leaves the dafater and parvane prices, both "1" from
                // earlier in the loop, and these validate to null.
                Assert.Null(rules.SetTakhfif("", "", "").Validate());
            }

            // Built with true, the same classes accept a discount and instead apply the
            // price-and-discount and tax rules used for sales.
            foreach (PriceRulesValidator rules in new PriceRulesValidator[] { new SaderatPriceRules(true), new VaredatPriceRules(true) })
            {
                Assert.Equal(BothZeroContract, rules.SetPriceDafater("0", "", "").SetTakhfif("0", "", "").Validate());
                // The dafater price is still 0 from the step before, so a single nonzero tax
                // value, here the second SayerAvarez value, fails even though the discount is now
                // 1.
                Assert.Equal(TaxOnZero, rules.SetTakhfif("1", "", "").SetMaliat("0", "").SetAvarez("0", "").SetMaksoore("0", "", "").SetSayerAvarez("0", "2").Validate());
                Assert.Null(rules.SetSayerAvarez("0", "").Validate());
                Assert.Equal(NoEquivalent, rules.SetPriceDafater("1", "2", "").Validate());
                Assert.Equal(NoForeign, rules.SetPriceDafater("1", "", "").SetMaksoore("0", "0", "8").Validate());
                // The parvane values are not held to the rial-equivalent rule here: ("", "5", "")
                // passes, while the same shape on dafater ("1", "2", "") failed a few steps
                // earlier.
                Assert.Null(rules.SetMaksoore("", "", "").SetPriceParvane("", "5", "").Validate());
            }

            // Each lease assert uses a fresh instance, so nothing carries over. A zero first value
            // fails even when the second is also 0, and an empty first value with the second and
            // third filled passes.
            Assert.Equal("مبلغ قرارداد اجاره نمی تواند صفر باشد.", new EjarePriceRules().SetPrice("0", "0", "").Validate());
            Assert.Equal(NoEquivalent, new EjarePriceRules().SetPrice("1", "", "").SetMaksoore("", "2", "0").Validate());
            Assert.Equal(NoForeign, new EjarePriceRules().SetPrice("1", "", "6").Validate());
            Assert.Null(new EjarePriceRules().SetPrice("", "1", "6").Validate());
        }
    }
}
