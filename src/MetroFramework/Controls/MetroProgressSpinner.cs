/*
 * A turning arc in the colour of its Style. Speed is the turn per tick, kept exactly as set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MetroFramework.Components;
using MetroFramework.Drawing;
using MetroFramework.Interfaces;

namespace MetroFramework.Controls
{
    public class MetroProgressSpinner : Control, IMetroComponent
    {
        /// <summary>
        /// The timer belongs to this control and is disposed with it in Dispose; it is started in
        /// the constructor, so the arc turns from the moment the control exists.
        /// </summary>
        private readonly Timer timer = new Timer();
        private float angle;

        public MetroProgressSpinner()
        {
            DoubleBuffered = true;
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // Every 50 ms tick adds Speed times ten degrees and wraps the result below 360. At
                // Speed 1 the arc moves 10 degrees a tick, so a full turn takes 36 ticks, or 1.8
                // seconds.
                angle = (angle + Speed * 10) % 360;
                Invalidate();
            };
            timer.Start();
        }

        public float Speed { get; set; }

        public int Maximum { get; set; }

        public bool UseSelectable { get; set; }

        public MetroColorStyle Style { get; set; }

        public MetroThemeStyle Theme { get; set; }

        public MetroStyleManager StyleManager { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(MetroPaint.GetStyleColor(Style), 3))
            {
                // The arc covers 270 of the 360 degrees and starts at the current angle. It is
                // inset two pixels so that the three-pixel pen stays inside the control's bounds.
                e.Graphics.DrawArc(pen, 2, 2, Width - 5, Height - 5, angle, 270);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
