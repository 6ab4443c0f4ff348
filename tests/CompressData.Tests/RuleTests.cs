/*
 * Pins the single-field checks of FullMethod. Each check returns an empty string when the input
 * passes and a fixed message when it fails, and the messages are compared exactly, leading and
 * trailing spaces included. The cases cover national and economic codes, postal codes, Persian
 * date parsing and period checks, invoice-date dialogs, and plain field rules. The class derives
 * from DbTest, whose helpers store zones and rows. The last test loads the zones into Global
 * before calling the place-code checks, which read that list and write to stored rows.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using CompressData.MyClass;
using Xunit;

namespace CompressData.Tests
{
    public class RuleTests : DbTest
    {
        /// <summary>
        /// The leading and trailing spaces are part of the message this check returns.
        /// </summary>
        const string CodeMeliFormat = " فرمت کد ملی اشتباه است یا فاقداطلاعات است ";

        [Fact]
        public void NationalCodes()
        {
            // With type "1", a ten-digit code passes when it matches the standard check digit. For
            // 0012345679, weights 10 down to 2 on the first nine digits give 112, 112 mod 11 is 2,
            // and 11 − 2 = 9 matches the last digit. The same digits ending in 8 fail.
            Assert.Equal(string.Empty, FullMethod.checkCodeMeli("0012345679", "1"));
            Assert.Equal(CodeMeliFormat, FullMethod.checkCodeMeli("0012345678", "1"));
            Assert.False(FullMethod.isValidateNationalCode10digits("1234567891"));
            // 5555555555 satisfies the check digit (5 × 54 = 270, remainder 6, 11 − 6 = 5), so its
            // rejection comes from something other than the checksum.
            Assert.False(FullMethod.isValidateNationalCode10digits("5555555555"));
            Assert.False(FullMethod.isValidateNationalCode10digits("00123a5679"));
            // Type "2" takes eleven-digit codes and trims surrounding spaces first. A ten-digit
            // code that is valid under type "1" fails under type "2".
            Assert.Equal(string.Empty, FullMethod.checkCodeMeli(" 10860264219 ", "2"));
            Assert.Equal(CodeMeliFormat, FullMethod.checkCodeMeli("10860264218", "2"));
            Assert.Equal(CodeMeliFormat, FullMethod.checkCodeMeli("10860214050", "2"));
            Assert.Equal(CodeMeliFormat, FullMethod.checkCodeMeli("0012345679", "2"));
            // Null input gets the ordinary format message rather than an exception.
            Assert.Equal(CodeMeliFormat, FullMethod.checkCodeMeli(null, "1"));

            // The one-argument overload accepts eight and eleven digits. It has two messages: one
            // without a leading space for ten-digit codes that fail, and one with a leading space
            // for a wrong length or non-digits.
            Assert.Equal(string.Empty, FullMethod.checkCodeMeli("12345679"));
            Assert.Equal(string.Empty, FullMethod.checkCodeMeli("12345678901"));
            Assert.Equal("فرمت کد ملی اشتباه است یا کد ملی وارد نشده است", FullMethod.checkCodeMeli("0012345678"));
            Assert.Equal("فرمت کد ملی اشتباه است یا کد ملی وارد نشده است", FullMethod.checkCodeMeli("1230000001"));
            Assert.Equal(" فرمت کد ملی اشتباه است یا کد ملی وارد نشده است", FullMethod.checkCodeMeli("1234567"));
            Assert.Equal(" فرمت کد ملی اشتباه است یا کد ملی وارد نشده است", FullMethod.checkCodeMeli("12345abc"));

            string kharidar = "کد ملی باید فقط عدد و 10 یا 12 رقمی باشد ";
            // An empty code passes, as do twelve digits. Input is not trimmed, so a leading space
            // before ten digits makes eleven characters and fails.
            Assert.Equal(string.Empty, FullMethod.KharidarNationalCode(""));
            Assert.Equal(string.Empty, FullMethod.KharidarNationalCode("123456789012"));
            Assert.Equal(kharidar, FullMethod.KharidarNationalCode("123456789"));
            Assert.Equal(kharidar, FullMethod.KharidarNationalCode("1234567890123"));
            Assert.Equal(kharidar, FullMethod.KharidarNationalCode(" 1234567890"));
        }

        [Fact]
        public void EconomicCodes()
        {
            string format = " فرمت کد اقتصادی اشتباه است ";
            // The numeric argument and the first digit must agree. Codes starting with 4 pass with
            // 1 and 2 but not with 0, and codes starting with 5 pass only with 0.
            Assert.Equal(string.Empty, FullMethod.checkEconomicNo("411234567890", 1, "شرکت"));
            Assert.Equal(string.Empty, FullMethod.checkEconomicNo("411234567890", 2, "شرکت"));
            Assert.Equal(string.Empty, FullMethod.checkEconomicNo("511234567890", 0, "علی"));
            Assert.Equal(format, FullMethod.checkEconomicNo("411234567890", 0, "شرکت"));
            Assert.Equal(format, FullMethod.checkEconomicNo("511234567890", 1, "شرکت"));
            Assert.Equal(format, FullMethod.checkEconomicNo("61123456789", 1, "شرکت"));
            Assert.Equal(format, FullMethod.checkEconomicNo("41123456789a", 1, "شرکت"));
            // The same code fails or passes depending on the name passed in the third argument.
            Assert.Equal(format, FullMethod.checkEconomicNo("511111111133", 0, "علی"));
            Assert.Equal(string.Empty, FullMethod.checkEconomicNo("511111111133", 0, "فروشگاه مانا"));
            // Blank input is accepted here, not flagged as missing.
            Assert.Equal(string.Empty, FullMethod.checkEconomicNo(" ", 0, "علی"));

            // With true every non-blank code is rejected; with false it passes; blank passes
            // either way.
            Assert.Equal(" کد اقتصادی اشتباه است ", FullMethod.checkEconomicNo_Khareji("411234567890", true));
            Assert.Equal(string.Empty, FullMethod.checkEconomicNo_Khareji("411234567890", false));
            Assert.Equal(string.Empty, FullMethod.checkEconomicNo_Khareji(" ", true));

            Assert.Equal(string.Empty, FullMethod.KharidarEconomicNO(""));
            // Inner spaces are allowed: "4112 3456 7890" passes while a plain thirteen-digit code
            // fails for length, and sixteen digits pass.
            Assert.Equal(string.Empty, FullMethod.KharidarEconomicNO("4112 3456 7890"));
            Assert.Equal(string.Empty, FullMethod.KharidarEconomicNO("1234567890123456"));
            Assert.Equal("طول شماره اقتصادی خریدار مجاز نیست", FullMethod.KharidarEconomicNO("1234567890123"));
            // Unlike the buyer check, this one rejects a blank number, and eleven digits are too
            // short.
            Assert.Equal("شماره اقتصادی طرف قرارداد خالی است", FullMethod.TarafGaradadEconomicNO(" "));
            Assert.Equal(string.Empty, FullMethod.TarafGaradadEconomicNO("1234567890123456"));
            Assert.Equal("طول شماره اقتصادی طرف قرارداد مجاز نیست", FullMethod.TarafGaradadEconomicNO("12345678901"));
        }

        [Fact]
        public void PostalCodesForeignIdsAndForbiddenCodes()
        {
            // The valid code 1314713111 passes, and so does an empty string, but null fails. Apart
            // from the length, letter and all-ones cases, each wrong code changes one digit of the
            // valid one: the second, fifth or sixth.
            Assert.Equal(string.Empty, FullMethod.Check_PostCode("1314713111"));
            Assert.Equal(string.Empty, FullMethod.Check_PostCode(""));
            foreach (string wrong in new[] { "131471311", "13147131a1", "1314513111", "1314703111", "1214713111", "1111111111", null })
                Assert.Equal("کدپستی اشتباه است", FullMethod.Check_PostCode(wrong));

            // The digits must pass a Luhn check. 79927398713 is the usual example, and ending it
            // in 0 breaks the sum. 123455 also satisfies Luhn (5+1+4+6+2+2 = 20), so its rejection
            // shows the length is checked too; 8 and 11 digits pass while 6, 7 and 14 do not.
            Assert.True(FullMethod.VerifyPCode("00000000"));
            Assert.True(FullMethod.VerifyPCode("79927398713"));
            Assert.False(FullMethod.VerifyPCode("79927398710"));
            Assert.False(FullMethod.VerifyPCode("123455"));
            Assert.False(FullMethod.VerifyPCode("12345678901234"));
            Assert.False(FullMethod.VerifyPCode("7777777"));

            // Ordinary codes, null and empty strings all return null, meaning nothing is
            // forbidden.
            Assert.Null(FullMethod.CheckForbiddenNationalCode("0012345679"));
            Assert.Null(FullMethod.CheckForbiddenNationalCode(null));
            Assert.Null(FullMethod.CheckForbiddenNationalCode(""));
            Assert.Null(FullMethod.CheckForbiddenEconomic("411234567890"));
            Assert.Null(FullMethod.CheckForbiddenEconomic(null));
            Assert.Null(FullMethod.CheckForbiddenEconomic(""));
        }

        [Fact]
        public void PersianDates()
        {
            // FormatPersianDate accepts '-' or '\' as separators and pads month and day to two
            // digits. 1395/12/30 is valid because 1395 is a leap year in the Persian calendar;
            // 1396/12/30 is not.
            Assert.Equal("1395/04/01", FullMethod.FormatPersianDate("1395-4-1"));
            Assert.Equal("1395/12/30", FullMethod.FormatPersianDate("1395\\12\\30"));
            var wrongs = new[]
            {
                Tuple.Create("13950401", "روز، ماه و سال بايد با کاراکتر '/' از هم جدا شوند"),
                Tuple.Create(" /04/01", "سال را اشتباه وارد کرده اید"),
                Tuple.Create("1395//01", "ماه را اشتباه وارد کرده اید"),
                Tuple.Create("1395/04/", "روز را اشتباه وارد کرده اید"),
                Tuple.Create("1199/04/01", "سال را اشتباه وارد کرده اید"),
                Tuple.Create("1395/13/01", "ماه را اشتباه وارد کرده اید"),
                Tuple.Create("1395/01/32", "روز را اشتباه وارد کرده اید"),
                Tuple.Create("1395/07/31", "اين ماه بيش از 30 روز نمي تواند باشد"),
                Tuple.Create("1396/12/30", "اين ماه نمي تواند بيش از 29 روز باشد"),
            };
            foreach (var wrong in wrongs)
            {
                // FormatPersianDate throws a plain Exception carrying the message, while
                // CheckFormatPersianDate returns the same text. The order of the checks shows in
                // the cases: separator first, then year, month and day, then month length. Year
                // 1199 is out of range, and months from 7 on have at most 30 days.
                Assert.Equal(wrong.Item2, Assert.Throws<Exception>(() => FullMethod.FormatPersianDate(wrong.Item1)).Message);
                Assert.Equal(wrong.Item2, FullMethod.CheckFormatPersianDate(wrong.Item1));
            }
            // The first six months allow 31 days. Input that is not digits, or that lacks a day,
            // gets one general message instead of a per-part one.
            Assert.Equal(string.Empty, FullMethod.CheckFormatPersianDate("1395/06/31"));
            Assert.Equal("تـاریخ به صورت روز/ماه/سال و کامل وارد شود مثال 1391/04/01", FullMethod.CheckFormatPersianDate("1395/ab/01"));
            Assert.Equal("تـاریخ به صورت روز/ماه/سال و کامل وارد شود مثال 1391/04/01", FullMethod.CheckFormatPersianDate("1395/04"));

            // FormatShamsi pads like FormatPersianDate but signals failure by returning the string
            // "false". It requires '/' separators and a four-digit year, and it rejects the same
            // impossible days.
            Assert.Equal("1395/04/01", FullMethod.FormatShamsi("1395/4/1"));
            Assert.Equal("1395/12/30", FullMethod.FormatShamsi("1395/12/30"));
            foreach (string wrong in new[] { "1395-04-01", "01395/04/01", "1396/12/30", "1395/07/31", "13950401", "" })
                Assert.Equal("false", FullMethod.FormatShamsi(wrong));

            string outside = "تاریخ فاکتور مربوط به فصل گزارش فهرست صورت معاملات نیست";
            // Season "2" covers months 4 to 6, so 1395/5/10 is inside while 07/01 and 03/31 fall
            // outside. An unpadded month is accepted by this check.
            Assert.Equal(string.Empty, FullMethod.check_FactorDate("1395/5/10", "1395", "2", "foroush"));
            Assert.Equal(outside, FullMethod.check_FactorDate("1395/07/01", "1395", "2", "kharid"));
            Assert.Equal(outside, FullMethod.check_FactorDate("1395/03/31", "1395", "2", "kharid"));
            // A blank date gives one message for foroush and kharid and a different one for
            // gharardad. A non-numeric season gives a format message.
            Assert.Equal("اطلاعات فاکتور کامل نیست", FullMethod.check_FactorDate(" ", "1395", "2", "foroush"));
            Assert.Equal("اطلاعات فاکتور کامل نیست", FullMethod.check_FactorDate("", "1395", "2", "kharid"));
            Assert.Equal("تاریخ فاکتور صحیح نیست", FullMethod.check_FactorDate("", "1395", "2", "gharardad"));
            Assert.Equal("فرمت تاریخ فاکتور اشتباه است", FullMethod.check_FactorDate("1395/05/10", "1395", "x", "foroush"));

            // In "Fasl" mode the number is a season and 1395/06/31 is its last day; in "Mah" mode
            // it is a month, and a date in the next month fails.
            Assert.Equal(string.Empty, FullMethod.CheckTarikhBaGozaresh(1395, 2, "1395/06/31", "Fasl"));
            Assert.Equal("تاریخ این معامله جلوتر از فصل فهرست صورت معاملات است", FullMethod.CheckTarikhBaGozaresh(1395, 2, "1395/07/01", "Fasl"));
            Assert.Equal(string.Empty, FullMethod.CheckTarikhBaGozaresh(1395, 4, "1395/04/15", "Mah"));
            Assert.Equal("تاریخ این معامله مربوط به ماه و سال فهرست صورت معاملات نیست", FullMethod.CheckTarikhBaGozaresh(1395, 4, "1395/05/01", "Mah"));

            // The year part must equal PersianCalendar's year for the current time, and the result
            // must have three '/'-separated parts.
            string[] parts = FullMethod.PersianDate().Split('/');
            Assert.Equal(new PersianCalendar().GetYear(DateTime.Now).ToString(), parts[0]);
            Assert.Equal(3, parts.Length);

            Zone zone = new Zone();
            // 2016-06-21 maps to 1395/04/01. The round trip through shamsitomiladi and
            // DateTime.Parse must keep the leap day 1395/12/30.
            Assert.Equal("1395/04/01", zone.MiladiToShamsi(new DateTime(2016, 6, 21)));
            Assert.Equal("1395/12/30", zone.MiladiToShamsi(DateTime.Parse(zone.shamsitomiladi("1395/12/30"))));
        }

        [Fact]
        public void InvoiceDateMessages()
        {
            // Each case holds the date text, the invoice number, the expected return value and the
            // single expected message, or null when none should be shown.
            var cases = new[]
            {
                Tuple.Create("13  /  /", "", true, (string)null),
                Tuple.Create("1395/05/10", "", false, "شماره و تـاریخ صورتحساب را کامل وارد نمایید  "),
                Tuple.Create("    /  /", "12", false, "شماره و تـاریخ صورتحساب را کامل وارد نمایید  "),
                Tuple.Create("1395/5/10", "12", false, "تـاریخ صورتحساب به صورت روز/ماه/سال و کامل وارد شود مثال 1395/04/01 "),
                Tuple.Create("1395-05-10", "12", false, "تـاریخ صورتحساب به صورت روز/ماه/سال و کامل وارد شود مثال 1395/07/01 "),
                Tuple.Create("1395/08/10", "12", false, "تاریخ این صورتحساب مربوط به فصل گزارش فهرست صورت معاملات نیست "),
                Tuple.Create("1395/05/10", "12", true, (string)null),
            };
            foreach (var c in cases)
            {
                // The flag is reset for each case, so the asserted value comes only from this
                // case's call.
                bool result = true;
                // The assigned value is the check's return value, and the list compared below is
                // what Dialogs.Answer returns for the call: empty or exactly one message.
                var messages = Dialogs.Answer(() => result = FullMethod.checkFactorDate(c.Item1, "1395", "2", c.Item2));
                Assert.Equal(c.Item3, result);
                Assert.Equal(c.Item4 == null ? new string[0] : new[] { c.Item4 }, messages);
            }
            // A non-numeric season shows a format message, even for a valid date and number.
            Assert.Equal(new[] { "فرمت تاریخ صورتحساب اشتباه است " }, Dialogs.Answer(() => FullMethod.checkFactorDate("1395/05/10", "1395", "x", "12")));
        }

        [Fact]
        public void FieldRules()
        {
            // Only ASCII digits pass: Persian digits get their own message, and empty and null get
            // different messages.
            Assert.Equal(string.Empty, FullMethod.Radif("12"));
            Assert.Equal("شماره ردیف تنها می تواند شامل اعداد صحیح باشد.", FullMethod.Radif("۱۲"));
            Assert.Equal("ردیف خالی است", FullMethod.Radif(""));
            Assert.Equal("قالب ردیف اشتباه است", FullMethod.Radif(null));
            Assert.True(FullMethod.IsDigitsOnly(""));

            // Two-letter names pass and one-letter names fail. Fifty-two letters is too long for a
            // first name, but a last name of one hundred letters passes.
            Assert.Equal(string.Empty, FullMethod.checkFirstName("علی"));
            Assert.Equal(" نام طرف دوم معامله نامعتبر است", FullMethod.checkFirstName("ع"));
            Assert.Equal(" نام طرف دوم معامله نامعتبر است", FullMethod.checkFirstName(new string('ب', 51) + "ا"));
            Assert.Equal(string.Empty, FullMethod.checkLastName(new string('ب', 99) + "ا"));
            Assert.Equal(" نام طرف دوم معامله نامعتبر است", FullMethod.checkLastName("ممم"));
            Assert.Equal(string.Empty, FullMethod.checkAddress("تهران، خیابان اول"));
            // The address is trimmed before its length is checked: "  تهران   " is 10 characters
            // raw but 5 once trimmed, so it fails. The normal limit is 80 characters and the
            // emtena variant allows up to 150.
            Assert.Equal(" آدرس طرف دوم معامله بین 10 تا 80 کاراکتر باشد", FullMethod.checkAddress("  تهران   "));
            Assert.Equal(" آدرس طرف دوم معامله بین 10 تا 80 کاراکتر باشد", FullMethod.checkAddress(new string('ب', 80) + "ا"));
            Assert.Equal(string.Empty, FullMethod.checkAddress_emtena(new string('ب', 80) + "ا"));
            Assert.Equal(" آدرس طرف دوم معامله بین 10 تا 150 کاراکتر باشد", FullMethod.checkAddress_emtena(new string('ب', 150) + "ا"));
            // A single space passes with these arguments, while null fails.
            Assert.True(FullMethod.CheckString(" ", 2, 0));
            Assert.False(FullMethod.CheckString(null, 0, 0));

            string separators = "مبالغ اعشاری مورد تایید نمی باشد و جداکننده نظیر کاما و اسلش و نقطه نباید به کار گرفته شود";
            Assert.Equal(string.Empty, FullMethod.Price("0"));
            // Thousands separators, decimal marks, spaces, the no-break space, apostrophes,
            // letters and a 29-digit value all get the same message. Only a minus sign and an
            // empty string have messages of their own.
            foreach (string wrong in new[] { "1,000", "1.5", "1 000", "1/2", "1،000", "1٫5", "1\u00A0000", "1'000", "abc", "99999999999999999999999999999" })
                Assert.Equal(separators, FullMethod.Price(wrong));
            Assert.Equal("مبالغ نمی تواند منفی باشند", FullMethod.Price("-5"));
            Assert.Equal("مبلغ خالی است", FullMethod.Price(""));

            // Type codes are trimmed, so " 3 " passes. The Type1 check gives null and empty
            // different messages, and each check has its own accepted range, so "3" passes one
            // seller check and fails the other.
            Assert.Equal(string.Empty, FullMethod.HCKharidarTypeCode(" 3 "));
            Assert.Equal(" نوع خریدار خالی است", FullMethod.HCKharidarTypeCode(""));
            Assert.Equal("نوع خریداراشتباه است ", FullMethod.HCKharidarTypeCode("4"));
            Assert.Equal(string.Empty, FullMethod.HCKharidarType1Code("3"));
            Assert.Equal("  نوع خریدار(ماشین فروش، عادی،...) خالی است", FullMethod.HCKharidarType1Code(null));
            Assert.Equal("نوع خریدار(ماشین فروش، عادی،...) اشتباه است ", FullMethod.HCKharidarType1Code(""));
            Assert.Equal(string.Empty, FullMethod.HCForoushandeType1Code("2"));
            Assert.Equal("نوع فروشنده(عادی،طرف معامله خارجی...) اشتباه است ", FullMethod.HCForoushandeType1Code("3"));
            Assert.Equal(string.Empty, FullMethod.HCForoushandeTypeCode("3"));
            Assert.Equal("نوع فروشنده(مصرف کننده ، عادی) اشتباه است ", FullMethod.HCForoushandeTypeCode("4"));
            Assert.Equal(string.Empty, FullMethod.HCTarafGharardadType1Code("2"));
            Assert.Equal("نوع طرف قرارداد(عادی،خارجی) اشتباه است ", FullMethod.HCTarafGharardadType1Code("3"));
            Assert.Equal("  نوع طرف قرارداد خالی است", FullMethod.HCTarafGaradadTypeCode(" "));
            Assert.Equal("نوع طرف قرارداد اشتباه است ", FullMethod.HCTarafGaradadTypeCode("0"));

            // "True", "false" and "TRUE" pass regardless of case. The value is not trimmed, so "
            // true" fails, while blank and null each get their own message.
            Assert.Equal(string.Empty, FullMethod.BargashtType("True"));
            Assert.Equal(string.Empty, FullMethod.BargashtType("false"));
            Assert.Equal("برگشتی خالی است", FullMethod.BargashtType(" "));
            Assert.Equal("ارزش داده ی برگشتی اشتباه است", FullMethod.BargashtType(" true"));
            Assert.Equal("قالب برگشتی اشتباه است", FullMethod.BargashtType(null));
            Assert.Equal(string.Empty, FullMethod.TakhfifType("TRUE"));
            Assert.Equal("تخفیف خالی است", FullMethod.TakhfifType(""));
            Assert.Equal("ارزش داده ی تخفیف اشتباه است", FullMethod.TakhfifType("1"));

            // Only the length is tested here: 51 characters fail.
            Assert.Equal(string.Empty, FullMethod.tell("021-88888888"));
            Assert.Equal("طول شماره تلفن اشتباه است ", FullMethod.tell(new string('1', 51)));
            // Arabic kaf and yeh become their Persian forms, "ۀ" becomes "هٔ", and Arabic-Indic
            // digits become Persian digits. Null passes through as null.
            Assert.Equal("کیهٔ ۰۳۹", FullMethod.FixPersianString("كيۀ ٠٣٩"));
            Assert.Null(FullMethod.FixPersianString(null));

            string foreign = "کشور طرف معامله خارجی اشتباه است";
            // For the same type and number, the flag and whether the two codes match decide the
            // result. With "Gharardad" even matching codes and true fail.
            Assert.Equal(foreign, FullMethod.ShahrKharji("foroush", 3, false, "19", "98"));
            Assert.Equal(string.Empty, FullMethod.ShahrKharji("foroush", 3, true, "19", "19"));
            Assert.Equal(string.Empty, FullMethod.ShahrKharji("foroush", 3, false, "98", "98"));
            Assert.Equal(string.Empty, FullMethod.ShahrKharji("foroush", 2, false, "19", "19"));
            Assert.Equal(foreign, FullMethod.ShahrKharji("kharid", 2, false, "98", "19"));
            Assert.Equal(string.Empty, FullMethod.ShahrKharji("kharid", 2, true, "19", "19"));
            Assert.Equal(foreign, FullMethod.ShahrKharji("Gharardad", 2, true, "19", "19"));

            // Null yields the combined title. Input is trimmed, so " 1394 " picks the first title
            // and "1395" the second.
            Assert.Equal("امتناع/عرضه به مصرف کننده نهایی و سایر موارد مرتبط", FullMethod.Titr_Emtena(null));
            Assert.Equal("امتناع", FullMethod.Titr_Emtena(" 1394 "));
            Assert.Equal("عرضه به مصرف کننده نهایی و سایر موارد مرتبط", FullMethod.Titr_Emtena("1395"));

            // The document number is trimmed. Blank, longer than 50 characters and null each get a
            // message naming the document type passed in.
            Assert.Equal(string.Empty, FullMethod.check_DocNo(" 12 ", "فاکتور"));
            Assert.Equal("شماره فاکتور کامل نیست", FullMethod.check_DocNo(" ", "فاکتور"));
            Assert.Equal("شماره فاکتور معتبر نیست", FullMethod.check_DocNo(new string('1', 51), "فاکتور"));
            Assert.Equal("فرمت شماره فاکتور اشتباه است", FullMethod.check_DocNo(null, "فاکتور"));
            // Blank or empty fields pass, while a date that is present returns a message.
            Assert.Equal(string.Empty, FullMethod.CheckFactorFields(" ", ""));
            Assert.Equal("اطلاعات فاکتور موجود است", FullMethod.CheckFactorFields("", "1395/01/01"));

            // Only 1395 passes. The 1396 message starts with a fixed line and continues with
            // further text.
            Assert.Equal(string.Empty, FullMethod.checkSalFasl_ver95("1395"));
            Assert.StartsWith("سال و فصل نامعتبر است\n", FullMethod.checkSalFasl_ver95("1396"));
            // Years 1391 to 1396, months 1 to 12 and seasons 1 to 4 are accepted, inclusive at
            // both ends.
            Assert.True(FullMethod.CheckYear(1391));
            Assert.True(FullMethod.CheckYear(1396));
            Assert.False(FullMethod.CheckYear(1390));
            Assert.False(FullMethod.CheckYear(1397));
            Assert.True(FullMethod.CheckMonth(12));
            Assert.False(FullMethod.CheckMonth(0));
            Assert.False(FullMethod.CheckMonth(13));
            Assert.True(FullMethod.CheckSeason(1));
            Assert.True(FullMethod.CheckSeason(4));
            Assert.False(FullMethod.CheckSeason(5));
            Assert.False(FullMethod.CheckSeason(0));
        }

        [Fact]
        public void PlacesReadTheStoredZones()
        {
            // Zones must be stored before Global.LoadZone runs, because the checks below read the
            // loaded list. City 2001001 is stored under province 19 even though its code starts
            // with 20.
            StoreZone("1900000", "استان", 19, "استان");
            StoreZone("1901001", "شهر", 19, "استان");
            StoreZone("1902000", "شهر حذف شده", 19, "استان");
            StoreZone("2001001", "شهر دیگر", 19, "استان");
            // Rows 7 and 8 start with KharidarHozeh 5, so the row reads further down show what
            // Hoze wrote.
            Run("INSERT INTO Foroush_Detail(Radif,KharidarHozeh) values(@a,@b)", 7, 5);
            Run("INSERT INTO Foroush_Detail(Radif,KharidarHozeh) values(@a,@b)", 8, 5);
            Global.LoadZone();

            Assert.Equal(string.Empty, FullMethod.StateCode("19"));
            Assert.Equal("کد استان مجاز نیست", FullMethod.StateCode("20"));
            // State codes are not trimmed, so " 19" fails while blank gets its own message.
            Assert.Equal("کد استان مجاز نیست", FullMethod.StateCode(" 19"));
            Assert.Equal("کد استان خالی است", FullMethod.StateCode(" "));

            Assert.Equal(string.Empty, FullMethod.CityCode("1901001", true));
            // With false the city check fails on the province before looking at the city code.
            Assert.Equal("کد استان اشتباه وارد شده است", FullMethod.CityCode("1901001", false));
            Assert.Equal("کد شهر خالی است", FullMethod.CityCode(" ", true));
            // 1902000 is stored but gets a longer message with extra wording, while a code stored
            // under another prefix and an unstored code get the short message.
            Assert.StartsWith("کد شهر مجاز نیست. احتمالا", FullMethod.CityCode("1902000", true));
            Assert.Equal("کد شهر مجاز نیست", FullMethod.CityCode("2001001", true));
            Assert.Equal("کد شهر مجاز نیست", FullMethod.CityCode("1909999", true));

            // The two flags are checked in order, province then city, and a one-digit state gets a
            // format message. On success Hoze returns the city code and writes it into the named
            // table and column for that row. A city that is not stored returns "0" and writes 0.
            Assert.Equal("حوزه : کد استان اشتباه وارد شده است", FullMethod.Hoze("7", false, true, "1901001", "19", "Foroush_Detail", "KharidarHozeh"));
            Assert.Equal("حوزه : کد شهر اشتباه وارد شده است", FullMethod.Hoze("7", true, false, "1901001", "19", "Foroush_Detail", "KharidarHozeh"));
            Assert.Equal("حوزه : قالب خریدار حوزه اشتباه است", FullMethod.Hoze("7", true, true, "1901001", "1", "Foroush_Detail", "KharidarHozeh"));
            Assert.Equal("1901001", FullMethod.Hoze("7", true, true, "1901001", "19", "Foroush_Detail", "KharidarHozeh"));
            Assert.Equal("0", FullMethod.Hoze("8", true, true, "1001001", "10", "Foroush_Detail", "KharidarHozeh"));
            var rows = Query("select Radif, KharidarHozeh from Foroush_Detail order by Radif").Rows;
            // The stored values come back as ints, which confirms the two updates replaced the
            // initial 5.
            Assert.Equal(new object[] { 1901001, 0 }, new[] { rows[0][1], rows[1][1] });

            // The flags fail in the same order as in Hoze. A blank first argument returns an empty
            // string, "1 0" returns null, and "1" gives a format message.
            Assert.Equal("کد استان اشتباه وارد شده است", FullMethod.TarafGaradadHozeh("19", false, false, "1901001"));
            Assert.Equal("کد شهر اشتباه وارد شده است", FullMethod.TarafGaradadHozeh("19", true, false, "1901001"));
            Assert.Equal(string.Empty, FullMethod.TarafGaradadHozeh(" ", true, true, "1901001"));
            Assert.Equal("1901001", FullMethod.TarafGaradadHozeh("19", true, true, "1901001"));
            Assert.Null(FullMethod.TarafGaradadHozeh("1 0", true, true, "1001001"));
            Assert.Equal("قالب شماره اقتصادی طرف قرارداد اشتباه است", FullMethod.TarafGaradadHozeh("1", true, true, "1001001"));
        }
    }
}
