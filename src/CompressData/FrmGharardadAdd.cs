/*
 * Lets the user pick a season and type a year for the Gharardad record, checks both, and stores
 * them as the only row of the Gharardad table before opening FrmGharardadMain on its own thread.
 * On load the form fills both fields from the first stored row, so the last saved choice
 * reappears. The button handler runs its checks in a fixed order, and each failing check shows an
 * error box and returns. After the checks pass, the handler replaces Global.ListGharardad and the
 * table contents with the new record. When _inFull is true the checks and the save are skipped,
 * and only the hand-off to the main form runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CompressData.MyClass;

namespace CompressData
{
    public class FrmGharardadAdd : Template.TemplateForm
    {
        /// <summary>
        /// A new instance is assigned in both the load handler and the save path rather than
        /// reused.
        /// </summary>
        private DataAccess _dataAccess;
        /// <summary>
        /// When true, BtnGoClick skips validation and saving and only refreshes the ribbon and
        /// opens the main form.
        /// </summary>
        private bool _inFull;
        private Label label2;
        private Label label1;
        private Button btnGo;
        private Template.PrivateTextbox txtYear;
        private ComboBox txtSession;
        private IContainer components = null;
        public FrmGharardadAdd()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Only row 0 is read; with an empty table both fields stay blank.
        /// </summary>
        void FrmGharardadAddLoad(object sender, EventArgs e)
        {
            _dataAccess = new DataAccess();
            _dataAccess.Createcommand("select * from Gharardad");
            DataTable dataTable = _dataAccess.ExecuteDataTable();
            if (dataTable.Rows.Count >= 1)
            {
                // Stored season codes start at 1 and combo indexes at 0, so a stored 3 selects
                // index 2, the third item. A non-numeric value makes int.Parse throw, and a code
                // outside 1–4 gives an index the combo rejects with an exception.
                txtSession.SelectedIndex = int.Parse(dataTable.Rows[0]["HCFaslTypeCode"].ToString()) - 1;
                txtYear.Text = dataTable.Rows[0]["HCYearCode"].ToString();
            }
        }
        void BtnGoClick(object sender, EventArgs e)
        {
            if (_inFull == false)
            {
                // Text typed into the combo without picking an item leaves the index at -1, so
                // this check catches it.
                if (txtSession.SelectedIndex == -1)
                {
                    MessageBox.Show("فصل وارد نشده است  ", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Trim makes a field holding only spaces count as empty.
                if (string.IsNullOrEmpty(txtYear.Text.Trim()))
                {
                    MessageBox.Show("سال وارد نشده است  ", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Only these six exact strings pass. The comparison uses the untrimmed text, and
                // MaxLength 4 keeps padded forms of these years from fitting.
                if (txtYear.Text != "1391" && txtYear.Text != "1392" && txtYear.Text != "1393" &&
                    txtYear.Text != "1394" && txtYear.Text != "1395" && txtYear.Text != "1396")
                {
                    MessageBox.Show("سال اشتباه است  ", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Of the six years allowed above, only "1396" compares at or above "1396", so only
                // that year reaches this message.
                if (string.Compare(txtYear.Text, "1396") >= 0 || string.Compare(txtYear.Text, "1397") >= 0)
                {
                    MessageBox.Show("سال و فصل نامعتبر است" + '\n' + "در صورتی که می خواهید اطلاعات سال 1396 به بعد را وارد کنید در ابتدای اجرای برنامه منوی مناسب را انتخاب نمایید ", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Each of 1391 to 1395 gets its own refusal message that names that year.
                if (txtYear.Text == "1391")
                {
                    MessageBox.Show("بنابر دستورالعمل صادره، امکان ثبت و ارسال اطلاعات برای سال 1391 وجود ندارد.",
                        "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (txtYear.Text == "1392")
                {
                    MessageBox.Show("بنابر دستورالعمل صادره، امکان ثبت و ارسال اطلاعات برای سال 1392 وجود ندارد.",
                        "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (txtYear.Text == "1393")
                {
                    MessageBox.Show("بنابر دستورالعمل صادره، امکان ثبت و ارسال اطلاعات برای سال 1393 وجود ندارد.",
                        "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (txtYear.Text == "1394")
                {
                    MessageBox.Show("بنابر دستورالعمل صادره، امکان ثبت و ارسال اطلاعات برای سال 1394 وجود ندارد.",
                        "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (txtYear.Text == "1395")
                {
                    MessageBox.Show("بنابر دستورالعمل صادره، امکان ثبت و ارسال اطلاعات برای سال 1395 وجود ندارد.",
                        "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                bool inFullYear;
                try
                {
                    // Convert.ToInt32 throws on non-numeric text. Any exception from it or from
                    // CheckYear is reported as a missing year.
                    inFullYear = FullMethod.CheckYear(Convert.ToInt32(txtYear.Text.Trim()));
                }
                catch (Exception)
                {
                    MessageBox.Show("سال وارد نشده است  ", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                bool inFullSession;
                try
                {
                    // Adding 1 turns the combo position back into the 1-based season code, the
                    // reverse of the mapping in the load handler.
                    inFullSession = FullMethod.CheckSeason(txtSession.SelectedIndex + 1);
                }
                catch (Exception)
                {
                    MessageBox.Show("فصل اشتباه وارد شده است  ", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The season result is tested before the year result, so when both are false only
                // the season error shows.
                if (inFullSession == false)
                {
                    MessageBox.Show("فصل اشتباه وارد شده است  ", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (inFullYear == false)
                {
                    MessageBox.Show("سال اشتباه وارد شده است  ", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Type.GUID is fixed for the type, so every record saved here gets the same Code.
                Type t = typeof(Gharardad);
                Guid guid = t.GUID;
                Gharardad gh = new Gharardad()
                {
                    Code = guid,
                    HCFaslTypeCode = txtSession.SelectedIndex + 1,
                    HCYearCode = int.Parse(txtYear.Text.Trim()),
                    IsSent = false,
                };

                // The shared list is replaced, not appended to, so afterwards it holds just this
                // record.
                Global.ListGharardad = new List<Gharardad>();
                Global.ListGharardad.Add(gh);

                _dataAccess = new DataAccess();
                // Clearing the table first keeps it at one row, which the load handler relies on
                // when it reads row 0.
                _dataAccess.Createcommand("Delete From Gharardad");
                _dataAccess.CmdExeNonQuery();

                // The values are passed as parameters and are not spliced into the SQL text.
                _dataAccess.Createcommand("INSERT INTO Gharardad(Code,HCFaslTypeCode,HCYearCode,IsSent)values(@Code,@HCFaslTypeCode,@HCYearCode,@IsSent)");
                _dataAccess.AddParametr("@Code", gh.Code);
                _dataAccess.AddParametr("@HCFaslTypeCode", gh.HCFaslTypeCode);
                _dataAccess.AddParametr("@HCYearCode", gh.HCYearCode);
                _dataAccess.AddParametr("@IsSent", gh.IsSent);
                _dataAccess.CmdExeNonQuery();
            }
            
            FullMethod.updateRibbon();
            // WinForms forms need a single-threaded apartment. Application.Run gives the main form
            // its own message loop on this thread, so it stays open after Close shuts this form.
            var thread = new System.Threading.Thread(RunForm) { ApartmentState = System.Threading.ApartmentState.STA };
            thread.Start();
            Close();
        }
        void RunForm()
        {
            Application.Run(new FrmGharardadMain());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The item order in txtSession sets the stored season code: index 0 is code 1, index 3 is
        /// code 4. Reordering the items would change what gets saved and what the load handler
        /// selects.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmGharardadAdd));
            this.label2 = new Label();
            this.label1 = new Label();
            this.btnGo = new Button();
            this.txtYear = new Template.PrivateTextbox();
            this.txtSession = new ComboBox();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(241, 70);
            this.label2.Name = "label2";
            this.label2.Size = new Size(43, 14);
            this.label2.TabIndex = 14;
            this.label2.Text = "سال : ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(241, 24);
            this.label1.Name = "label1";
            this.label1.Size = new Size(42, 14);
            this.label1.TabIndex = 13;
            this.label1.Text = "فصل : ";
            // 
            // btnGo
            // 
            this.btnGo.BackColor = SystemColors.ButtonFace;
            this.btnGo.Location = new Point(111, 113);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new Size(111, 23);
            this.btnGo.TabIndex = 2;
            this.btnGo.Text = "تایید و ادامه";
            this.btnGo.UseVisualStyleBackColor = false;
            this.btnGo.Click += new EventHandler(this.BtnGoClick);
            // 
            // txtYear
            // 
            this.txtYear.Location = new Point(46, 67);
            this.txtYear.MaxLength = 4;
            this.txtYear.Name = "txtYear";
            this.txtYear.Size = new Size(167, 22);
            this.txtYear.TabIndex = 1;
            // 
            // txtSession
            // 
            this.txtSession.FormattingEnabled = true;
            this.txtSession.Items.AddRange(new object[] {
            "بهار",
            "تابستان",
            "پاییز",
            "زمستان"});
            this.txtSession.Location = new Point(46, 21);
            this.txtSession.Name = "txtSession";
            this.txtSession.Size = new Size(167, 22);
            this.txtSession.TabIndex = 0;
            // 
            // FrmGharardadAdd
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.LightSteelBlue;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(331, 157);
            this.Controls.Add(this.txtSession);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnGo);
            this.Controls.Add(this.txtYear);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGharardadAdd";
            this.Text = "پرداخت قرارداد";
            this.Load += new EventHandler(this.FrmGharardadAddLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
