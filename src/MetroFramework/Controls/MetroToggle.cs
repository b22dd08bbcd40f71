/*
 * A check box that reads On or Off.
 */
using System;
using System.Windows.Forms;
using MetroFramework.Components;
using MetroFramework.Interfaces;

namespace MetroFramework.Controls
{
    public class MetroToggle : CheckBox, IMetroComponent
    {
        public bool UseSelectable { get; set; }

        public MetroColorStyle Style { get; set; }

        public MetroThemeStyle Theme { get; set; }

        public MetroStyleManager StyleManager { get; set; }

        protected override void OnCheckedChanged(EventArgs e)
        {
            // The caption is set before the base class raises CheckedChanged, so handlers already
            // see On or Off. Until Checked first changes, the text stays whatever was set.
            Text = Checked ? "On" : "Off";
            base.OnCheckedChanged(e);
        }
    }
}
