/*
 * A radio button whose text takes the colour of its Style when UseStyleColors is set.
 */
using System.Windows.Forms;
using MetroFramework.Components;
using MetroFramework.Drawing;
using MetroFramework.Interfaces;

namespace MetroFramework.Controls
{
    public class MetroRadioButton : RadioButton, IMetroComponent
    {
        private MetroColorStyle style;
        private bool useStyleColors;

        public bool UseSelectable { get; set; }

        public MetroThemeStyle Theme { get; set; }

        public MetroStyleManager StyleManager { get; set; }

        public MetroColorStyle Style
        {
            get { return style; }
            // Setting UseStyleColors again with its current value recolours the text, so a new
            // Style shows at once while style colours are on.
            set { style = value; UseStyleColors = useStyleColors; }
        }

        public bool UseStyleColors
        {
            get { return useStyleColors; }
            set
            {
                useStyleColors = value;
                // With style colours off, the text takes the fore colour of Theme as it stands
                // when this setter runs; for Dark that is light grey (200, 200, 200).
                ForeColor = value ? MetroPaint.GetStyleColor(style) : MetroPaint.ForeColor(Theme);
            }
        }
    }
}
