using System.Windows.Forms;
using MetroFramework.Drawing;
using MetroFramework.Interfaces;
using MetroFramework.Components;


namespace MetroFramework.Controls
{
}
