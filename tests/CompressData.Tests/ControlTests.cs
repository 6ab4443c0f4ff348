/*
 * Checks two controls from CompressData.Template without any user. Moving focus by setting the
 * form's ActiveControl drives a PrivateTextbox's colors and Leave event. Calling protected mouse
 * handlers through reflection drives a PrivateButton's size.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using CompressData.Template;
using Xunit;

namespace CompressData.Tests
{
    public class ControlTests
    {
        [Fact]
        public void TextboxTakesLavenderOnEnterAndWhiteOnLeaveAndStillRaisesLeave()
        {
            using (Form form = new Form())
            {
                PrivateTextbox first = new PrivateTextbox();
                PrivateTextbox second = new PrivateTextbox();
                form.Controls.Add(first);
                form.Controls.Add(second);
                bool left = false;
                first.Leave += (sender, e) => left = true;
                form.Show();
                form.ActiveControl = first;
                Assert.Equal(Color.Lavender, first.BackColor);
                form.ActiveControl = second;
                Assert.Equal(Color.White, first.BackColor);
                // The handler added from outside still runs, so the textbox's own color change on
                // leaving does not take the place of the Leave event.
                Assert.True(left);
                Assert.Equal(Color.Lavender, second.BackColor);
            }
        }

        [Fact]
        public void ButtonGrows20PixelsWhileHovered()
        {
            using (PrivateButton button = new PrivateButton { Size = new Size(100, 50) })
            {
                Hover(button, "OnMouseEnter");
                Assert.Equal(new Size(120, 70), button.Size);
                Hover(button, "OnMouseLeave");
                Assert.Equal(new Size(100, 50), button.Size);
            }
        }

        static void Hover(Control control, string handler)
        {
            // Calls OnMouseEnter or OnMouseLeave by name through reflection, since both are
            // protected. For example, a 100 by 50 button reads 120 by 70 after entry and 100 by 50
            // after leaving.
            control.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }
    }
}
