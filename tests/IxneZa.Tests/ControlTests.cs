/*
 * Checks two custom controls through their own events and protected paint methods: how ImageButton
 * handles clicks and DialogResult, and whether GForm's background image shows on the form and
 * through a button placed on it. The Paint helper calls a protected paint method by reflection on
 * a small bitmap and reads back one pixel, so the asserts compare colours rather than drawing
 * details.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace IxneZa.Tests
{
    public class ControlTests
    {
        // ImageButton and GForm.
        [Fact]
        public void ImageButtonClicksOnlyWhenEnabledAndKeepsDefinedDialogResults()
        {
            var button = new ImageButton();
            int clicks = 0;
            button.Click += (sender, e) => clicks++;
            // The first click counts; once Enabled is false the second PerformClick must not raise
            // Click, so the count stays at 1.
            button.PerformClick();
            button.Enabled = false;
            button.PerformClick();
            Assert.Equal(1, clicks);
            Assert.Equal(ImageButton.ButtonState.Disabled, button.CurrentButtonState);
            button.DialogResult = DialogResult.OK;
            // 99 is not a defined DialogResult value, and the button is expected to keep OK after
            // it.
            button.DialogResult = (DialogResult)99;
            Assert.Equal(DialogResult.OK, button.DialogResult);
        }

        [Fact]
        public void GFormPaintsItsBackgroundImageAndSoDoesAnImageButtonOnIt()
        {
            var red = new Bitmap(64, 64);
            using (Graphics g = Graphics.FromImage(red))
            {
                g.Clear(Color.Red);
            }
            var form = new GForm { BackgroundImage = red };
            var button = new ImageButton { BackColor = Color.Blue };
            // With no parent the button paints its own blue BackColor; after it is added to the
            // form, the form's red image is expected to show through at the same pixel.
            Assert.Equal(Color.Blue.ToArgb(), Paint(button, "OnPaintBackground").ToArgb());
            form.Controls.Add(button);
            Assert.Equal(Color.Red.ToArgb(), Paint(button, "OnPaintBackground").ToArgb());
            Assert.Equal(Color.Red.ToArgb(), Paint(form, "OnPaint").ToArgb());
        }

        // Calls the control's paint method on a bitmap and gives the colour it left at 1,1.
        static Color Paint(Control control, string method)
        {
            var bitmap = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                // Both paint methods are protected, so they are found by a non-public instance
                // lookup on the control's runtime type and called with a paint event covering the
                // whole 16 by 16 bitmap.
                control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new PaintEventArgs(g, new Rectangle(0, 0, 16, 16)) });
            }
            return bitmap.GetPixel(1, 1);
        }
    }
}
