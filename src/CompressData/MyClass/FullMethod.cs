/*
 * Static helpers that validate, total and export transaction records kept in a local database, and
 * show their state on the main form. Most validators take one field's text and return an empty
 * string (a few return null) when it passes, or a Persian message when it fails, so callers can
 * collect messages row by row. Many wrap their work in try/catch, so a null or malformed value
 * becomes a message instead of an exception. Other members read lookup tables, sums and duplicate
 * checks through DataAccess, write district values back (Hoze, UpdateHoze, Ready), export a
 * DataTable to an Excel sheet, check an OleDb table layout and refresh ribbon captions. The shared
 * static state is the Cancel flag, the rejected-city list, the hashed blocked-code lists and the
 * culture separators.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using System.Data.OleDb;
using OfficeOpenXml.Table;
using OfficeOpenXml;
using System.Windows.Forms;
using System.Globalization;
using SabteAhvalLibrary;

namespace CompressData.MyClass
{
    /// <summary>
    /// Every member is static, so the class is used as a module of functions; no instance state
    /// exists and all callers share the static fields declared below.
    /// </summary>
    public class FullMethod
    {
        #region Enums
        /// <summary>
        /// Values 1 to 4 match the range CheckSeason accepts; season n covers months 3n − 2 to 3n,
        /// the rule checkFactorDate and check_FactorDate use for their date bounds.
        /// </summary>
        public enum Fasl
        {
            بهار = 1,
            تابستان = 2,
            پاییز = 3,
            زمستان = 4,
        }

        /// <summary>
        /// Values 1 to 12 match the range CheckMonth accepts.
        /// </summary>
        public enum Mah
        {
            فروردین = 1,
            اردیبهشت = 2,
            خرداد = 3,
            تیر = 4,
            مرداد = 5,
            شهریور = 6,
            مهر = 7,
            آبان = 8,
            آذر = 9,
            دی = 10,
            بهمن = 11,
            اسفند = 12,
        }
        #endregion
        #region Variables
        static bool cancel;
        #endregion
        #region Properties
        /// <summary>
        /// Backed by one static field, so a value set here is seen by every caller in the process
        /// until it is set again.
        /// </summary>
        public static bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }
        #endregion
        #region ContentFileDataStructure
        public static string ContentFileDataStructure = "";
        #endregion
        #region FullMethods
        /// <summary>
        /// Returns every row and column of Moshakhasat as DataAccess reads them; picking columns is
        /// left to the caller.
        /// </summary>
        public static System.Data.DataTable Moshakhasat()
        {
            CompressData.MyClass.DataAccess dac;
            dac = new DataAccess();
            dac.Createcommand("select * from Moshakhasat");
            return dac.ExecuteDataTable();
        }
        /// <summary>
        /// Writes dataToExcel to a new workbook with one worksheet named excelSheetName. The
        /// table's column names go into row 1 and its rows start at row 2. For the four recognised
        /// sheet names the method then writes fixed labels into row 3 and rewrites flag and code
        /// columns as readable text in place. Every cell the loops touch must hold a value, because
        /// each branch calls Value.ToString() without a null check.
        /// </summary>
        public static void GenerateExcel(System.Data.DataTable dataToExcel, string excelSheetName, string Address,string Sal,string Mah)
        {

                string fileName = excelSheetName;

                string workingDirectory = Environment.CurrentDirectory;
                string nameAddress = string.Empty;             
                // For sheet A, Sal 1 and Mah 2 with Address D, fileName becomes A_1_2 and
                // nameAddress becomes D\A_1_2.xlsx.
                fileName = string.Format("{0}_{1}_{2}", fileName, Sal, Mah);
                nameAddress = string.Format("{0}\\{1}.xlsx", Address, fileName);
                // ExcelPackage opens an existing file's workbook when the FileInfo points at one,
                // and adding a sheet whose name is already there would then throw. Any earlier
                // export with the same name is therefore removed first. That old file is gone even
                // if the export below fails.
                if (System.IO.File.Exists(nameAddress)) System.IO.File.Delete(nameAddress);
                FileInfo excelFile = new FileInfo(nameAddress);
                using (ExcelPackage package = new ExcelPackage(excelFile))
                {
                    ExcelWorksheet Worksheet = package.Workbook.Worksheets.Add(excelSheetName);
                    //LoadFromDataTable will starts from the cell you specify, and we specify A1.
                    Worksheet.Cells["A1"].LoadFromDataTable(dataToExcel, true, TableStyles.None);
                    // Rows 1 to 3 repeat at the top of every printed page, so the column names and
                    // the labels written into row 3 stay visible.
                    Worksheet.PrinterSettings.RepeatRows = Worksheet.Cells["1:3"];

                    // The first three branches need the exact sheet name; the last matches either
                    // word anywhere in the name. Any other name is saved with the raw DataTable
                    // values.
                    if (excelSheetName == "فروش")
                    {
                        // These assignments overwrite whatever LoadFromDataTable placed in row 3,
                        // which holds the table's second data row. Column positions here must
                        // follow the column order of the DataTable passed in.
                        Worksheet.Cells[3, 1].Value = "ردیف";
                        Worksheet.Cells[3, 2].Value = "شرح کالا یا خدمات";
                        Worksheet.Cells[3, 3].Value = "شناسه کالا";
                        Worksheet.Cells[3, 4].Value = "برگشتی";
                        Worksheet.Cells[3, 5].Value = "مبلغ گزارش";
                        Worksheet.Cells[3, 6].Value = "ارزش افزوده";
                        Worksheet.Cells[3, 7].Value = "عوارض";
                        Worksheet.Cells[3, 8].Value = "نوع شخص";
                        Worksheet.Cells[3, 9].Value = "کدپستی";
                        Worksheet.Cells[3, 10].Value = "پیش کد شهرستان";
                        Worksheet.Cells[3, 11].Value = "تلفن";
                        Worksheet.Cells[3, 12].Value = "آدرس خریدار";
                        Worksheet.Cells[3, 13].Value = "نام خریدار";
                        Worksheet.Cells[3, 14].Value = "نام شرکت/نام خانوادگی خریدار";
                        Worksheet.Cells[3, 15].Value = "کد اقتصادی";
                        Worksheet.Cells[3, 16].Value = "کدملی/ شناسنامه";
                        Worksheet.Cells[3, 17].Value = "نوع خریدار";
                        Worksheet.Cells[3, 18].Value = "حوزه";
                        Worksheet.Cells[3, 19].Value = "کداستان";
                        Worksheet.Cells[3, 20].Value = "شهرخریدار";
                        Worksheet.Cells[3, 21].Value = "سرجمع";
                        Worksheet.Cells[3, 22].Value = "تخفیف";

                        
                        // i runs from 0 to Rows.Count, so worksheet rows 1 through Rows.Count + 1
                        // are visited: the column-name row plus every data row. With 4 data rows
                        // the loop touches rows 1 to 5.
                        for (int i = 0; i < dataToExcel.Rows.Count + 1; i++)
                        {
                            // Flags arrive as the text of a boolean, and upper-casing makes True
                            // and true match alike. A true flag becomes the label, a false one an
                            // empty cell, and any other text is left unchanged.
                            if (Worksheet.Cells[i + 1, 4].Value.ToString().ToUpper().Contains("FALSE"))
                            {
                                Worksheet.Cells[i + 1, 4].Value = "";
                            }
                            else if (Worksheet.Cells[i + 1, 4].Value.ToString().ToUpper().Contains("TRUE"))
                            {
                                Worksheet.Cells[i + 1, 4].Value = "برگشتی می باشد";
                            }
                            // Codes are matched with Contains in the order 1, 2, 3. A cell reading
                            // 2 takes the second label, and a value containing more than one of
                            // these digits takes the first label that matches.
                            if (Worksheet.Cells[i + 1, 8].Value.ToString().ToUpper().Contains("1"))
                            {
                                Worksheet.Cells[i + 1, 8].Value = "حقیقی";
                            }
                            else if (Worksheet.Cells[i + 1, 8].Value.ToString().ToUpper().Contains("2"))
                            {
                                Worksheet.Cells[i + 1, 8].Value = "حقوقی غیر دولتی";
                            }
                            else if (Worksheet.Cells[i + 1, 8].Value.ToString().ToUpper().Contains("3"))
                            {
                                Worksheet.Cells[i + 1, 8].Value = "حقوقی دولتی وزارت خانه ها و سازمان ها";
                            }
                            // The buyer-kind column maps three codes here; the purchase and
                            // contract sheets map only 1 and 2 for their party-kind column.
                            if (Worksheet.Cells[i + 1, 17].Value.ToString().ToUpper().Contains("1"))
                            {
                                Worksheet.Cells[i + 1, 17].Value = "فروش توسط ماشین های فروش";
                            }
                            else if (Worksheet.Cells[i + 1, 17].Value.ToString().ToUpper().Contains("2"))
                            {
                                Worksheet.Cells[i + 1, 17].Value = "عادی";
                            }
                            else if (Worksheet.Cells[i + 1, 17].Value.ToString().ToUpper().Contains("3"))
                            {
                                Worksheet.Cells[i + 1, 17].Value = "طرف معامله خارجی با دفتر ثبت نشده در ایران";
                            }
                            // Columns 21 and 22 get the same true/false treatment as column 4,
                            // each with its own label.
                            if (Worksheet.Cells[i + 1, 21].Value.ToString().ToUpper().Contains("FALSE"))
                            {
                                Worksheet.Cells[i + 1, 21].Value = "";
                            }
                            else if (Worksheet.Cells[i + 1, 21].Value.ToString().ToUpper().Contains("TRUE"))
                            {
                                Worksheet.Cells[i + 1, 21].Value = "سرجمع می باشد";
                            }
                            if (Worksheet.Cells[i + 1, 22].Value.ToString().ToUpper().Contains("FALSE"))
                            {
                                Worksheet.Cells[i + 1, 22].Value = "";
                            }
                            else if (Worksheet.Cells[i + 1, 22].Value.ToString().ToUpper().Contains("TRUE"))
                            {
                                Worksheet.Cells[i + 1, 22].Value = "تخفیف می باشد";
                            }
                        }   

                    }
                    else if (excelSheetName == "خرید")
                    {
                        // Same label-then-translate pattern as the first branch. Here the
                        // person-kind code sits in column 16 and the seller-kind code in column
                        // 20, so the translation loop reads different column numbers.
                        Worksheet.Cells[3, 1].Value = "ردیف";
                        Worksheet.Cells[3, 2].Value = "شرح کالا یا خدمات";
                        Worksheet.Cells[3, 3].Value = "شناسه کالا";
                        Worksheet.Cells[3, 4].Value = "برگشتی";
                        Worksheet.Cells[3, 5].Value = "مبلغ گزارش";
                        Worksheet.Cells[3, 6].Value = "ارزش افزوده";
                        Worksheet.Cells[3, 7].Value = "عوارض";
                        Worksheet.Cells[3, 8].Value = "کدپستی";
                        Worksheet.Cells[3, 9].Value = "پیش کد شهرستان";
                        Worksheet.Cells[3, 10].Value = "تلفن";
                        Worksheet.Cells[3, 11].Value = "آدرس ";
                        Worksheet.Cells[3, 12].Value = "نام ";
                        Worksheet.Cells[3, 13].Value = "نام شرکت/نام خانوادگی ";
                        Worksheet.Cells[3, 14].Value = "کد اقتصادی";
                        Worksheet.Cells[3, 15].Value = "کدملی/ شناسنامه";
                        Worksheet.Cells[3, 16].Value = "نوع شخص";
                        Worksheet.Cells[3, 17].Value = "حوزه";
                        Worksheet.Cells[3, 18].Value = "کداستان";
                        Worksheet.Cells[3, 19].Value = "کدشهر";
                        Worksheet.Cells[3, 20].Value = "نوع فروشنده";
                        Worksheet.Cells[3, 21].Value = "سرجمع";
                        Worksheet.Cells[3, 22].Value = "تخفیف";

                        for (int i = 0; i < dataToExcel.Rows.Count + 1; i++)
                        {
                            if (Worksheet.Cells[i + 1, 4].Value.ToString().ToUpper().Contains("FALSE"))
                            {
                                Worksheet.Cells[i + 1, 4].Value = "";
                            }
                            else if (Worksheet.Cells[i + 1, 4].Value.ToString().ToUpper().Contains("TRUE"))
                            {
                                Worksheet.Cells[i + 1, 4].Value = "برگشتی می باشد";
                            }
                            if (Worksheet.Cells[i + 1, 16].Value.ToString().ToUpper().Contains("1"))
                            {
                                Worksheet.Cells[i + 1, 16].Value = "حقیقی";
                            }
                            else if (Worksheet.Cells[i + 1, 16].Value.ToString().ToUpper().Contains("2"))
                            {
                                Worksheet.Cells[i + 1, 16].Value = "حقوقی غیر دولتی";
                            }
                            else if (Worksheet.Cells[i + 1, 16].Value.ToString().ToUpper().Contains("3"))
                            {
                                Worksheet.Cells[i + 1, 16].Value = "حقوقی دولتی وزارت خانه ها و سازمان ها";
                            }
                            // Only codes 1 and 2 are mapped for the seller kind; any other value
                            // stays as it was loaded.
                            if (Worksheet.Cells[i + 1, 20].Value.ToString().ToUpper().Contains("1"))
                            {
                                Worksheet.Cells[i + 1, 20].Value = "عادی";
                            }
                            else if (Worksheet.Cells[i + 1, 20].Value.ToString().ToUpper().Contains("2"))
                            {
                                Worksheet.Cells[i + 1, 20].Value = "طرف معامله خارجی که در ایران اقامت و فعالیت اقتصادی ندارد";
                            }                           
                            if (Worksheet.Cells[i + 1, 21].Value.ToString().ToUpper().Contains("FALSE"))
                            {
                                Worksheet.Cells[i + 1, 21].Value = "";
                            }
                            else if (Worksheet.Cells[i + 1, 21].Value.ToString().ToUpper().Contains("TRUE"))
                            {
                                Worksheet.Cells[i + 1, 21].Value = "سرجمع می باشد";
                            }
                            if (Worksheet.Cells[i + 1, 22].Value.ToString().ToUpper().Contains("FALSE"))
                            {
                                Worksheet.Cells[i + 1, 22].Value = "";
                            }
                            else if (Worksheet.Cells[i + 1, 22].Value.ToString().ToUpper().Contains("TRUE"))
                            {
                                Worksheet.Cells[i + 1, 22].Value = "تخفیف می باشد";
                            }
                        }  
                    }
                    else if (excelSheetName == "قرارداد")
                    {
                        // The contract layout has 25 columns. The return flag moves to column 5,
                        // person kind to 14, party kind to 24 and discount to 25, and there is no
                        // lump-sum column to translate.
                        Worksheet.Cells[3, 1].Value = "ردیف";
                        Worksheet.Cells[3, 2].Value = "تاریخ قرارداد";
                        Worksheet.Cells[3, 3].Value = "شماره قرارداد";
                        Worksheet.Cells[3, 4].Value = "موضوع قرارداد";
                        Worksheet.Cells[3, 5].Value = "برگشتی";
                        Worksheet.Cells[3, 6].Value = "شرح پرداخت";
                        Worksheet.Cells[3, 7].Value = "مبلغ ناخالص پرداخت";
                        Worksheet.Cells[3, 8].Value = "مبلغ کل";
                        Worksheet.Cells[3, 9].Value = "ارزش افزوده";
                        Worksheet.Cells[3, 10].Value = "عوارض";
                        Worksheet.Cells[3, 11].Value = "مالیات مکسوره ";
                        Worksheet.Cells[3, 12].Value = "کد/شناسه ملی ";
                        Worksheet.Cells[3, 13].Value = "کد اقتصادی طرف قرارداد ";
                        Worksheet.Cells[3, 14].Value = "نوع شخص";
                        Worksheet.Cells[3, 15].Value = "کدپستی";
                        Worksheet.Cells[3, 16].Value = "پیش کد شهر تلفن";
                        Worksheet.Cells[3, 17].Value = "تلفن";
                        Worksheet.Cells[3, 18].Value = " آدرس طرف قرارداد";
                        Worksheet.Cells[3, 19].Value = "نام شخص حقیقی طرف قرارداد";
                        Worksheet.Cells[3, 20].Value = "نام خانوادگی/نام شرکت طرف قرارداد ";
                        Worksheet.Cells[3, 21].Value = "حوزه";
                        Worksheet.Cells[3, 22].Value = "کد استان";
                        Worksheet.Cells[3, 23].Value = "کد شهر";
                        Worksheet.Cells[3, 24].Value = "نوع طرف قرارداد";
                        Worksheet.Cells[3, 25].Value = "تخفیف";


                        for (int i = 0; i < dataToExcel.Rows.Count + 1; i++)
                        {
                            if (Worksheet.Cells[i + 1, 5].Value.ToString().ToUpper().Contains("FALSE"))
                            {
                                Worksheet.Cells[i + 1, 5].Value = "";
                            }
                            else if (Worksheet.Cells[i + 1, 5].Value.ToString().ToUpper().Contains("TRUE"))
                            {
                                Worksheet.Cells[i + 1, 5].Value = "برگشتی می باشد";
                            }
                            if (Worksheet.Cells[i + 1, 14].Value.ToString().ToUpper().Contains("1"))
                            {
                                Worksheet.Cells[i + 1, 14].Value = "حقیقی";
                            }
                            else if (Worksheet.Cells[i + 1, 14].Value.ToString().ToUpper().Contains("2"))
                            {
                                Worksheet.Cells[i + 1, 14].Value = "حقوقی غیر دولتی";
                            }
                            else if (Worksheet.Cells[i + 1, 14].Value.ToString().ToUpper().Contains("3"))
                            {
                                Worksheet.Cells[i + 1, 14].Value = "حقوقی دولتی وزارت خانه ها و سازمان ها";
                            }
                            if (Worksheet.Cells[i + 1, 24].Value.ToString().ToUpper().Contains("1"))
                            {
                                Worksheet.Cells[i + 1, 24].Value = "عادی";
                            }
                            else if (Worksheet.Cells[i + 1, 24].Value.ToString().ToUpper().Contains("2"))
                            {
                                Worksheet.Cells[i + 1, 24].Value = "طرف معامله خارجی که در ایران اقامت و فعالیت اقتصادی ندارد";
                            }
                            if (Worksheet.Cells[i + 1, 25].Value.ToString().ToUpper().Contains("FALSE"))
                            {
                                Worksheet.Cells[i + 1, 25].Value = "";
                            }
                            else if (Worksheet.Cells[i + 1, 25].Value.ToString().ToUpper().Contains("TRUE"))
                            {
                                Worksheet.Cells[i + 1, 25].Value = "تخفیف می باشد";
                            }
                        }      
                    }
                    else if (excelSheetName.Contains("امتناع") || excelSheetName.Contains("عرضه"))
                    {

                        // Covers every sheet name that contains either word. It has 13 columns,
                        // with the return flag in 7, person kind in 12 and discount in 13.
                        Worksheet.Cells[3, 1].Value = "ردیف";
                        Worksheet.Cells[3, 2].Value = "نام خریدار";
                        Worksheet.Cells[3, 3].Value = "آدرس خریدار";
                        Worksheet.Cells[3, 4].Value = "نام کالا";
                        Worksheet.Cells[3, 5].Value = "تاریخ";
                        Worksheet.Cells[3, 6].Value = "قیمت";
                        Worksheet.Cells[3, 7].Value = "برگشتی";
                        Worksheet.Cells[3, 8].Value = "مالیات ارزش افزوده";
                        Worksheet.Cells[3, 9].Value = "عوارض";
                        Worksheet.Cells[3, 10].Value = "کد استان";
                        Worksheet.Cells[3, 11].Value = "کد شهر";
                        Worksheet.Cells[3, 12].Value = "نوع شخص";
                        Worksheet.Cells[3, 13].Value = "تخفیف";

                        for (int i = 0; i < dataToExcel.Rows.Count + 1; i++)
                        {
                            if (Worksheet.Cells[i + 1, 7].Value.ToString().ToUpper().Contains("FALSE"))
                            {
                                Worksheet.Cells[i + 1, 7].Value = "";
                            }
                            else if (Worksheet.Cells[i + 1, 7].Value.ToString().ToUpper().Contains("TRUE"))
                            {
                                Worksheet.Cells[i + 1, 7].Value = "برگشتی می باشد";
                            }
                            if (Worksheet.Cells[i + 1, 12].Value.ToString().ToUpper().Contains("1"))
                            {
                                Worksheet.Cells[i + 1, 12].Value = "حقیقی";
                            }
                            else if (Worksheet.Cells[i + 1, 12].Value.ToString().ToUpper().Contains("2"))
                            {
                                Worksheet.Cells[i + 1, 12].Value = "حقوقی غیر دولتی";
                            }
                            else if (Worksheet.Cells[i + 1, 12].Value.ToString().ToUpper().Contains("3"))
                            {
                                Worksheet.Cells[i + 1, 12].Value = "حقوقی دولتی وزارت خانه ها و سازمان ها";
                            }
                            if (Worksheet.Cells[i + 1, 13].Value.ToString().ToUpper().Contains("FALSE"))
                            {
                                Worksheet.Cells[i + 1, 13].Value = "";
                            }
                            else if (Worksheet.Cells[i + 1, 13].Value.ToString().ToUpper().Contains("TRUE"))
                            {
                                Worksheet.Cells[i + 1, 13].Value = "تخفیف می باشد";
                            }
                        }      
                    }
                    package.Save();
                }
          
        }
        /// <summary>
        /// Sums one column over the rows of Table whose BargashtType equals Type. Concatenating a
        /// bool into the SQL text yields True or False, so the filter reads where BargashtType =
        /// True. Table and Column go into the query text and the row indexer as given, and an
        /// unknown column name throws from the indexer without being caught here.
        /// </summary>
        public static decimal Mohasebat(string Table,string Column,bool Type)
        {
            CompressData.MyClass.DataAccess dac;
            decimal tedad = 0;
            dac = new DataAccess();
            dac.Createcommand("select * from "+Table+" where BargashtType = "+Type);
            System.Data.DataTable dt = dac.ExecuteDataTable();
            decimal temp;
            for (int i = 0; i <= dt.Rows.Count - 1; i++)
            {
                // Each cell is trimmed and parsed with the current culture, and cells that do not
                // parse add nothing. Values 100, empty, abc and 50 give 150.
                if (decimal.TryParse(dt.Rows[i][Column].ToString().Trim(), out temp)) tedad = tedad + temp;
            }
            return tedad;
        }
        /// <summary>
        /// Runs the same query and summation as Mohasebat, so both return the same total for the
        /// same arguments.
        /// </summary>
        public static decimal MohasebatEmtena(string Table, string Column, bool Type)
        {
            CompressData.MyClass.DataAccess dac;
            decimal tedad = 0;
            dac = new DataAccess();
            dac.Createcommand("select * from " + Table + " where BargashtType = " + Type);
            System.Data.DataTable dt = dac.ExecuteDataTable();
            decimal temp;
            for (int i = 0; i <= dt.Rows.Count - 1; i++)
            {
                if (decimal.TryParse(dt.Rows[i][Column].ToString().Trim(), out temp)) tedad = tedad + temp;
            }
            return tedad;
        }   
        /// <summary>
        /// Validates a national code and returns an empty string when it passes. Input of exactly
        /// 11 characters is accepted as is; any other length goes through a 10-digit checksum after
        /// left-padding. Any parse failure, including non-digit text or a null code, ends in the
        /// catch and returns the format message.
        /// </summary>
        public static string checkCodeMeli(string code)
        {
            try
            {
                int i;
                i = code.Length;
                if (i != 11)
                {
                    // Codes shorter than 8 characters, or whose numeric value is zero, are
                    // rejected before padding. decimal.Parse throws on letters, and the catch
                    // turns that into the same message.
                    if (i < 8 || decimal.Parse(code) == 0)
                        return " فرمت کد ملی اشتباه است یا کد ملی وارد نشده است";
                    // Prefixing four zeros and taking the last ten characters left-pads short
                    // codes. For example, 123456789 (9 digits) becomes 0000123456789, and
                    // Substring(3) leaves 0123456789. A 12-digit input keeps only its last ten
                    // digits.
                    code = ("0000" + code).Substring(i + 4 - 10);
                    // The six digits after the first three must not all be zero, even when the
                    // checksum below would match.
                    if (decimal.Parse(code.Substring(3, 6)) == 0) return "فرمت کد ملی اشتباه است یا کد ملی وارد نشده است";
                    decimal ccd = decimal.Parse(code.Substring(9, 1));
                    decimal s = 0;
                    // Checksum: multiply the first nine digits by 10 down to 2, sum the products,
                    // and take the remainder mod 11. For leading digits 0,0,1,2,3,4,5,6,7 the sum
                    // is 112 and 112 mod 11 is 2, so the tenth digit must be 11 − 2 = 9. A
                    // remainder of 0 or 1 requires the tenth digit to equal the remainder itself.
                    for (int j = 0; j < 9; j++)
                        s = s + decimal.Parse(code.Substring(j, 1)) * (10 - j);
                    s = s % 11;
                    if ((s < 2 && ccd == s) || (s >= 2 && ccd == (11 - s))) { return string.Empty; }
                    else
                    {
                        return "فرمت کد ملی اشتباه است یا کد ملی وارد نشده است";
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                return " فرمت کد ملی اشتباه است یا کد ملی وارد نشده است";
            }
          
        }
        /// <summary>
        /// Chooses the checksum by person type: type 1 needs a valid 10-digit code, and any other
        /// type needs a valid 11-digit code. The code is trimmed before checking; a null code
        /// throws on Trim and returns the same message through the catch.
        /// </summary>
        public static string checkCodeMeli(string code, string type)
        {
            try
            {
                if
                    ((type == "1" && !isValidateNationalCode10digits(code.Trim()))||
                    (type != "1" && !isValidateNationalCode11digits(code.Trim())))
                    return " فرمت کد ملی اشتباه است یا فاقداطلاعات است ";
                else
                    return string.Empty;

            }
            catch (Exception ex)
            {
                return " فرمت کد ملی اشتباه است یا فاقداطلاعات است ";
            }
        }
        /// <summary>
        /// An empty or whitespace-only economic code passes. Otherwise isValidateTIN must accept it
        /// for the given taxpayer type and name.
        /// </summary>
        public static string checkEconomicNo(string code, int MoadyType , string Name)
        {
            try
            {
                if (code.Trim() != "" && !isValidateTIN(code.Trim(),MoadyType, Name)) return " فرمت کد اقتصادی اشتباه است ";
                else return string.Empty;
            }
            catch (Exception ex)
            {
                return " فرمت کد اقتصادی اشتباه است";
            }
        }
        /// <summary>
        /// Returns the message whenever a non-empty code is given while IsKhareji is true. An empty
        /// code passes, and so does any code when IsKhareji is false.
        /// </summary>
        public static string checkEconomicNo_Khareji(string code,bool IsKhareji)
        {
            try
            {
                if (code.Trim() != "" && IsKhareji == true) return " کد اقتصادی اشتباه است ";
                else return string.Empty;
            }
            catch (Exception ex)
            {
                return " کد اقتصادی اشتباه است ";
            }
        }
        /// <summary>
        /// Builds today's date in the Persian calendar as year/month/day without zero-padding and
        /// with invariant digits. Month 3, day 5 ends in /3/5 rather than /03/05, unlike the padded
        /// output of FormatShamsi.
        /// </summary>
        public static string PersianDate()
        {
            PersianCalendar p = new PersianCalendar();
            string p1 = p.GetYear(DateTime.Now).ToString(CultureInfo.InvariantCulture) + "/" + p.GetMonth(DateTime.Now).ToString(CultureInfo.InvariantCulture) + "/" + p.GetDayOfMonth(DateTime.Now).ToString(CultureInfo.InvariantCulture);
            return p1;
        }
        /// <summary>
        /// Checks a row number. Non-empty text with any character outside 0 to 9 fails first, and
        /// whitespace-only text fails there too because a space is not a digit. Only an empty
        /// string reaches the empty message. A null value throws in Trim and returns the format
        /// message from the catch.
        /// </summary>
        public static string Radif(string radif)
        {
            try
            {
                if (!string.IsNullOrEmpty(radif) && !IsDigitsOnly(radif))
                    return "شماره ردیف تنها می تواند شامل اعداد صحیح باشد.";
                else if (string.IsNullOrEmpty(radif.Trim()))
                    return "ردیف خالی است";
                return string.Empty;
            }
            catch (Exception)
            {
                return "قالب ردیف اشتباه است";
            }            
        }

        /// <summary>
        /// Asks the database for any Radif value that does not occur exactly once in tableName, and
        /// a single returned group fails the whole table. tableName is placed into the SQL text as
        /// given.
        /// </summary>
        public static string CheckRadif(string tableName)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                CompressData.MyClass.DataAccess dac;
                dac = new DataAccess();
                // COUNT(Radif) skips nulls, so rows with no Radif form a group whose count is 0
                // and are reported along with true duplicates. Values 1, 2, 2 and a null give two
                // groups, one for 2 and one for null.
                dac.Createcommand("SELECT Radif, COUNT(Radif) FROM " + tableName + " GROUP BY Radif HAVING COUNT(Radif) <> 1;");
                dt = dac.ExecuteDataTable();
                if (dt.Rows.Count > 0)
                    return "تمام رکوردها باید دارای شماره ردیف غیر تکراری باشند. احتمالا در اطلاعات مورد بررسی، شماره ردیف تکراری یا رکورد فاقد شماره ردیف وجود دارد";
                else
                    return string.Empty;
            }
            catch (Exception m)
            {
                // Any database failure, such as a missing table, comes back as this message rather
                // than as an exception.
                return "در بررسی شماره ردیف ها مشکلی به وجود آمده است. لطفا مجددا اقدام نمایید.";
            }

           
        }

        /// <summary>
        /// Only rejects empty or whitespace-only text; format and range are checked by
        /// CheckFormatPersianDate. A null date throws in Trim and returns the format-example
        /// message.
        /// </summary>
        public static string Date(string date)
            {
            try{
                    if (string.IsNullOrEmpty(date.Trim()))
                    return "تاریخ خالی است";
                return string.Empty;
                }
            catch (Exception ex)
            {
                return "تـاریخ به صورت روز/ماه/سال و کامل وارد شود مثال 1391/04/01";
            }
        }
        /// <summary>
        /// Rejects an empty contract number or one longer than 50 characters after trimming.
        /// Everything that passes falls through to the final empty return.
        /// </summary>
        public static string GharardadNumber(string gharardadNumber)
        {
            try
            {
                if (string.IsNullOrEmpty(gharardadNumber.Trim()))
                    return "شماره قرارداد خالی است";
                else if (gharardadNumber.Trim().Length > 50) return "شماره قرارداد نا معتبر است";
              
            }
            catch (Exception ex)
            {
                return "قالب شماره قرارداد اشتباه است";
            }
            return "";
        }
        /// <summary>
        /// Only an empty or whitespace-only subject fails; null reaches the catch.
        /// </summary>
        public static string GharardadSubject(string gharardadSubject)
        {
            try
            {
                if (string.IsNullOrEmpty(gharardadSubject.Trim()))
                    return "موضوع قرارداد خالی است";
                return string.Empty;
            }
            catch (Exception ex)
            {
                return "قالب موضوع قرارداد اشتباه است";
            }
        }


        /// <summary>
        /// Accepts only the text true or false, in any letter case. Empty or whitespace-only input
        /// gets the empty message first.
        /// </summary>
        public static string BargashtType(string bargashtType)
        {
            try
            {
                if (string.IsNullOrEmpty(bargashtType.Trim()))
                {
                    return "برگشتی خالی است";
                }
                // The comparison uses the untrimmed text, so a value with a leading space passes
                // the empty check but gets the wrong-value message.
                if (bargashtType.ToUpper() != "TRUE" && bargashtType.ToUpper() != "FALSE")
                {
                    return "ارزش داده ی برگشتی اشتباه است";
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                return "قالب برگشتی اشتباه است";
            }
        }

        /// <summary>
        /// Same rules as BargashtType, applied to the discount flag.
        /// </summary>
        public static string TakhfifType(string takhfifType)
        {
            try
            {
                if (string.IsNullOrEmpty(takhfifType.Trim()))
                {
                    return "تخفیف خالی است";
                }
                if (takhfifType.ToUpper() != "TRUE" && takhfifType.ToUpper() != "FALSE")
                {
                    return "ارزش داده ی تخفیف اشتباه است";
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                return "قالب تخفیف اشتباه است";
            }
        }

        /// <summary>
        /// Delegates to CheckString. The trimmed description must be 7 to 100 characters and not
        /// one repeated character, so seven identical letters fail although their length is
        /// allowed.
        /// </summary>
        public static string PaymentDescription(string paymentDescription)
        {
            try
            {
                if (!CheckString(paymentDescription, 7, 100))
                    return "شرح پرداخت ناقص است";
                return string.Empty;
            }
            catch (Exception ex)
            {
                return "قالب شرح پرداخت اشتباه است";
            }
        }

        /// <summary>
        /// Only checks for empty text; Price checks the digits. A null value ends in the catch,
        /// which returns the separator message.
        /// </summary>
        public static string PaymentImpurePrice(string paymentImpurePrice)
        {
            try
            {
                if (string.IsNullOrEmpty(paymentImpurePrice.Trim()))
                    return "مبلغ ناخالص پرداختی خالی است";
                return string.Empty;
            }
            catch (Exception ex)
            {
                return "مبالغ اعشاری مورد تایید نمی باشد و جداکننده نظیر کاما و اسلش و نقطه نباید به کار گرفته شود";
            }
        }

        /// <summary>
        /// Same empty-only check as PaymentImpurePrice, for the total amount.
        /// </summary>
        public static string TotalPrice(string totalPrice)
        {
            try
            {
                if (string.IsNullOrEmpty(totalPrice.Trim()))
                    return "مبلغ کل خالی است";
                return string.Empty;
            }
            catch (Exception ex)
            {
                return "مبالغ اعشاری مورد تایید نمی باشد و جداکننده نظیر کاما و اسلش و نقطه نباید به کار گرفته شود";
            }
        }


        /// <summary>
        /// Empty or whitespace-only text fails; no numeric check is made here.
        /// </summary>
        public static string MaliatMaksooreh(string maliatMaksooreh)
        {
            try
            {
                if (string.IsNullOrEmpty(maliatMaksooreh.Trim()))
                    return "مالیات مکسوره خالی است";
                return string.Empty;
            }
            catch (Exception ex)
            {
                return "قالب مالیات مکسوره اشتباه است";
            }
        }

        /// <summary>
        /// Requires a non-empty economic number whose length, after trimming and removing inner
        /// spaces, is 12 or 16.
        /// </summary>
        public static string TarafGaradadEconomicNO(string tarafGaradadEconomicNO)
        {
            try
            {
                if (string.IsNullOrEmpty(tarafGaradadEconomicNO.Trim()))
                    return "شماره اقتصادی طرف قرارداد خالی است";
                // Inner spaces do not count toward the length: 1234 5678 9012 has 12 characters
                // once its spaces are removed, so it passes.
                int temp = tarafGaradadEconomicNO.Trim().Replace(" ", string.Empty).Length;
                if (temp != 12 && temp != 16)
                    return "طول شماره اقتصادی طرف قرارداد مجاز نیست";
                return string.Empty;
            }
            catch (Exception ex)
            {
                return "قالب شماره اقتصادی طرف قرارداد اشتباه است";
            }
        }

        /// <summary>
        /// Only the empty case fails; checkAddress and checkAddress_emtena hold the length limits
        /// for addresses.
        /// </summary>
        public static string TarafGaradadAddress(string tarafGaradadAddress)
        {
            try
            {
                if (string.IsNullOrEmpty(tarafGaradadAddress.Trim()))
                    return "آدرس طرف قرارداد خالی است";
                return string.Empty;
            }
            catch (Exception ex)
            {
                return "قالب آدرس طرف قرارداد اشتباه است";
            }
        }

        /// <summary>
        /// Empty or whitespace-only text fails; null reaches the catch.
        /// </summary>
        public static string TarafGharardadLastNameSherkatName(string tarafGharardadLastNameSherkatName)
        {
            try
            {
                if (string.IsNullOrEmpty(tarafGharardadLastNameSherkatName.Trim()))
                    return " نام شرکت/نام خانوادگی طرف قرارداد خالی است";
                return string.Empty;
            }
            catch (Exception ex)
            {
                return "قالب نام شرکت/نام خانوادگی طرف قرارداد اشتباه است";
            }
        }

        /// <summary>
        /// Returns one of four kinds of value: a message when the province or city flag is false,
        /// an empty string when the district text is empty, the city code when the district does
        /// not start with 10, and null when it does. Callers must tell these apart, because a city
        /// code and a message are both non-empty strings.
        /// </summary>
        public static string TarafGaradadHozeh(string tarafGaradadHozeh, bool ostan, bool shahr, string shahrcode)
        {
            try
            {
                if (ostan == false)
                {
                    return "کد استان اشتباه وارد شده است";
                }
                if (shahr == false)
                {
                    return "کد شهر اشتباه وارد شده است";
                }
                if (string.IsNullOrEmpty(tarafGaradadHozeh.Trim()))
                {
                    return string.Empty;
                }
                // Spaces are removed before the first two characters are taken. District text
                // shorter than two characters makes Substring throw, and the catch returns its
                // message.
                string temp = tarafGaradadHozeh.Trim().Replace(" ", string.Empty).Substring(0, 2);
                if (temp != "10")
                {
                    return shahrcode;
                }
                return null;

            }
            catch (Exception ex)
            {
                return "قالب شماره اقتصادی طرف قرارداد اشتباه است";
            }
        }

        /// <summary>
        /// Passes when at least one entry in Global.ListZone has an OstanCode equal to the given
        /// text. The comparison is exact, so a value with surrounding spaces does not match.
        /// </summary>
        public static string StateCode(string stateCode)
        {
            try
            {
                if (string.IsNullOrEmpty(stateCode.Trim()))
                {
                    return "کد استان خالی است";
                }
                List<Zone> Matches = Global.ListZone.FindAll(d => d.OstanCode == stateCode);
                return Matches.Count > 0 ? string.Empty : "کد استان مجاز نیست";
            }
            catch (Exception ex)
            {
                return "قالب کد استان اشتباه است";
            }
        }

        /// <summary>
        /// Checks a city code in three steps: the province flag, then an empty check, then the code
        /// itself. Codes in WrongCity are rejected before any zone lookup. Otherwise the zone whose
        /// ShahrCode equals the text is found, and its OstanCode must equal the code's first two
        /// characters. Any exception, including one from Substring on a one-character code, returns
        /// the not-allowed message.
        /// </summary>
        public static string CityCode(string cityCode, bool ostan)
        {
            try
            {
                if (ostan == false)
                {
                    return "کد استان اشتباه وارد شده است";
                }
                if (string.IsNullOrEmpty(cityCode.Trim()))
                    return "کد شهر خالی است";

                // Entries of WrongCity get the longer message even if the zone list still contains
                // them.
                if (WrongCity.Exists(x => x == cityCode)) return "کد شهر مجاز نیست. احتمالا این شهر از لیست شهر های قابل انتخاب حذف شده است و یا با استان انتخاب شده هم خوانی ندارد.";
                var zone = Global.ListZone.Find(d => d.ShahrCode == cityCode);
                // The city code's first two characters must equal the zone's OstanCode. A code
                // starting with 12 passes only if its zone's OstanCode is the text 12.
                return zone.OstanCode != cityCode.Substring(0, 2) ? "کد شهر مجاز نیست" : string.Empty;
            }
            catch (Exception ex)
            {
                return "کد شهر مجاز نیست";
            }
        }

        /// <summary>
        /// Only the empty case fails; null reaches the catch.
        /// </summary>
        public static string KalaKhadamatName(string kalaKhadamatName)
        {
            try
            {
                if (string.IsNullOrEmpty(kalaKhadamatName.Trim()))
                    return " نام کالا/خدمات خالی است";
                return string.Empty;
            }
            catch (Exception ex)
            {
                return "قالب نام کالا/خدمات اشتباه است";
            }
        }

        /// <summary>
        /// The first name must be 2 to 50 characters after trimming and not one character repeated.
        /// </summary>
        public static string checkFirstName(string FirstName)
        {
            try
            {
                if (!CheckString(FirstName, 2, 50)) return " نام طرف دوم معامله نامعتبر است";
                else return string.Empty;
            }
            catch (Exception ex)
            {
                return "قالب نام طرف دوم معامله اشتباه است";
            }
        }

        /// <summary>
        /// Last name or company name: 2 to 100 characters after trimming, with the same
        /// repeated-character rule as checkFirstName. Both methods return the same message text.
        /// </summary>
        public static string checkLastName(string LastName)
        {
            try
            {
                if (!CheckString(LastName, 2, 100)) return " نام طرف دوم معامله نامعتبر است";
                else return string.Empty;
            }
            catch (Exception ex)
            {
                return "قالب نام طرف دوم معامله اشتباه است";
            }
        }

        /// <summary>
        /// Address length must be 10 to 80 after trimming. Ten identical characters still fail
        /// through CheckString's repeated-character rule.
        /// </summary>
        public static string checkAddress(string Address)
        {
            try
            {
                if (!CheckString(Address, 10, 80)) return " آدرس طرف دوم معامله بین 10 تا 80 کاراکتر باشد";
                else return string.Empty;
            }
            catch (Exception ex)
            {
                return "قالب آدرس طرف دوم معامله اشتباه است";
            }
        }
        /// <summary>
        /// Same as checkAddress, with an upper limit of 150 characters.
        /// </summary>
        public static string checkAddress_emtena(string Address)
        {
            try
            {
                if (!CheckString(Address, 10, 150)) return " آدرس طرف دوم معامله بین 10 تا 150 کاراکتر باشد";
                else return string.Empty;
            }
            catch (Exception ex)
            {
                return "قالب آدرس طرف دوم معامله اشتباه است";
            }
        }

        /// <summary>
        /// Accepts a whole, non-negative amount written with digits only. Separator characters are
        /// tested first, then empty text, then the numeric parse. Text that is not a number, such
        /// as 12a, throws in decimal.Parse, and the catch returns the separator message.
        /// </summary>
        public static string Price(string price)
        {
            try
            {
                // The list covers the ASCII comma, dot, space, slash and apostrophe, plus the
                // Arabic comma, the Arabic decimal separator, a no-break space and U+206E. The
                // space test runs on the untrimmed text, so a whitespace-only amount gets the
                // separator message rather than the empty one.
                if (price.Contains(",") || price.Contains(".") || price.Contains(" ") || price.Contains("/") || price.Contains("،") ||
                    price.Contains("٫") || price.Contains("\u206E") || price.Contains("\u00A0") || price.Contains("'"))
                {
                    return "مبالغ اعشاری مورد تایید نمی باشد و جداکننده نظیر کاما و اسلش و نقطه نباید به کار گرفته شود";
                }
                else if (!string.IsNullOrEmpty(price.Trim()))
                {
                    // A leading minus sign is not in the separator list, so -5 parses and reaches
                    // the negative-amount message.
                    decimal pr = decimal.Parse(price);
                    if (pr < 0)
                    {
                        return "مبالغ نمی تواند منفی باشند";
                    }
                    return string.Empty;
                }
                return "مبلغ خالی است";

            }
            catch (Exception ex)
            {
                return "مبالغ اعشاری مورد تایید نمی باشد و جداکننده نظیر کاما و اسلش و نقطه نباید به کار گرفته شود";
            }
        }

        /// <summary>
        /// Only the empty case fails; no numeric check is made here.
        /// </summary>
        public static string MaliatArzeshAfzoodeh(string maliatArzeshAfzoodeh)
        {
            try
            {
                if (string.IsNullOrEmpty(maliatArzeshAfzoodeh.Trim()))
                    return " مالیات بر ارزش افزوده خالی است";
                return string.Empty;
            }
            catch (Exception ex)
            {
                return "قالب مالیات بر ارزش افزوده اشتباه است";
            }
        }

        /// <summary>
        /// Only the empty case fails; no numeric check is made here.
        /// </summary>
        public static string AvarezArzeshAfzoodeh(string avarezArzeshAfzoodeh)
        {
            try
            {
                if (string.IsNullOrEmpty(avarezArzeshAfzoodeh.Trim()))
                    return " عوارض ارزش افزوده خالی است";
                return string.Empty;
            }
            catch (Exception ex)
            {
                return "قالب عوارض ارزش افزوده اشتباه است";
            }
        }

        /// <summary>
        /// The trimmed code must be 1, 2 or 3; empty input gets its own message first.
        /// </summary>
        public static string HCKharidarTypeCode(string hcKharidarTypeCode)
        {
            try
            {
                if (string.IsNullOrEmpty(hcKharidarTypeCode.Trim())) return " نوع خریدار خالی است";
                else if (hcKharidarTypeCode.Trim() != "1" && hcKharidarTypeCode.Trim() != "2" && hcKharidarTypeCode.Trim() != "3")
                    return "نوع خریداراشتباه است ";
                return string.Empty;
            }
            catch (Exception ex)
            {
                return "قالب نوع خریدار اشتباه است";
            }
        }

        /// <summary>
        /// Only the empty case fails; null reaches the catch.
        /// </summary>
        public static string KharidarAddress(string kharidarAddress)
        {
            try
            {
                if (string.IsNullOrEmpty(kharidarAddress.Trim()))
                    return " آدرس خریدار خالی است";
                return string.Empty;
            }
            catch (Exception ex)
            {
                return "آدرس خریدار اشتباه است";
            }
        }

        /// <summary>
        /// Only the empty case fails; null reaches the catch.
        /// </summary>
        public static string KharidarLastNameSherkatName(string kharidarLastNameSherkatName)
        {
            try
            {
                if (string.IsNullOrEmpty(kharidarLastNameSherkatName.Trim()))
                    return " نام شرکت/نام خانوادگی خریدار خالی است";
                return string.Empty;
            }
            catch (Exception ex)
            {
                return "نام شرکت/نام خانوادگی خریدار اشتباه است";
            }
        }

        /// <summary>
        /// An empty code passes. Otherwise every character must satisfy char.IsDigit and the
        /// trimmed length must be 10 to 12, so 11 digits are accepted too. char.IsDigit also
        /// accepts non-ASCII decimal digits such as Persian ones, unlike IsDigitsOnly.
        /// </summary>
        public static string KharidarNationalCode(string kharidarNationalCode)
        {
            try
            {
                if (string.IsNullOrEmpty(kharidarNationalCode.Trim()))
                {
                    return string.Empty;
                }
                foreach (char c in kharidarNationalCode)
                {
                    if (!char.IsDigit(c))
                    {
                        return "کد ملی باید فقط عدد و 10 یا 12 رقمی باشد ";
                    }
                    else if (kharidarNationalCode.Trim().Length < 10 || kharidarNationalCode.Trim().Length > 12)
                    {
                        return "کد ملی باید فقط عدد و 10 یا 12 رقمی باشد ";
                    }
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                return "قالب نام شرکت/نام خانوادگی خریدار اشتباه است";
            }
        }

        /// <summary>
        /// Empty text passes. Otherwise the trimmed length without inner spaces must be 12 or 16,
        /// the same rule as TarafGaradadEconomicNO but without an empty message.
        /// </summary>
        public static string KharidarEconomicNO(string kharidarEconomicNO)
        {
            try
            {
                if (string.IsNullOrEmpty(kharidarEconomicNO.Trim()))
                {
                    return string.Empty;
                        }
                int temp = kharidarEconomicNO.Trim().Replace(" ", string.Empty).Length;
                if (temp != 12 && temp != 16)
                    return "طول شماره اقتصادی خریدار مجاز نیست";
                return string.Empty;
            }
            catch (Exception ex)
            {
                return "قالب شماره اقتصادی خریدار اشتباه است";
            }
        }

        /// <summary>
        /// Only null counts as missing. An empty string is not 1, 2 or 3, so it gets the
        /// wrong-value message instead.
        /// </summary>
        public static string HCKharidarType1Code(string hcKharidarType1Code)
        {                
            try
            {
                if(hcKharidarType1Code==null) return "  نوع خریدار(ماشین فروش، عادی،...) خالی است";
                else if (hcKharidarType1Code.Trim() != "1" && hcKharidarType1Code.Trim() != "2" && hcKharidarType1Code.Trim() != "3")
                    return "نوع خریدار(ماشین فروش، عادی،...) اشتباه است ";
                return string.Empty;
            }
            catch (Exception ex)
            {
                return "قالب نوع خریدار(ماشین فروش، عادی،...)اشتباه است";
            }
        }

        /// <summary>
        /// Accepts 1 or 2 after trimming. Null is reported as missing and an empty string as wrong.
        /// </summary>
        public static string HCTarafGharardadType1Code(string hcTarafGharardadType1Code)
        {
            try
            {
                if (hcTarafGharardadType1Code == null) return "  نوع طرف قرارداد(عادی،خارجی) خالی است";
                else if (hcTarafGharardadType1Code.Trim() != "1" && hcTarafGharardadType1Code.Trim() != "2")
                    return "نوع طرف قرارداد(عادی،خارجی) اشتباه است ";
                return string.Empty;
            }
            catch (Exception ex)
            {
                return "قالب نوع طرف قرارداد(عادی،خارجی) اشتباه است";
            }
        }

        /// <summary>
        /// Only limits the length to 50 characters. There is no try/catch here, so a null number
        /// throws to the caller.
        /// </summary>
        public static string tell(string tel)
        {
            //بعد از خوندن همه فایل  ها مشخص شد که این فیلد به جهت داشتن تل های داخلی حتما باید طول متغیر داشته باشد        
            if (tel.Length > 50)
            {
                return "طول شماره تلفن اشتباه است ";
            }
            else
                return string.Empty;

        }

        /// <summary>
        /// Two-value seller kind: 1 or 2 after trimming, with null reported as missing and an empty
        /// string as wrong.
        /// </summary>
        public static string HCForoushandeType1Code(string hcForoushandeType1Code)
        {

            try
            {
                if (hcForoushandeType1Code == null) return "  نوع فروشنده(عادی،طرف معامله خارجی...) خالی است";
                else if (hcForoushandeType1Code.Trim() != "1" && hcForoushandeType1Code.Trim() != "2")
                    return "نوع فروشنده(عادی،طرف معامله خارجی...) اشتباه است ";
                return string.Empty;
            }
            catch (Exception ex)
            {
                return "نوع فروشنده(عادی،طرف معامله خارجی...) اشتباه است ";
            }
        }

        /// <summary>
        /// Three-value seller kind: 1, 2 or 3 after trimming, with empty text reported as missing.
        /// </summary>
        public static string HCForoushandeTypeCode(string hcForoushandeTypeCode)
        {
            try
            {
                if (string.IsNullOrEmpty(hcForoushandeTypeCode.Trim())) return "  نوع فروشنده خالی است";
                else if (hcForoushandeTypeCode.Trim() != "1" && hcForoushandeTypeCode.Trim() != "2" && hcForoushandeTypeCode.Trim() != "3")
                    return "نوع فروشنده(مصرف کننده ، عادی) اشتباه است ";
                return string.Empty;

            }
            catch (Exception ex)
            {
                return "قالب نوع فروشنده اشتباه است";
            }
        }

        /// <summary>
        /// Contract party kind: 1, 2 or 3 after trimming, with empty text reported as missing.
        /// </summary>
        public static string HCTarafGaradadTypeCode(string hcTarafGaradadTypeCode)
        {
            try
            {
                if (string.IsNullOrEmpty(hcTarafGaradadTypeCode.Trim())) return "  نوع طرف قرارداد خالی است";
                else if (hcTarafGaradadTypeCode.Trim() != "1" && hcTarafGaradadTypeCode.Trim() != "2" && hcTarafGaradadTypeCode.Trim() != "3")
                    return "نوع طرف قرارداد اشتباه است ";
                return string.Empty;
            }
            catch (Exception ex)
            {
                return "قالب نوع طرف قرارداد شتباه است";
            }
        }

        /// <summary>
        /// True only for years strictly between the two bounds; both bounds themselves fail.
        /// </summary>
        public static bool CheckYear(int p)
        {
            if (p > 1390 && p < 1397) return true;
            else return false;
        }
        /// <summary>
        /// Matches the 1 to 12 range of the Mah enum.
        /// </summary>
        public static bool CheckMonth(int p)
        {
            if (p >= 1 && p <= 12) return true;
            else return false;
        }
        /// <summary>
        /// Matches the 1 to 4 range of the Fasl enum.
        /// </summary>
        public static bool CheckSeason(int p)
        {
            if (p >= 1 && p <= 4) return true;
            else return false;
        }

        /// <summary>
        /// Only the empty case fails; null reaches the catch.
        /// </summary>
        public static string ForoushandeLastNameSherkatName(string foroushandeLastNameSherkatName)
            {
                try
                {
                    if (string.IsNullOrEmpty(foroushandeLastNameSherkatName.Trim()))
                        return "نام شرکت/نام خانوادگی فروشنده خالی است";
                    return string.Empty;
                }
                catch (Exception ex)
                {
                    return "قالب نام شرکت/نام خانوادگی فروشنده اشتباه است";
                }
            }

        /// <summary>
        /// Checks the province and city flags, then picks the district value from the province code
        /// and writes it to the database before returning it. If the first two characters of
        /// ostancode are not 10, the city code is stored and returned; if they are 10, 0 is stored
        /// and returned. The update targets the row whose Radif equals radif, in column field of
        /// table, which is the rule Ready applies to a whole table.
        /// </summary>
        public static string Hoze(string radif, bool ostan, bool shahr, string shahrcode,string ostancode, string table, string field)
        {
            try
            {
                if (ostan == false)
                {
                    return "حوزه : کد استان اشتباه وارد شده است";
                }
                if (shahr == false)
                {
                    return "حوزه : کد شهر اشتباه وارد شده است";
                }
                // Inner spaces are removed before two characters are taken. A province code
                // shorter than two characters throws here, and a failed update below also ends in
                // the catch, so the returned message can stand for either.
                string temp = ostancode.Trim().Replace(" ", string.Empty).Substring(0, 2);
                if (temp != "10")
                {
                    // The write happens before the return, so the stored value and the returned
                    // one are the same text.
                    UpdateHoze(shahrcode, radif, table, field);
                    return shahrcode;
                }
                UpdateHoze("0", radif, table, field);
                return "0";
               
            }
            catch (Exception ex)
            {
               return "حوزه : قالب خریدار حوزه اشتباه است";
            }
        }

        /// <summary>
        /// Sets one column on the row with the given Radif. table and field are joined into the
        /// command text, while the value and the row number go in as parameters, added in the order
        /// their placeholders appear.
        /// </summary>
        private static void UpdateHoze(string value, string radif, string table,string field)
        {
            CompressData.MyClass.DataAccess dac = new DataAccess();
            dac.Createcommand("UPDATE " + table + " SET " + field + " = @value WHERE Radif = @radif");
            dac.AddParametr("@value", value);
            dac.AddParametr("@radif", radif);
            dac.CmdExeNonQuery();
        }

        /// <summary>
        /// Lists each province code and name once, for codes above 0, sorted by name. On failure
        /// the empty table comes back without the blank row that Ostan(string) and Shahr add.
        /// </summary>
        public static DataTable Ostan()
        {
            DataTable data = new DataTable();
            try
            {
                CompressData.MyClass.DataAccess dac;
                dac = new DataAccess();
                // GROUP BY on both columns makes each code and name pair distinct, and the filter
                // drops entries with code 0.
                dac.Createcommand("SELECT [Zone].[OstanCode], [Zone].[Ostan] FROM [Zone] where [OstanCode]>0 GROUP BY [Zone].[OstanCode], [Zone].[Ostan] ORDER BY [Zone].[Ostan];");
                data = dac.ExecuteDataTable();
                
                return data;
            }
            catch (Exception ex)
            {
                return data;

            }
        }

        /// <summary>
        /// Lists the provinces linked to one EdareKol code through the EdareKol table, then appends
        /// a blank row. OstanCode is parsed as an integer before it goes into the SQL text.
        /// Non-numeric input throws, and the catch still returns a table with the blank row.
        /// </summary>
        public static DataTable Ostan(string OstanCode)
        {
            DataTable data = new DataTable();
            try
            {
                CompressData.MyClass.DataAccess dac;
                dac = new DataAccess();
                dac.Createcommand("SELECT [Zone].OstanCode, [Zone].Ostan FROM [Zone] INNER JOIN EdareKol ON [Zone].OstanCode = EdareKol.OstanCode " +
                " GROUP BY [Zone].OstanCode, [Zone].Ostan, EdareKol.EdareKolCode HAVING (((EdareKol.EdareKolCode)=" + int.Parse(OstanCode) + ")) ORDER BY [Zone].Ostan; ");
                data = dac.ExecuteDataTable();
                return EmptyLine(data);
            }
            catch (Exception ex)
            {
                return EmptyLine(data);

            }
        }

        /// <summary>
        /// Lists the cities whose code has StartDigit as its first two characters, skips codes
        /// ending in five zeros, orders them by name and appends a blank row. For StartDigit 12 the
        /// filter reads LEFT(ShahrCode, 2) = 12.
        /// </summary>
        public static DataTable Shahr(int StartDigit)
        {
            DataTable data = new DataTable();
            try
            {
                CompressData.MyClass.DataAccess dac;
                dac = new DataAccess();
                dac.Createcommand("SELECT [ShahrCode] ,[Shahr]  FROM [Zone]  WHERE LEFT ([ShahrCode] ,2)=" + StartDigit +" AND RIGHT ([ShahrCode],5)<>00000 order by shahr");
                data = dac.ExecuteDataTable();
                return EmptyLine(data);

            }
            catch (Exception ex)
            {
                return EmptyLine(data); ;

            }
        }

        /// <summary>
        /// Appends one row with every column null, so a bound list gets an empty choice.
        /// </summary>
        public static DataTable EmptyLine(DataTable data)
        {
            // Adds the row to the table passed in and returns that same table, so the caller's own
            // reference also sees the extra row.
            data.Rows.Add();
            return data;
        }

        /// <summary>
        /// Returns every EdareKol row sorted by name. Unlike Ostan(string) and Shahr, it adds the
        /// blank row only when the query fails.
        /// </summary>
        public static DataTable EdareKol()
        {
            DataTable data = new DataTable();
            try
            {
                CompressData.MyClass.DataAccess dac;
                dac = new DataAccess();
                dac.Createcommand("SELECT * from Edarekol ORDER BY EdareKolName;");
                data = dac.ExecuteDataTable();
                return data;
            }
            catch (Exception ex)
            {
                return EmptyLine(data);

            }
        }

        /// <summary>
        /// Normalises a Persian date to yyyy/mm/dd and throws an Exception with a Persian message
        /// for anything out of range. Dashes and backslashes become slashes first, so 1-2-3 style
        /// input is split the same way. Parts are converted with Convert.ToInt16, which throws its
        /// own exception for non-numeric text; nothing is caught here.
        /// </summary>
        public static string FormatPersianDate(string PersianDate)
        {   
            PersianDate = PersianDate.Replace("-", "/");
            PersianDate = PersianDate.Replace("\\", "/");
            string[] ar;
            // IndexOf must be greater than 0, so a string that starts with a slash is rejected, as
            // is one with no slash. Fewer than three parts makes the array index below throw.
            if (PersianDate.IndexOf("/") > 0)
            {
                ar = PersianDate.Split('/');
            }
            else
            {
                throw new Exception("روز، ماه و سال بايد با کاراکتر '/' از هم جدا شوند");
            }
            int year;
            // Empty parts and parts of one or two spaces count as missing. Longer blank runs reach
            // Convert.ToInt16, which throws.
            if ((ar[0] != null) && (ar[0] != "") && (ar[0] != " ") && (ar[0] != "  "))
                year = Convert.ToInt16(ar[0]);
            else
                throw new Exception("سال را اشتباه وارد کرده اید");

            int month;
            if ((ar[1] != null) && (ar[1] != "") && (ar[1] != " ") && (ar[1] != "  "))
                month = Convert.ToInt16(ar[1]);
            else
                throw new Exception("ماه را اشتباه وارد کرده اید");

            int day;
            if ((ar[2] != null) && (ar[2] != "") && (ar[2] != " ") && (ar[2] != "  "))
                day = Convert.ToInt16(ar[2]);
            else
                throw new Exception("روز را اشتباه وارد کرده اید");

            // Ranges: year 1200 to 1450, month 1 to 12, day 1 to 31.
            if (year > 1450 || year < 1200)
            {
                throw new Exception("سال را اشتباه وارد کرده اید");
            }
            if (month < 1 || month > 12)
            {
                throw new Exception("ماه را اشتباه وارد کرده اید");
            }
            if (day > 31 || day < 1)
            {
                throw new Exception("روز را اشتباه وارد کرده اید");
            }
            // Months 7 to 12 allow at most 30 days, so day 31 in any of them throws here.
            if (month <= 12 && month > 6 && day > 30)
            {
                throw new Exception("اين ماه بيش از 30 روز نمي تواند باشد");
            }
            //بر اساس تقویم موجود در شناسنامه و همچنین مقاله سازمان اقتصادی کوثر : انتهای ماه دوازدهم از سال 1396 
            //به روز 19 اسفند می باشد و سال 96 تا تنها سال ائت شده است که جمعا 365 روز خواهد بود
            //اگر سال قبل کبیسه بوده باشد در این سال 18 اسفند تا پایان ماه دوازدهم جهت محاسبه روزهای سال کبیسه در نظر گرفته بمی شود
            //که با توججه به اطلاعات فوق سنجش فرمول زیر و با استفاده  تنها با سال 1396 به جواب منتته خواهد شد
            if (month == 12 && day >= 30 && (year - 1303) % 4 != 0)
            {
                // Day 30 of month 12 is kept only when year − 1303 is divisible by 4: a difference
                // of 4 passes and 5 throws. Day 31 never gets this far because of the check above.
                throw new Exception("اين ماه نمي تواند بيش از 29 روز باشد");
            }

            // Month and day are zero-padded to two digits, so parts 3 and 5 come out as /03/05
            // after the year.
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            if (year < 100) result.Append("13");
            result.Append(year);
            result.Append("/");
            if (month < 10) result.Append("0");
            result.Append(month);
            result.Append("/");
            if (day < 10) result.Append("0");
            result.Append(day);

            return result.ToString();

        }

        /// <summary>
        /// Compares a transaction date with the report period. For Fasl the report month is the
        /// season's last month (season × 3), and only dates after it fail. For Mah the year and
        /// month must match exactly, and any other Mah_Fasl value passes. tarikh must be at least
        /// seven characters in yyyy/mm form, because Substring(0, 7) is not guarded.
        /// </summary>
        public static string CheckTarikhBaGozaresh(int tmpHCy, int tmpHCm,string tarikh, string Mah_Fasl){
        
            string mytmp;
            if (Mah_Fasl == "Fasl") {
                // Season 2 gives year/06. A date whose first seven characters are year/07 compares
                // greater and fails; year/05 passes, because only the upper bound is checked.
                mytmp = "" + tmpHCy + "/" + (tmpHCm * 3).ToString().PadLeft(2, '0');
                if (string.Compare(mytmp, tarikh.Substring(0, 7)) < 0)
                {
                    return "تاریخ این معامله جلوتر از فصل فهرست صورت معاملات است";
                }
            }
            if (Mah_Fasl == "Mah")
            {
                // Month 4 gives year/04, and the date's first seven characters must equal it
                // exactly.
                mytmp = "" + tmpHCy + "/" + tmpHCm.ToString().PadLeft(2, '0');
                if (string.Compare(mytmp, tarikh.Substring(0, 7)) != 0)
                {
                    return "تاریخ این معامله مربوط به ماه و سال فهرست صورت معاملات نیست";
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Same parsing and range rules as FormatPersianDate, but most failures return a message
        /// instead of throwing, and a passing date returns an empty string.
        /// </summary>
        public static string CheckFormatPersianDate(string PersianDate)
        {
            try
            {
                PersianDate = PersianDate.Replace("-", "/");
                PersianDate = PersianDate.Replace("\\", "/");
                string[] ar;
                if (PersianDate.IndexOf("/") > 0)
                {
                    ar = PersianDate.Split('/');
                }
                else
                {
                    return "روز، ماه و سال بايد با کاراکتر '/' از هم جدا شوند";
                }
                int year;
                if ((ar[0] != null) && (ar[0] != "") && (ar[0] != " ") && (ar[0] != "  "))
                    year = Convert.ToInt16(ar[0]);
                else
                    return "سال را اشتباه وارد کرده اید";

                int month;
                if ((ar[1] != null) && (ar[1] != "") && (ar[1] != " ") && (ar[1] != "  "))
                    month = Convert.ToInt16(ar[1]);
                else
                    return "ماه را اشتباه وارد کرده اید";

                int day;
                if ((ar[2] != null) && (ar[2] != "") && (ar[2] != " ") && (ar[2] != "  "))
                    day = Convert.ToInt16(ar[2]);
                else
                    return "روز را اشتباه وارد کرده اید";

                if (year > 1450 || year < 1200)
                {
                    return "سال را اشتباه وارد کرده اید";
                }
                if (month < 1 || month > 12)
                {
                    return "ماه را اشتباه وارد کرده اید";
                }
                if (day > 31 || day < 1)
                {
                    return "روز را اشتباه وارد کرده اید";
                }
                if (month <= 12 && month > 6 && day > 30)
                {
                    return "اين ماه بيش از 30 روز نمي تواند باشد";
                }
                //بر اساس تقویم موجود در شناسنامه و همچنین مقاله سازمان اقتصادی کوثر : انتهای ماه دوازدهم از سال 1396 
                //به روز 19 اسفند می باشد و سال 96 تا تنها سال ائت شده است که جمعا 365 روز خواهد بود
                //اگر سال قبل کبیسه بوده باشد در این سال 18 اسفند تا پایان ماه دوازدهم جهت محاسبه روزهای سال کبیسه در نظر گرفته بمی شود
                //که با توججه به اطلاعات فوق سنجش فرمول زیر و با استفاده  تنها با سال 1396 به جواب منتته خواهد شد
                if (month == 12 && day >= 30 && (year - 1303) % 4 != 0)
                {
                    // This case throws instead of returning, so it reaches the catch below, which
                    // passes its message through.
                    throw new Exception("اين ماه نمي تواند بيش از 29 روز باشد");
                }

                System.Text.StringBuilder result = new System.Text.StringBuilder();
                if (year < 100) result.Append("13");
                result.Append(year);
                result.Append("/");
                if (month < 10) result.Append("0");
                result.Append(month);
                result.Append("/");
                if (day < 10) result.Append("0");
                result.Append(day);

                return string.Empty;
            }
            catch (Exception ex)
            {
                // Messages raised in this method contain the Persian letter alef and are returned
                // as they are. An exception whose message lacks that letter gets the generic
                // example message.
                if (ex.Message.Contains("ا")) return ex.Message;
                return "تـاریخ به صورت روز/ماه/سال و کامل وارد شود مثال 1391/04/01";
            }
        }

        /// <summary>
        /// Bulk form of the district rule in Hoze. Every row whose StateCode is not 10 gets its
        /// CityCode copied into Column, and rows with StateCode 10 get 0. The two updates touch
        /// separate rows, so their order does not change the result. Rows with a null StateCode
        /// match neither SQL condition and keep their value.
        /// </summary>
        public static void Ready(string TableName,string Column)
        {
            CompressData.MyClass.DataAccess dac = new DataAccess();
            dac.Createcommand("UPDATE " + TableName + " SET " + Column + " =CityCode where StateCode <> 10");
            dac.CmdExeNonQuery();
            dac.Createcommand("UPDATE " + TableName + " SET " + Column + " ='0'where StateCode = 10");
            dac.CmdExeNonQuery();
        }

        /// <summary>
        /// The 10-digit check used for type 1. Empty strings, strings of one repeated character and
        /// a few listed sequences fail at once. Otherwise the text must parse as a long before
        /// SabteAhval.ValidateNIN decides.
        /// </summary>
        public static bool isValidateNationalCode10digits(string str)
        {
            // Replacing the first character everywhere leaves an empty string only when every
            // character is that character, which catches repeats such as ten 1s. The empty-string
            // test before it keeps Substring from throwing.
            if (str == "") return false;
            else if ((str == "0000000000") ||
                (str.Replace(str.Substring(0, 1), "") == "") ||
                (str == "1234567891") ||
                (str == "1000000001") ||
                (str == "0123456789")) return false;
            else
            {
                long i;
                // TryParse runs on the trimmed text, but ValidateNIN receives the original string.
                if (long.TryParse(str.Trim(), out i)) return SabteAhval.ValidateNIN(str);
                else return false;
            }
        }

        /// <summary>
        /// The 11-digit check used for types other than 1. The text must parse as a long, be
        /// exactly 11 characters, not be one repeated character and not be in the listed set. Then
        /// the last digit must equal a weighted checksum of the first ten.
        /// </summary>
        public static bool isValidateNationalCode11digits(string str)
        {
            int a, temp;
            bool isValid;
            int am, bm;
            string nationalCodeValue = str.Trim();
            isValid = false;
            long number;
            if (long.TryParse(str.Trim(), out number))
            {
                if (nationalCodeValue.Length == 11)
                {
                    // Same repeated-character test as the 10-digit check.
                    if (nationalCodeValue.Replace(nationalCodeValue.Substring(0, 1), "") == "") return false;
                    else
                    {
                        if ((nationalCodeValue == "12345678910") || (nationalCodeValue == "15151515151") ||
                            (nationalCodeValue == "12111111111") || (nationalCodeValue == "10600000000") ||
                            (nationalCodeValue == "10330003469") || (nationalCodeValue == "10860214050") ||
                            (nationalCodeValue == "10100336120") || (nationalCodeValue == "10109999113") ||
                            (nationalCodeValue == "98765432112") || (nationalCodeValue == "20301100200") ||
                            (nationalCodeValue == "11000000000") || (nationalCodeValue == "10444444444") ||
                            (nationalCodeValue == "10100189668") || (nationalCodeValue == "10100698167") ||
                            (nationalCodeValue == "41141889939") || (nationalCodeValue == "41115736386") ||
                            (nationalCodeValue == "10390400372") || (nationalCodeValue == "12345678925") ||
                            (nationalCodeValue == "10101353350") || (nationalCodeValue == "10487309547")) return false;
                        else
                        {
                            // bm is the tenth digit and am the eleventh. Each of the first ten
                            // digits, including the tenth itself, is added to bm + 2 and
                            // multiplied by the weights 29, 27, 23, 19, 17, which repeat once.
                            bm = Convert.ToInt16(nationalCodeValue.Substring(9, 1));
                            am = Convert.ToInt16(nationalCodeValue.Substring(10, 1));
                            a = ((bm + Convert.ToInt16(nationalCodeValue.Substring(0, 1)) + 2) * 29) +
                                ((bm + Convert.ToInt16(nationalCodeValue.Substring(1, 1)) + 2) * 27) +
                                ((bm + Convert.ToInt16(nationalCodeValue.Substring(2, 1)) + 2) * 23) +
                                ((bm + Convert.ToInt16(nationalCodeValue.Substring(3, 1)) + 2) * 19) +
                                ((bm + Convert.ToInt16(nationalCodeValue.Substring(4, 1)) + 2) * 17) +
                                ((bm + Convert.ToInt16(nationalCodeValue.Substring(5, 1)) + 2) * 29) +
                                ((bm + Convert.ToInt16(nationalCodeValue.Substring(6, 1)) + 2) * 27) +
                                ((bm + Convert.ToInt16(nationalCodeValue.Substring(7, 1)) + 2) * 23) +
                                ((bm + Convert.ToInt16(nationalCodeValue.Substring(8, 1)) + 2) * 19) +
                                ((bm + Convert.ToInt16(nationalCodeValue.Substring(9, 1)) + 2) * 17);
                            // The remainder mod 11 is the expected last digit, with 10 mapped to
                            // 0. For digits 1,0,1,0,0,0,0,0,0,0, bm is 0 and the weighted sum is
                            // 512; 512 mod 11 is 6, so the eleventh digit must be 6.
                            temp = (a % 11);
                            if (temp == 10) temp = 0;
                            if (temp == am) isValid = true;
                        }
                    }
                }
            }
            return isValid;
        }
        /// <summary>
        /// Ties the economic code's first character to the taxpayer type: 5 needs type 0, and 4
        /// needs type 1 or 2. Every other first character fails, and an empty TIN makes Substring
        /// throw.
        /// </summary>
        public static bool checkValidateTinWithType(string TIN, int MoadyType)
        {
            return (TIN.Substring(0, 1) == "5" && MoadyType == 0) || (TIN.Substring(0, 1) == "4" && (MoadyType == 1 || MoadyType == 2));
        }
        /// <summary>
        /// An economic code passes only if its trimmed length is 12, it parses as a long, its first
        /// character matches MoadyType, and TFMCheck.Control.TINCheck returns true. One listed code
        /// is refused unless Name contains the word in the condition.
        /// </summary>
        public static bool isValidateTIN(string str, int MoadyType, string Name)
        {
            TFMCheck.Control Tin = new TFMCheck.Control();
            if (str.Trim().Length != 12) return false;
            else if (str.Trim() == "511111111133" && Name.Contains("مانا") == false) return false;
            else
            {
                if(long.TryParse(str.Trim(),out _) && checkValidateTinWithType(str,MoadyType)) return Tin.TINCheck(str.Trim()); else return false;
            }

        }

        /// <summary>
        /// Counts rows with neither a national nor an economic code for seller kind 2 in
        /// Kharid_Detail or buyer kind 3 in Foroush_Detail. HAVING fixes every grouped column to
        /// one value, so the query returns at most one group and the scalar is that group's row
        /// count. TableName must match one of the two spellings exactly, as both comparisons are
        /// case-sensitive.
        /// </summary>
        public static int tedadKhareji(string TableName)
        {
            CompressData.MyClass.DataAccess dac = new DataAccess();
            if (TableName == "kharid_detail")
                dac.Createcommand("SELECT Count(HCForoushandeType1Code) AS Tedad FROM Kharid_Detail GROUP BY HCForoushandeType1Code, ForoushandeNationalCode, ForoushandeEconomicNO HAVING (HCForoushandeType1Code=2) AND (ForoushandeNationalCode='') AND (ForoushandeEconomicNO='')");
            if (TableName == "Foroush_Detail")
                dac.Createcommand("SELECT Count(HCKharidarType1Code) AS Tedad FROM Foroush_Detail GROUP BY HCKharidarType1Code, KharidarEconomicNO, KharidarNationalCode HAVING (HCKharidarType1Code=3) AND (KharidarEconomicNO='') AND (KharidarNationalCode='')");

            return dac.CmdExeScalar();
        }
        /// <summary>
        /// Counts the rows of TableName whose Sarjam is true. Grouping by Sarjam with the HAVING
        /// filter leaves at most one group, so the scalar is that count.
        /// </summary>
        public static int tedadSarjam(string TableName)
        {
            CompressData.MyClass.DataAccess dac = new DataAccess();
            dac.Createcommand("SELECT Count(Sarjam) AS Tedad FROM " + TableName + " GROUP BY Sarjam HAVING Sarjam = true ");            
            return dac.CmdExeScalar();
        }

        /// <summary>
        /// Maps Arabic-script variants to Persian forms so stored text compares equal. Arabic-Indic
        /// digits U+0660 to U+0669 become U+06F0 to U+06F9, Arabic kaf becomes keheh, alef maksura
        /// and Arabic yeh become Farsi yeh, and heh with yeh above becomes heh followed by hamza
        /// above. Null is returned as null.
        /// </summary>
        public static string FixPersianString(string text)
        {
            if (text == null)
                return null;

            text = text.Replace("٠", "۰");
            text = text.Replace("١", "۱");
            text = text.Replace("٢", "۲");
            text = text.Replace("٣", "۳");
            text = text.Replace("٤", "۴");
            text = text.Replace("٥", "۵");
            text = text.Replace("٦", "۶");
            text = text.Replace("٧", "۷");
            text = text.Replace("٨", "۸");
            text = text.Replace("٩", "۹");
            text = text.Replace("ك", "ک");
            text = text.Replace("ى", "ی");
            text = text.Replace("ي", "ی");
            text = text.Replace("ۀ", "هٔ");
            return text;
        }

        /// <summary>
        /// Validates a code with a Luhn-style check digit. 00000000 passes outright, while lengths
        /// of 1, under 7 or over 13 fail, as does a string of one repeated character. Non-digit
        /// characters make long.Parse throw, and the catch rethrows to the caller.
        /// </summary>
        public static bool VerifyPCode(string PCode)
        {
            if (PCode == "00000000") return true;
            else if (PCode.Length == 1 || PCode.Length > 13 || PCode.Length < 7 || PCode.Replace(PCode.Substring(0, 1), "") == "") return false;
            else
            {
                try
                {
                    long j = 0;
                    long sum = 0;
                    long MasterSum = 0;
                    long flag = 1;
                    // All but the last character form the payload. Its digits are read from right
                    // to left, doubling the first, third and so on, and subtracting 9 from any
                    // doubled value above 9.
                    string MasterDigit = PCode.Substring(0, PCode.Length - 1);
                    j = MasterDigit.Length - 1;
                    while (j != -1)
                    {
                        sum = long.Parse(MasterDigit.Substring((int)j, 1));
                        if (flag == 1)
                        {
                            flag = 0;
                            sum *= 2;
                            if (sum > 9) sum -= 9;
                        }
                        else flag = 1;
                        MasterSum += sum;
                        j--;
                    }
                    // The check digit brings the sum up to a multiple of 10. For payload 123456
                    // the right-to-left terms are 3, 5, 8, 3, 4 and 1, which sum to 24, so the
                    // last digit must be 6 and 1234566 passes.
                    long ErrorDigit = 0;
                    if (MasterSum % 10 == 0)
                        ErrorDigit = 0;
                    else
                        ErrorDigit = 10 - (MasterSum % 10);
                    if (ErrorDigit.ToString() == PCode.Substring(PCode.Length - 1, 1))
                        return true;
                    return false;
                }
                catch
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Checks that a table in the given OleDb database has the expected columns with the
        /// expected .NET types. It returns an HTML fragment listing each problem, or an empty
        /// string when none is found. Expected names and types are parallel arrays chosen by table
        /// name, and the connection is opened here and closed at the end.
        /// </summary>
        public static string CheckStructureTableOffline(string tablename, OleDbConnection OleconTaxpayer)
        {
            string sql = "";
            string ErrorStrings = "";
            string[] chField = null;
            string[] chtype = null;

            // chField[k] and chtype[k] describe the same column, so the two arrays must keep the
            // same length and order whenever a column is added or moved.
            switch (tablename.ToLower())
            {
                // The three header tables Kharid, Foroush and Gharardad share the same four
                // columns; Emtenae swaps the season column for a month column.
                case "kharid":
                    chField = new string[] { "Code", "HCFaslTypeCode", "HCYearCode", "IsSent" };
                    chtype = new string[] { "System.Guid", "System.Byte", "System.Int32", "System.Boolean" };
                    break;
                case "kharid_detail":
                    chField = new string[] { "Radif", "IsHagholAmalKari", "KalaKhadamatName", "KalaCode", "BargashtType", "Price", "MaliatArzeshAfzoodeh", "AvarezArzeshAfzoodeh", "ForoushandePostCode", "ForoushandePerCityCode", "ForoushandeTell", "ForoushandeAddress", "ForoushandeName", "ForoushandeLastNameSherkatName", "ForoushandeEconomicNO", "ForoushandeNationalCode", "HCForoushandeTypeCode", "ForoushandeHozeh", "StateCode", "CityCode", "IsSent", "TempKey", "HCForoushandeType1Code", "Sarjam", "Takhfif" };
                    chtype = new string[] { "System.Int32", "System.Boolean", "System.String", "System.Int32", "System.Boolean", "System.String", "System.String", "System.String", "System.String", "System.String", "System.String", "System.String", "System.String", "System.String", "System.String", "System.String", "System.Byte", "System.Int32", "System.Byte", "System.Int32", "System.Boolean", "System.Guid", "System.Byte", "System.Boolean", "System.Boolean" };
                    break;
                case "foroush":
                    chField = new string[] { "Code", "HCFaslTypeCode", "HCYearCode", "IsSent" };
                    chtype = new string[] { "System.Guid", "System.Byte", "System.Int32", "System.Boolean" };
                    break;
                case "foroush_detail":
                    chField = new string[] { "Radif", "IsHagholAmalKari", "KalaKhadamatName", "KalaCode", "BargashtType", "Price", "MaliatArzeshAfzoodeh", "AvarezArzeshAfzoodeh", "KharidarPostCode", "KharidarPerCityCode", "KharidarTell", "KharidarAddress", "KharidarName", "KharidarLastNameSherkatName", "KharidarEconomicNO", "KharidarNationalCode", "HCKharidarTypeCode", "KharidarHozeh", "StateCode", "CityCode", "IsSent", "TempKey", "HCKharidarType1Code", "Sarjam", "Takhfif" };
                    chtype = new string[] { "System.Int32", "System.Boolean", "System.String", "System.Int32", "System.Boolean", "System.String", "System.String", "System.String", "System.String", "System.String", "System.String", "System.String", "System.String", "System.String", "System.String", "System.String", "System.Byte", "System.Int32", "System.Byte", "System.Int32", "System.Boolean", "System.Guid", "System.Byte", "System.Boolean", "System.Boolean" };
                    break;
                case "gharardad":
                    chField = new string[] { "Code", "HCFaslTypeCode", "HCYearCode", "IsSent" };
                    chtype = new string[] { "System.Guid", "System.Byte", "System.Int32", "System.Boolean" };
                    break;
                case "gharardad_detail":
                    chField = new string[] { "Radif", "GharardadDate", "GharardadNumber", "GharardadSubject", "BargashtType", "PaymentDescription", "PaymentImpurePrice", "TotalPrice", "MaliatArzeshAfzoodeh", "AvarezArzeshAfzoodeh", "MaliatMaksooreh", "TarafGaradadNationalCode", "TarafGaradadEconomicNO", "HCTarafGaradadTypeCode", "TarafGaradadPostCode", "TarafGaradadPerCodeCity", "TarafGaradadTell", "TarafGaradadAddress", "TarafGaradadName", "TarafGharardadLastNameSherkatName", "TarafGaradadHozeh", "StateCode", "CityCode", "IsSent", "TempKey", "HcTarafGharardadType1Code", "Takhfif" };
                    chtype = new string[] { "System.Int32", "System.String", "System.String", "System.String", "System.Boolean", "System.String", "System.String", "System.String", "System.String", "System.String", "System.String", "System.String", "System.String", "System.Byte", "System.String", "System.String", "System.String", "System.String", "System.String", "System.String", "System.Int32", "System.Byte", "System.Int32", "System.Boolean", "System.Guid", "System.Byte", "System.Boolean" };
                    break;
                case "emtenae":
                    chField = new string[] { "Code", "HCMounthTypeCode", "HCYearCode", "IsSent" };
                    chtype = new string[] { "System.Guid", "System.Byte", "System.Int32", "System.Boolean" };
                    break;
                case "emtenae_detail":
                    chField = new string[] { "Radif", "KharidarName", "KharidarAddress", "KalaKhadamatName", "KharidDate", "KharidPrice", "IsSent", "TempKey", "BargashtType", "MaliatArzeshAfzoodeh", "AvarezArzeshAfzoodeh", "StateCode", "CityCode", "HCKharidarTypeCode","Takhfif" };
                    chtype = new string[] { "System.Int32", "System.String", "System.String", "System.String", "System.String", "System.String", "System.Boolean", "System.Guid", "System.Boolean", "System.String", "System.String", "System.Byte", "System.Int32", "System.Byte","System.Boolean" };
                    break;
                case "moshakhasat":
                    chField = new string[] { "ID", "companyNameField", "oldEconomicNoField", "newEconomicNoField", "nationalCodeField", "taxPayerTypeField", "postalCodeField", "telCodeField", "telNoField", "faxNoField", "registrationNoField", "Address", "ShahrCode", "EdareKolCode", "UserName", "SabteNam", "MoadyName", "Tabeiat", "MobileNo" };
                    chtype = new string[] { "System.Int32", "System.String", "System.String", "System.String", "System.String", "System.String", "System.String", "System.String", "System.String", "System.String", "System.String", "System.String", "System.Decimal", "System.Byte", "System.String", "System.Byte", "System.String", "System.Byte", "System.String" };
                    break;
                case "zone":
                    chField = new string[] { "ShahrCode", "Shahr", "Ostan", "OstanCode" };
                    chtype = new string[] { "System.Decimal", "System.String", "System.String", "System.Int32" };
                    break;
                case "edarekol":
                    chField = new string[] { "EdareKolCode", "EdareKolName", "OstanCode" };
                    chtype = new string[] { "System.Byte", "System.String", "System.Int32" };
                    break;
                default:
                    break;
            }

            // Inline styles shared by every header cell and body cell of the report table.
            string headstyle = " align=center style='border: thin double gray ;background-color: #B8EDED ; width:170px'";
            string bodystyle = " align=center dir=rtl style='border: thin double gray ;background-color: white;padding: 2px ;border-spacing:5px;width:170px'";
            // The connection is closed if open and then reopened, so it starts from a fresh open.
            if (OleconTaxpayer.State == ConnectionState.Open) OleconTaxpayer.Close();
            OleconTaxpayer.Open();
            System.Data.OleDb.OleDbCommand cmd;
            cmd = new System.Data.OleDb.OleDbCommand();
            cmd.Connection = OleconTaxpayer;
            object[] ColumnRestrictions = null;
            // Null restrictions ask the provider for its whole table list, which is then searched
            // by name below.
            DataTable tables = OleconTaxpayer.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, ColumnRestrictions);
            int tableFound = 0;
            int fc = 0;
            for (; fc < tables.Rows.Count; fc++)
            {
                // ItemArray[2] is TABLE_NAME in the OLE DB tables schema. It is lower-cased but
                // tablename is not, so a match needs tablename already in lower case.
                if (tables.Rows[fc].ItemArray[2].ToString().ToLower() == tablename)
                {
                    tableFound = 1;
                    break;
                }
            }
            // A missing table produces a two-column report with a single row, and no column is
            // checked.
            if (tableFound == 0)
            {

                ErrorStrings += "<br/><table dir=rtl style='border:1px solid black;border-collapse:collapse'  >";
                ErrorStrings += "<tr>";
                ErrorStrings += "<td" + headstyle + "> نام  جدول </td> ";
                ErrorStrings += "<td" + headstyle + "> توضیحات </td> ";
                ErrorStrings += "</tr>";
                ErrorStrings += "<tr>";
                ErrorStrings += "<td " + bodystyle + "> " + tablename + "</td> ";
                ErrorStrings += "<td " + bodystyle + "> وجود ندارد </td> ";
                ErrorStrings += "</tr>";

            }
            else
            {
                // fc is reset so it indexes chtype in step with the foreach over chField.
                fc = 0;
                
                foreach (string f in chField)
                {
                    // The column and table names are bracketed, so names with spaces or reserved
                    // words still form a valid SELECT.
                    sql = "SELECT [" + f + "] FROM [" + tablename + "]";
                    cmd.CommandText = sql;
                    OleDbCommand cmd_c = new OleDbCommand(sql, OleconTaxpayer);
                    OleDbDataReader datareader = null;

                    try
                    {
                        // SchemaOnly returns column metadata without reading rows. The first
                        // schema row describes the one selected column, and its DataType is
                        // compared by full type name.
                        datareader = cmd.ExecuteReader(CommandBehavior.SchemaOnly);
                        DataTable myTable = datareader.GetSchemaTable();
                        DataColumn cname = myTable.Columns["ColumnName"];
                        DataColumn ftype = myTable.Columns["DataType"];
                        // A missing column makes the schema read or this command throw. The catch
                        // records it as a name mismatch, not a type mismatch.
                        cmd_c.ExecuteNonQuery();
                        // Types compare as full names such as System.Int32, so a column of any
                        // other numeric size is reported as a mismatch.
                        if (myTable.Rows[0][ftype].ToString() != chtype[fc].ToString())
                        {
                            // The report header is written once, by whichever error comes first,
                            // because both this branch and the catch test for an empty
                            // ErrorStrings.
                            if (ErrorStrings.Length == 0)
                            {
                                ErrorStrings += "<br/><table dir=rtl style='border:1px solid black;border-collapse:collapse'  >";
                                ErrorStrings += "<tr>";
                                ErrorStrings += "<td" + headstyle + "> نام  جدول </td> ";
                                ErrorStrings += "<td" + headstyle + "> نام ستون صحیح </td> ";
                                ErrorStrings += "<td" + headstyle + "> نوع صحیح </td> ";
                                ErrorStrings += "<td" + headstyle + "> نوع اشتباه </td> ";
                                ErrorStrings += "<td" + headstyle + "> شرح </td> ";
                                ErrorStrings += "</tr>";
                            }
                            ErrorStrings += "<tr>";
                            ErrorStrings += "<td " + bodystyle + "> " + tablename + "</td> ";
                            ErrorStrings += "<td " + bodystyle + "> " + f + "</td> ";
                            ErrorStrings += "<td " + bodystyle + "> " + ChangeTypeName(chtype[fc].ToString()) + "</td> ";
                            ErrorStrings += "<td " + bodystyle + "> " + ChangeTypeName(myTable.Rows[0][ftype].ToString()) + "</td> ";
                            ErrorStrings += "<td " + bodystyle + "> نوع ستون  مغایرت دارد</td> ";
                            ErrorStrings += "</tr>";
                        }
                    }
                    catch (Exception err)
                    {
                        // Any failure for a column, including a missing column, adds a row with a
                        // dash in the found-type cell.
                        if (ErrorStrings.Length == 0)
                        {
                            ErrorStrings += "<br/><table dir=rtl style='border:1px solid black;border-collapse:collapse'>";
                            ErrorStrings += "<tr>";
                            ErrorStrings += "<td" + headstyle + "> نام  جدول </td> ";
                            ErrorStrings += "<td" + headstyle + "> نام ستون صحیح </td> ";
                            ErrorStrings += "<td" + headstyle + "> نوع صحیح </td> ";
                            ErrorStrings += "<td" + headstyle + "> نوع اشتباه </td> ";
                            ErrorStrings += "<td" + headstyle + "> شرح </td> ";
                            ErrorStrings += "</tr>";
                        }
                        ErrorStrings += "<tr>";
                        ErrorStrings += "<td " + bodystyle + "> " + tablename + "</td> ";
                        ErrorStrings += "<td " + bodystyle + "> " + f + "</td> ";
                        ErrorStrings += "<td " + bodystyle + "> " + ChangeTypeName(chtype[fc].ToString()) + "</td> ";
                        ErrorStrings += "<td " + bodystyle + "> - </td> ";
                        ErrorStrings += "<td " + bodystyle + "> نام  ستون  مغایرت دارد</td> ";
                        ErrorStrings += "</tr>";
                    }

                    // Closing the reader releases it before the next column's query on the same
                    // connection.
                    if (datareader != null) datareader.Close();
                    
                    fc++;
                }
            }
            // On a normal return the connection is left closed, even if the caller passed it in
            // open.
            OleconTaxpayer.Close();
            // The closing tag is added only when a report table was started.
            if (ErrorStrings.Trim().Length > 0)
            {
                ErrorStrings += "</table> <br/>";
            }
            return ErrorStrings;
        }
        /// <summary>
        /// Turns a .NET type name into the field type label shown in the report; names not listed
        /// pass through unchanged.
        /// </summary>
        private static string ChangeTypeName(string typename)
        {
            string type = "";
            switch (typename)
            {
                case "System.Byte":
                    type = "Number  >> Field Size: Byte";
                    break;
                case "System.Int32":
                    type = "Number >> Field Size: Long Integer";
                    break;
                case "System.Boolean":
                    type = "Yes/No >> Format: True/False";

                    break;
                case "System.String":
                    type = "Text";
                    break;
                case "System.Decimal":
                    type = "Number >> Field Size: Decimal";
                    break;
                case "System.Guid":
                    type = "Number >> Field Size: Replication ID";
                    break;
                case "System.Double":
                    type = "Number >> Field Size: Double";
                    break;
                case "System.DateTime":
                    type = "Date/Time";
                    break;
                default:
                    type = typename;
                    break;
            }
            return type;
        }

        /// <summary>
        /// For Type1Code 3 on sales, 2 on purchases and 2 on contracts, both CityCode and StateCode
        /// must be 98. The sale and purchase rules are skipped for Sarjam rows, but the contract
        /// rule is not. tp is compared case-sensitively, so the contract case needs Gharardad with
        /// a capital G. An empty string means no problem.
        /// </summary>
        public static string ShahrKharji(string tp,int Type1Code,bool Sarjam,string CityCode,string StateCode)
        {
            string messages = "";
            if (tp == "foroush")
            {
                if (Type1Code == 3 && !Sarjam && (CityCode != "98" || StateCode != "98"))
                {
                    messages = "کشور طرف معامله خارجی اشتباه است";
                }
            }
            if (tp == "kharid")
            {
                if (Type1Code == 2 && !Sarjam && (CityCode != "98" || StateCode != "98"))
                {
                    messages = "کشور طرف معامله خارجی اشتباه است";
                }
            }
            if (tp == "Gharardad")
            {
                if (Type1Code == 2 && (CityCode != "98" || StateCode != "98"))
                {
                    messages = "کشور طرف معامله خارجی اشتباه است";
                }
            }
            return messages;
        }

        /// <summary>
        /// Refreshes the four ribbon captions on the open Index form. For the purchase, sale,
        /// contract and Emtenae tables it reads the first header row's period and year and counts
        /// the detail rows. It does nothing when no form named Index is open.
        /// </summary>
        public static void updateRibbon()
        {
            // OpenForms looks the form up by its Name, and the cast treats that form as an Index.
            Index main_form = (Index)System.Windows.Forms.Application.OpenForms["Index"];
            if (main_form != null)
            {
                // Captions are cleared first so the fallback step at the end can tell which blocks
                // failed.
                main_form.ribbon_Emtenae = "";
                main_form.ribbon_Kharid = "";
                main_form.ribbon_Foroush = "";
                main_form.ribbon_Gharardad = "";

                CompressData.MyClass.DataAccess dac;
                dac = new DataAccess();
                string tsl_fasl = " نامشخص ";
                string tsl_sal = " نامشخص ";
                string tadad = " نامشخص ";
                // Each table has its own try block with an empty catch. A missing table leaves
                // that caption empty, and the next table is still read.
                try
                {
                    string sql = "SELECT top 1 HCFaslTypeCode, HCYearCode FROM Kharid";
                    dac.Createcommand(sql);
                    System.Data.DataTable dt1 = dac.ExecuteDataTable();

                    if (dt1.Rows.Count > 0)
                    {
                        if (dt1.Rows[0]["HCFaslTypeCode"].ToString().Trim() != "")
                        {
                            tsl_fasl = dt1.Rows[0]["HCFaslTypeCode"].ToString();
                        }
                        if (dt1.Rows[0]["HCYearCode"].ToString().Trim() != "")
                        {
                            tsl_sal = dt1.Rows[0]["HCYearCode"].ToString();
                        }
                    }
                    sql = "SELECT count(*) FROM Kharid_Detail";
                    dac.Createcommand(sql);
                    tadad = dac.CmdExeScalar_str();

                    // When both values still hold the placeholder and the count is 0, only the
                    // plain caption is shown. Otherwise the year, the season and the total count
                    // are added on separate lines below it.
                    if (tsl_sal == " نامشخص " && tsl_fasl == " نامشخص " && tadad == "0")
                        main_form.ribbon_Kharid = "ورود اطلاعات خرید";
                    else
                        main_form.ribbon_Kharid = "ورود اطلاعات خرید" + "\n" + "\n" + "\n" +
                            " سال " + tsl_sal + "\n" + " فصل " + tsl_fasl + "\n" + " تعدادکل " + tadad;

                }
                catch (Exception ex)
                {

                }
                // The three values are reset between tables so a value read from one table never
                // appears in the next caption.
                tsl_fasl = " نامشخص ";
                tsl_sal = " نامشخص ";
                tadad = " نامشخص ";
                try
                {
                    string sql = "SELECT top 1 HCFaslTypeCode, HCYearCode FROM Foroush";
                    dac.Createcommand(sql);
                    System.Data.DataTable dt1 = dac.ExecuteDataTable();

                    if (dt1.Rows.Count > 0)
                    {
                        if (dt1.Rows[0]["HCFaslTypeCode"].ToString().Trim() != "")
                        {
                            tsl_fasl = dt1.Rows[0]["HCFaslTypeCode"].ToString();
                        }
                        if (dt1.Rows[0]["HCYearCode"].ToString().Trim() != "")
                        {
                            tsl_sal = dt1.Rows[0]["HCYearCode"].ToString();
                        }
                    }
                    sql = "SELECT count(*) FROM Foroush_Detail";
                    dac.Createcommand(sql);
                    tadad = dac.CmdExeScalar_str();

                     if (tsl_sal == " نامشخص " && tsl_fasl == " نامشخص " && tadad == "0")
                    main_form.ribbon_Foroush = "ورود اطلاعات فروش";
                    else
                    main_form.ribbon_Foroush = "ورود اطلاعات فروش" + "\n" + "\n" + "\n" +
                            " سال " + tsl_sal + "\n" + " فصل " + tsl_fasl + "\n" + " تعدادکل " + tadad;
                    
                }
                catch (Exception ex)
                {

                }
                tsl_fasl = " نامشخص ";
                tsl_sal = " نامشخص ";
                tadad = " نامشخص ";
                try
                {
                    string sql = "SELECT top 1 HCFaslTypeCode, HCYearCode FROM Gharardad";
                    dac.Createcommand(sql);
                    System.Data.DataTable dt1 = dac.ExecuteDataTable();

                    if (dt1.Rows.Count > 0)
                    {
                        if (dt1.Rows[0]["HCFaslTypeCode"].ToString().Trim() != "")
                        {
                            tsl_fasl = dt1.Rows[0]["HCFaslTypeCode"].ToString();
                        }
                        if (dt1.Rows[0]["HCYearCode"].ToString().Trim() != "")
                        {
                            tsl_sal = dt1.Rows[0]["HCYearCode"].ToString();
                        }
                    }
                    sql = "SELECT count(*) FROM Gharardad_Detail";
                    dac.Createcommand(sql);
                    tadad = dac.CmdExeScalar_str();

                     if (tsl_sal == " نامشخص " && tsl_fasl == " نامشخص " && tadad == "0")
                    main_form.ribbon_Gharardad = "اطلاعات پرداخت قرارداد";
                    else
                    main_form.ribbon_Gharardad = "اطلاعات پرداخت قرارداد" + "\n" + "\n" +
                           " سال " + tsl_sal + "\n" + " فصل " + tsl_fasl + "\n" + " تعدادکل " + tadad;
                    
                }
                catch (Exception ex)
                {

                }
                tsl_fasl = " نامشخص ";
                tsl_sal = " نامشخص ";
                tadad = " نامشخص ";
                try
                {

                    // This table stores a month rather than a season, read into the same variable.
                    // Its caption title comes from Titr_Emtena, so it depends on the year read.
                    string sql = "SELECT top 1 HCMounthTypeCode, HCYearCode FROM Emtenae";
                    dac.Createcommand(sql);
                    System.Data.DataTable dt1 = dac.ExecuteDataTable();

                    if (dt1.Rows.Count > 0)
                    {
                        if (dt1.Rows[0]["HCMounthTypeCode"].ToString().Trim() != "")
                        {
                            tsl_fasl = dt1.Rows[0]["HCMounthTypeCode"].ToString();
                        }
                        if (dt1.Rows[0]["HCYearCode"].ToString().Trim() != "")
                        {
                            tsl_sal = dt1.Rows[0]["HCYearCode"].ToString();
                        }
                    }
                    sql = "SELECT count(*) FROM Emtenae_Detail";
                    dac.Createcommand(sql);
                    tadad = dac.CmdExeScalar_str();
                   
                    // In the empty case tsl_sal still holds the placeholder, which Titr_Emtena
                    // cannot parse, so the combined title is used.
                    if (tsl_sal == " نامشخص " && tsl_fasl == " نامشخص " && tadad == "0")
                    {
                        main_form.ribbon_Emtenae = "ورود اطلاعات " + Titr_Emtena(tsl_sal);
                        main_form.btn_Emtena = Titr_Emtena(tsl_sal);
                    }
                    else
                    {
                        main_form.ribbon_Emtenae = "ورود اطلاعات " + Titr_Emtena(tsl_sal) + "\n" + "\n" + "\n" +
                            " سال " + tsl_sal + "\n" + " ماه " + tsl_fasl + "\n" + " تعدادکل " + tadad;
                        main_form.btn_Emtena = Titr_Emtena(tsl_sal);
                    }

                }
                catch (Exception ex)
                {

                }
                // Fallback captions for any block whose try failed before setting its caption.
                if (main_form.ribbon_Emtenae == "") main_form.ribbon_Emtenae = "ورود اطلاعات " + Titr_Emtena("");
                if (main_form.ribbon_Kharid == "") main_form.ribbon_Kharid = "ورود اطلاعات خرید";
                if (main_form.ribbon_Foroush == "") main_form.ribbon_Foroush = "ورود اطلاعات فروش";
                if (main_form.ribbon_Gharardad == "") main_form.ribbon_Gharardad = "ورود اطلاعات قرارداد";
            }
        }
        /// <summary>
        /// Returns true for an empty code. Otherwise the code must be 10 characters and numeric,
        /// with no 0 or 2 among its first five digits, a fifth digit other than 5, a sixth digit
        /// other than 0, and not one repeated digit. Non-numeric text fails through the exception
        /// from Convert.ToInt64.
        /// </summary>
        public static bool CheckPostCode(string PostCode)
        {
            try
            {
                if (PostCode != "")
                {
                    if (PostCode.Length != 10) return false;
                    long i = System.Convert.ToInt64(PostCode);
                    if(PostCode.Substring(4,1)=="5" || PostCode.Substring(5,1)=="0") return false;
                    for (int n = 0; n < 5; n++)
                    {
                        if(PostCode.Substring(n,1)=="0" || PostCode.Substring(n,1)=="2") return false;
                    }
                    if(PostCode.Replace(PostCode.Substring(0,1),"")=="") return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Turns CheckPostCode's result into a message. An empty code passes here too, and a null
        /// code returns the message because CheckPostCode catches the failure on Length.
        /// </summary>
        public static string Check_PostCode(string PostCode)
        {
            try
            {
                if (CheckPostCode(PostCode) == false)
                    return "کدپستی اشتباه است";
                else
                    return string.Empty;
            }
            catch (Exception ex)
            {
                return "کدپستی اشتباه است";
            }
        }

        /// <summary>
        /// Shared length rule for the name, address and description checks. The trimmed text must
        /// be MinLen to MaxLen characters and not one character repeated. A MaxLen of 0 makes the
        /// field optional: empty text passes, and any non-empty text fails the upper bound. Null
        /// text fails through the catch.
        /// </summary>
        public static bool CheckString(string str, int MinLen, int MaxLen)
        {
            try
            {
                str = str.Trim();
                if (MaxLen == 0 && string.IsNullOrEmpty(str.Trim())) return true;
                if (string.IsNullOrEmpty(str.Trim())) return false;
                if (str.Trim().Length < MinLen || str.Trim().Length > MaxLen) return false;
                // Four identical letters fail because removing that letter leaves nothing, while
                // abab passes.
                if (str.Replace(str.Substring(0, 1), "") == "") return false;
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Picks the Emtenae caption from a year. Unparsable or empty text gives 0 and the combined
        /// title; years up to the threshold get the first title, and later years the second.
        /// </summary>
        public static string Titr_Emtena(string sal)
        {
            if (sal == null) sal = "";
            int tsl_sal_Int;
            int.TryParse(sal.Trim(), out tsl_sal_Int);
            string titr = "";
            if (tsl_sal_Int == 0) titr = "امتناع/عرضه به مصرف کننده نهایی و سایر موارد مرتبط";
            else if (tsl_sal_Int <= 1394) titr = "امتناع";
            else if (tsl_sal_Int > 1394) titr = "عرضه به مصرف کننده نهایی و سایر موارد مرتبط";
            return titr;
        }

        /// <summary>
        /// Validates an invoice number and date pair against a report season, showing a MessageBox
        /// for each failure. Both empty passes, and only one filled fails. A filled date must be 10
        /// characters, pass FormatShamsi and fall between the season's first and last month of year
        /// sal.
        /// </summary>
        public static bool checkFactorDate(string FactorDate, string sal, string fasl , string FactorNo)
        {
            // The two literal blank patterns are removed so an untouched date entry counts as
            // empty.
            FactorDate = FactorDate.Replace("13  /  /","").Replace("    /  /","");
            // && binds tighter than ||, so this reads: a number without a date, or a date without
            // a number.
            if ((FactorNo != "") && FactorDate.Trim() == "" || FactorNo == "" && FactorDate.Trim() != "")
            {
                MessageBox.Show("شماره و تـاریخ صورتحساب را کامل وارد نمایید  ");
                return false;
            }
            else if (FactorNo == "" && FactorDate.Trim() == "")
            {
                return true;
            }
            else if (FactorDate.Length != 10)
            {
                MessageBox.Show("تـاریخ صورتحساب به صورت روز/ماه/سال و کامل وارد شود مثال 1395/04/01 ");
                return false;
            }
            
            else
            {
                try
                {
                    // FormatShamsi pads the parts and returns the text false on any rule failure;
                    // fewer than three parts still throws and lands in the catch.
                    FactorDate = FormatShamsi(FactorDate);
                    if (FactorDate == "false")
                    {
                        MessageBox.Show("تـاریخ صورتحساب به صورت روز/ماه/سال و کامل وارد شود مثال 1395/07/01 ");
                        return false;
                    }
                    // Season n spans months 3n − 2 to 3n. For fasl 3 the bounds are sal/07 and
                    // sal/09, and the date's first seven characters must lie between them in
                    // string order.
                    string tarikhFasl = sal + "/" + (int.Parse(fasl) * 3).ToString().PadLeft(2, '0');
                    string tarikhFasl2 = sal + "/" + ((int.Parse(fasl) * 3) - 2).ToString().PadLeft(2, '0');
                    //اگر تاریخ صورتحساب بزرگتر از تاریخ فصل گزارش فهرست صورت معاملاتباشد و یا تاریخ صورتحساب کوچکتر از تاریخ فصل گزارش فهرست صورت معاملات باشد
                    if (string.Compare(tarikhFasl, FactorDate.Substring(0, 7)) < 0 || string.Compare(tarikhFasl2, FactorDate.Substring(0, 7)) > 0)
                    {
                        MessageBox.Show("تاریخ این صورتحساب مربوط به فصل گزارش فهرست صورت معاملات نیست ");
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    // int.Parse on a non-numeric fasl lands here too. Messages containing the
                    // Persian letter alef are shown as they are, and others are replaced by the
                    // generic format message.
                    if (ex.Message.Contains("ا"))
                        MessageBox.Show(ex.Message);
                    else
                        MessageBox.Show("فرمت تاریخ صورتحساب اشتباه است ");
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// Normalises a slash-separated Persian date to yyyy/mm/dd and returns the literal text
        /// false instead of throwing for bad input. The range and leap rules of FormatPersianDate
        /// apply. Fewer than three parts still throws from the array index, which callers catch.
        /// </summary>
        public static string FormatShamsi(string PersianDate)
        {
            int n;
            // Rejects text longer than 10 characters; any space, dash, underscore or backslash;
            // and any text whose remainder, after removing slashes, does not parse as an int. So
            // 1/2/3 passes this gate but 1.2.3 does not.
            if (PersianDate.Trim().Length > 10)
                return "false";
            else if (PersianDate.Contains(" ") || PersianDate.Contains("-") || PersianDate.Contains("_") || PersianDate.Contains("\\") || !int.TryParse(PersianDate.Replace("/", ""),out n)) return "false";
            else
            {
                PersianDate = PersianDate.Replace("-", "/");
                PersianDate = PersianDate.Replace("\\", "/");
                string[] ar;
                // A slash at position 0, or no slash at all, returns false.
                if (PersianDate.IndexOf("/") > 0)
                    ar = PersianDate.Split('/');
                else
                    return "false";

                int year;
                if ((ar[0] != null) && (ar[0] != "") && (ar[0] != " "))
                    int.TryParse(ar[0], out year);
                else
                    return "false";

                int month;
                if ((ar[1] != null) && (ar[1] != "") && (ar[1] != " "))
                    int.TryParse(ar[1], out month);
                else
                    return "false";

                int day;
                if ((ar[2] != null) && (ar[2] != "") && (ar[2] != " "))
                    int.TryParse(ar[2], out day);
                else
                    return "false";

                // A part such as 07 parses to 7 and is padded again below. Short parts like those
                // in 1/2/3 fail here on the year range.
                if (year > 1450 || year < 1200 || month < 1 || month > 12 || day > 31 || day < 1)
                    return "false";
                else if (month <= 12 && month > 6 && day > 30)
                    return "false";
                else if (month == 12 && day >= 30 && (year - 1303) % 4 != 0)
                    return "false";
                else
                {
                    // Month and day are padded to two digits, so a four-digit year always gives 10
                    // characters, which the callers' Substring(0, 7) needs.
                    return year.ToString() + @"/" + month.ToString().PadLeft(2, '0') + @"/" + day.ToString().PadLeft(2, '0');
                }
            }
        }
        /// <summary>
        /// Passes only when both invoice fields are blank; any filled field yields the message.
        /// </summary>
        public static string CheckFactorFields(string FactorNo, string FactorDate)
        {
            if (FactorNo.Trim() == "" && FactorDate.Trim() == "")
                return string.Empty;
            else
                return "اطلاعات فاکتور موجود است";
        }
        /// <summary>
        /// Requires a non-empty document number of at most 50 characters after trimming, with
        /// DocType inserted into each message. Null reaches the catch.
        /// </summary>
        public static string check_DocNo(string DocNo,string DocType)
        {
            try
            {
                if (string.IsNullOrEmpty(DocNo.Trim()))
                    return "شماره "+ DocType +" کامل نیست";
                else if (DocNo.Trim().Length > 50) return "شماره "+ DocType +" معتبر نیست";
            }
            catch (Exception ex)
            {
                return "فرمت شماره "+ DocType +" اشتباه است";
            }
            return string.Empty;
        }
        /// <summary>
        /// Message-returning form of the date part of checkFactorDate. The explicit empty check
        /// applies only to foroush and kharid. For other kinds an empty date still fails, because
        /// FormatShamsi returns false when the empty text does not parse as an int.
        /// </summary>
        public static string check_FactorDate(string FactorDate, string sal, string fasl, string noeMoamele)
        {
            try
            {
                if (noeMoamele == "foroush")
                    if (string.IsNullOrEmpty(FactorDate.Trim()))
                        return "اطلاعات فاکتور کامل نیست";
                if (noeMoamele == "kharid")
                {
                    if (string.IsNullOrEmpty(FactorDate.Trim()))
                        return "اطلاعات فاکتور کامل نیست";
                }
                FactorDate = FormatShamsi(FactorDate);
                if (FactorDate == "false")
                    return "تاریخ فاکتور صحیح نیست";
                string tarikhFasl = sal + "/" + (int.Parse(fasl) * 3).ToString().PadLeft(2, '0');
                string tarikhFasl2 = sal + "/" + ((int.Parse(fasl) * 3) - 2).ToString().PadLeft(2, '0');
                //اگر تاریخ صورتحساب بزرگتر از تاریخ فصل گزارش فهرست صورت معاملاتباشد و یا تاریخ صورتحساب کوچکتر از تاریخ فصل گزارش فهرست صورت معاملات باشد
                if (string.Compare(tarikhFasl, FactorDate.Substring(0, 7)) < 0 || string.Compare(tarikhFasl2, FactorDate.Substring(0, 7)) > 0)
                {
                    return "تاریخ فاکتور مربوط به فصل گزارش فهرست صورت معاملات نیست";
                }
            }
            catch (Exception ex)
            {
                return "فرمت تاریخ فاکتور اشتباه است";
            }
            return string.Empty;
        }
        /// <summary>
        /// Compares the year as text; for four-digit years string order matches numeric order. The
        /// threshold year and every later one get the message, while an empty string passes.
        /// </summary>
        public static string checkSalFasl_ver95(string sal)
        {
            if (string.Compare(sal , "1396" ) >= 0)
            {
                return "سال و فصل نامعتبر است" + "\n" + "در صورتی که می خواهید اطلاعات سال 1396 به بعد را وارد کنید در ابتدای اجرای برنامه منوی مناسب را انتخاب نمایید ";
            }
            else
                return "";
        }
        /// <summary>
        /// Only ASCII 0 to 9 count, so Persian digits fail here, and an empty string returns true.
        /// </summary>
        public static bool IsDigitsOnly(string str)
        {
            foreach (char c in str)
            {
                if (c < '0' || c > '9')
                    return false;
            }
            return true;
        }

        /// <summary>
        /// City codes that CityCode rejects before any zone lookup; entries are compared as exact
        /// strings.
        /// </summary>
        public static readonly List<string> WrongCity = new List<string>
        {"1902000","1902100","1902200","1902202","1903000","1903100","1903200","1903204",
         "1903205","1903206","1903207","1903300","1903301","1922000","1903400","1903403",
         "1903500","1903501","1903504","1903505","1903506","1903507","1904000","1904100",
         "1904101","1904102","1904104","1922100","1904105","1904106","1904107","1904111",
         "1904112","1904200","1904201","1904202","1904206","1904300","1904301","1904302",
         "1904306","1922200","1904307","1904400","1904401","1904403","1908901","1911404",
         "1913000","1913100","1913200","1914000","1914100","1914107","1914201","1922201",
         "1915000","1915100","1915101","1915102","1915103","1915105","1915200","1915201",
         "1915202","1915300","1915301","1915303","1917000","1999953","1917100","1917101",
         "1917104","1917105","1917200","1917201","1917205","1917300","1917302","1917303",
         "1918300","1918302","1919104","1999956" };

        /// <summary>
        /// Entries are lowercase hex SHA-512 values compared with GetSha512 of the input. This list
        /// gives the first message in CheckForbiddenNationalCode and the Type_2 list the numbered
        /// one. A code found in both gets the first message.
        /// </summary>
        public static List<string> ForbiddenNationalCodeList = new List<string>{"e49070e5fd3578e4d3710dfe9e28ad2407f01a0f4be54374fd449338c0a10e416bb284c18ebb5fa0a5b1e35e3cd8c99d835acf64ab703375c62c3fb82218769c",
                                                                        "549c570efc08e2382168d8bfd4233404bb823c1710e570011e310501d9def126236520deff1ddb930e145cc8bd91bd9a388d30ea7530015e9bc986f54481998c",
                                                                        "e82d2b363b503fdfcd40b735eae28568b643f8e10931fe0e15bfabf0ef2f6e7c9dd2f0702e3940268502da4b9ff4edc60aaef02a9d0c25e73090ecda8aedaa4e",
                                                                        "b7cc8eb1dad878e6e67bc33cded37d2b109472e09108b8791d80018868b9472f3a73e6c87a36ed3634d8f83b390d05760f5f46b6da0842f9ee5f6377235b9c31",
                                                                        "7076128cac62b680cd6f905cb47fb79d8deb7a4627977f6c6b0926bddb36f6a1b4d15f854014539a10063a10b00056cb2e3ff6f46b581a36ef7c6365c4902847",
                                                                        "10c6dd60341ddb329e8d83db318c7248816f4e064db0dce365ba32d41a4b77e627791c6953d74d8e6e6fdbeade39c74c2b8bde5525a3c97d87552c3129f0b979",
                                                                        "393a9bf15db0a931559adc4b85ac044adca8e2a5f6429ef201a6c61c7d96e051ee33e14088577b04579c7cde2fbb7ef7546e32a372eb1fe958757fe6465e8ab9"};
        public static List<string> ForbiddenNationalCodeList_Type_2 = new List<string>{
            "bf8d7b44b5101eb4eddb0a071742aafe1d54ebe9c5530498c725dd86f23527702220ed4da201e23b85329c622c0fa40d269c3460f8589a122f7b6ba237437c7c",
            "7303d198223028b7ad5f7c98f71fa10863f3ab050df8590a5ee85dd7d4a09498efc69294949a7f9a26594bbc5e249a228b27a25ee4443e2cf001ffea7362d867",
            "babf2cff6fe590173bdb4dd6b3dfa4f61cda21d4d10bf3ba8c4a2967aeb6463a09d75554123a2a5a8d3237dc3a4ce37849fdda654177142cec44064a8ca92dee"};
        public static List<string> ForbiddenEconomicList_Type_2 = new List<string>{
            "470d9b99a6e2304e4b1d3c0cc72b2b87fdbdb54b4a1b644de1240546df838badfe85d1a8a5a644e8d2b91698fb598dbf39438a8a61d3708d247d9caec87a1ccd",
            "187159e3b8f67d75255c6fcd19b744237152d2548c4739848a37aa0246c699d1b7fab96c1961c71ed207be517cdbcc5599742113f2d54187f8f494fbe8856d20"
        };

        /// <summary>
        /// Captured once from CurrentCulture when the class is first used; a later culture change
        /// does not update these fields.
        /// </summary>
        public static string DecimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        public static string NumberGroupSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator;

        public static string VersionNo = "4.0.4.1";
        public static string VersionNo_Old = "4.0.4.1";
        /// <summary>
        /// Returns null both for empty input and for a code on neither list, and a message only for
        /// a listed code. The input is hashed exactly as given, so surrounding spaces or a
        /// different digit form give a different hash and no match.
        /// </summary>
        public static string CheckForbiddenNationalCode(string nationalCode)
        {
            try
            {
                if (string.IsNullOrEmpty(nationalCode)) return null;
                string hash = GetSha512(nationalCode);
                if((ForbiddenNationalCodeList.Exists(x=>x==hash)))
                return "کاربر گرامی، جهت ثبت کدملی " + nationalCode + " به حراست سازمان امورمالیاتی مراجعه فرمایید.";
                else if (ForbiddenNationalCodeList_Type_2.Exists(x => x == hash))
                    return "کاربر گرامی، امکان ثبت کد/شناسه ملی " + nationalCode + " وجود ندارد - خطای شماره 400";
                return null;
            }
            catch (Exception ex)
            {
                return "خطا در اعتبارسنجی کد/شناسه ملی";
            }
        }
        /// <summary>
        /// Same hashing rule as CheckForbiddenNationalCode, checked against the single
        /// economic-code list.
        /// </summary>
        public static string CheckForbiddenEconomic(string economic)
        {
            try
            {
                if (string.IsNullOrEmpty(economic)) return null;
                string hash = GetSha512(economic);
                if (ForbiddenEconomicList_Type_2.Exists(x => x == hash))
                    return "کاربر گرامی، امکان ثبت کداقتصادی " + economic + " وجود ندارد - خطای شماره 400";
                return null;
            }
            catch (Exception ex)
            {
                return "خطا در اعتبارسنجی کداقتصادی";
            }
        }

        /// <summary>
        /// Hex-encodes the SHA-512 of the input's UTF-8 bytes: 64 bytes become 128 lowercase hex
        /// characters. Null gives an empty string.
        /// </summary>
        public static string GetSha512(string input)
        {
            if (input == null)
            {
                return string.Empty;
            }

            var bytes = System.Text.Encoding.UTF8.GetBytes(input);
            byte[] hash = null;
            using (var algorithm = new System.Security.Cryptography.SHA512Managed())
            {
                hash = algorithm.ComputeHash(bytes);
            }

            string sh = string.Empty;

            foreach (var x in hash)
            {
                // {0:x2} writes each byte as two lowercase digits, so 10 becomes 0a; list entries
                // must be lowercase to match.
                sh += string.Format("{0:x2}", x);                
            }
            return sh;
        }
        #endregion
    }
}
