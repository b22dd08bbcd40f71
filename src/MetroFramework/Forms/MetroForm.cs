/*
 * A Windows Forms form with a style, a theme and a style manager; a form that is not Resizable
 * gets a fixed border. The shadow type and image inversion are kept as set.
 */
using System.Windows.Forms;
using MetroFramework.Components;
using MetroFramework.Interfaces;

namespace MetroFramework.Forms
{
    public class MetroForm : Form, IMetroForm
    {
        public MetroColorStyle Style { get; set; }

        public MetroThemeStyle Theme { get; set; }

        public MetroStyleManager StyleManager { get; set; }

        public MetroFormShadowType ShadowType { get; set; }

        public bool ApplyImageInvert { get; set; }

        public bool Resizable
        {
            get { return FormBorderStyle == FormBorderStyle.Sizable; }
            set { FormBorderStyle = value ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle; }
        }
    }
}
