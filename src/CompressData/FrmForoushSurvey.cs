/*
 * Validates the sale detail rows in an Access file before they are sent, and lists every rejected
 * row in a grid. Loading the form resets shared Global state and starts the check at once.
 * FullMethod.Ready prepares the Foroush_Detail table, the rows are read into the static
 * ForushData, and each row is checked field by field through FullMethod helpers. All failure texts
 * for a row are joined into one error record in Global.ListForoushDetailError. Global.DoneForoush
 * ends true only when no row fails, or in tpCall 1 when there is nothing to check. setSecurity
 * then stores counts and sums in Security, and the Excel export reuses its year and season.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using CompressData.MyClass;
using CompressData.Template;
using SabteAhvalLibrary;
using CompressDataNew.MyClass;
using System.Data.OleDb;

namespace CompressData
{
    /// <summary>
    /// Form that runs the sale detail check; the tpCall value given by the caller changes which
    /// rows are read and which messages appear.
    /// </summary>
    public class FrmForoushSurvey : TemplateForm
    {
        #region Members

        /// <summary>
        /// Rows checked by the current run, filled by SetDataForoushDetailToGrid and read by
        /// SetDataForoushDetailToList; being static, it is shared by every instance of the form.
        /// </summary>
        public static DataTable ForushData = new DataTable();
        /// <summary>
        /// Every Foroush_Detail row, read only so that an empty run can tell a table with no data
        /// from one whose rows were all sent already.
        /// </summary>
        public static DataTable ForushData2 = new DataTable();
        /// <summary>
        /// Replaced by a new DataAccess in each method that queries, so it holds only the last
        /// query's object.
        /// </summary>
        private DataAccess _dataAccess;
        /// <summary>
        /// Call mode: 2 limits the check to rows with IsSent false; 1 closes without confirmation,
        /// skips the success message and counts an empty selection as done.
        /// </summary>
        public int tpCall = 0;
        /// <summary>
        /// True when the form closes through cancel or because there was nothing to check, false
        /// after a run that found no errors.
        /// </summary>
        bool _flagExit = false;

        public bool FlagExit
        {
            get { return _flagExit; }
            set { _flagExit = value; }
        }
        #endregion
        #region Constructor

        private Button btnCancel;
        private Panel pnlCommand;
        private Button btnSurveyDetail;
        private DataGridView dgv;
        private GroupBox gbData;
        private Label label1;
        private Label label2;
        private ProgressBar progressBar1;
        private Button CancelBarresi;
        private Button btnExl;
        /// <summary>
        /// A folder browser, so GenerateExcel receives only the chosen folder and names the file
        /// itself.
        /// </summary>
        private FolderBrowserDialog SaveFile; private IContainer components = null;
        /// <summary>
        /// tpCall is stored after InitializeComponent; the Load handler that reads it runs only
        /// when the form is shown.
        /// </summary>
        public FrmForoushSurvey(int _tpcall)
        {
            InitializeComponent();
            this.tpCall = _tpcall;
        }

        #endregion


        #region Methods
        /// <summary>
        /// Runs from the button and from Load. If FullMethod.Ready throws, no row is read.
        /// Otherwise the command panel stays disabled until the check re-enables it, and
        /// setSecurity runs after the check returns, whatever its result.
        /// </summary>
        private void BtnSurveyDetailClick(object sender, EventArgs e)
        {
            if (!AmadeSazi())
            {
                MessageBox.Show("ساختار فایل اکسس شما صحیح نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                CancelBarresi.Enabled = true;
                // Clears the stop flag before a new run, so a stop from an earlier run does not
                // silence the catch in SetDataForoushDetailToList.
                FullMethod.Cancel = false;
                pnlCommand.Enabled = false;
                SetDataForoushDetailToGrid();
                setSecurity();
            }
        }

        /// <summary>
        /// Checks every row in ForushData and collects one error record per failing row, holding
        /// all of that row's messages, each followed by a comma. An exception anywhere here, such
        /// as a failed cast, a missing column or int.Parse on a non-numeric district, ends the
        /// whole run in the catch at the bottom instead of being recorded for one row.
        /// </summary>
        public void SetDataForoushDetailToList()
        {
            try
            {
                short sal = 0;
                short fasl = 0;
                bool dorost = false;
                var tblSaleInfo = Foroush();
                if (tblSaleInfo.Rows.Count > 0)
                {
                    // Year and season come from the first Foroush row only. Unparsable or
                    // out-of-range values leave dorost false, which stops the check with a message.
                    if (short.TryParse(tblSaleInfo.Rows[0]["HCYearCode"].ToString(), out sal) &&
                        short.TryParse(tblSaleInfo.Rows[0]["HCFaslTypeCode"].ToString(), out fasl))
                        if (FullMethod.CheckYear(sal) && FullMethod.CheckSeason(fasl))
                        {

                            dorost = true;
                            // A non-empty result rejects the year, and the run stops before any
                            // detail row is read.
                            string err = FullMethod.checkSalFasl_ver95(sal.ToString());
                            if (err != "")
                            {
                                MessageBox.Show(err, "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                pnlCommand.Enabled = true;
                                return;
                            }
                        }

                }
                if (!dorost)
                {
                    MessageBox.Show("اطلاعات مربوط به سال و فصل فروش کامل نیست", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    pnlCommand.Enabled = true;
                    return;
                }


                DataTable details = ForushData;

                // One step per detail row; label2 shows how many rows have been stepped through.
                progressBar1.Maximum = details.Rows.Count;
                progressBar1.Step = 1; //increment by 1
                progressBar1.Value = 0;
                progressBar1.Minimum = 0;
                #region Duplicate Radif
                {
                    // Duplicate row numbers in Foroush_Detail stop the run before the loop starts.
                    string err = FullMethod.CheckRadif("Foroush_Detail");
                    if (err != string.Empty)
                    {
                        MessageBox.Show(err, "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        pnlCommand.Enabled = true;
                        return;
                    }
                }
                #endregion
                foreach (DataRow row in details.Rows)
                {
                    // A failed parse leaves either code at 0, which matches none of the 1, 2 or 3
                    // cases below.
                    short kharidarType1, kharidarType; kharidarType1 = kharidarType = 0;
                    short.TryParse(row["HCKharidarType1Code"].ToString(), out kharidarType1);
                    short.TryParse(row["HCKharidarTypeCode"].ToString(), out kharidarType);

                    var err = String.Empty;
                    var msg = String.Empty;
                    var savedRow = new ForoushDetail();
                    progressBar1.PerformStep();
                    label2.Text = progressBar1.Value.ToString();
                    {
                        #region RADIF
                        {
                            msg = FullMethod.Radif(row["Radif"].ToString());
                            // The unboxing cast needs the Radif column to hold Int32 values; any
                            // other type throws and ends the run.
                            if (msg == String.Empty) savedRow.Radiff = (int?)row["Radif"];
                            else
                            {
                                err += msg + ",";
                            }
                        }
                        #endregion
                        #region Magics
                        // Only the text "true" in any letter case gives true; DBNull and other
                        // values give false.
                        savedRow.IsHagholAmalKari = row["IsHagholAmalKari"].ToString().ToLower() == "true";
                        #endregion

                        // Lump-sum rows and type 1 buyers take this branch, where every buyer
                        // identity field must be blank and state, city and district are stored as
                        // 0.
                        if (Convert.ToBoolean(row["Sarjam"]) || kharidarType1 == 1)
                        {
                            #region Sarjam
                            // Sarjam true passes only with buyer type code "0". Example: Sarjam
                            // true with code "1" fails both checks below and adds the same message
                            // twice; Sarjam false with code "1" passes both.
                            if (Convert.ToBoolean(row["Sarjam"]))
                                if (row["HCKharidarType1Code"].ToString() != "0")
                                    err += "سرجمع یا نوع خریدار نامعتبر است,";
                            if (row["HCKharidarType1Code"].ToString() == "1")
                                if (Convert.ToBoolean(row["Sarjam"])) err += "سرجمع یا نوع خریدار نامعتبر است,";


                            savedRow.HCKharidarType1Code = kharidarType1;
                            savedRow.Sarjam = Convert.ToBoolean(row["Sarjam"]);
                            savedRow.HCKharidarTypeCode = 0;

                            if (row["KalaKhadamatName"].ToString().Trim() == String.Empty) savedRow.KalaKhadamatName = "";
                            else err += "نام کالا یا خدمات نامعتبر است,";
                            if (row["KalaCode"] != DBNull.Value)
                                if (!String.IsNullOrEmpty(row["KalaCode"].ToString().Trim()))
                                    savedRow.KalaCode = (int?)Convert.ToInt64(row["KalaCode"]);
                            if (row["KharidarAddress"].ToString().Trim() == String.Empty) savedRow.KharidarAddress = "";
                            else err += "آدرس نامعتبر است,";
                            // The last name may be blank or one of the two fixed markers in the
                            // condition; any other text is an error.
                            if (row["KharidarLastNameSherkatName"].ToString().Trim() == String.Empty ||
                                row["KharidarLastNameSherkatName"].ToString().Trim() == "POS" ||
                                row["KharidarLastNameSherkatName"].ToString().Trim() == "سرجمع") savedRow.KharidarLastNameSherkatName = "";
                            else err += "نام طرف دوم معامله نامعتبر است,";
                            if (row["KharidarName"].ToString().Trim() == String.Empty) savedRow.KharidarName = "";
                            else err += "نام طرف دوم معامله نامعتبر است,";
                            if (row["KharidarNationalCode"].ToString().Trim() == String.Empty) savedRow.KharidarNationalCode = "";
                            else err += "شناسه/کدملی نامعتبر است,";
                            if (row["KharidarEconomicNO"].ToString().Trim() == String.Empty) savedRow.KharidarEconomicNO = "";
                            else err += "کداقتصادی نامعتبر است,";
                            if (row["KharidarPostCode"].ToString().Trim() == String.Empty) savedRow.KharidarPostCode = "";
                            else err += "کدپستی نامعتبر است,";
                            if (row["KharidarPerCityCode"].ToString().Trim() == String.Empty) savedRow.KharidarPerCityCode = "";
                            else err += "پیش شماره تلفن نامعتبر است,";
                            if (row["KharidarTell"].ToString().Trim() == String.Empty) savedRow.KharidarTell = "";
                            else err += " شماره تلفن نامعتبر است,";

                            savedRow.StateCode = 0;
                            savedRow.CityCode = 0;
                            savedRow.KharidarHozeh = 0;

                            #endregion
                        }
                        else
                        {
                            #region NotSarjam

                            // Reached only when Sarjam is false and the type 1 code is not 1. Each
                            // type code is parsed only after FullMethod accepts it.
                            msg = FullMethod.HCKharidarType1Code(row["HCKharidarType1Code"].ToString());
                            if (msg == String.Empty) savedRow.HCKharidarType1Code = int.Parse(row["HCKharidarType1Code"].ToString());
                            else err += msg + ",";

                            msg = FullMethod.HCKharidarTypeCode(row["HCKharidarTypeCode"].ToString());
                            if (msg == String.Empty) savedRow.HCKharidarTypeCode = int.Parse(row["HCKharidarTypeCode"].ToString());
                            else err += msg + ",";
                            if (row["KalaCode"] != DBNull.Value)
                                if (!String.IsNullOrEmpty(row["KalaCode"].ToString().Trim()))
                                    savedRow.KalaCode = (int?)Convert.ToInt64(row["KalaCode"]);
                            msg = FullMethod.KalaKhadamatName(row["KalaKhadamatName"].ToString());
                            if (msg == String.Empty) savedRow.KalaKhadamatName = row["KalaKhadamatName"].ToString();
                            else err += msg + ",";

                            msg = FullMethod.checkAddress(row["KharidarAddress"].ToString());
                            if (msg == String.Empty) savedRow.KharidarAddress = (string)row["KharidarAddress"];
                            else err += msg + ",";

                            msg = FullMethod.checkLastName(row["KharidarLastNameSherkatName"].ToString());
                            if (msg == String.Empty) savedRow.KharidarLastNameSherkatName = row["KharidarLastNameSherkatName"].ToString();
                            else err += msg + ",";


                            // The first name is checked and stored only for buyer type 1; for
                            // other types it is left unset.
                            if (kharidarType == 1)
                            {
                                msg = FullMethod.checkFirstName(row["KharidarName"].ToString());
                                if (msg == String.Empty) savedRow.KharidarName = row["KharidarName"].ToString();
                                else err += msg + ",";

                            }


                            // regulationFlag is false only for year 1391, seasons 1 to 3; only
                            // that period runs the block below.
                            var regulationFlag = true;
                            if (sal == 1391)
                            {
                                switch (fasl)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                        regulationFlag = false;
                                        break;
                                    default:
                                        regulationFlag = true;
                                        break;
                                }
                            }

                            // Example: year 1391, season 2. The national code goes to
                            // checkCodeMeli for type 1 code 2 and to VerifyPCode for code 3, the
                            // economic number goes to checkEconomicNo, and the condition at the
                            // next block is false, so no missing-ID error is added.
                            if (!regulationFlag)
                            {


                                if (row["KharidarNationalCode"].ToString().Trim() != String.Empty)
                                {
                                    if (kharidarType1 == 2)
                                    {
                                        msg = FullMethod.checkCodeMeli(row["KharidarNationalCode"].ToString().Trim(), row["HCKharidarTypeCode"].ToString());
                                        if (msg == String.Empty) savedRow.KharidarNationalCode = row["KharidarNationalCode"].ToString().Trim();
                                        else err += msg + ",";
                                    }
                                    if (kharidarType1 == 3)
                                    {
                                        if (FullMethod.VerifyPCode(row["KharidarNationalCode"].ToString().Trim()))
                                            savedRow.KharidarNationalCode = row["KharidarNationalCode"].ToString().Trim();
                                        else err += "شماره اختصاصی شخص خارجی نامعتبر است,";

                                    }
                                }

                                if (row["KharidarEconomicNO"].ToString().Trim() != String.Empty)
                                {
                                    // The buyer type code is passed minus one, so a stored type 1
                                    // reaches checkEconomicNo as 0 and type 2 as 1. A blank or
                                    // non-numeric type code reaches it as -1 and is reported.
                                    msg = FullMethod.checkEconomicNo(row["KharidarEconomicNO"].ToString().Trim(),
                                           kharidarType - 1, row["KharidarLastNameSherkatName"].ToString());
                                    if (msg == String.Empty) savedRow.KharidarEconomicNO = row["KharidarEconomicNO"].ToString().Trim();
                                    else err += msg + ",";

                                }
                            }


                            // From year 1392, or in season 4 of any year, a buyer whose type 1
                            // code is not 3 must give a national code or an economic number.
                            // Example: year 1391, season 4, both blank, code 2: one error is added
                            // and the else part below is skipped.
                            if ((sal >= 1392 || fasl == 4) && (row["KharidarNationalCode"].ToString().Trim() == string.Empty && row["KharidarEconomicNO"].ToString().Trim() == string.Empty)
                                && kharidarType1 != 3)
                            {
                                err += "کد/شناسه ملی و کد اقتصادی نامعتبر است,";
                            }
                            else
                            {
                                // For those same periods the national code goes through
                                // checkCodeMeli; type 3 buyers skip this check, and earlier
                                // periods never reach it here.
                                if (row["KharidarNationalCode"].ToString().Trim() != String.Empty && !Convert.ToBoolean(row["sarjam"]))
                                {
                                    if (kharidarType1 == 3)
                                    {
                                    }
                                    else if (sal >= 1392 || fasl == 4)
                                    {
                                        msg = FullMethod.checkCodeMeli(row["KharidarNationalCode"].ToString().Trim(),
                                        row["HCKharidarTypeCode"].ToString());
                                        if (msg == String.Empty)
                                            savedRow.KharidarNationalCode = row["KharidarNationalCode"].ToString().Trim();
                                        else err += msg + ",";
                                    }

                                }

                                if (row["KharidarEconomicNO"].ToString().Trim() != String.Empty)
                                {
                                    // Every non-blank economic number goes through
                                    // checkEconomicNo_Khareji. From 1392 or season 4 it also goes
                                    // through checkEconomicNo, so one number can add two messages.
                                    msg = FullMethod.checkEconomicNo_Khareji(row["KharidarEconomicNO"].ToString().Trim(), (kharidarType1 == 3));
                                    if (msg == String.Empty) savedRow.KharidarEconomicNO = row["KharidarEconomicNO"].ToString().Trim();
                                    else err += msg + ",";
                                    if (sal >= 1392 || fasl == 4)
                                    {
                                        msg = FullMethod.checkEconomicNo(row["KharidarEconomicNO"].ToString().Trim(), kharidarType - 1, row["KharidarLastNameSherkatName"].ToString());
                                        if (msg == String.Empty) savedRow.KharidarEconomicNO = row["KharidarEconomicNO"].ToString().Trim();
                                        else err += msg + ",";

                                    }
                                }

                            }

                            msg = FullMethod.Check_PostCode(row["KharidarPostCode"].ToString());
                            if (msg == String.Empty) savedRow.KharidarPostCode = row["KharidarPostCode"].ToString();
                            else err += msg + ",";

                            // The phone prefix is stored as given, only when non-blank, and is not
                            // validated; the cast needs a string column.
                            if (row["KharidarPerCityCode"] != DBNull.Value)
                                if (!String.IsNullOrEmpty(row["KharidarPerCityCode"].ToString().Trim()))
                                {
                                    savedRow.KharidarPerCityCode = (string)row["KharidarPerCityCode"];

                                }

                            //TEL
                            if (row["KharidarTell"] != DBNull.Value)
                            {
                                msg = FullMethod.tell(row["KharidarTell"].ToString());
                                if (msg == String.Empty) savedRow.KharidarTell = (string)row["KharidarTell"];
                                else err += msg + ",";
                            }

                            // stFlag is passed to CityCode, and both flags gate the foreign city
                            // check and the district lookup below.
                            bool stFlag, citFlag;
                            msg = FullMethod.StateCode(row["StateCode"].ToString());
                            if (msg == String.Empty)
                            {
                                savedRow.StateCode = Convert.ToInt16(row["StateCode"]);
                                stFlag = true;
                            }
                            else
                            {
                                err += msg + ",";
                                stFlag = false;
                            } 
                            msg = FullMethod.CityCode(row["CityCode"].ToString(),stFlag);
                            if (msg == String.Empty)
                            {
                                savedRow.CityCode =  (int) row["CityCode"];
                                citFlag = true;
                            }
                            else
                            {
                                err += msg + ",";
                                citFlag = false;
                            }

                            if (citFlag&&stFlag)
                            {
                                // Passes the first two characters of the city code; a city code
                                // shorter than two characters throws here and ends the run.
                                msg = FullMethod.ShahrKharji("foroush", kharidarType1, Convert.ToBoolean(row["Sarjam"]), (row["CityCode"].ToString().Substring(0, 2)), (row["StateCode"].ToString()));
                                if (msg != String.Empty)
                                    err += msg + ",";
                            }
                            // Hoze

                            msg = FullMethod.Hoze(row["Radif"].ToString(), stFlag, citFlag, (row["CityCode"].ToString()), (row["StateCode"].ToString()), "Foroush_Detail", "KharidarHozeh");
                            // Hoze returns either an error text containing the word tested here or
                            // the district number; the number goes through int.Parse, so any other
                            // text throws and ends the run.
                            if (msg.Contains("اشتباه"))
                            {
                                err += msg + ",";
                                savedRow.KharidarHozeh = null;
                            }
                            else
                            {

                                savedRow.KharidarHozeh = int.Parse(msg);
                            }
                            #endregion
                        }
                        // The checks from here on apply to every row, lump-sum or not; the casts
                        // need bool columns for BargashtType and Takhfif.
                        msg = FullMethod.BargashtType(row["BargashtType"].ToString());
                        if (msg == String.Empty) savedRow.BargashtType = (bool)row["BargashtType"];
                        else err += msg + ",";
                        msg = FullMethod.TakhfifType(row["Takhfif"].ToString());
                        if (msg == String.Empty) savedRow.Takhfif = (bool)row["Takhfif"];
                        else err += msg + ",";


                        // Price, VAT and levy all use FullMethod.Price, and decimal.Parse runs
                        // only after it accepts the text.
                        msg = FullMethod.Price(row["Price"].ToString());
                        if (msg == String.Empty) savedRow.Price = decimal.Parse(row["Price"].ToString());
                        else err += msg + ",";
                        msg = FullMethod.Price(row["MaliatArzeshAfzoodeh"].ToString());
                        if (msg == String.Empty) savedRow.MaliatArzeshAfzoodeh = decimal.Parse(row["MaliatArzeshAfzoodeh"].ToString());
                        else err += msg + ",";
                        msg = FullMethod.Price(row["AvarezArzeshAfzoodeh"].ToString());
                        if (msg == String.Empty) savedRow.AvarezArzeshAfzoodeh = decimal.Parse(row["AvarezArzeshAfzoodeh"].ToString());
                        else err += msg + ",";

                        // Price rules depend on the year. Any exception becomes one generic
                        // message for the row instead of ending the run.
                        try
                        {
                            var mainPart = new CompressDataNew.MyClass.ForoushPriceRules(sal).SetPrice(
                                row["Price"].ToString().Trim(), "", "");
                            var result = mainPart.Validate();
                            if (!String.IsNullOrEmpty(result))
                            {
                                err += result + ",";
                            }
                        }
                        catch (Exception ex)
                        {
                            err += "خطا در فرآیند بررسی مبالغ,";
                        }
                        #region

                        // Both forbidden-list checks run on every row; a non-null result is itself
                        // the message to add.
                        var forbidden = FullMethod.CheckForbiddenNationalCode(row["KharidarNationalCode"].ToString().Trim());
                        if (forbidden != null)
                        {
                            err += forbidden + ",";
                        }

                        forbidden = FullMethod.CheckForbiddenEconomic(row["KharidarEconomicNO"].ToString().Trim());
                        if (forbidden != null)
                        {
                            err += forbidden + ",";
                        }
                        #endregion
                        // Rows without messages are not collected anywhere; only failing rows
                        // reach the error list.
                        if (err == String.Empty)
                        {
                        }
                        else
                        {

                            #region Add to ListForoushDetailError
                            // Keeps the joined messages with the row's raw cell values for the
                            // grid and the export.
                            var errorRow = new ForoushDetailError
                            {
                                DecError = err,
                                KharidarName = row["KharidarName"],
                                Radif = row["Radif"],                            
                                KharidarAddress = row["KharidarAddress"],
                                Price = row["Price"]             
                            };
                            Global.ListForoushDetailError.Add(errorRow);
                            #endregion
                        }
                    }

                }

                // The shared error list is bound directly, and the header renaming below needs its
                // columns to exist.
                if (Global.ListForoushDetailError.Count > 0)
                {
                    Global.DoneForoush = false;

                    dgv.DataSource = Global.ListForoushDetailError;
                    SetChangeToGridForForoushDetail();
                }
                else
                {
                    dgv.DataSource = null;
                }

                pnlCommand.Enabled = true;
                if (Global.ListForoushDetailError.Count > 0)
                {
                    MessageBox.Show("اطلاعات جزئیات فروش تایید نشده اند ، لطفا بررسی کنید و دوباره اقدام کنید", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // On success tpCall 1 closes without a message; every mode marks sales as done and
                // closes.
                if(tpCall != 1)
                MessageBox.Show("صحت کلیه اطلاعات ارسال نشده فروش مورد تایید است ، هم اکنون می توانید داده ها را ارسال کنید", "تایید", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Global.DoneForoush = true;
                FlagExit = false;
                this.Close();
            }
            catch (Exception)
            {
                // Stays silent when a stop was requested, since CancelBarresi_Click already shows
                // its own message and re-enables the panel.
                if (!FullMethod.Cancel)
                {
                    pnlCommand.Enabled = true;
                    MessageBox.Show("ساختار فایل اکسس شما معتبر نمی باشد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

        }

        /// <summary>
        /// Resets every Security field, then fills year and season from the first Foroush row, the
        /// counts of all and sent rows, and six sums. _MM and _MMB are only reset here, so they
        /// stay 0. The boolean given to Mohasebat picks the second set of sums over the same three
        /// columns.
        /// </summary>
        private void setSecurity()
        {
            Security._NoeEtelaat = String.Empty;
            Security._Sal = String.Empty;
            Security._FaslYaMah = String.Empty;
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
            var tblSaleInfo = Foroush();
            if (tblSaleInfo.Rows.Count > 0)
            {
                Security._Sal = tblSaleInfo.Rows[0]["HCYearCode"].ToString();
                Security._FaslYaMah = tblSaleInfo.Rows[0]["HCFaslTypeCode"].ToString();

            }
            Security._NoeEtelaat = "فروش";
            Security._Tedad = Tedad();
            Security._Tedad_Sent = Tedad_Sent();
            Security._Mablagh = FullMethod.Mohasebat("Foroush_Detail", "Price", false);
            Security._MAA = FullMethod.Mohasebat("Foroush_Detail", "MaliatArzeshAfzoodeh", false);
            Security._ASH = FullMethod.Mohasebat("Foroush_Detail", "AvarezArzeshAfzoodeh", false);
            Security._MB = FullMethod.Mohasebat("Foroush_Detail", "Price", true);
            Security._AAB = FullMethod.Mohasebat("Foroush_Detail", "MaliatArzeshAfzoodeh", true);
            Security._AB = FullMethod.Mohasebat("Foroush_Detail", "AvarezArzeshAfzoodeh", true);
        }

        /// <summary>
        /// Starts a run with empty lists and an empty grid. When no row is selected, Cancel sets
        /// DoneForoush false first, and only then does tpCall 1 set it true.
        /// </summary>
        private void SetDataForoushDetailToGrid()
        {
            Global.ListForoushDetailError.Clear();
            Global.ListForoushDetailWrong = new List<ForoushDetail>();
            Global.ListForoushDetail = new List<ForoushDetail>();
            dgv.DataSource = null;
            _dataAccess = new DataAccess();
            string filter = "";
            // Mode 2 reads only unsent rows; every other mode reads the whole table.
            if (this.tpCall == 2) filter = " where IsSent = false "; else filter = "";
            _dataAccess.Createcommand(@"select * from Foroush_Detail " + filter);
            ForushData = _dataAccess.ExecuteDataTable();

            _dataAccess.Createcommand(@"select * from Foroush_Detail");
            ForushData2 = _dataAccess.ExecuteDataTable();
            if (ForushData.Rows.Count > 0)
            {
                SetDataForoushDetailToList();
            }

            else
            {
                FlagExit = true;
                Cancel();
                this.Close();
                if (this.tpCall == 1)
                    Global.DoneForoush = true;

                else if (ForushData2.Rows.Count == 0)
                    MessageBox.Show("اطلاعاتی وجود ندارد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("اطلاعات فروش قبلا ارسال شده اند", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);


            }
        }

        /// <summary>
        /// Counts all detail rows by loading the whole table.
        /// </summary>
        public int Tedad()
        {
            _dataAccess = new DataAccess();
            _dataAccess.Createcommand(@"select * from Foroush_Detail");
            return _dataAccess.ExecuteDataTable().Rows.Count;
        }

        /// <summary>
        /// Counts rows already marked as sent.
        /// </summary>
        public int Tedad_Sent()
        {
            _dataAccess = new DataAccess();
            _dataAccess.Createcommand(@"select * from Foroush_Detail where isSent = True");
            return _dataAccess.ExecuteDataTable().Rows.Count;
        }

        /// <summary>
        /// Returns the whole Foroush header table; callers here read only its first row for year
        /// and season.
        /// </summary>
        public DataTable Foroush()
        {
            _dataAccess = new DataAccess();
            _dataAccess.Createcommand(@"select * from Foroush");
            return _dataAccess.ExecuteDataTable();

        }

        /// <summary>
        /// The column names must match ForoushDetailError property names, or this throws.
        /// </summary>
        private void SetChangeToGridForForoushDetail()
        {
            dgv.Columns["Radif"].HeaderText = @"ردیف";
            dgv.Columns["KharidarName"].HeaderText = @"نام خریدار";
            dgv.Columns["KharidarAddress"].HeaderText = @"آدرس خریدار";
            dgv.Columns["Price"].HeaderText = @"مبلغ خرید";
            dgv.Columns["DecError"].HeaderText = @"مشکل";
        }

        /// <summary>
        /// Outside tpCall 1 the user must confirm. Either way Cancel resets the shared results
        /// before the form closes.
        /// </summary>
        private void BtnCancelClick(object sender, EventArgs e)
        {
            
            
            if (tpCall != 1)
            {
                DialogResult dgr = MessageBox.Show("کلیه عملیات به حالت ابتدایی باز خواهند گشت ، ایا مطمئن هستید ؟", "توجه", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dgr == System.Windows.Forms.DialogResult.Yes)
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
        /// Clears the sale results and marks sales as not done; the error list and grid are left as
        /// they are.
        /// </summary>
        private void Cancel()
        {
            Global.DoneForoush = false;
            Global.ListForoushDetail = new List<ForoushDetail>();
            Global.ListForoushDetailWrong = new List<ForoushDetail>();
        }

        #endregion

        /// <summary>
        /// The form opens and starts checking at once, after a reset of the shared state.
        /// </summary>
        private void FrmForoushSurveyLoad(object sender, EventArgs e)
        {
            Cancel();
            btnSurveyDetail.Focus();
            BtnSurveyDetailClick(sender, e);
        }

        private void gbData_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets the shared FullMethod.Cancel flag, which the catch in SetDataForoushDetailToList
        /// reads to skip its own message.
        /// </summary>
        private void CancelBarresi_Click(object sender, EventArgs e)
        {
            try
            {
                CancelBarresi.Enabled = false;
                FullMethod.Cancel = true;
                MessageBox.Show("بررسی اطلاعات متوقف شد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                pnlCommand.Enabled = true;
                progressBar1.Value = 0;
                btnCancel.Enabled = true;
            }
            catch (Exception)
            {

                MessageBox.Show("بررسی اطلاعات متوقف شد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Any exception from Ready is dropped and reported as false, so the caller shows one
        /// generic message.
        /// </summary>
        private bool AmadeSazi()
        {
            try
            {
                FullMethod.Ready("Foroush_Detail", "KharidarHozeh");

                btnSurveyDetail.Enabled = true;
                return true;
            }
            catch (Exception es)
            {
                return false;
            }
        }

        /// <summary>
        /// Copies cells 0, 1 and 4 of each grid row, so the export depends on the grid's column
        /// order. With an empty grid no dialog opens and nothing is written.
        /// </summary>
        private void btnExl_Click(object sender, EventArgs e)
        {
            var t = new DataTable();
            t.Columns.Add("ردیف");
            t.Columns.Add("خریدار");
            t.Columns.Add("شرح");
            if (dgv.Rows.Count > 0)
            {
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    t.Rows.Add(dgv.Rows[i].Cells[0].Value.ToString(), dgv.Rows[i].Cells[1].Value.ToString(),dgv.Rows[i].Cells[4].Value.ToString());
                }
                if (SaveFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        // The file gets a fixed name prefix and the year and season stored in
                        // Security by setSecurity.
                        FullMethod.GenerateExcel(t, "اشکال _ فروش", SaveFile.SelectedPath, Security._Sal, Security._FaslYaMah);
                        MessageBox.Show("فهرست اشکالات ذخیره شد", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception v)
                    {
                        MessageBox.Show("بروز خطا", "اخطار", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            
        }

        /// <summary>
        /// Disposes the designer container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            { components.Dispose(); }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It wires the buttons to their click handlers and the form's Load event
        /// to FrmForoushSurveyLoad; CancelBarresi starts disabled until a run begins.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmForoushSurvey));
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlCommand = new System.Windows.Forms.Panel();
            this.btnSurveyDetail = new System.Windows.Forms.Button();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.gbData = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.CancelBarresi = new System.Windows.Forms.Button();
            this.btnExl = new System.Windows.Forms.Button();
            this.SaveFile = new System.Windows.Forms.FolderBrowserDialog();
            this.pnlCommand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.gbData.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.BackColor = System.Drawing.Color.Silver;
            this.btnCancel.Location = new System.Drawing.Point(85, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(113, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = " انصراف / خروج";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // pnlCommand
            // 
            this.pnlCommand.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.pnlCommand.BackColor = System.Drawing.Color.Transparent;
            this.pnlCommand.Controls.Add(this.btnCancel);
            this.pnlCommand.Controls.Add(this.btnSurveyDetail);
            this.pnlCommand.Location = new System.Drawing.Point(229, 450);
            this.pnlCommand.Name = "pnlCommand";
            this.pnlCommand.Size = new System.Drawing.Size(403, 41);
            this.pnlCommand.TabIndex = 12;
            // 
            // btnSurveyDetail
            // 
            this.btnSurveyDetail.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnSurveyDetail.BackColor = System.Drawing.Color.Silver;
            this.btnSurveyDetail.Location = new System.Drawing.Point(204, 8);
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
            this.dgv.ReadOnly = true;
            this.dgv.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv.Size = new System.Drawing.Size(784, 364);
            this.dgv.TabIndex = 3;
            // 
            // gbData
            // 
            this.gbData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbData.Controls.Add(this.dgv);
            this.gbData.ForeColor = System.Drawing.Color.White;
            this.gbData.Location = new System.Drawing.Point(12, 17);
            this.gbData.Name = "gbData";
            this.gbData.Size = new System.Drawing.Size(790, 385);
            this.gbData.TabIndex = 11;
            this.gbData.TabStop = false;
            this.gbData.Text = "رکورد های تایید نشده فروش : ";
            this.gbData.Enter += new System.EventHandler(this.gbData_Enter);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(90, 451);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(146, 14);
            this.label1.TabIndex = 16;
            this.label1.Text = "تعداد اطلاعات بررسی شده";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(48, 451);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(14, 14);
            this.label2.TabIndex = 15;
            this.label2.Text = "0";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(124, 413);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(666, 21);
            this.progressBar1.TabIndex = 14;
            // 
            // CancelBarresi
            // 
            this.CancelBarresi.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.CancelBarresi.BackColor = System.Drawing.Color.Silver;
            this.CancelBarresi.Enabled = false;
            this.CancelBarresi.Location = new System.Drawing.Point(5, 413);
            this.CancelBarresi.Name = "CancelBarresi";
            this.CancelBarresi.Size = new System.Drawing.Size(113, 24);
            this.CancelBarresi.TabIndex = 17;
            this.CancelBarresi.Text = "انصراف از بررسی";
            this.CancelBarresi.UseVisualStyleBackColor = false;
            this.CancelBarresi.Click += new System.EventHandler(this.CancelBarresi_Click);
            // 
            // btnExl
            // 
            this.btnExl.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnExl.BackColor = System.Drawing.Color.Silver;
            this.btnExl.Location = new System.Drawing.Point(12, 5);
            this.btnExl.Name = "btnExl";
            this.btnExl.Size = new System.Drawing.Size(113, 24);
            this.btnExl.TabIndex = 23;
            this.btnExl.Text = "چاپ";
            this.btnExl.UseVisualStyleBackColor = false;
            this.btnExl.Click += new System.EventHandler(this.btnExl_Click);

            // 
            // FrmForoushSurvey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(108)))), ((int)(((byte)(173)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(814, 503);

            this.Controls.Add(this.btnExl);
            this.Controls.Add(this.CancelBarresi);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.pnlCommand);
            this.Controls.Add(this.gbData);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmForoushSurvey";
            this.Load += new System.EventHandler(this.FrmForoushSurveyLoad);
            this.pnlCommand.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.gbData.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
