/*
 * Checks purchase-detail rows read from the Kharid_Detail table and lists the rows that fail, one
 * line per row, in a grid. On load the form resets the shared Global purchase state, then runs the
 * check at once: AmadeSazi prepares the data, SetDataKharidDetailToGrid loads rows into the static
 * tables dataKharid and dataKharid2, and SetDataKharidDetailToList validates each row and collects
 * failures in Global.ListKharidDetailError. setSecurity then fills the Security totals, which the
 * Excel export also reads. tpCall chooses between all rows and unsent rows only, and changes which
 * messages and confirmations appear.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Linq;
using System.Windows.Forms;
using CompressData.MyClass;

namespace CompressData
{
    /// <summary>
    /// A borderless form that drives one validation pass over purchase details and can export the
    /// failing rows. Its results go out through Global flags, Security fields and FlagExit rather
    /// than through a return value.
    /// </summary>
    public class FrmKharidSurvey : CompressData.Template.TemplateForm
    {
        /// <summary>
        /// Each query method creates a new DataAccess here, so this field holds only the most
        /// recent one.
        /// </summary>
        private DataAccess _dataAccess;
        /// <summary>
        /// A value of 2 limits the check to rows with IsSent false. A value of 1 hides the success
        /// message, skips the cancel confirmation and sets DoneKharid when there are no rows.
        /// </summary>
        public int tpCall;
        System.ComponentModel.IContainer components = null;
        private Panel pnlCommand;
        private Button btnCancel;
        private Button btnSurveyDetail;
        private DataGridView dgv;
        private GroupBox gbData;
        private Button CancelBarresi;
        private Label label1;
        private Label label2;
        private ProgressBar progressBar1;
        private Button btnExl;
        private FolderBrowserDialog SaveFile;
        /// <summary>
        /// Set to true on the cancel path and the empty-table path, and set to false only after a
        /// pass that finds no errors.
        /// </summary>
        bool _flagExit;

        public bool FlagExit
        {
            get { return _flagExit; }
            set { _flagExit = value; }
        }
        /// <summary>
        /// These tables are static, so every instance of the form shares them and the last load
        /// overwrites them. _dataKharid holds the rows to check and _dataKharid2 holds every
        /// Kharid_Detail row.
        /// </summary>
        static DataTable _dataKharid;
        static DataTable _dataKharid2;

        /// <summary>
        /// The form does nothing until it loads. The caller must pass tpCall here because loading
        /// reads it at once.
        /// </summary>
        public FrmKharidSurvey(int _tpcall)
        {
            InitializeComponent();
            tpCall = _tpcall;
        }

        /// <summary>
        /// Cancel runs first, so DoneKharid is false and the detail lists are new before the check
        /// starts. The check then starts without a user click.
        /// </summary>
        private void FrmKharidSurveyLoad(object sender, EventArgs e)
        {
            Cancel();
            btnSurveyDetail.Focus();
            BtnSurveyDetailClick(sender, e);
        }

        
        /// <summary>
        /// If AmadeSazi throws, the pass stops before any query runs. Otherwise the stop button is
        /// enabled and the shared stop flag is cleared, so a stop from an earlier pass does not
        /// hide the error message in this pass.
        /// </summary>
        private void BtnSurveyDetailClick(object sender, EventArgs e)
        {
            if (!AmadeSazi())
            {
                MessageBox.Show("ساختار فایل اکسس شما صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            CancelBarresi.Enabled = true;
            FullMethod.Cancel = false;
            // The command panel stays disabled until one of the exit paths in
            // SetDataKharidDetailToList enables it again.
            pnlCommand.Enabled = false;
            SetDataKharidDetailToGrid();
            // setSecurity runs after the whole pass, whether rows failed, no rows were found or
            // the form was closed.
            setSecurity();
        }


        /// <summary>
        /// داده های جزئیات خرید موجود در فایل اکسس بررسی و رکوردهای نامعتبر فهرست می شوند
        /// </summary>
        public void SetDataKharidDetailToList()
        {
            // sal and fasl are read once here and then select which identity rules each row gets
            // inside the loop.
            short sal, fasl;
            bool dorost;
            DataTable dt;

            try
            {
                #region Check Salfasl exced

                sal = 0;
                fasl = 0;
                dorost = false;
                DataTable kD_all = Kharid();
                if (kD_all.Rows.Count > 0)
                {
                    // The year and season are read only from the first row of the Kharid table. If
                    // that table is empty, or either value fails to parse or check, dorost stays
                    // false and the whole validation stops with the incomplete year/season
                    // message.
                    if (short.TryParse(kD_all.Rows[0]["HCYearCode"].ToString(), out sal) && short.TryParse(kD_all.Rows[0]["HCFaslTypeCode"].ToString(), out fasl))
                        if (FullMethod.CheckYear(sal) && FullMethod.CheckSeason(fasl))
                        {
                            dorost = true;

                            // A non-empty message from this year check stops the pass before any
                            // row is read.
                            string msgSalfasl = FullMethod.checkSalFasl_ver95(sal.ToString());
                            if (msgSalfasl != "")
                            {
                                System.Windows.Forms.MessageBox.Show(msgSalfasl, "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                pnlCommand.Enabled = true;
                                return;
                            }
                        }
                }

                if (!dorost)
                {
                    System.Windows.Forms.MessageBox.Show("اطلاعات مربوط به سال و فصل خرید کامل نیست", "خطا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    pnlCommand.Enabled = true;
                    return;
                }
                #endregion

                // dt is the static table that SetDataKharidDetailToGrid fills just before this
                // method is called. When tpCall is 2 it holds only unsent rows, otherwise it holds
                // every Kharid_Detail row.
                dt = dataKharid;
                // One progress step per row, so the bar reaches its maximum only when every row
                // has been visited.
                progressBar1.Maximum = dt.Rows.Count;
                progressBar1.Step = 1;
                progressBar1.Value = 0;
                progressBar1.Minimum = 0;

                // CheckRadif runs once over the whole table before the loop. Any message it
                // returns stops the pass with no row checked.
                string checks = FullMethod.CheckRadif("Kharid_Detail");
                if (checks != string.Empty)
                {
                    System.Windows.Forms.MessageBox.Show(checks, "خطا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    pnlCommand.Enabled = true;
                    return;
                }

                foreach (DataRow dr in dt.Rows)
                {
                    // When parsing fails the value is 0. For example, text "x" gives 0, so neither
                    // the type-1 nor the type-2 branch below applies to that row.
                    short.TryParse(dr["HCForoushandeType1Code"].ToString(), out short HCForoushandeType1Code);
                    short.TryParse(dr["HCForoushandeTypeCode"].ToString(), out short HCForoushandeTypeCode);

                    progressBar1.PerformStep();
                    label2.Text = progressBar1.Value.ToString();
                    // err collects comma-ended messages for this row. A non-empty err at the end
                    // of the loop puts the row in the error list.
                    string err = string.Empty;
                    string msg;

                    KharidDetail kd = new KharidDetail();

                    // FullMethod.Radif returns an empty string when the value passes, and the
                    // field is cast only in that case.
                    string checkRadif = FullMethod.Radif(dr["Radif"].ToString());
                    if (checkRadif == string.Empty)
                        kd.Radiff = (int?)dr["Radif"];
                    else
                        err = err + checkRadif + ",";

                    // The value is compared as text, so DBNull gives "" and sets false here,
                    // unlike the Convert call just below.
                    kd.IsHagholAmalKari = dr["IsHagholAmalKari"].ToString().ToLower() == "true";

                    // Convert.ToBoolean throws on DBNull, so a row with no Sarjam value sends the
                    // whole pass to the outer catch. A true value marks a summary row, whose
                    // seller fields must all be blank.
                    if (Convert.ToBoolean(dr["Sarjam"]))
                    {
                        kd.HCForoushandeType1Code = 0;
                        kd.HCForoushandeTypeCode = 0;
                        kd.Sarjam = Convert.ToBoolean(dr["Sarjam"]);

                        if (dr["KalaKhadamatName"].ToString().Trim() == string.Empty)
                            kd.KalaKhadamatName = "";
                        else
                            err = err + "نام کالا یا خدمات نامعتبر است,";


                        #region CheckCode Kala

                        // Convert.ToInt64 throws on non-numeric text, which also ends in the outer
                        // catch instead of being added to err.
                        if (dr["KalaCode"] != System.DBNull.Value)
                            if (!string.IsNullOrEmpty(dr["KalaCode"].ToString().Trim()))
                                kd.KalaCode = (int)Convert.ToInt64(dr["KalaCode"]);

                        #endregion

                        if (dr["ForoushandeAddress"].ToString().Trim() == string.Empty)
                            kd.ForoushandeAddress = "";
                        else
                            err = err + "آدرس نامعتبر است,";


                        // After trimming, this column passes only when it is blank or equals the
                        // single summary word.
                        if (dr["ForoushandeLastNameSherkatName"].ToString().Trim() == string.Empty)
                            kd.ForoushandeName = dr["ForoushandeLastNameSherkatName"].ToString();
                        else if (dr["ForoushandeLastNameSherkatName"].ToString().Trim() == "سرجمع")
                            kd.ForoushandeName = dr["ForoushandeLastNameSherkatName"].ToString();
                        else
                            err = err + "نام طرف دوم معامله نامعتبر است,";

                        if (dr["ForoushandeName"].ToString().Trim() == string.Empty)
                            kd.ForoushandeName = dr["ForoushandeName"].ToString();
                        else
                            err = err + "نام طرف دوم معامله نامعتبر است,";

                        if (dr["ForoushandeNationalCode"].ToString().Trim() == string.Empty)
                            kd.ForoushandeNationalCode = "";
                        else
                            err = err + "شناسه/کدملی نامعتبر است,";

                        if (dr["ForoushandeEconomicNO"].ToString().Trim() == string.Empty)
                            kd.ForoushandeEconomicNO = "";
                        else
                            err = err + "کداقتصادی نامعتبر است,";

                        if (dr["ForoushandePostCode"].ToString().Trim() == string.Empty)
                            kd.ForoushandePostCode = "";
                        else
                            err = err + "کدپستی نامعتبر است,";

                        if (dr["ForoushandePerCityCode"].ToString().Trim() == string.Empty)
                            kd.ForoushandePerCityCode = "";
                        else
                            err = err + "پیش شماره تلفن نامعتبر است,";

                        if (dr["ForoushandeTell"].ToString().Trim() == string.Empty)
                            kd.ForoushandeTell = "";
                        else
                            err = err + " شماره تلفن نامعتبر است,";

                        // Summary rows get zero location codes and never reach the state, city and
                        // area checks in the else branch.
                        kd.StateCode = 0;
                        kd.CityCode = 0;
                        kd.ForoushandeHozeh = 0;
                    }
                    else
                    {
                        // In this branch each FullMethod check returns an empty string on success.
                        // Otherwise its text is appended, and the kd field stays unset.
                        msg = FullMethod.HCForoushandeType1Code(dr["HCForoushandeType1Code"].ToString());
                        if (msg == string.Empty)
                            kd.HCForoushandeType1Code = HCForoushandeType1Code;
                        else
                            err = err + msg + ",";

                        msg = FullMethod.HCForoushandeTypeCode(dr["HCForoushandeTypeCode"].ToString());
                        // int.Parse is reached only after the check returned empty, and the code
                        // relies on that check to reject non-numeric text.
                        if (msg == string.Empty)
                            kd.HCForoushandeTypeCode = int.Parse(dr["HCForoushandeTypeCode"].ToString());
                        else
                            err = err + msg + ",";

                        msg = FullMethod.KalaKhadamatName(dr["KalaKhadamatName"].ToString());
                        if (msg == string.Empty)
                            kd.KalaKhadamatName = dr["KalaKhadamatName"].ToString();
                        else
                            err = err + msg + ",";

                        if (dr["KalaCode"] != System.DBNull.Value)
                            if (!string.IsNullOrEmpty(dr["KalaCode"].ToString().Trim()))
                                kd.KalaCode = (int)Convert.ToInt64(dr["KalaCode"]);

                        string checkingAddress = FullMethod.checkAddress(dr["ForoushandeAddress"].ToString());
                        if (checkingAddress == string.Empty)
                            kd.ForoushandeAddress = dr["ForoushandeAddress"].ToString();
                        else
                            err = err + checkingAddress + ",";

                        msg = FullMethod.checkLastName(dr["ForoushandeLastNameSherkatName"].ToString());
                        if (msg == string.Empty)
                            kd.ForoushandeLastNameSherkatName = dr["ForoushandeLastNameSherkatName"].ToString();
                        else
                            err = err + msg + ",";

                        // The first name is checked only when the seller type code is 1. For other
                        // types the column is ignored.
                        if (HCForoushandeTypeCode == 1)
                        {
                            msg = FullMethod.checkFirstName(dr["ForoushandeName"].ToString());
                            if (msg == string.Empty)
                                kd.ForoushandeName = dr["ForoushandeName"].ToString();
                            else
                                err = err + msg + ",";
                        }

                        // These are the rules for year 1391, seasons 1 to 3. HCForoushandeTypeCode
                        // - 1 is passed to checkEconomicNo, so type 1 becomes 0 and type 2 becomes
                        // 1. The else branch below also runs for these seasons, so a type-2
                        // national code goes through VerifyPCode there as well.
                        if (sal == 1391 && (fasl == 1 || fasl == 2 || fasl == 3))
                        {
                            if (dr["ForoushandeNationalCode"].ToString().Trim() != string.Empty)
                            {
                                if (HCForoushandeType1Code == 1)
                                {
                                    msg = FullMethod.checkCodeMeli(dr["ForoushandeNationalCode"].ToString().Trim(), dr["HCForoushandeTypeCode"].ToString());
                                    if (msg == string.Empty)
                                        kd.ForoushandeNationalCode = dr["ForoushandeNationalCode"].ToString().Trim();
                                    else
                                        err = err + msg + ",";
                                }

                                if (HCForoushandeType1Code == 2)
                                {
                                    if (FullMethod.VerifyPCode(dr["ForoushandeNationalCode"].ToString().Trim()))
                                        kd.ForoushandeNationalCode = dr["ForoushandeNationalCode"].ToString().Trim();
                                    else
                                        err = err + "شماره اختصاصی شخص خارجی نامعتبر است,";
                                }

                            }

                            if (dr["ForoushandeEconomicNO"].ToString().Trim() != string.Empty)
                            {
                                msg = FullMethod.checkEconomicNo(dr["ForoushandeEconomicNO"].ToString().Trim(), HCForoushandeTypeCode - 1, dr["ForoushandeLastNameSherkatName"].ToString());
                                if (msg == string.Empty)
                                    kd.ForoushandeEconomicNO = dr["ForoushandeEconomicNO"].ToString().Trim();
                                else
                                    err = err + msg + ",";
                            }
                        }

                        // From 1392 on, and in season 4 of any year, a row must carry a national
                        // code or an economic number. For example, sal 1391 with fasl 4 falls
                        // under this rule, while 1391 with fasl 2 does not. When both are empty,
                        // this message is the only identity fault added and the else branch is
                        // skipped.
                        if ((sal >= 1392 || fasl == 4) && (dr["ForoushandeNationalCode"].ToString().Trim() == string.Empty && dr["ForoushandeEconomicNO"].ToString().Trim() == string.Empty))
                        {
                            err += "کد/شناسه ملی و کد اقتصادی نامعتبر است";
                        }

                        else
                        {


                            // This runs when the newer rule does not apply or when at least one
                            // identifier is present. A blank identifier is skipped here.
                            if (dr["ForoushandeNationalCode"].ToString().Trim() != string.Empty)
                            {
                                if (HCForoushandeType1Code == 2)
                                {
                                    if (FullMethod.VerifyPCode(dr["ForoushandeNationalCode"].ToString().Trim()))
                                        kd.ForoushandeNationalCode = dr["ForoushandeNationalCode"].ToString().Trim();
                                    else
                                        err = err + "شماره اختصاصی شخص خارجی نامعتبر است,";
                                }
                                else
                                {
                                    // A non-foreign national code is checked with checkCodeMeli
                                    // only under the newer rule. For 1391 seasons 1 to 3 that
                                    // check happened above.
                                    if (sal >= 1392 || fasl == 4)
                                    {
                                        msg = FullMethod.checkCodeMeli(dr["ForoushandeNationalCode"].ToString().Trim(), dr["HCForoushandeTypeCode"].ToString());
                                        if (msg == string.Empty)
                                            kd.ForoushandeNationalCode = dr["ForoushandeNationalCode"].ToString().Trim();
                                        else
                                            err = err + msg + ",";
                                    }
                                }

                            }

                            if (dr["ForoushandeEconomicNO"].ToString().Trim() != string.Empty)
                            {
                                // Every non-blank economic number goes through
                                // checkEconomicNo_Khareji, with a flag for foreign sellers. Under
                                // the newer rule it is checked again by checkEconomicNo, so one
                                // row can gather messages from both checks.
                                msg = FullMethod.checkEconomicNo_Khareji(dr["ForoushandeEconomicNO"].ToString().Trim(), HCForoushandeType1Code == 2);
                                if (msg == string.Empty)
                                    kd.ForoushandeEconomicNO = dr["ForoushandeEconomicNO"].ToString().Trim();
                                else
                                    err = err + msg + ",";
                                if (sal >= 1392 || fasl == 4)
                                {
                                    msg = FullMethod.checkEconomicNo(dr["ForoushandeEconomicNO"].ToString().Trim(), HCForoushandeTypeCode - 1, dr["ForoushandeLastNameSherkatName"].ToString());
                                    if (msg == string.Empty)
                                        kd.ForoushandeEconomicNO = dr["ForoushandeEconomicNO"].ToString().Trim();
                                    else
                                        err = err + msg + ",";
                                }
                            }

                        }

                        msg = FullMethod.Check_PostCode(dr["ForoushandePostCode"].ToString());
                        if (msg == string.Empty)
                            kd.ForoushandePostCode = dr["ForoushandePostCode"].ToString();
                        else
                            err = err + msg + ",";

                        #region Set ForoushandePerCityCode & ForoushandeTell
                        // The area code is copied without validation. Only the phone number below
                        // goes through a check.
                        if (dr["ForoushandePerCityCode"] != System.DBNull.Value)
                            if (!string.IsNullOrEmpty(dr["ForoushandePerCityCode"].ToString().Trim()))
                                kd.ForoushandePerCityCode = (string)dr["ForoushandePerCityCode"];

                        #region Check ForoushandeTell
                        // A DBNull phone is skipped and adds no error. Any other value, empty text
                        // included, goes to FullMethod.tell.
                        if (dr["ForoushandeTell"] != System.DBNull.Value)
                        {
                            msg = FullMethod.tell(dr["ForoushandeTell"].ToString());
                            if (msg == string.Empty)
                                kd.ForoushandeTell = (string)dr["ForoushandeTell"];
                            else
                                err = err + msg + ",";
                        }
                        #endregion
                        #endregion

                        #region Check Address

                        bool flagStateCode;
                        // flagStateCode records whether the state passed, and CityCode receives it
                        // so the city check can depend on the state.
                        msg = FullMethod.StateCode(dr["StateCode"].ToString());
                        if (msg == string.Empty)
                        {
                            kd.StateCode = Convert.ToInt16(dr["StateCode"]);
                            flagStateCode = true;
                        }

                        else
                        {
                            err = err + msg + ",";
                            flagStateCode = false;
                        }

                        bool flagCityCode;
                        msg = FullMethod.CityCode(dr["CityCode"].ToString(), flagStateCode);
                        if (msg == string.Empty)
                        {
                            kd.CityCode = (int)dr["CityCode"];
                            flagCityCode = true;
                        }

                        else
                        {
                            err = err + msg + ",";
                            flagCityCode = false;
                        }

                        // ShahrKharji runs only when both codes passed. It gets the first two
                        // characters of CityCode, for example "2104" gives "21", so a
                        // one-character city code would throw here and end in the outer catch.
                        if (flagCityCode && flagStateCode)
                        {
                            msg = FullMethod.ShahrKharji("kharid", HCForoushandeType1Code, Convert.ToBoolean(dr["Sarjam"]), dr["CityCode"].ToString().Substring(0, 2), dr["StateCode"].ToString());
                            if (msg != string.Empty)
                                err = err + msg + ",";
                        }



                        // Hoze returns either a message containing the error word or a numeric
                        // area code. For example, "7" is parsed to 7. A result that is neither
                        // would make int.Parse throw and end in the outer catch.
                        msg = FullMethod.Hoze(dr["Radif"].ToString(), flagStateCode, flagCityCode, dr["CityCode"].ToString(), dr["StateCode"].ToString(), "Kharid_Detail", "ForoushandeHozeh");


                        if (msg.Contains("اشتباه"))
                        {
                            err = err + msg + ",";
                            kd.ForoushandeHozeh = null;
                        }
                        else
                        {
                            kd.ForoushandeHozeh = int.Parse(msg);
                        }

                        #endregion
                    }

                    #region checking

                    // From here on the checks apply to summary and normal rows alike.
                    msg = FullMethod.BargashtType(dr["BargashtType"].ToString());
                    if (msg == string.Empty)
                        kd.BargashtType = (bool)dr["BargashtType"];
                    else
                        err = err + msg + ",";

                    msg = FullMethod.TakhfifType(dr["Takhfif"].ToString());
                    if (msg == string.Empty)
                        kd.Takhfif = (bool)dr["Takhfif"];
                    else
                        err = err + msg + ",";

                    #region Check Mablaghe Kharid

                    // The three amounts use the same Price check and are parsed as decimal only
                    // after it passes.
                    msg = FullMethod.Price(dr["Price"].ToString());
                    if (msg == string.Empty)
                        kd.Price = decimal.Parse(dr["Price"].ToString());
                    else
                        err = err + msg + ",";

                    msg = FullMethod.Price(dr["MaliatArzeshAfzoodeh"].ToString());
                    if (msg == string.Empty)
                        kd.MaliatArzeshAfzoodeh = decimal.Parse(dr["MaliatArzeshAfzoodeh"].ToString());
                    else
                        err = err + msg + ",";

                    msg = FullMethod.Price(dr["AvarezArzeshAfzoodeh"].ToString());
                    if (msg == string.Empty)
                        kd.AvarezArzeshAfzoodeh = decimal.Parse(dr["AvarezArzeshAfzoodeh"].ToString());
                    else
                        err = err + msg + ",";


                    #region check Kharid_Price_Rules

                    // The inner catch turns any failure of the price rules into one fixed message,
                    // so one bad amount marks only its own row and the loop goes on.
                    try
                    {
                        // The rules are built for the year read above, and they receive only the
                        // trimmed Price plus two empty strings.
                        var res = new CompressDataNew.MyClass.KharidPriceRules(sal).SetPrice(dr["Price"].ToString().Trim(),"","").Validate();
                        if (!string.IsNullOrEmpty(res))
                        {
                            err = err + res + ",";
                        }
                    }
                    catch (Exception ex)
                    {
                        err += "خطا در فرآیند بررسی مبالغ,";
                    }
                    #endregion
                    #endregion



                    #region Check Forbidden National and EC code
                    // These helpers return null when the code is allowed, so an empty result
                    // string would still be appended. They also run for summary rows, whose codes
                    // are blank.
                    var _ForbidNational = FullMethod.CheckForbiddenNationalCode(dr["ForoushandeNationalCode"].ToString().Trim());
                    if (_ForbidNational != null)
                    {
                        err += _ForbidNational + ",";
                    }

                    var _ForbidEconomic = FullMethod.CheckForbiddenEconomic(dr["ForoushandeEconomicNO"].ToString().Trim());

                    if (_ForbidEconomic != null)
                    {
                        err += _ForbidEconomic + ",";
                    }
                    #endregion


                    #endregion

                    // The error record keeps the raw column values, DBNull included, so the grid
                    // shows exactly what is stored.
                    if (err != string.Empty)
                    {
                        KharidDetailError kde = new KharidDetailError()
                        {
                            DecError = err,
                            ForoushandeName = dr["ForoushandeLastNameSherkatName"],
                            Radif = dr["Radif"],
                            ForoushandeAddress = dr["ForoushandeAddress"],
                            Price = dr["Price"],
                        };
                        // Global.ListKharidDetailError is cleared only in
                        // SetDataKharidDetailToGrid. Calling this method on its own appends to
                        // the errors left from the previous pass.
                        Global.ListKharidDetailError.Add(kde);
                    }



                }

                // The grid is bound to the shared error list only when it has entries. With no
                // failures it is cleared.
                if (Global.ListKharidDetailError.Count > 0)
                {
                    Global.DoneForoush = false;
                    dgv.DataSource = Global.ListKharidDetailError;
                    // Column headers are set after binding because the columns exist only once
                    // DataSource has been assigned.
                    SetChangeToGridForKharidDetail();
                }
                else
                {
                    dgv.DataSource = null;
                }
                pnlCommand.Enabled = true;
                if (Global.ListKharidDetailError.Count > 0)
                {
                    System.Windows.Forms.MessageBox.Show("اطلاعات جزئیات خرید تایید نشده اند ، لطفا بررسی کنید و دوباره اقدام کنید", "خطا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                else
                {
                    // With no failures the form marks purchases as done and closes. tpCall 1
                    // closes without the confirmation box.
                    if (tpCall != 1)
                        System.Windows.Forms.MessageBox.Show("صحت کلیه اطلاعات ارسال نشده خرید مورد تایید است ، هم اکنون می توانید داده ها را ارسال کنید ", "تایید", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

                    Global.DoneKharid = true;
                    FlagExit = false;
                    this.Close();
                }
            }
            catch (Exception err)
            {
                // Any exception in the pass ends here, including casts on unexpected column types.
                // When the user has pressed stop, no message is shown and CancelBarresi_Click has
                // already enabled the panel.
                if (!FullMethod.Cancel)
                {
                    pnlCommand.Enabled = true;
                    System.Windows.Forms.MessageBox.Show("ساختار فایل اکسس شما معتبر نمی باشد", "خطا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
                return;
            }
        }


        /// <summary>
        /// Resets every Security field and then fills only some of them from the database. _MM and
        /// _MMB stay zero after this method.
        /// </summary>
        private void setSecurity()
        {
            Security._NoeEtelaat = string.Empty;
            Security._Sal = string.Empty;
            Security._FaslYaMah = string.Empty;
            Security._Tedad = 0;
            Security._Tedad_Sent = 0;
            Security._Mablagh = 0;
            Security._MAA = 0;
            Security._ASH = 0;
            Security._MM = 0;

            Security._MB = 0;
            Security._AAB = 0;
            Security._AB = 0;
            Security._MMB = 0;

            DataTable kD_all = Kharid();
            if (kD_all.Rows.Count > 0)
            {
                // Year and season come only from the first Kharid row. With an empty table they
                // stay as the empty strings set above.
                Security._Sal = kD_all.Rows[0]["HCYearCode"].ToString();
                Security._FaslYaMah = kD_all.Rows[0]["HCFaslTypeCode"].ToString();
            }

            Security._NoeEtelaat = "خرید";
            Security._Tedad = Tedad();
            Security._Tedad_Sent = Tedad_Sent();
            // The first three sums call Mohasebat with false and the next three call it with true,
            // over the same three Kharid_Detail columns.
            Security._Mablagh = FullMethod.Mohasebat("Kharid_Detail", "Price", false);
            Security._MAA = FullMethod.Mohasebat("Kharid_Detail", "MaliatArzeshAfzoodeh", false);
            Security._ASH = FullMethod.Mohasebat("Kharid_Detail", "AvarezArzeshAfzoodeh", false);

            Security._MB = FullMethod.Mohasebat("Kharid_Detail", "Price", true);
            Security._AAB = FullMethod.Mohasebat("Kharid_Detail", "MaliatArzeshAfzoodeh", true);
            Security._AB = FullMethod.Mohasebat("Kharid_Detail", "AvarezArzeshAfzoodeh", true);
        }

        public static DataTable dataKharid
        {
            get { return _dataKharid; }
            set { _dataKharid = value; }
        }

        public static DataTable dataKharid2
        {
            get { return _dataKharid2; }
            set { _dataKharid2 = value; }
        }

        /// <summary>
        /// بر اساس داده های موجود در فایل اکسس داده های گرید مربوط به جزئیات خرید مشخص می شود
        /// </summary>
        private void SetDataKharidDetailToGrid()
        {
            Global.ListKharidDetailError.Clear();
            Global.ListKharidDetail = new List<KharidDetail>();
            Global.ListKharidDetailWrong = new List<KharidDetail>();
            dgv.DataSource = null;

            _dataAccess = new DataAccess();
            string filter = "";
            // With tpCall 2 only rows with IsSent false are loaded for checking. Any other value
            // loads all rows.
            if (tpCall == 2)
                filter = " where IsSent = false ";
            else
                filter = "";
            _dataAccess.Createcommand("select * from Kharid_Detail " + filter + "");
            dataKharid = _dataAccess.ExecuteDataTable();
            // The unfiltered copy is used only to decide which message an empty result gets.
            _dataAccess.Createcommand("select * from Kharid_Detail ");
            dataKharid2 = _dataAccess.ExecuteDataTable();
            // With nothing to check, the form closes with FlagExit true. Cancel resets DoneKharid
            // to false, then tpCall 1 sets it back to true. Other callers see either the no-data
            // message, when the table is empty, or the already-sent message, when only sent rows
            // exist.
            if (dataKharid.Rows.Count <= 0)
            {
                FlagExit = true;
                Cancel();
                this.Close();

                if (tpCall == 1)
                    Global.DoneKharid = true;
                else
                    if (dataKharid2.Rows.Count == 0)
                        System.Windows.Forms.MessageBox.Show("اطلاعاتی وجود ندارد", "خطا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    else
                        System.Windows.Forms.MessageBox.Show("اطلاعات خرید قبلا ارسال شده اند", "خطا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            SetDataKharidDetailToList();
        }


        /// <summary>
        /// Counts rows by loading the whole table, so each call costs one full read of
        /// Kharid_Detail.
        /// </summary>
        public int Tedad()
        {
            _dataAccess = new DataAccess();
            _dataAccess.Createcommand("select * from Kharid_Detail");
            return _dataAccess.ExecuteDataTable().Rows.Count;
        }

        /// <summary>
        /// Same approach as Tedad, limited to rows with Issent true.
        /// </summary>
        public int Tedad_Sent()
        {
            _dataAccess = new DataAccess();
            _dataAccess.Createcommand("select * from Kharid_Detail Where Issent= true");
            return _dataAccess.ExecuteDataTable().Rows.Count;
        }

        /// <summary>
        /// Returns every Kharid row. Callers here read only the year and season from the first row.
        /// </summary>
        public DataTable Kharid()
        {
            _dataAccess = new DataAccess();
            _dataAccess.Createcommand("select * from Kharid");
            return _dataAccess.ExecuteDataTable();
        }


        /// <summary>
        /// The column names must match the KharidDetailError properties. A missing name makes the
        /// indexer return null, so HeaderText throws and the pass ends in the outer catch.
        /// </summary>
        private void SetChangeToGridForKharidDetail()
        {
            dgv.Columns["Radif"].HeaderText = "ردیف";
            dgv.Columns["ForoushandeName"].HeaderText = "نام فروشنده";
            dgv.Columns["ForoushandeAddress"].HeaderText = "آدرس خریدار";
            dgv.Columns["Price"].HeaderText = "مبلغ خرید";
            dgv.Columns["DecError"].HeaderText = "مشکل";
        }

        /// <summary>
        /// Either path sets FlagExit, resets the shared state and closes. Only callers other than
        /// tpCall 1 are asked to confirm first.
        /// </summary>
        private void BtnCancelClick(object sender, EventArgs e)
        {
            if (tpCall != 1)
            {
                if (System.Windows.Forms.MessageBox.Show("کلیه عملیات به حالت ابتدایی باز خواهند گشت ، ایا مطمئن هستید ؟", "توجه", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    FlagExit = true;
                    Cancel();
                    this.Close();
                }
            }
            else
            {
                FlagExit = true;
                Cancel();
                this.Close();
            }
        }

        /// <summary>
        /// Resets the done flag and the two detail lists. It leaves ListKharidDetailError as it is.
        /// </summary>
        private void Cancel()
        {
            Global.DoneKharid = false;
            Global.ListKharidDetail = new List<KharidDetail>();
            Global.ListKharidDetailWrong = new List<KharidDetail>();
        }

        /// <summary>
        /// Sets the shared stop flag and gives control back to the user. In this form the flag is
        /// read only by the catch in SetDataKharidDetailToList, to hide its message.
        /// </summary>
        private void CancelBarresi_Click(object sender, EventArgs e)
        {
            try
            {
                CancelBarresi.Enabled = false;
                FullMethod.Cancel = true;
                System.Windows.Forms.MessageBox.Show("بررسی اطلاعات متوقف شد", "خطا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                pnlCommand.Enabled = true;
                progressBar1.Value = 0;
                btnCancel.Enabled = true;
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show("بررسی اطلاعات متوقف شد", "خطا", System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns false on any exception from FullMethod.Ready. Only in that case does
        /// BtnSurveyDetailClick report a bad structure and stop.
        /// </summary>
        private bool AmadeSazi()
        {
            try
            {
                FullMethod.Ready("Kharid_Detail", "ForoushandeHozeh");
                btnSurveyDetail.Enabled = true;
                return true;
            }
            catch (Exception e)
            {
                return false;
            }

        }

        /// <summary>
        /// Copies cells 0, 1 and 4 of each grid row by position, so the export follows the grid's
        /// column order. Nothing happens when the grid is empty.
        /// </summary>
        private void btnExl_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ردیف");
            dt.Columns.Add("فروشنده");
            dt.Columns.Add("شرح");
            if (dgv.Rows.Count > 0)
            {
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    dt.Rows.Add(new object[] {
                        dgv.Rows[i].Cells[0].Value.ToString(),
                        dgv.Rows[i].Cells[1].Value.ToString(),
                        dgv.Rows[i].Cells[4].Value.ToString()
                    });
                }


                // SaveFile picks a folder, not a file. GenerateExcel receives that path along with
                // the year and season that setSecurity stored.
                if (SaveFile.ShowDialog() == DialogResult.OK)
                {

                    try
                    {
                        FullMethod.GenerateExcel(dt, "اشکال _ خرید", SaveFile.SelectedPath, Security._Sal, Security._FaslYaMah);
                        System.Windows.Forms.MessageBox.Show("فهرست اشکالات ذخیره شد", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("بروز خطا", "اخطار", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

            }
        }

        
        /// <summary>
        /// Disposes the designer container only when disposing is true and the container exists,
        /// then defers to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the Load handler, which starts the check. CancelBarresi
        /// starts disabled and is enabled only by BtnSurveyDetailClick.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmKharidSurvey));
            this.pnlCommand = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSurveyDetail = new System.Windows.Forms.Button();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.gbData = new System.Windows.Forms.GroupBox();
            this.CancelBarresi = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnExl = new System.Windows.Forms.Button();
            this.SaveFile = new System.Windows.Forms.FolderBrowserDialog();
            this.pnlCommand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.gbData.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCommand
            // 
            this.pnlCommand.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.pnlCommand.BackColor = System.Drawing.Color.Transparent;
            this.pnlCommand.Controls.Add(this.btnCancel);
            this.pnlCommand.Controls.Add(this.btnSurveyDetail);
            this.pnlCommand.Location = new System.Drawing.Point(227, 429);
            this.pnlCommand.Name = "pnlCommand";
            this.pnlCommand.Size = new System.Drawing.Size(397, 38);
            this.pnlCommand.TabIndex = 14;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.BackColor = System.Drawing.Color.Silver;
            this.btnCancel.Location = new System.Drawing.Point(82, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(113, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = " انصراف / خروج";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // btnSurveyDetail
            // 
            this.btnSurveyDetail.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnSurveyDetail.BackColor = System.Drawing.Color.Silver;
            this.btnSurveyDetail.Location = new System.Drawing.Point(201, 7);
            this.btnSurveyDetail.Name = "btnSurveyDetail";
            this.btnSurveyDetail.Size = new System.Drawing.Size(113, 24);
            this.btnSurveyDetail.TabIndex = 0;
            this.btnSurveyDetail.Text = "بررسی جزئیات";
            this.btnSurveyDetail.UseVisualStyleBackColor = false;
            this.btnSurveyDetail.Click += new System.EventHandler(this.BtnSurveyDetailClick);
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv.BackgroundColor = System.Drawing.SystemColors.Desktop;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv.Location = new System.Drawing.Point(3, 18);
            this.dgv.MultiSelect = false;
            this.dgv.Name = "dgv";
            this.dgv.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dgv.RowTemplate.Height = 24;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv.Size = new System.Drawing.Size(784, 347);
            this.dgv.TabIndex = 3;
            // 
            // gbData
            // 
            this.gbData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbData.Controls.Add(this.dgv);
            this.gbData.ForeColor = System.Drawing.Color.White;
            this.gbData.Location = new System.Drawing.Point(12, 15);
            this.gbData.Name = "gbData";
            this.gbData.Size = new System.Drawing.Size(790, 368);
            this.gbData.TabIndex = 13;
            this.gbData.TabStop = false;
            this.gbData.Text = "رکورد های تایید نشده خرید : ";
            // 
            // CancelBarresi
            // 
            this.CancelBarresi.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.CancelBarresi.BackColor = System.Drawing.Color.Silver;
            this.CancelBarresi.Enabled = false;
            this.CancelBarresi.Location = new System.Drawing.Point(12, 398);
            this.CancelBarresi.Name = "CancelBarresi";
            this.CancelBarresi.Size = new System.Drawing.Size(113, 24);
            this.CancelBarresi.TabIndex = 21;
            this.CancelBarresi.Text = "انصراف از بررسی";
            this.CancelBarresi.UseVisualStyleBackColor = false;
            this.CancelBarresi.Click += new System.EventHandler(this.CancelBarresi_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(97, 436);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(146, 14);
            this.label1.TabIndex = 20;
            this.label1.Text = "تعداد اطلاعات بررسی شده";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(59, 436);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(14, 14);
            this.label2.TabIndex = 19;
            this.label2.Text = "0";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(131, 398);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(666, 21);
            this.progressBar1.TabIndex = 18;
            // 
            // btnExl
            // 
            this.btnExl.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnExl.BackColor = System.Drawing.Color.Silver;
            this.btnExl.Location = new System.Drawing.Point(12, 3);
            this.btnExl.Name = "btnExl";
            this.btnExl.Size = new System.Drawing.Size(113, 24);
            this.btnExl.TabIndex = 22;
            this.btnExl.Text = "چاپ";
            this.btnExl.UseVisualStyleBackColor = false;
            this.btnExl.Click += new System.EventHandler(this.btnExl_Click);
            // 
            // FrmKharidSurvey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(69, 108, 173);
            this.ClientSize = new System.Drawing.Size(814, 474);
            this.Controls.Add(this.btnExl);
            this.Controls.Add(this.CancelBarresi);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.pnlCommand);
            this.Controls.Add(this.gbData);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmKharidSurvey";
            this.Load += new System.EventHandler(this.FrmKharidSurveyLoad);
            this.pnlCommand.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.gbData.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
