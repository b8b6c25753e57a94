using System.Windows.Forms;
using System.Drawing;

namespace LorreLix.Communication
{
    class RotatedLabel : Label
    {
        /// <summary>
        /// The angle is in degrees, clockwise on screen, around the bottom centre. RotatedText is drawn
        /// starting from that point.
        /// </summary>
        public int RotateAngle { get; set; }
        public string RotatedText { get; set; }
        protected override void OnPaint(PaintEventArgs e)
        {
            Brush brush = new SolidBrush(ForeColor);
            //This line sets the rotation point of the label to the bottom center of the label.
            e.Graphics.TranslateTransform(Width / 2, Height);
            e.Graphics.RotateTransform(RotateAngle);
            e.Graphics.DrawString(RotatedText, Font, brush, 0, 0);
            brush.Dispose();
            base.OnPaint(e);
        }
    }
}
