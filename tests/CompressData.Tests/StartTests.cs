/*
 * Builds the main Index window over a stored sale period, two sale rows and one zone, then checks
 * the ribbon texts. Only the sale section, which has data, shows its year, season and row count;
 * the other sections show bare titles. Zones are loaded before the window is shown.
 */
using CompressData.MyClass;
using Xunit;

namespace CompressData.Tests
{
    public class StartTests : DbTest
    {
        [Fact]
        public void MainWindowShowsTheStoredPeriodAndCountOfEachSection()
        {
            StorePeriod("Foroush", 2, 1395);
            Run("INSERT INTO Foroush_Detail(Radif) values(@a)", 1);
            Run("INSERT INTO Foroush_Detail(Radif) values(@a)", 2);
            StoreZone("1902000", "شهر", 19, "استان");
            Global.LoadZone();

            using (Index index = new Index())
            {
                index.Show();
                Assert.Equal("ورود اطلاعات فروش\n\n\n سال 1395\n فصل 2\n تعدادکل 2", index.ribbon_Foroush);
                Assert.Equal("ورود اطلاعات خرید", index.ribbon_Kharid);
                Assert.Equal("اطلاعات پرداخت قرارداد", index.ribbon_Gharardad);
                Assert.Equal("ورود اطلاعات امتناع/عرضه به مصرف کننده نهایی و سایر موارد مرتبط", index.ribbon_Emtenae);
                // The loaded list takes its first entry's province code from the zone stored
                // above.
                Assert.Equal("19", Global.ListZone[0].OstanCode);
            }
        }
    }
}
