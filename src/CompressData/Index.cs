/*
 * Lays out the main window as four equal boxes from right to left, purchases at x 504 down to
 * Emtenae at x 12. String properties let other code read or replace each box's text, and they go
 * straight to the label or button Text. Loading the window triggers the text refresh. Every Add
 * and Survey button opens its form modally with this window as owner, so the window waits until
 * that form closes.
 */
namespace CompressData
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using CompressData.MyClass;
    using CompressData.Template;

    /// <summary>
    /// The main window: a section each for purchases, sales, contract payments and Emtenae. Its
    /// texts are the ones FullMethod.updateRibbon writes; each of the first three sections opens
    /// its period form and its check of the rows not yet sent. This code holds no Emtenae screen,
    /// so that section only shows its texts.
    /// </summary>
    public class Index : TemplateForm
    {
        private Label lblKharid;
        private Label lblForoush;
        private Label lblGharardad;
        private Label lblEmtenae;
        private Button btnKharidAdd;
        private Button btnKharidSurvey;
        private Button btnForoushAdd;
        private Button btnForoushSurvey;
        private Button btnGharardadAdd;
        private Button btnGharardadSurvey;
        private Button btnEmtena;

        public Index()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The label's Text is the only store for this value, so there is no field to keep in step
        /// with it.
        /// </summary>
        public string ribbon_Kharid
        {
            get { return this.lblKharid.Text; }
            set { this.lblKharid.Text = value; }
        }

        public string ribbon_Foroush
        {
            get { return this.lblForoush.Text; }
            set { this.lblForoush.Text = value; }
        }

        public string ribbon_Gharardad
        {
            get { return this.lblGharardad.Text; }
            set { this.lblGharardad.Text = value; }
        }

        public string ribbon_Emtenae
        {
            get { return this.lblEmtenae.Text; }
            set { this.lblEmtenae.Text = value; }
        }

        public string btn_Emtena
        {
            get { return this.btnEmtena.Text; }
            set { this.btnEmtena.Text = value; }
        }

        private void IndexLoad(object sender, EventArgs e)
        {
            FullMethod.updateRibbon();
        }

        private void BtnKharidAddClick(object sender, EventArgs e)
        {
            new FrmKharidAdd().ShowDialog(this);
        }

        private void BtnKharidSurveyClick(object sender, EventArgs e)
        {
            new FrmKharidSurvey(2).ShowDialog(this);
        }

        private void BtnForoushAddClick(object sender, EventArgs e)
        {
            new FrmForoushAdd().ShowDialog(this);
        }

        private void BtnForoushSurveyClick(object sender, EventArgs e)
        {
            new FrmForoushSurvey(2).ShowDialog(this);
        }

        private void BtnGharardadAddClick(object sender, EventArgs e)
        {
            new FrmGharardadAdd().ShowDialog(this);
        }

        private void BtnGharardadSurveyClick(object sender, EventArgs e)
        {
            new FrmGharardadSurvey(2).ShowDialog(this);
        }

        /// <summary>
        /// One section: its text above its buttons, in a box at x.
        /// </summary>
        private void AddSection(int x, Label label, params Button[] buttons)
        {
            // Every box is 150 by 236 at y 12, and the label takes the top 130 pixels. Button i
            // sits at y 160 + 34 × i, so two buttons fill 160–186 and 194–220, and a third would
            // start at 228 and cross the box's bottom edge.
            GroupBox box = new GroupBox();
            box.Location = new Point(x, 12);
            box.Size = new Size(150, 236);
            label.Location = new Point(6, 20);
            label.Size = new Size(138, 130);
            label.TextAlign = ContentAlignment.TopCenter;
            box.Controls.Add(label);
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].BackColor = SystemColors.ButtonFace;
                buttons[i].Location = new Point(15, 160 + (i * 34));
                buttons[i].Size = new Size(120, 26);
                // Turning off the visual-style back color is what lets the ButtonFace color set
                // above show.
                buttons[i].UseVisualStyleBackColor = false;
                box.Controls.Add(buttons[i]);
            }
            this.Controls.Add(box);
        }

        /// <summary>
        /// The four x positions step by 164, which is a 150-pixel box plus a 14-pixel gap. The
        /// client width 666 is 504 + 150 + 12, leaving the same 12-pixel margin on both sides.
        /// btnEmtena is disabled and has no Click handler, so only the btn_Emtena property changes
        /// it.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblKharid = new Label();
            this.lblForoush = new Label();
            this.lblGharardad = new Label();
            this.lblEmtenae = new Label();
            this.btnKharidAdd = new Button();
            this.btnKharidSurvey = new Button();
            this.btnForoushAdd = new Button();
            this.btnForoushSurvey = new Button();
            this.btnGharardadAdd = new Button();
            this.btnGharardadSurvey = new Button();
            this.btnEmtena = new Button();
            this.SuspendLayout();
            this.btnKharidAdd.Name = "btnKharidAdd";
            this.btnKharidAdd.Text = "سال و فصل";
            this.btnKharidAdd.Click += new EventHandler(this.BtnKharidAddClick);
            this.btnKharidSurvey.Name = "btnKharidSurvey";
            this.btnKharidSurvey.Text = "بررسی اطلاعات";
            this.btnKharidSurvey.Click += new EventHandler(this.BtnKharidSurveyClick);
            this.btnForoushAdd.Name = "btnForoushAdd";
            this.btnForoushAdd.Text = "سال و فصل";
            this.btnForoushAdd.Click += new EventHandler(this.BtnForoushAddClick);
            this.btnForoushSurvey.Name = "btnForoushSurvey";
            this.btnForoushSurvey.Text = "بررسی اطلاعات";
            this.btnForoushSurvey.Click += new EventHandler(this.BtnForoushSurveyClick);
            this.btnGharardadAdd.Name = "btnGharardadAdd";
            this.btnGharardadAdd.Text = "سال و فصل";
            this.btnGharardadAdd.Click += new EventHandler(this.BtnGharardadAddClick);
            this.btnGharardadSurvey.Name = "btnGharardadSurvey";
            this.btnGharardadSurvey.Text = "بررسی اطلاعات";
            this.btnGharardadSurvey.Click += new EventHandler(this.BtnGharardadSurveyClick);
            this.btnEmtena.Enabled = false;
            this.btnEmtena.Name = "btnEmtena";
            this.AddSection(504, this.lblKharid, this.btnKharidAdd, this.btnKharidSurvey);
            this.AddSection(340, this.lblForoush, this.btnForoushAdd, this.btnForoushSurvey);
            this.AddSection(176, this.lblGharardad, this.btnGharardadAdd, this.btnGharardadSurvey);
            this.AddSection(12, this.lblEmtenae, this.btnEmtena);
            this.BackColor = Color.LightSteelBlue;
            this.ClientSize = new Size(666, 260);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Index";
            this.Text = "فهرست معاملات";
            this.Load += new EventHandler(this.IndexLoad);
            this.ResumeLayout(false);
        }
    }
}
