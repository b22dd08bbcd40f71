/*
 * Scroll bar direction, either Horizontal or Vertical, declared in the MetroFramework.Controls
 * namespace rather than the root namespace.
 */
using System;
using System.Windows.Forms;
using MetroFramework.Drawing;
using MetroFramework.Components;
using MetroFramework.Interfaces;

namespace MetroFramework.Controls
{
    #region Enum

    public enum MetroScrollOrientation
    {
        Horizontal,
        Vertical
    }

    #endregion
}
