/*
 * A TextBox that turns lavender while it has focus and white when focus leaves. Its empty
 * component container exists only so that Dispose has something to release.
 */
namespace CompressData.Template
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class PrivateTextbox : TextBox
    {
        private IContainer components;

        public PrivateTextbox()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }

        /// <summary>
        /// The color is set before the base handler runs, so Enter subscribers already see the
        /// highlighted background.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            this.BackColor = Color.Lavender;
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            this.BackColor = Color.White;
            base.OnLeave(e);
        }
    }
}
