/*
 * Drives the section forms and the main window through their buttons against the test database,
 * answering every message box through Dialogs. The tests check the texts shown and what the forms
 * leave in the tables, in Security and in FullMethod. StorePeriod writes a section's season and
 * year before a form opens, and each theory runs once per section.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CompressData.MyClass;
using OfficeOpenXml;
using Xunit;

namespace CompressData.Tests
{
    public class FormTests : DbTest
    {
        [Theory]
        [InlineData(typeof(FrmForoushAdd), "Foroush")]
        [InlineData(typeof(FrmKharidAdd), "Kharid")]
        [InlineData(typeof(FrmGharardadAdd), "Gharardad")]
        public void PeriodFormIsPrefilledAndRefusesEveryYear(Type formType, string periodTable)
        {
            StorePeriod(periodTable, 3, 1394);
            using (Form form = (Form)Activator.CreateInstance(formType))
            {
                form.Show();
                ComboBox season = (ComboBox)form.Controls["txtSession"];
                TextBox year = (TextBox)form.Controls["txtYear"];
                // A stored season 3 selects index 2, so season n sits at index n − 1.
                Assert.Equal(2, season.SelectedIndex);
                Assert.Equal("1394", year.Text);

                List<string> messages = new List<string>();
                // No season, a blank year, 1390, 1395 and 1396 are each refused with their own
                // message. The form therefore never closes, and the stored 1394 is never replaced.
                foreach (var entry in new[] { Tuple.Create(-1, "1394"), Tuple.Create(0, " "), Tuple.Create(0, "1390"), Tuple.Create(0, "1395"), Tuple.Create(0, "1396") })
                {
                    season.SelectedIndex = entry.Item1;
                    year.Text = entry.Item2;
                    messages.AddRange(Dialogs.Answer(() => Dialogs.Click(form, "btnGo")));
                }
                Assert.Equal(new[]
                {
                    "فصل وارد نشده است  ",
                    "سال وارد نشده است  ",
                    "سال اشتباه است  ",
                    "بنابر دستورالعمل صادره، امکان ثبت و ارسال اطلاعات برای سال 1395 وجود ندارد.",
                    "سال و فصل نامعتبر است\nدر صورتی که می خواهید اطلاعات سال 1396 به بعد را وارد کنید در ابتدای اجرای برنامه منوی مناسب را انتخاب نمایید "
                }, messages);
                Assert.True(form.Visible);
            }
            Assert.Equal("1394", Query("select * from " + periodTable).Rows[0]["HCYearCode"].ToString());
        }

        [Theory]
        [InlineData(typeof(FrmForoushSurvey), "Foroush_Detail", "فروش")]
        [InlineData(typeof(FrmKharidSurvey), "Kharid_Detail", "خرید")]
        [InlineData(typeof(FrmGharardadSurvey), "Gharardad_Detail", "قرارداد")]
        public void CheckOfAnEmptyOrAllSentTableSaysSoAndCloses(Type formType, string detailTable, string word)
        {
            Form empty = (Form)Activator.CreateInstance(formType, 2);
            // An empty table, or one whose every row is sent, shows one message and closes the
            // form while it is still being shown.
            Assert.Equal(new[] { "اطلاعاتی وجود ندارد" }, Dialogs.Answer(() => empty.Show()));
            Assert.False(empty.Visible);

            Run("INSERT INTO " + detailTable + "(Radif,StateCode,CityCode,IsSent) values(@a,@b,@c,@d)", 1, 19, 1902001, true);
            Form sent = (Form)Activator.CreateInstance(formType, 2);
            Assert.Equal(new[] { "اطلاعات " + word + " قبلا ارسال شده اند" }, Dialogs.Answer(() => sent.Show()));
            Assert.False(sent.Visible);
        }

        [Theory]
        [InlineData(typeof(FrmForoushSurvey), "Foroush", "فروش")]
        [InlineData(typeof(FrmKharidSurvey), "Kharid", "خرید")]
        [InlineData(typeof(FrmGharardadSurvey), "Gharardad", "قرارداد")]
        public void CheckStopsAtAPeriodItDoesNotTake(Type formType, string section, string word)
        {
            Run("INSERT INTO " + section + "_Detail(Radif,StateCode,CityCode) values(@a,@b,@c)", 1, 19, 1902001);
            StorePeriod(section, 2, 1396);
            // With an unsent row present, the stored period is checked first: 1396 gives
            // checkSalFasl_ver95's own message, and 1390 gives the incomplete-period one.
            Assert.Equal(new[] { FullMethod.checkSalFasl_ver95("1396") }, Dialogs.Answer(() => ((Form)Activator.CreateInstance(formType, 2)).Show()));
            Run("UPDATE " + section + " SET HCYearCode = @a", 1390);
            Assert.Equal(new[] { "اطلاعات مربوط به سال و فصل " + word + " کامل نیست" }, Dialogs.Answer(() => ((Form)Activator.CreateInstance(formType, 2)).Show()));
        }

        [Theory]
        [InlineData(typeof(FrmForoushSurvey), "Foroush", "KharidarHozeh", "Price", "KharidarEconomicNO", "فروش")]
        [InlineData(typeof(FrmKharidSurvey), "Kharid", "ForoushandeHozeh", "Price", "ForoushandeEconomicNO", "خرید")]
        [InlineData(typeof(FrmGharardadSurvey), "Gharardad", "TarafGaradadHozeh", "PaymentImpurePrice", "TarafGaradadEconomicNO", "قرارداد")]
        public void CheckOfUnsentRowsFillsHozehAndTotalsListsRowFaultsExportsThemAndAsksBeforeCancel(Type formType, string section, string hozeh, string amount, string economicNo, string word)
        {
            StorePeriod(section, 2, 1395);
            string insert = "INSERT INTO " + section + "_Detail(Radif,StateCode,CityCode," + amount + ",MaliatArzeshAfzoodeh,BargashtType,IsSent," + economicNo + ") values(@a,@b,@c,@d,@e,@f,@g,@h)";
            // Row 1 is in state 10, unreturned, 1000 with tax 90 and a 12-digit economic number.
            // Row 2 is in state 19, returned, 300 with tax 27. Row 3 is already sent, 50 with
            // blank tax.
            Run(insert, 1, 10, 1000001, "1000", "90", false, false, "411111111111");
            Run(insert, 2, 19, 1902001, "300", "27", true, false, "");
            Run(insert, 3, 19, 1902002, "50", "", false, true, "");
            if (section == "Foroush") Run("UPDATE Foroush_Detail SET Sarjam = @a WHERE Radif = 2", true);

            using (Form form = (Form)Activator.CreateInstance(formType, 2))
            {
                Assert.Equal(new[] { "اطلاعات جزئیات " + word + " تایید نشده اند ، لطفا بررسی کنید و دوباره اقدام کنید" }, Dialogs.Answer(() => form.Show()));

                DataTable rows = Query("select Radif, " + hozeh + " from " + section + "_Detail order by Radif");
                // The check writes hozeh into the table: 0 for the state 10 row, and the row's
                // CityCode for the two state 19 rows, the sent one included.
                Assert.Equal(new object[] { 0, 1902001, 1902002 }, new[] { rows.Rows[0][1], rows.Rows[1][1], rows.Rows[2][1] });
                Assert.Equal(word, Security._NoeEtelaat);
                Assert.Equal("1395", Security._Sal);
                Assert.Equal("2", Security._FaslYaMah);
                // Totals count sent rows too: Tedad is 3, of which Tedad_Sent is 1. Mablagh 1050
                // is 1000 + 50 from the unreturned rows, and MAA 90 is 90 plus the blank tax. MB
                // 300 and AAB 27 come from the returned row.
                Assert.Equal(3, Security._Tedad);
                Assert.Equal(1, Security._Tedad_Sent);
                Assert.Equal(1050m, Security._Mablagh);
                Assert.Equal(90m, Security._MAA);
                Assert.Equal(300m, Security._MB);
                Assert.Equal(27m, Security._AAB);

                // An economic number with a blank type code, and a summed sale with a blank buyer
                // type, are row faults.
                DataGridView grid = (DataGridView)form.Controls.Find("dgv", true)[0];
                Assert.Equal(2, grid.Rows.Count);
                Assert.Contains("فرمت کد اقتصادی اشتباه است", (string)grid.Rows[0].Cells["DecError"].Value);
                if (section == "Foroush") Assert.Contains("سرجمع یا نوع خریدار نامعتبر است", (string)grid.Rows[1].Cells["DecError"].Value);

                Assert.Equal(new[] { "بررسی اطلاعات متوقف شد" }, Dialogs.Answer(() => Dialogs.Click(form, "CancelBarresi")));
                // Stopping the check answers with one message and leaves FullMethod.Cancel set.
                Assert.True(FullMethod.Cancel);

                string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                ((FolderBrowserDialog)formType.GetField("SaveFile", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).SelectedPath = folder;
                Assert.Equal(new[] { "", "فهرست اشکالات ذخیره شد" }, Dialogs.Answer(() => Dialogs.Click(form, "btnExl")));
                using (ExcelPackage package = new ExcelPackage(new FileInfo(Path.Combine(folder, "اشکال _ " + word + "_1395_2.xlsx"))))
                {
                    ExcelWorksheet sheet = package.Workbook.Worksheets[1];
                    // The error workbook puts Radif 1 in row 2, column 1, and that row's fault
                    // text in column 3.
                    Assert.Equal("1", sheet.Cells[2, 1].Value);
                    Assert.Contains("فرمت کد اقتصادی اشتباه است", (string)sheet.Cells[2, 3].Value);
                }
                Directory.Delete(folder, true);

                string question = "کلیه عملیات به حالت ابتدایی باز خواهند گشت ، ایا مطمئن هستید ؟";
                Assert.Equal(new[] { question }, Dialogs.Answer(() => Dialogs.Click(form, "btnCancel"), text => DialogResult.No));
                Assert.True(form.Visible);
                // Answering No to the reset question keeps the form open, and Yes closes it.
                Assert.Equal(new[] { question }, Dialogs.Answer(() => Dialogs.Click(form, "btnCancel"), text => DialogResult.Yes));
                Assert.False(form.Visible);
            }
        }

        [Fact]
        public void SectionWindowsListTheStoredDetailRows()
        {
            foreach (string section in new[] { "Foroush", "Kharid", "Gharardad" })
            {
                Run("INSERT INTO " + section + "_Detail(Radif) values(@a)", 2);
                // Rows go in as 2 then 1, so Radif 1 in the first grid row shows the list is
                // ordered, and a count of 2 shows there is no new-row line.
                Run("INSERT INTO " + section + "_Detail(Radif) values(@a)", 1);
            }
            foreach (Form form in new Form[] { new FrmForoushMain(), new FrmKharidMain(), new FrmGharardadMain() })
            {
                using (form)
                {
                    form.Show();
                    DataGridView grid = (DataGridView)form.Controls["dgv"];
                    Assert.True(grid.ReadOnly);
                    Assert.Equal(2, grid.Rows.Count);
                    Assert.Equal(1, grid.Rows[0].Cells["Radif"].Value);
                }
            }
        }

        [Fact]
        public void MainWindowOpensEachSectionsPeriodFormAndCheck()
        {
            string[] sections = { "Kharid", "Foroush", "Gharardad" };
            string[] words = { "خرید", "فروش", "قرارداد" };
            foreach (string section in sections)
                Run("INSERT INTO " + section + "_Detail(Radif,IsSent) values(@a,@b)", 1, true);
            using (Index index = new Index())
            {
                index.Show();
                for (int i = 0; i < sections.Length; i++)
                {
                    // For an Add button, the single entry captured is the name of the period form
                    // that opens.
                    Assert.Equal(new[] { "Frm" + sections[i] + "Add" }, Dialogs.Answer(() => Dialogs.Click(index, "btn" + sections[i] + "Add")));
                    Assert.Equal(new[] { "اطلاعات " + words[i] + " قبلا ارسال شده اند" }, Dialogs.Answer(() => Dialogs.Click(index, "btn" + sections[i] + "Survey")));
                }
            }
        }
    }
}
