/*
 * Runs FullMethod's database helpers against the test database that DbTest sets up. Rows go in
 * through Run, whose values bind in order to @a, @b and onward, and are read back with Query. The
 * tests cover totals and counts over detail tables, the row-number check, the state, city and
 * office lists, the Excel sheet layout, and the structure report built on a Jet OLE DB connection
 * reached through the app extern alias.
 */
extern alias app;

using System;
using System.Data;
using System.IO;
using System.Linq;
using CompressData.MyClass;
using OfficeOpenXml;
using Xunit;
using OleDbConnection = app::System.Data.OleDb.OleDbConnection;

namespace CompressData.Tests
{
    public class DatabaseTests : DbTest
    {
        [Fact]
        public void TablesAreReadAndSummed()
        {
            Run("INSERT INTO Moshakhasat(ID,UserName) values(@a,@b)", 1, "کاربر");
            Assert.Equal("کاربر", FullMethod.Moshakhasat().Rows[0]["UserName"]);

            string insert = "INSERT INTO Kharid_Detail(Radif,Price,BargashtType,Sarjam) values(@a,@b,@c,@d)";
            Run(insert, 1, "100", false, true);
            Run(insert, 2, "abc", false, true);
            Run(insert, 3, "", false, false);
            Run(insert, 4, " 40 ", true, false);
            // Price is stored as text. The sum takes only rows whose BargashtType matches the
            // flag: "100" counts, "abc" and "" add nothing, and " 40 " reads as 40 for the true
            // case.
            Assert.Equal(100m, FullMethod.Mohasebat("Kharid_Detail", "Price", false));
            Assert.Equal(40m, FullMethod.Mohasebat("Kharid_Detail", "Price", true));
            // tedadSarjam counts rows with Sarjam true whatever their price text, which is rows 1
            // and 2 here; a table with no rows gives 0.
            Assert.Equal(2, FullMethod.tedadSarjam("Kharid_Detail"));
            Assert.Equal(0, FullMethod.tedadSarjam("Foroush_Detail"));

            Run("INSERT INTO Emtenae_Detail(Radif,KharidPrice,BargashtType) values(@a,@b,@c)", 1, "7", true);
            Run("INSERT INTO Emtenae_Detail(Radif,KharidPrice,BargashtType) values(@a,@b,@c)", 2, "5", false);
            // Only the row with BargashtType true is summed, giving 7, and the 5 with false is
            // left out.
            Assert.Equal(7m, FullMethod.MohasebatEmtena("Emtenae_Detail", "KharidPrice", true));
        }

        [Fact]
        public void RadifMustBeGivenOnceEach()
        {
            string repeated = "تمام رکوردها باید دارای شماره ردیف غیر تکراری باشند. احتمالا در اطلاعات مورد بررسی، شماره ردیف تکراری یا رکورد فاقد شماره ردیف وجود دارد";
            Run("INSERT INTO Foroush_Detail(Radif) values(@a)", 1);
            Run("INSERT INTO Foroush_Detail(Radif) values(@a)", 2);
            // Unique row numbers give the empty string, while a repeated 2, or a row with a null
            // Radif, gives the same message.
            Assert.Equal(string.Empty, FullMethod.CheckRadif("Foroush_Detail"));
            Run("INSERT INTO Foroush_Detail(Radif) values(@a)", 2);
            Assert.Equal(repeated, FullMethod.CheckRadif("Foroush_Detail"));
            Run("INSERT INTO Kharid_Detail(Radif) values(@a)", DBNull.Value);
            Assert.Equal(repeated, FullMethod.CheckRadif("Kharid_Detail"));
            // A table that does not exist gives a second message instead of an exception.
            Assert.Equal("در بررسی شماره ردیف ها مشکلی به وجود آمده است. لطفا مجددا اقدام نمایید.", FullMethod.CheckRadif("Nothing"));
        }

        [Fact]
        public void StatesCitiesAndOffices()
        {
            StoreZone("1900000", "ب", 19, "ب");
            StoreZone("1901002", "شهر دو", 19, "ب");
            StoreZone("1901001", "شهر یک", 19, "ب");
            StoreZone("2000000", "الف", 20, "الف");
            StoreZone("0", "نامشخص", 0, "نامشخص");
            Run("INSERT INTO EdareKol(EdareKolCode,EdareKolName,OstanCode) values(@a,@b,@c)", 5, "کل دو", 19);
            Run("INSERT INTO EdareKol(EdareKolCode,EdareKolName,OstanCode) values(@a,@b,@c)", 6, "کل یک", 20);

            DataTable states = FullMethod.Ostan();
            // Code 0 is left out, and 20 comes before 19, which matches the order of their state
            // names rather than their codes.
            Assert.Equal(new object[] { 20, 19 }, states.Rows.Cast<DataRow>().Select(r => r["OstanCode"]).ToArray());

            DataTable ofOffice = FullMethod.Ostan("5");
            Assert.Equal(2, ofOffice.Rows.Count);
            Assert.Equal("ب", ofOffice.Rows[0]["Ostan"]);
            // The states of office 5 come back followed by one blank row, so a code that matches
            // no office, such as "x", still returns that single blank row.
            Assert.Equal(DBNull.Value, ofOffice.Rows[1]["Ostan"]);
            Assert.Single(FullMethod.Ostan("x").Rows);

            DataTable cities = FullMethod.Shahr(19);
            // The state's own 1900000 row is not listed, and 1901002 comes before 1901001, so the
            // order is not by code; a blank row again ends the list.
            Assert.Equal(new object[] { "شهر دو", "شهر یک", DBNull.Value }, cities.Rows.Cast<DataRow>().Select(r => r["Shahr"]).ToArray());

            Assert.Equal(new object[] { "کل دو", "کل یک" }, FullMethod.EdareKol().Rows.Cast<DataRow>().Select(r => r["EdareKolName"]).ToArray());
            Run("DROP TABLE EdareKol");
            // With its table dropped, EdareKol still returns a table of a single row instead of
            // throwing.
            Assert.Single(FullMethod.EdareKol().Rows);

            DataTable table = new DataTable();
            table.Columns.Add("a");
            table.Rows.Add("x");
            Assert.Equal(2, FullMethod.EmptyLine(table).Rows.Count);
            // EmptyLine appends a row of DBNull to the very table it is given, as seen on the
            // caller's own table, and the result has two rows.
            Assert.Equal(DBNull.Value, table.Rows[1]["a"]);
        }

        [Fact]
        public void ForeignPartiesWithoutCodesAreCounted()
        {
            string foroush = "INSERT INTO Foroush_Detail(Radif,HCKharidarType1Code,KharidarEconomicNO,KharidarNationalCode) values(@a,@b,@c,@d)";
            Run(foroush, 1, 3, "", "");
            Run(foroush, 2, 3, "", "");
            Run(foroush, 3, 3, "", "0012345679");
            Run(foroush, 4, 4, "", "");
            // Rows with HCKharidarType1Code 3 and both codes blank count. Rows 1 and 2 do; row 3
            // has a national code and row 4 has code 4, giving 2.
            Assert.Equal(2, FullMethod.tedadKhareji("Foroush_Detail"));

            string kharid = "INSERT INTO Kharid_Detail(Radif,HCForoushandeType1Code,ForoushandeNationalCode,ForoushandeEconomicNO) values(@a,@b,@c,@d)";
            Run(kharid, 1, 2, "", "");
            Run(kharid, 2, 1, "", "");
            // For purchases the counted type code is 2, not 3, and the lowercase table name still
            // matches.
            Assert.Equal(1, FullMethod.tedadKhareji("kharid_detail"));
        }

        /// <summary>
        /// Each triple of cells is a column, the text put in it and the text the sheet must show;
        /// triple j goes in its own data row, passing over the second, which the labels of row 3
        /// cover.
        /// </summary>
        [Theory]
        [InlineData("فروش", 22, "تخفیف", new object[] { 4, "True", "برگشتی می باشد", 4, "False", "", 8, "1", "حقیقی", 8, "3", "حقوقی دولتی وزارت خانه ها و سازمان ها", 17, "2", "عادی", 17, "3", "طرف معامله خارجی با دفتر ثبت نشده در ایران", 21, "True", "سرجمع می باشد", 22, "True", "تخفیف می باشد", 22, "False", "" })]
        [InlineData("خرید", 22, "تخفیف", new object[] { 4, "True", "برگشتی می باشد", 16, "2", "حقوقی غیر دولتی", 20, "1", "عادی", 20, "2", "طرف معامله خارجی که در ایران اقامت و فعالیت اقتصادی ندارد", 21, "False", "", 22, "True", "تخفیف می باشد" })]
        [InlineData("قرارداد", 25, "تخفیف", new object[] { 5, "True", "برگشتی می باشد", 14, "3", "حقوقی دولتی وزارت خانه ها و سازمان ها", 24, "2", "طرف معامله خارجی که در ایران اقامت و فعالیت اقتصادی ندارد", 25, "True", "تخفیف می باشد" })]
        [InlineData("امتناع", 13, "تخفیف", new object[] { 7, "True", "برگشتی می باشد", 12, "1", "حقیقی", 13, "False", "" })]
        [InlineData("عرضه", 13, "تخفیف", new object[] { 7, "False", "", 12, "2", "حقوقی غیر دولتی", 13, "True", "تخفیف می باشد" })]
        [InlineData("اشکال _ فروش", 3, null, new object[] { 1, "True", "True", 3, "1", "1" })]
        public void ExcelSheetTakesItsLayout(string sheet, int columns, string lastLabel, object[] cells)
        {
            // Columns are named A, B, C and onward, and every cell starts as "x". Triple j writes
            // its input into data row 0 for j = 0 and row j + 1 otherwise, so data row 1 stays
            // "x".
            DataTable data = new DataTable();
            for (int c = 0; c < columns; c++) data.Columns.Add(((char)('A' + c)).ToString());
            int rows = cells.Length / 3 + 1;
            for (int r = 0; r < rows; r++) data.Rows.Add(Enumerable.Repeat((object)"x", columns).ToArray());
            for (int j = 0; j < cells.Length / 3; j++) data.Rows[j == 0 ? 0 : j + 1][(int)cells[3 * j] - 1] = cells[3 * j + 1];

            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The export's file name joins the sheet name, year and season with underscores. A
            // text file already sitting there must be replaced by the workbook.
            string file = Path.Combine(folder, sheet + "_1395_2.xlsx");
            File.WriteAllText(file, "an older file");
            try
            {
                FullMethod.GenerateExcel(data, sheet, folder, "1395", "2");
                using (ExcelPackage package = new ExcelPackage(new FileInfo(file)))
                {
                    ExcelWorksheet written = package.Workbook.Worksheets[sheet];
                    // Data row r lands on sheet row r + 2, so sheet row 3 holds data row 1 under
                    // the labels: "ردیف" in column 1 and lastLabel in the last column. The error
                    // sheet has no labels and keeps "x".
                    Assert.Equal(lastLabel == null ? "x" : "ردیف", written.Cells[3, 1].Value);
                    Assert.Equal(lastLabel ?? "x", written.Cells[3, columns].Value);
                    for (int j = 0; j < cells.Length / 3; j++)
                        Assert.Equal(cells[3 * j + 2], written.Cells[(j == 0 ? 0 : j + 1) + 2, (int)cells[3 * j]].Value);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void StructureReportFindsMissingTablesColumnsAndOtherTypes()
        {
            Query("select * from Zone");
            OleDbConnection connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DataAccess.DataBase);
            foreach (string table in new[] { "foroush", "foroush_detail", "kharid", "kharid_detail", "gharardad", "gharardad_detail", "emtenae", "emtenae_detail", "moshakhasat", "zone", "edarekol" })
                Assert.Equal(string.Empty, FullMethod.CheckStructureTableOffline(table, connection));

            // Each change below makes one kind of mismatch: a missing table, a renamed column, and
            // a column present under its expected name but with a number type.
            Run("DROP TABLE Emtenae");
            Run("ALTER TABLE Zone RENAME COLUMN Shahr TO Name");
            Run("ALTER TABLE EdareKol RENAME COLUMN EdareKolName TO Name");
            Run("ALTER TABLE EdareKol ADD COLUMN EdareKolName INT");

            string missingTable = FullMethod.CheckStructureTableOffline("emtenae", connection);
            Assert.Contains("> emtenae</td> ", missingTable);
            Assert.Contains("> وجود ندارد </td> ", missingTable);

            string missingColumn = FullMethod.CheckStructureTableOffline("zone", connection);
            Assert.Contains("> Shahr</td> <td" + Body + "> Text</td> <td" + Body + "> - </td> <td" + Body + "> نام  ستون  مغایرت دارد</td> ", missingColumn);
            // Splitting on <tr> leaves the text before the table and the header row, so exactly
            // one row remains: only the missing Shahr is reported, not the added Name column.
            Assert.Single(missingColumn.Split(new[] { "<tr>" }, StringSplitOptions.None).Skip(2));
            Assert.EndsWith("</table> <br/>", missingColumn);

            string otherType = FullMethod.CheckStructureTableOffline("edarekol", connection);
            // The expected type is Text, and the found one is written with its field size, Number
            // Long Integer.
            Assert.Contains("> EdareKolName</td> <td" + Body + "> Text</td> <td" + Body + "> Number >> Field Size: Long Integer</td> <td" + Body + "> نوع ستون  مغایرت دارد</td> ", otherType);
        }

        /// <summary>
        /// These are the inline attributes each report cell carries; the assertions use them to
        /// match whole cells.
        /// </summary>
        const string Body = "  align=center dir=rtl style='border: thin double gray ;background-color: white;padding: 2px ;border-spacing:5px;width:170px'";
    }
}
