// Stand-in for the LookAndFeel UI library (styled WinForms controls): plain WinForms controls with
// the members the MAX40109 program uses.
using System.Drawing;
using System.Windows.Forms;

namespace LookAndFeel
{
    public class ADIButton : Button { }

    public class ADICheckBox : CheckBox { }

    public class ADITabControl : TabControl { }

    public enum StatusIndicatorColor { Green, Red }

    // A round lamp in IndicatorColor.
    public class ADIStatusIndicator : Control
    {
        StatusIndicatorColor color = StatusIndicatorColor.Red;

        public ADIStatusIndicator() { Size = new Size(16, 16); DoubleBuffered = true; }

        public StatusIndicatorColor IndicatorColor
        {
            get { return color; }
            set { color = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (Brush b = new SolidBrush(color == StatusIndicatorColor.Green ? Color.LimeGreen : Color.Red))
                e.Graphics.FillEllipse(b, 1, 1, Width - 3, Height - 3);
        }
    }
}
