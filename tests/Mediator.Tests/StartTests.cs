/*
 * Checks the window right after start: the required-file check and the tabs it gates, minimizing
 * to the tray or the taskbar together with the OnTop option, and the explanation shown when a
 * control is hovered. Each test builds a throwaway install through Install and reads the window's
 * controls and Info text.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Mediator.Tests
{
    public class StartTests
    {
        [Fact]
        public void CompleteInstallPassesTheCheckAndShowsTheTabs()
        {
            using (Install install = new Install())
            {
                // With every required file present no missing-files message appears, and the tabs
                // are visible after Tick.
                Assert.DoesNotContain("missing required files", install.Info);
                install.Tick();
                Assert.True(install.Get<TabControl>("tabControl1").Visible);
            }
        }

        [Fact]
        public void MissingUtilHeaderShowsTheMissingFilesMessageAndHidesTheTabs()
        {
            // Deleting one header, ReShade/McFX/Util.h, is enough to fail the check and hide the
            // tabs.
            using (Install install = new Install(folder => File.Delete(Path.Combine(folder, "ReShade", "McFX", "Util.h"))))
            {
                Assert.Contains("missing required files", install.Info);
                Assert.False(install.Get<TabControl>("tabControl1").Visible);
            }
        }
    
        /// <summary>
        /// Without a window manager Mono cannot minimize a shown window, so the window is built
        /// unshown and the resize that a minimize raises is raised here.
        /// </summary>
        [Fact]
        public void MinimizingGoesToTheTrayUnlessToTaskbarIsOnAndOnTopFloats()
        {
            using (Install install = new Install(show: false))
            {
                Form window = install.Window;
                // OnTop maps straight onto the window's TopMost.
                install.Get<CheckBox>("OnTop").Checked = true;
                Assert.True(window.TopMost);
                NotifyIcon tray = install.Get<NotifyIcon>("notifyIcon");
                Cursor.Position = new Point(Screen.GetWorkingArea(window).X + 5, Screen.GetWorkingArea(window).Y + 5);
                window.WindowState = FormWindowState.Minimized;
                // With ToTaskbar on, a minimize keeps the taskbar button and shows no tray icon;
                // with it off, the window leaves the taskbar and the tray icon appears.
                install.Get<CheckBox>("ToTaskbar").Checked = true;
                Install.Raise(window, "OnResize", EventArgs.Empty);
                Assert.True(window.ShowInTaskbar);
                Assert.False(tray.Visible);
                install.Get<CheckBox>("ToTaskbar").Checked = false;
                Install.Raise(window, "OnResize", EventArgs.Empty);
                Assert.False(window.ShowInTaskbar);
                Assert.True(tray.Visible);
                // A left click on the tray icon brings the window back to view and the taskbar and
                // hides the icon again.
                install.Call("notifyIcon_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.True(window.Visible);
                Assert.True(window.ShowInTaskbar);
                Assert.False(tray.Visible);
            }
        }

        [Fact]
        public void HoveringAControlExplainsItInTheInfoBox()
        {
            using (Install install = new Install())
            {
                Install.Raise(install.Get<Control>("UsedUnused"), "OnMouseHover", EventArgs.Empty);
                // The hover text for UsedUnused counts the effects enabled in the fixture's
                // configuration.
                Assert.StartsWith("4 of 9 existing effects/shader are activated", install.Info);
            }
        }
    }
}
