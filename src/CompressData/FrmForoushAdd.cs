/*
 * A WinForms dialog that takes a season and a year, checks them, and stores them as the single row
 * of the Foroush table. It then opens FrmForoushMain on its own thread and closes itself. On load,
 * it fills both fields from any row already saved. The click handler is the only path that writes
 * data, and it runs only while _inFull is false.
 */
namespace CompressData
{
    using CompressData.MemberShip;
    using CompressData.MyClass;
    using CompressData.Template;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    public class FrmForoushAdd : TemplateForm
    {
        /// <summary>
        /// A fresh DataAccess is created both in the load handler and in the click handler before
        /// any command is built.
        /// </summary>
        private DataAccess _dataAccess;
        /// <summary>
        /// When true, the click handler skips all checks and saving and goes straight to opening
        /// the next form.
        /// </summary>
        private bool _inFull;
        private Label label2;
        private Label label1;
        private Button btnGo;
        private PrivateTextbox txtYear;
        private ComboBox txtSession;
        private IContainer components;

        public FrmForoushAdd()
        {
            this.InitializeComponent();
        }

        private void BtnGoClick(object sender, EventArgs e)
        {
            bool inFullYear;
            bool inFullSession;
            // The checks below run in order, and each failure shows a message and returns before
            // anything is saved.
            if (!this._inFull)
            {
                if (this.txtSession.SelectedIndex == -1)
                {
                    MessageBox.Show("فصل وارد نشده است  ", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (string.IsNullOrEmpty(this.txtYear.Text.Trim()))
                {
                    MessageBox.Show("سال وارد نشده است  ", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // Only the exact strings 1391 through 1396 pass; for example "1390" or " 1392"
                // with a space stops here.
                if (((((this.txtYear.Text != "1391") && (this.txtYear.Text != "1392")) && ((this.txtYear.Text != "1393") && (this.txtYear.Text != "1394"))) && (this.txtYear.Text != "1395")) && (this.txtYear.Text != "1396"))
                {
                    MessageBox.Show("سال اشتباه است  ", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // This is an ordinal string comparison, so "1396" compares as equal to "1396" and
                // is rejected here with its own message.
                if ((string.Compare(this.txtYear.Text, "1396") >= 0) || (string.Compare(this.txtYear.Text, "1397") >= 0))
                {
                    MessageBox.Show("سال و فصل نامعتبر است" + '\n' + "در صورتی که می خواهید اطلاعات سال 1396 به بعد را وارد کنید در ابتدای اجرای برنامه منوی مناسب را انتخاب نمایید ", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (this.txtYear.Text == "1391")
                {
                    MessageBox.Show("بنابر دستورالعمل صادره، امکان ثبت و ارسال اطلاعات برای سال 1391 وجود ندارد.", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (this.txtYear.Text == "1392")
                {
                    MessageBox.Show("بنابر دستورالعمل صادره، امکان ثبت و ارسال اطلاعات برای سال 1392 وجود ندارد.", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (this.txtYear.Text == "1393")
                {
                    MessageBox.Show("بنابر دستورالعمل صادره، امکان ثبت و ارسال اطلاعات برای سال 1393 وجود ندارد.", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (this.txtYear.Text == "1394")
                {
                    MessageBox.Show("بنابر دستورالعمل صادره، امکان ثبت و ارسال اطلاعات برای سال 1394 وجود ندارد.", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (this.txtYear.Text == "1395")
                {
                    MessageBox.Show("بنابر دستورالعمل صادره، امکان ثبت و ارسال اطلاعات برای سال 1395 وجود ندارد.", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                try
                {
                    // Convert.ToInt32 throws on text that is not numeric, and that case is
                    // reported the same way as an empty year.
                    inFullYear = FullMethod.CheckYear(Convert.ToInt32(this.txtYear.Text.Trim()));
                }
                catch (Exception)
                {
                    MessageBox.Show("سال وارد نشده است  ", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                try
                {
                    // SelectedIndex is zero-based, so adding one turns the four items into seasons
                    // 1 to 4; for example, index 2 gives 3.
                    inFullSession = FullMethod.CheckSeason(this.txtSession.SelectedIndex + 1);
                }
                catch (Exception)
                {
                    MessageBox.Show("فصل اشتباه وارد شده است  ", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (!inFullSession)
                {
                    MessageBox.Show("فصل اشتباه وارد شده است  ", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (!inFullYear)
                {
                    MessageBox.Show("سال اشتباه وارد شده است  ", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // The GUID comes from the type itself, so every record built here gets the same
                // Code value.
                Type type = typeof(CompressData.MyClass.Foroush);
                Guid guid = type.GUID;
                CompressData.MyClass.Foroush foroush = new CompressData.MyClass.Foroush
                {
                    Code = guid,
                    HCFaslTypeCode = this.txtSession.SelectedIndex + 1,
                    HCYearCode = int.Parse(this.txtYear.Text.Trim()),
                    IsSent = false
                };
                // The global list is replaced, not appended to, so it holds just this one record
                // afterwards.
                Global.ListForoush = new System.Collections.Generic.List<CompressData.MyClass.Foroush>();
                Global.ListForoush.Add(foroush);
                this._dataAccess = new DataAccess();
                // Deleting every row before the insert leaves the table with only the row about to
                // be written.
                this._dataAccess.Createcommand("Delete From Foroush;");
                this._dataAccess.CmdExeNonQuery();
                this._dataAccess.Createcommand("INSERT INTO Foroush(Code,HCFaslTypeCode,HCYearCode,IsSent)values(@Code,@HCFaslTypeCode,@HCYearCode,@IsSent)");
                this._dataAccess.AddParametr("@Code", foroush.Code);
                this._dataAccess.AddParametr("@HCFaslTypeCode", foroush.HCFaslTypeCode);
                this._dataAccess.AddParametr("@HCYearCode", foroush.HCYearCode);
                this._dataAccess.AddParametr("@IsSent", foroush.IsSent);
                this._dataAccess.CmdExeNonQuery();
            }
            FullMethod.updateRibbon();
            // WinForms needs an STA thread, and Application.Run gives the new form its own message
            // loop, so it keeps running after this dialog closes.
            Thread thread = new Thread(this.RunForm)
            {
                ApartmentState = ApartmentState.STA
            };
            thread.Start();
            Close();
        }

        /// <summary>
        /// The component container is released only on an explicit dispose, and then the base form
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the first row is read, and it is stored one-based, so a saved value of 4 selects
        /// index 3; an empty table leaves both fields blank.
        /// </summary>
        private void FrmForoushAddLoad(object sender, EventArgs e)
        {
            this._dataAccess = new DataAccess();
            this._dataAccess.Createcommand("select * from Foroush");
            DataTable table = this._dataAccess.ExecuteDataTable();
            if (table.Rows.Count >= 1)
            {
                this.txtSession.SelectedIndex = int.Parse(table.Rows[0]["HCFaslTypeCode"].ToString()) - 1;
                this.txtYear.Text = table.Rows[0]["HCYearCode"].ToString();
            }
        }

        /// <summary>
        /// Designer layout: txtYear takes at most four characters, the Go button is wired to
        /// BtnGoClick, and the Load event is wired to FrmForoushAddLoad.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmForoushAdd));
            this.label2 = new Label();
            this.label1 = new Label();
            this.btnGo = new Button();
            this.txtYear = new PrivateTextbox();
            this.txtSession = new ComboBox();
            base.SuspendLayout();
            this.label2.AutoSize = true;
            this.label2.Location = new Point(241, 70);
            this.label2.Name = "label2";
            this.label2.Size = new Size(43, 14);
            this.label2.TabIndex = 9;
            this.label2.Text = "سال : ";
            this.label1.AutoSize = true;
            this.label1.Location = new Point(241, 24);
            this.label1.Name = "label1";
            this.label1.Size = new Size(42, 14);
            this.label1.TabIndex = 8;
            this.label1.Text = "فصل : ";
            this.btnGo.BackColor = SystemColors.ButtonFace;
            this.btnGo.Location = new Point(111, 113);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new Size(111, 23);
            this.btnGo.TabIndex = 2;
            this.btnGo.Text = "تایید و ادامه";
            this.btnGo.UseVisualStyleBackColor = false;
            this.btnGo.Click += new EventHandler(this.BtnGoClick);
            this.txtYear.Location = new Point(46, 67);
            this.txtYear.MaxLength = 4;
            this.txtYear.Name = "txtYear";
            this.txtYear.Size = new Size(167, 22);
            this.txtYear.TabIndex = 1;
            this.txtSession.FormattingEnabled = true;
            this.txtSession.Items.AddRange(new object[] { "بهار", "تابستان", "پاییز", "زمستان" });
            this.txtSession.Location = new Point(46, 21);
            this.txtSession.Name = "txtSession";
            this.txtSession.Size = new Size(167, 22);
            this.txtSession.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(7f, 14f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.LightSteelBlue;
            base.BackgroundImageLayout = ImageLayout.Stretch;
            base.ClientSize = new Size(331, 157);
            base.Controls.Add(this.txtSession);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.btnGo);
            base.Controls.Add(this.txtYear);
            base.FormBorderStyle = FormBorderStyle.Fixed3D;
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmForoushAdd";
            this.Text = "فروش";
            base.Load += new EventHandler(this.FrmForoushAddLoad);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Blocks the new thread until FrmForoushMain closes.
        /// </summary>
        private void RunForm()
        {
            FrmForoushMain mainForm = new FrmForoushMain();
            Application.Run(mainForm);
        }
    }
}
