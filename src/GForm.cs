/*
 * A form that, when its own Bitmap is set, draws it at the top-left instead of the normal
 * background. It exposes that Bitmap through IControlBackground, so ImageButton children can copy
 * the matching region behind themselves.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IxneZa
{
    public class GForm : Form, IControlBackground
    {
        private Bitmap background;
        protected override void OnPaint(PaintEventArgs e)
        {
            if (background != null)
            {
                e.Graphics.DrawImage(background, 0, 0);
            }
            else
            {
                base.OnPaint(e);
            }
        }
        public new Bitmap BackgroundImage
        {
            get { return background; }
            set { background = value; }
        }
    }

    public interface IControlBackground
    {
        Bitmap BackgroundImage
        {
            get;
        }
    }
}
