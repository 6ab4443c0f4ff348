/*
 * A PictureBox that grows by 20 pixels in width and height while the pointer is over it and
 * shrinks back when the pointer leaves.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CompressData.Template
{
    public class PrivateButton : PictureBox
    {
        private IContainer components = null;

        public PrivateButton()
        {
            InitializeComponent();
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            // Growth is from the top-left corner, since Location does not change.
            Size = new System.Drawing.Size(Width + 20, Height + 20);
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Subtracting the same 20 undoes the enter step only if each leave follows one enter
            // with no size change in between.
            Size = new System.Drawing.Size(Width - 20, Height - 20);
            base.OnMouseLeave(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
