/*
 * Runs a validation pass over the contract detail table (Gharardad_Detail) and shows every row
 * that fails in a grid. Loading the form starts the pass at once. It first prepares the table
 * through FullMethod.Ready, then loads the rows, and SetDataGharardadDetailToList checks each row
 * field by field through FullMethod. Failing rows are collected in
 * Global.ListGharardadDetailError, and the outcome is recorded in Global.DoneGharardad.
 * setSecurity then fills the static Security totals, and btnExl can export the listed errors to a
 * spreadsheet in a chosen folder.
 */
using System;
using System.Windows.Forms;
using CompressData.MyClass;
using System.Data;
using CompressData.Template;
using System.Collections.Generic;
using System.Data.OleDb;
namespace CompressData
{
	public class FrmGharardadSurvey : TemplateForm
	{
		private System.Windows.Forms.Panel pnlCommand;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSurveyDetail;
		private System.Windows.Forms.DataGridView dgv;
		private System.Windows.Forms.GroupBox gbData;
		private System.Windows.Forms.Button CancelBarresi;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Its Maximum is set to the row count before each pass and it steps once per row; label2
		/// mirrors its Value.
		/// </summary>
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Button btnExl;
		/// <summary>
		/// A folder picker, not a file dialog: the export is given only the selected folder path.
		/// </summary>
		private System.Windows.Forms.FolderBrowserDialog SaveFile;
		/// <summary>
		/// Replaced with a fresh DataAccess before every query, so no command or connection state
		/// carries over between queries.
		/// </summary>
		private DataAccess _dataAccess;
		/// <summary>
		/// 1 suppresses the success message and the cancel confirmation; 2 limits the pass to rows
		/// not yet sent.
		/// </summary>
		public int tpCall = 0;
		/// <summary>
		/// Set true when the user cancels or there are no rows to check, and false after a pass
		/// with no errors.
		/// </summary>
		private bool flagExit= false;
    
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Designer layout. CancelBarresi starts disabled and is enabled only while a pass runs;
		/// the grid is read-only with whole-row selection, and the Load event starts the pass.
		/// </summary>
		private void InitializeComponent()
		{
System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGharardadSurvey));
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
this.pnlCommand.Location = new System.Drawing.Point(239, 421);
this.pnlCommand.Name = "pnlCommand";
this.pnlCommand.Size = new System.Drawing.Size(388, 41);
this.pnlCommand.TabIndex = 16;
// 
// btnCancel
// 
this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
this.btnCancel.BackColor = System.Drawing.Color.Silver;
this.btnCancel.Location = new System.Drawing.Point(78, 8);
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
this.btnSurveyDetail.Location = new System.Drawing.Point(197, 8);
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
this.dgv.Size = new System.Drawing.Size(784, 336);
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
this.gbData.Size = new System.Drawing.Size(790, 357);
this.gbData.TabIndex = 15;
this.gbData.TabStop = false;
this.gbData.Text = "رکورد های تایید نشده قرارداد : ";
// 
// CancelBarresi
// 
this.CancelBarresi.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
this.CancelBarresi.BackColor = System.Drawing.Color.Silver;
this.CancelBarresi.Enabled = false;
this.CancelBarresi.Location = new System.Drawing.Point(15, 384);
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
this.label1.Location = new System.Drawing.Point(100, 422);
this.label1.Name = "label1";
this.label1.Size = new System.Drawing.Size(146, 14);
this.label1.TabIndex = 20;
this.label1.Text = "تعداد اطلاعات بررسی شده";
// 
// label2
// 
this.label2.AutoSize = true;
this.label2.BackColor = System.Drawing.Color.Transparent;
this.label2.Location = new System.Drawing.Point(62, 422);
this.label2.Name = "label2";
this.label2.Size = new System.Drawing.Size(14, 14);
this.label2.TabIndex = 19;
this.label2.Text = "0";
// 
// progressBar1
// 
this.progressBar1.Location = new System.Drawing.Point(134, 384);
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
this.btnExl.TabIndex = 24;
this.btnExl.Text = "چاپ";
this.btnExl.UseVisualStyleBackColor = false;
this.btnExl.Click += new System.EventHandler(this.btnExl_Click);
// 
// FrmGharardadSurvey
// 
this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(108)))), ((int)(((byte)(173)))));
this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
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
this.Name = "FrmGharardadSurvey";
this.Load += new System.EventHandler(this.FrmGharardadSurvey_Load);
this.pnlCommand.ResumeLayout(false);
((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
this.gbData.ResumeLayout(false);
this.ResumeLayout(false);
this.PerformLayout();
}
		public bool FlagExit {
			get { return flagExit; }
			set { flagExit = value; }
		}
		private System.ComponentModel.IContainer components = null;
		public FrmGharardadSurvey(int _tpcall)
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			// Stored after InitializeComponent, so it is already set when the Load event starts
			// the pass.
			this.tpCall = _tpcall;
		}
		/// <summary>
		/// The order matters: pnlCommand is disabled before the pass, and each exit path of
		/// SetDataGharardadDetailToList enables it again. FullMethod.Cancel is cleared so that a
		/// stop requested in an earlier pass does not carry over. setSecurity runs even when the
		/// pass closed the form.
		/// </summary>
		void BtnSurveyDetailClick(object sender, EventArgs e)
		{
			if (!AmadeSazi())
			{
				MessageBox.Show("ساختار فایل اکسس شما صحیح نمی باشد",
				                "خطا",
				                MessageBoxButtons.OK,
				                MessageBoxIcon.Hand);
				return;
			}
			
			CancelBarresi.Enabled=true;
			FullMethod.Cancel=false;
			pnlCommand.Enabled = false;
			SetDataGharardadDetailToGrid();
			setSecurity();
		}
		/// <summary>
		/// Static, so the loaded rows are shared by every instance of this form and stay set after
		/// it closes.
		/// </summary>
		private static DataTable _dataGhararDad;
		/// <summary>
		/// Holds every row regardless of IsSent. It is used only to tell an empty table apart from
		/// one whose rows were all sent already.
		/// </summary>
		private static DataTable _dataGhararDad2;

		public static DataTable dataGhararDad
		{
			get { return _dataGhararDad; }
			set { _dataGhararDad = value; }
		}
		public static DataTable dataGhararDad2
		{
			get { return _dataGhararDad2; }
			set { _dataGhararDad2 = value; }
		}
		/// <summary>
		/// Each FullMethod check returns an empty string for a valid value or error text otherwise.
		/// Errors for a row are joined with trailing commas in err, and a row with any text in err
		/// becomes one GharardadDetailError entry. The GharardadDetail built per row only receives
		/// values that passed their checks.
		/// </summary>
		public void SetDataGharardadDetailToList()
		{
			try {
				#region بررسی سال و فصلی که کاربر انتخاب کرده، طبق عملکرد رشته مربوطه
				short sal = 0;
				short fasl = 0;
				bool dorost = false;
				// Year and season come from the first row of the Gharardad header table, not from
				// the detail rows.
				DataTable dtSalFasl = Gharardad();
				if (dtSalFasl.Rows.Count > 0)
				{
					// Both codes must parse as short and pass CheckYear and CheckSeason; an empty
					// header table or a bad value leaves dorost false.
					if (short.TryParse(dtSalFasl.Rows[0]["HCYearCode"].ToString(), out sal)
					    && short.TryParse(dtSalFasl.Rows[0]["HCFaslTypeCode"].ToString(), out fasl))
						if (FullMethod.CheckYear(sal) && FullMethod.CheckSeason(fasl))
					{
						dorost = true;
						
						string res = FullMethod.checkSalFasl_ver95(sal.ToString());
						if (res != "") {
							MessageBox.Show(res,
							                "خطا",
							                MessageBoxButtons.OK,
							                MessageBoxIcon.Hand);
							pnlCommand.Enabled = true;
							return;
						}
					}
				}
				if (!dorost)
				{
					MessageBox.Show("اطلاعات مربوط به سال و فصل قرارداد کامل نیست",
					                "خطا",
					                MessageBoxButtons.OK,
					                MessageBoxIcon.Hand);
					pnlCommand.Enabled = true;
					return;
				}
				#endregion
				DataTable dt = dataGhararDad;
				// Maximum is set from the row count, so after the last row Value equals Maximum.
				// For example, 250 rows give label2 counts from 1 to 250.
				progressBar1.Maximum = dt.Rows.Count;
				progressBar1.Step = 1;
				progressBar1.Value = 0;
				progressBar1.Minimum = 0;

				// Checked once over the whole table before the loop; an error here stops the pass
				// before any row is examined.
				string res_checkRadif = FullMethod.CheckRadif("Gharardad_Detail");
				if(res_checkRadif != string.Empty)
				{
					MessageBox.Show(res_checkRadif, 
					                "خطا",
					                MessageBoxButtons.OK,
					                MessageBoxIcon.Hand);
					pnlCommand.Enabled = true;
					return;
				}
				
				foreach (DataRow row in dt.Rows)
				{
					short tarafTypeCode1;
					short tarafGaradadType;
					// A blank or non-numeric type code parses to 0, which matches neither 1 nor 2
					// in the branches below.
					short.TryParse(row["HCTarafGharardadType1Code"].ToString(), out tarafTypeCode1);
					short.TryParse(row["HCTarafGaradadTypeCode"].ToString(), out tarafGaradadType);
					// The step comes before the row's checks, so label2 already counts the row
					// currently being checked.
					progressBar1.PerformStep();
					label2.Text = progressBar1.Value.ToString();
					string err = string.Empty;
					GharardadDetail _GharardadDetail = new GharardadDetail();
					string res=FullMethod.Radif(row["Radif"].ToString());
					if (res==string.Empty)
					{
						// The cast needs the column to hold an int; an exception here reaches the
						// outer catch.
						_GharardadDetail.Radif = (int)row["Radif"];
					}else { err =err+res+","; }
					
					#region سال 1391
					
					// This block applies only to seasons 1 to 3 of 1391. tarafTypeCode1 selects
					// checkCodeMeli for code 1 and VerifyPCode for code 2.
					if(sal==1391 && (fasl==1 || fasl==2 || fasl==3))
					{
						if (row["TarafGaradadNationalCode"].ToString().Trim() != string.Empty)
						{
							if (tarafTypeCode1 == 1)
							{
								res = FullMethod.checkCodeMeli(row["TarafGaradadNationalCode"].ToString().Trim(),
								                               row["HCTarafGaradadTypeCode"].ToString());
								if (res == string.Empty) _GharardadDetail.TarafGaradadNationalCode = row["TarafGaradadNationalCode"].ToString().Trim();
								else err = err + res + ",";
							}
							if(tarafTypeCode1 == 2)
							{
								if (FullMethod.VerifyPCode(row["TarafGaradadNationalCode"].ToString().Trim()))
									_GharardadDetail.TarafGaradadNationalCode = row["TarafGaradadNationalCode"].ToString().Trim();
								else err +=  "شماره اختصاصی شخص خارجی نامعتبر است,";
								
							}
							
						}
						
						if (row["TarafGaradadEconomicNO"].ToString().Trim() != string.Empty)
						{
							// The type code is shifted down by one before it is passed, so a
							// stored code of 1 reaches checkEconomicNo as 0.
							res = FullMethod.checkEconomicNo(row["TarafGaradadEconomicNO"].ToString().Trim(),
							                                  tarafGaradadType-1,
							                                 row["TarafGharardadLastNameSherkatName"].ToString());
							if (res == string.Empty) _GharardadDetail.TarafGaradadEconomicNO = row["TarafGaradadEconomicNO"].ToString().Trim();
							else err = err + res + ",";
						}
					}
					
					#endregion
					#region سال 92
					// From 1392 on, or in season 4 of any year, a row needs a national code or an
					// economic number. If both are blank, one error is added and the else part is
					// skipped. Example: sal 1393 with both fields blank gives this error only.
					if((sal>=1392 || fasl==4) && (row["TarafGaradadNationalCode"].ToString().Trim() == string.Empty
					   && row["TarafGaradadEconomicNO"].ToString().Trim() == string.Empty))
						err +=  "کد/شناسه ملی و کد اقتصادی نامعتبر است"; 
					else
					{
						if(row["TarafGaradadNationalCode"].ToString().Trim() != string.Empty)
						{
							// For code 2, VerifyPCode runs in every year; checkCodeMeli runs only
							// under the year or season condition below.
							if (tarafTypeCode1 == 2)
								if (FullMethod.VerifyPCode(row["TarafGaradadNationalCode"].ToString().Trim()))
									_GharardadDetail.TarafGaradadNationalCode = row["TarafGaradadNationalCode"].ToString().Trim();
								else err +=  "شماره اختصاصی شخص خارجی نامعتبر است,";
							else
							{
								if(sal>=1392 || fasl==4)
								{
									res = FullMethod.checkCodeMeli(row["TarafGaradadNationalCode"].ToString().Trim(),
									                               row["HCTarafGaradadTypeCode"].ToString());
									if (res == string.Empty) _GharardadDetail.TarafGaradadNationalCode = row["TarafGaradadNationalCode"].ToString().Trim();
									else err = err + res + ",";
								}
							}
						}
						
						if (row["TarafGaradadEconomicNO"].ToString().Trim() != string.Empty)
						{
							// The foreign-format check runs whenever the economic number is
							// non-blank. The full checkEconomicNo runs only from 1392 on or in
							// season 4.
							res = FullMethod.checkEconomicNo_Khareji(row["TarafGaradadEconomicNO"].ToString().Trim(),
							                                          tarafTypeCode1 == 2);
							if (res == string.Empty) _GharardadDetail.TarafGaradadEconomicNO = row["TarafGaradadEconomicNO"].ToString().Trim();
							else err = err + res + ",";
						
							if(sal>=1392 || fasl==4)
							{
						
								res = FullMethod.checkEconomicNo(row["TarafGaradadEconomicNO"].ToString().Trim(),
								                                  tarafGaradadType-1,
								                                  row["TarafGharardadLastNameSherkatName"].ToString());
								if (res == string.Empty) _GharardadDetail.TarafGaradadEconomicNO = row["TarafGaradadEconomicNO"].ToString().Trim();
								else err = err + res + ",";
							}
						}
					}
					#endregion
					res = FullMethod.GharardadNumber(row["GharardadNumber"].ToString());
					if (res == string.Empty)
					{
						_GharardadDetail.GharardadNumber = (string)row["GharardadNumber"];
					}
					else { err = err + res + ","; }

					res = FullMethod.GharardadSubject(row["GharardadSubject"].ToString());
					if (res == string.Empty)
					{
						_GharardadDetail.GharardadSubject = row["GharardadSubject"].ToString();
					}
					else { err = err + res + ","; }
					#region BargashtType
					res = FullMethod.BargashtType(row["BargashtType"].ToString());
					if (res == string.Empty)
					{
						_GharardadDetail.BargashtType = (bool)row["BargashtType"];
					}
					else { err = err + res + ","; }
					#endregion
					#region Takhfif
					res = FullMethod.TakhfifType(row["Takhfif"].ToString());
					if (res == string.Empty)
					{
						_GharardadDetail.Takhfif = (bool)row["Takhfif"];
					}
					else { err = err + res + ","; }
					#endregion
					#region PaymentDescription
					res = FullMethod.PaymentDescription(row["PaymentDescription"].ToString());
					if (res == string.Empty)
					{
						_GharardadDetail.PaymentDescription = row["PaymentDescription"].ToString();
					}
					else { err = err + res + ","; }
					#endregion
					res = FullMethod.CheckFormatPersianDate(row["GharardadDate"].ToString());
					if (res == string.Empty)
					{
						_GharardadDetail.GharardadDate = (string)row["GharardadDate"];
						// The date is compared with the reporting year and season only after its
						// format passes, so a badly formatted date adds one error, not two.
						res = FullMethod.CheckTarikhBaGozaresh(sal,fasl,_GharardadDetail.GharardadDate,"Fasl");
						if(res != string.Empty)
							err = err + res + ",";
					}
					else { err = err + res + ","; }
					
					#region TarafGaradadNationalCode
					// This check runs on every row in addition to the year-specific code checks
					// above.
					res = FullMethod.KharidarNationalCode(row["TarafGaradadNationalCode"].ToString().Trim());
					if (res == string.Empty)
					{
						_GharardadDetail.TarafGaradadNationalCode = row["TarafGaradadNationalCode"].ToString().Trim();
					}
					else { err = err + res + ","; }
					#endregion
					#region PaymentImpurePrice
					res = FullMethod.Price(row["PaymentImpurePrice"].ToString());
					if (res == string.Empty)
					{
						// decimal.Parse runs only after FullMethod.Price accepts the text.
						_GharardadDetail.PaymentImpurePrice = decimal.Parse(row["PaymentImpurePrice"].ToString());
					}
					else { err = err + res + ","; }
					#endregion
					#region TotalPrice
					res = FullMethod.Price(row["TotalPrice"].ToString());
					if (res == string.Empty)
					{
						_GharardadDetail.TotalPrice = decimal.Parse(row["TotalPrice"].ToString());
					}
					else { err = err + res + ","; }
					#endregion
					#region MaliatArzeshAfzoodeh
					res = FullMethod.Price(row["MaliatArzeshAfzoodeh"].ToString());
					if (res == string.Empty)
					{
						_GharardadDetail.MaliatArzeshAfzoodeh = decimal.Parse(row["MaliatArzeshAfzoodeh"].ToString());
					}
					else { err = err + res + ","; }
					#endregion
					#region AvarezArzeshAfzoodeh
					res = FullMethod.Price(row["AvarezArzeshAfzoodeh"].ToString());
					if (res == string.Empty)
					{
						_GharardadDetail.AvarezArzeshAfzoodeh = decimal.Parse(row["AvarezArzeshAfzoodeh"].ToString());
					}
					else { err = err + res + ","; }
					#endregion
					#region HCTarafGaradadTypeCode
					res = FullMethod.HCTarafGaradadTypeCode(row["HCTarafGaradadTypeCode"].ToString());
					if (res == string.Empty)
					{
						// int.Parse runs only after the check passes.
						_GharardadDetail.HCTarafGaradadTypeCode = int.Parse(row["HCTarafGaradadTypeCode"].ToString());
					}
					else { err = err + res + ","; }
					#endregion
					#region HCTarafGharardadType1Code
					res = FullMethod.HCTarafGharardadType1Code(row["HCTarafGharardadType1Code"].ToString());
					if (res == string.Empty)
					{
						_GharardadDetail.HCTarafGharardadType1Code = tarafTypeCode1;
					}else { err =err+res+"," ; }
					#endregion
					#region MaliatMaksooreh
					res = FullMethod.Price(row["MaliatMaksooreh"].ToString());
					if (res == string.Empty)
					{
						_GharardadDetail.MaliatMaksooreh = decimal.Parse(row["MaliatMaksooreh"].ToString());
					}
					else { err = err + res + ","; }
					#endregion
					#region TarafGaradadNationalCode
					// The value is stored whenever it is non-blank, regardless of the checks
					// above. Only the text in err decides whether the row is listed.
					if (row["TarafGaradadNationalCode"] != DBNull.Value)
					{
						if (!string.IsNullOrEmpty(row["TarafGaradadNationalCode"].ToString().Trim()))
						{
							_GharardadDetail.TarafGaradadNationalCode = row["TarafGaradadNationalCode"].ToString().Trim();
						}
					}
					#endregion
					#region TarafGaradadEconomicNO
					if (row["TarafGaradadEconomicNO"] != DBNull.Value)
					{
						if (!string.IsNullOrEmpty(row["TarafGaradadEconomicNO"].ToString().Trim()))
						{
							_GharardadDetail.TarafGaradadEconomicNO = row["TarafGaradadEconomicNO"].ToString().Trim();
						}
					}
					#endregion
					// A non-numeric type code is stored as 0; the check above has reported it.
					_GharardadDetail.HCTarafGaradadTypeCode = tarafGaradadType;
					
					res = FullMethod.Check_PostCode(row["TarafGaradadPostCode"].ToString());
					if ( res== string.Empty)
					{
						_GharardadDetail.TarafGaradadPostCode = row["TarafGaradadPostCode"].ToString();
					}
					else
						{ err = err + res + "," ; }
					_GharardadDetail.TarafGaradadPerCodeCity = row["TarafGaradadPerCodeCity"].ToString();
					if(row["TarafGaradadTell"]!= DBNull.Value)
					{
						// A null phone is skipped entirely; only a present value is checked.
						res = FullMethod.tell(row["TarafGaradadTell"].ToString());
						if ( res== string.Empty)
						{
							_GharardadDetail.TarafGaradadTell = (string)row["TarafGaradadTell"];
						}
						else { err = err + res + ","; }
					}
					res = FullMethod.checkAddress(row["TarafGaradadAddress"].ToString());
					if (res== string.Empty)
						_GharardadDetail.TarafGaradadAddress = row["TarafGaradadAddress"].ToString();
					else { err = err + res + ","; }
					res = FullMethod.checkLastName(row["TarafGharardadLastNameSherkatName"].ToString());
					if (res== string.Empty)
					{
						_GharardadDetail.TarafGharardadLastNameSherkatName = row["TarafGharardadLastNameSherkatName"].ToString();
					}
					else { err = err + res + ","; }
					// The first name is checked only when the type code is 1.
					if (tarafGaradadType==1)
					{
						res =FullMethod.checkFirstName(row["TarafGaradadName"].ToString());
						if (res== string.Empty)
						{
							_GharardadDetail.TarafGaradadName = row["TarafGaradadName"].ToString();
						}
						else {err = err+res+"," ; }
					}
					bool st;
					// st records whether the state code is valid; it is passed to CityCode and,
					// together with ct, to Hoze.
					res = FullMethod.StateCode(row["StateCode"].ToString());
					if ( res== string.Empty)
					{
						_GharardadDetail.StateCode =Convert.ToInt16( row["StateCode"]);
						st = true;
					}
					else { err = err + res + ",";st = false; }
					bool ct;
					res =FullMethod.CityCode(row["CityCode"].ToString(),st);
					if ( res== string.Empty)
					{
						_GharardadDetail.CityCode = (int)row["CityCode"];
						ct = true;
					}
					else { err = err + res + ",";ct = false; }
					
					#region بررسی شهر خارجی
					// Runs only when both codes passed. The city code is then long enough for
					// Substring to take its first two characters.
					if(ct && st)
					{
						res  = FullMethod.ShahrKharji("Gharardad", tarafTypeCode1, false, row["CityCode"].ToString().Substring(0, 2),row["StateCode"].ToString());
						if (res != string.Empty) err = err + res + ",";
					}
					#endregion
					
					// Hoze returns either error text that contains a fixed marker word, or a
					// number. Any result without that word must parse as an int.
					res = FullMethod.Hoze(row["Radif"].ToString(), st, ct, row["CityCode"].ToString(), row["StateCode"].ToString(), "Gharardad_Detail", "TarafGaradadHozeh");
					if(res.Contains("اشتباه"))
					{
						err = err + res + ",";
						_GharardadDetail.TarafGaradadHozeh= null;
					}
					else{
						_GharardadDetail.TarafGaradadHozeh = int.Parse(res);
					}
					
					//مبالغ
					try {
						// The price rules are built for the report year. Any exception they throw
						// becomes a single fixed error for the row instead of ending the pass.
						string check_price = new CompressDataNew.MyClass.GharardadPriceRules(sal)
							.SetTotalPrice(row["TotalPrice"].ToString().Trim(), "", "")
							.SetNaKhalesPrice(row["PaymentImpurePrice"].ToString().Trim(), "", "")
							.Validate();
						if (!string.IsNullOrEmpty(check_price)) {
							err = err + check_price + ",";
						}
						
					} catch (Exception ex) {
						err += "خطا در فرآیند بررسی مبالغ,";
					}
					
					// A null result means the value is not on the forbidden list; any other result
					// is the error text.
					string forbidden = null;
					forbidden = FullMethod.CheckForbiddenNationalCode(row["TarafGaradadNationalCode"].ToString().Trim());
					if(forbidden != null){
						err = err + forbidden + ",";
					}
					forbidden = FullMethod.CheckForbiddenEconomic(row["TarafGaradadEconomicNO"].ToString().Trim());
					if(forbidden != null){
						err = err + forbidden + ",";
					}
					
					// A row with no errors adds nothing, so only failing rows reach the grid.
					if (err == string.Empty) continue;
					else
					{
						// Stores the raw cell values rather than the checked ones, so the grid
						// shows exactly what is in the table.
						GharardadDetailError _GharardadDetailError = new GharardadDetailError()
						{
							DecError = err,
							GharardadSubject = row["GharardadSubject"],
							TarafGaradadAddress = row["TarafGaradadAddress"],
							TotalPrice = row["TotalPrice"],
							Radif = row["Radif"]
						};
						Global.ListGharardadDetailError.Add(_GharardadDetailError);
					}
				}
				// The list is cleared before each pass in SetDataGharardadDetailToGrid, so this
				// count covers only the current pass.
				if (Global.ListGharardadDetailError.Count > 0)
				{
					Global.DoneGharardad = false;
					dgv.DataSource = Global.ListGharardadDetailError;
					SetChangeToGridForGharardadDetail();
				}
				else
				{
					dgv.DataSource = null;
				}
				pnlCommand.Enabled = true;
				if (Global.ListGharardadDetailError.Count > 0)
				{
					MessageBox.Show("اطلاعات جزئیات قرارداد تایید نشده اند ، لطفا بررسی کنید و دوباره اقدام کنید",
					                "خطا",
					                MessageBoxButtons.OK,
					                MessageBoxIcon.Hand);
					// Returns with the form left open so the user can read the grid or export it.
					return;
				}else
				{
					if (tpCall !=1)
						MessageBox.Show("صحت کلیه اطلاعات ارسال نشده قرارداد مورد تایید است، هم اکنون می توانید داده ها را ارسال کنید ",
					                "تایید",
					                MessageBoxButtons.OK,
					                MessageBoxIcon.Information);
				}
				// Reached only when no row failed. The form then closes with FlagExit false.
				Global.DoneGharardad=true;
				FlagExit=false;
				this.Close();
			}
			catch (Exception x) {
				// When a stop has been requested through CancelBarresi, an exception ends the pass
				// without this message. CancelBarresi_Click has already enabled the panel again.
				if (!FullMethod.Cancel) {
					pnlCommand.Enabled = true;
					MessageBox.Show("ساختار فایل اکسس شما معتبر نمی باشد",
					                "خطا",
					                MessageBoxButtons.OK,
					                MessageBoxIcon.Asterisk);
				}
			}
		}
		/// <summary>
		/// Clears every Security value first, so a field whose query returns nothing keeps a blank
		/// or zero value rather than one left from an earlier run.
		/// </summary>
		void setSecurity()
		{
			Security._NoeEtelaat=string.Empty;
			Security._Sal=string.Empty;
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
			DataTable dtSalFasl = Gharardad();
			if (dtSalFasl.Rows.Count > 0)
			{
				Security._Sal=dtSalFasl.Rows[0]["HCYearCode"].ToString();
				Security._FaslYaMah = dtSalFasl.Rows[0]["HCFaslTypeCode"].ToString();
			}
			Security._NoeEtelaat="قرارداد";
			Security._Tedad=Tedad();
			Security._Tedad_Sent = Tedad_Sent();
			// The same columns are totalled twice, once with the flag false and once with it true.
			Security._Mablagh=FullMethod.Mohasebat("Gharardad_Detail","PaymentImpurePrice",false);
			Security._MAA=FullMethod.Mohasebat("Gharardad_Detail","MaliatArzeshAfzoodeh",false);
			Security._ASH=FullMethod.Mohasebat("Gharardad_Detail","AvarezArzeshAfzoodeh",false);
			Security._MB=FullMethod.Mohasebat("Gharardad_Detail","PaymentImpurePrice",true);
			Security._AAB=FullMethod.Mohasebat("Gharardad_Detail","MaliatArzeshAfzoodeh",true);
			Security._AB=FullMethod.Mohasebat("Gharardad_Detail","AvarezArzeshAfzoodeh",true);
			Security._MMB=FullMethod.Mohasebat("Gharardad_Detail","MaliatMaksooreh",true);
			Security._MM=FullMethod.Mohasebat("Gharardad_Detail","MaliatMaksooreh",false);
		}
		/// <summary>
		/// Resets the shared lists and the grid, loads the rows to check, and starts the row checks
		/// only when there is at least one row.
		/// </summary>
		private void SetDataGharardadDetailToGrid()
		{
			Global.ListGharardadDetailError.Clear();
			Global.ListGharardadDetail = new List<GharardadDetail>();
			Global.ListGharardadDetailWrong = new List<GharardadDetail>();
			dgv.DataSource = null;
			
			_dataAccess = new DataAccess();
			string filter = "";
			// Only tpCall 2 filters on IsSent; every other value checks all rows.
			if(this.tpCall==2)
				filter =" where IsSent = false ";
			else
				filter ="";
			_dataAccess.Createcommand("select * from Gharardad_Detail "+filter+"");
			dataGhararDad = _dataAccess.ExecuteDataTable();
			
			_dataAccess.Createcommand("select * from Gharardad_Detail");
			dataGhararDad2 = _dataAccess.ExecuteDataTable();
			if (dataGhararDad.Rows.Count > 0)
			{
				SetDataGharardadDetailToList();
			}
			else
			{
				// Nothing to check. The form is closed first and the message is shown after. With
				// tpCall 1 it closes silently and counts as done.
				FlagExit=true;
				Cancel();
				this.Close();
				if (tpCall == 1) Global.DoneGharardad = true;
				else {
					// Compares against the unfiltered table: no rows at all gives one message,
					// while rows that exist but are all sent give the other.
					if (dataGhararDad2.Rows.Count == 0) {
						MessageBox.Show("اطلاعاتی وجود ندارد",
						                "خطا",
						                MessageBoxButtons.OK,
						                MessageBoxIcon.Hand);
					}
					else {
						MessageBox.Show("اطلاعات قرارداد قبلا ارسال شده اند",
						                "خطا",
						                MessageBoxButtons.OK,
						                MessageBoxIcon.Hand);
					}
				}
				
				return;
			}
		}
		/// <summary>
		/// Loads the whole table only to count its rows.
		/// </summary>
		public int Tedad()
		{
			_dataAccess = new DataAccess();
			_dataAccess.Createcommand("select * from Gharardad_Detail");
			return _dataAccess.ExecuteDataTable().Rows.Count;
		}
		public int Tedad_Sent()
		{
			_dataAccess = new DataAccess();
			_dataAccess.Createcommand("select * from Gharardad_Detail where IsSent = true");
			return _dataAccess.ExecuteDataTable().Rows.Count;
		}
		public DataTable Gharardad()
		{
			_dataAccess = new DataAccess();
			_dataAccess.Createcommand("select * from Gharardad");
			return _dataAccess.ExecuteDataTable();
		}

		/// <summary>
		/// The column names must match the property names of GharardadDetailError, because the grid
		/// creates its columns from the bound list.
		/// </summary>
		private void SetChangeToGridForGharardadDetail()
		{
			dgv.Columns["Radif"].HeaderText = "ردیف";
			dgv.Columns["GharardadSubject"].HeaderText = "موضوع قرارداد";
			dgv.Columns["TarafGaradadAddress"].HeaderText = "آدرس طرف قرارداد";
			dgv.Columns["TotalPrice"].HeaderText = "مبلغ کل";
			dgv.Columns["DecError"].HeaderText = "مشکل";
		}
		void BtnCancelClick(object sender, EventArgs e)
		{
			
			// Only tpCall 1 closes without asking; other values ask for confirmation, and
			// answering No leaves the form open.
			if (tpCall != 1)
			{
				if (MessageBox.Show("کلیه عملیات به حالت ابتدایی باز خواهند گشت ، ایا مطمئن هستید ؟",
				                    "توجه",
				                    MessageBoxButtons.YesNo,
				                    MessageBoxIcon.Question) == DialogResult.Yes)
				{
					FlagExit=true;
					Cancel();
					this.Close();
				}
			}else
			{
				FlagExit=true;
				Cancel();
				this.Close();
			}
		}
		
		/// <summary>
		/// Marks the contract data as not done and replaces the lists of good and wrong rows; the
		/// error list is left as it is.
		/// </summary>
		private void Cancel()
		{
			Global.DoneGharardad=false;
			Global.ListGharardadDetail = new List<GharardadDetail>();
			Global.ListGharardadDetailWrong = new List<GharardadDetail>();
		}
		void FrmGharardadSurvey_Load(object sender, EventArgs e)
		{
			// Resets the shared state before the pass runs automatically, so opening the form
			// always starts a new check.
			Cancel();
			btnSurveyDetail.Focus();
			BtnSurveyDetailClick(sender,e);
		}

		/// <summary>
		/// Sets FullMethod.Cancel so that code reading the flag can stop, and returns the buttons
		/// and progress bar to their idle state. The catch repeats the same steps.
		/// </summary>
		void CancelBarresi_Click(object sender, EventArgs e)
		{
			try
			{
				CancelBarresi.Enabled=false;
				FullMethod.Cancel=true;
				MessageBox.Show("بررسی اطلاعات متوقف شد",
				                "خطا",
				                MessageBoxButtons.OK,
				                MessageBoxIcon.Hand);
				pnlCommand.Enabled = true;
				progressBar1.Value=0;
				btnCancel.Enabled=true;
			}
			catch (Exception x)
			{
				MessageBox.Show("بررسی اطلاعات متوقف شد",
				                "خطا",
				                MessageBoxButtons.OK,
				                MessageBoxIcon.Hand);
				pnlCommand.Enabled = true;
				progressBar1.Value=0;
				btnCancel.Enabled=true;
			}
		}
		/// <summary>
		/// Returns false when FullMethod.Ready throws, and BtnSurveyDetailClick then reports a bad
		/// file structure and does not start the pass.
		/// </summary>
		bool AmadeSazi()
		{
			try {
				
				FullMethod.Ready("Gharardad_Detail", "TarafGaradadHozeh");
				btnSurveyDetail.Enabled=true;
				return true;
			} catch (Exception ex) {
				return false;
			}
		}
		/// <summary>
		/// Builds a three-column table from grid cells 0, 2 and 4 of each row. Nothing happens when
		/// the grid is empty or the folder dialog is cancelled.
		/// </summary>
		void btnExl_Click(object sender, EventArgs e)
		{
			var dt = new DataTable();
			dt.Columns.Add("ردیف");
			dt.Columns.Add("موضوع قرارداد");
			dt.Columns.Add("شرح");
			
			if(dgv.Rows.Count>0){
				for (int i = 0; i < dgv.Rows.Count; i++) {
					dt.Rows.Add(dgv.Rows[i].Cells[0].Value.ToString(),//ردیف
					            dgv.Rows[i].Cells[2].Value.ToString(),// موضوع قرارداد
					            dgv.Rows[i].Cells[4].Value.ToString());//شرح
				}
				
				if(SaveFile.ShowDialog() == DialogResult.OK ){
					try {
						// The year and season passed here are the ones setSecurity read from the
						// Gharardad table.
						FullMethod.GenerateExcel(dt, "اشکال _ قرارداد", SaveFile.SelectedPath,Security._Sal,Security._FaslYaMah);
						MessageBox.Show("فهرست اشکالات ذخیره شد", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
					} catch (Exception ex) {
						MessageBox.Show("بروز خطا","اخطار",MessageBoxButtons.OK,MessageBoxIcon.Error);
					}
				}
			}
		}
	}
}
