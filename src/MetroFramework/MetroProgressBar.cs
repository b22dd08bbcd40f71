/*
 * Size and weight choices for progress bar text, following the shared Small/Medium/Tall and
 * Light/Regular/Bold pattern.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MetroFramework.Drawing;
using MetroFramework.Components;
using MetroFramework.Interfaces;

namespace MetroFramework
{
    #region Enum
    
    public enum MetroProgressBarSize
    {
        Small,
        Medium,
        Tall
    }

    public enum MetroProgressBarWeight
    {
        Light,
        Regular,
        Bold
    }
    #endregion
}

namespace MetroFramework.Controls
{
    /// <summary>
    /// A progress bar; its Windows Forms style is ProgressBarStyle, as Style is the colour style.
    /// It paints itself: its back colour, and the share of Value in Maximum in its style colour.
    /// </summary>
    public class MetroProgressBar : ProgressBar, IMetroComponent
    {
        public MetroProgressBar()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            if (Maximum > Minimum)
                using (SolidBrush fill = new SolidBrush(MetroPaint.GetStyleColor(Style)))
                    e.Graphics.FillRectangle(fill, 0, 0, Width * (Value - Minimum) / (Maximum - Minimum), Height);
        }

        public new MetroColorStyle Style { get; set; }

        public MetroThemeStyle Theme { get; set; }

        public MetroStyleManager StyleManager { get; set; }

        public ProgressBarStyle ProgressBarStyle
        {
            get { return base.Style; }
            set { base.Style = value; }
        }
    }
}
