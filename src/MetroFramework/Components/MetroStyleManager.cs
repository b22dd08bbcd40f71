/*
 * Holds the style and theme of a form. Update gives the owner and every styled control under it
 * the theme's colours, then its style; EndInit does so once the designer has added the controls.
 */
using System.ComponentModel;
using System.Windows.Forms;
using MetroFramework.Drawing;
using MetroFramework.Interfaces;

namespace MetroFramework.Components
{
    public class MetroStyleManager : Component, ISupportInitialize
    {
        public MetroStyleManager(IContainer container)
        {
            container.Add(this);
        }

        public Form Owner { get; set; }

        public MetroColorStyle Style { get; set; }

        public MetroThemeStyle Theme { get; set; }

        public void Update()
        {
            if (Owner != null)
            {
                Apply(Owner);
            }
        }

        private void Apply(Control control)
        {
            IMetroForm form = control as IMetroForm;
            IMetroComponent component = control as IMetroComponent;
            if (form != null || component != null)
            {
                control.BackColor = MetroPaint.BackColor(Theme);
                control.ForeColor = MetroPaint.ForeColor(Theme);
            }
            if (form != null)
            {
                form.Theme = Theme;
                form.Style = Style;
            }
            if (component != null)
            {
                component.StyleManager = this;
                component.Theme = Theme;
                component.Style = Style;
            }
            foreach (Control child in control.Controls)
            {
                Apply(child);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Update();
        }
    }
}
