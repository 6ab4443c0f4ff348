namespace CompressData.Template
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Base of every window: right-to-left text for the Persian labels, centred on the screen.
    /// </summary>
    public class TemplateForm : Form
    {
        public TemplateForm()
        {
            this.Font = new Font("Tahoma", 8.25f);
            this.RightToLeft = RightToLeft.Yes;
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
