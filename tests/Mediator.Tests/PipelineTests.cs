/*
 * Drives the Mediator window over a fresh copy of the stub framework folder through Install. The
 * tests check the effect pipeline: its listing and counts, reordering by buttons and wheel, the
 * per-suite setting pages, writing Pipeline.cfg with each suite's .cfg and .undef, error reports,
 * and the two-click Reset. Each test builds and disposes its own Install, so no folder or window
 * carries over. The tests that click or move items call SkipTutorial first. Private handlers and
 * fields are reached by name through reflection, so renaming one breaks these tests.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Mediator.Tests
{
    public class PipelineTests
    {
        /// <summary>
        /// Renders each item as + or - for its check box followed by its text, e.g. "+Bloom -
        /// GemFX", so one array checks both order and checks.
        /// </summary>
        private static string[] Order(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(i => (i.Checked ? "+" : "-") + i.Text).ToArray();
        }

        /// <summary>
        /// With the stub files untouched, the list holds nine effects in pipeline order and counts
        /// the four checked ones as used. Each item is named by its effect alone, and Bloom, which
        /// is checked, is drawn lime.
        /// </summary>
        [Fact]
        public void EffectsAreListedInLoadOrderWithTheUsedCount()
        {
            using (Install install = new Install())
            {
                ListView list = install.Get<ListView>("Ordering1");
                Assert.Equal(new[] { "+Sharpen - SweetFX", "+Bloom - GemFX", "-SSAO - McFX", "+Vibrance - SweetFX", "-LUT - CustomFX", "-DOF - McFX", "+Tonemap - SweetFX", "-Lensflare - GemFX", "-Grain - CustomFX" }, Order(list));
                Assert.Equal("Bloom", list.Items[1].Name);
                Assert.Equal(Color.Lime, list.Items[1].ForeColor);
                Assert.Equal("9", install.Get<Label>("Total").Text);
                Assert.Equal("4", install.Get<Label>("Used").Text);
                ProgressBar bar = install.Get<ProgressBar>("UsedUnused");
                Assert.Equal(9, bar.Maximum);
                Assert.Equal(4, bar.Value);
                // The bar draws its own fill: four ninths of its width.
                using (Bitmap drawn = new Bitmap(bar.Width, bar.Height))
                {
                    bar.DrawToBitmap(drawn, new Rectangle(0, 0, bar.Width, bar.Height));
                    // These probes sit two pixels either side of the 4/9 edge. For a 180-pixel bar
                    // the edge falls at 80, so x = 78 must differ from the back colour and x = 82
                    // must match it.
                    Assert.NotEqual(bar.BackColor.ToArgb(), drawn.GetPixel(bar.Width * 4 / 9 - 2, 2).ToArgb());
                    Assert.Equal(bar.BackColor.ToArgb(), drawn.GetPixel(bar.Width * 4 / 9 + 2, 2).ToArgb());
                }
            }
        }

        /// <summary>
        /// Moving stops at both ends rather than wrapping. Bloom rises to the top, a second UP
        /// leaves it there still selected, and DOWN on the last item changes nothing.
        /// </summary>
        [Fact]
        public void UpDownAndWheelMoveTheSelectedEffectButNotPastTheEnds()
        {
            using (Install install = new Install())
            {
                install.SkipTutorial();
                ListView list = install.Get<ListView>("Ordering1");
                list.Items[1].Selected = true;
                install.Click("UP_Click");
                Assert.Equal("+Bloom - GemFX", Order(list)[0]);
                install.Click("UP_Click");
                Assert.Equal("+Bloom - GemFX", Order(list)[0]);
                Assert.True(list.Items[0].Selected);
                list.Items[0].Selected = false;
                list.Items[8].Selected = true;
                install.Click("DOWN_Click");
                Assert.Equal("-Grain - CustomFX", Order(list)[8]);
                list.Items[8].Selected = false;
                list.Items[2].Selected = true;
                // A wheel delta of -120, one notch toward the user, moves the selected item one
                // place down. SSAO at index 2 ends at 3, stays selected, and the used count stays
                // 4.
                Install.Raise(list, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120));
                Assert.Equal(new[] { "+Bloom - GemFX", "+Sharpen - SweetFX", "+Vibrance - SweetFX", "-SSAO - McFX" }, Order(list).Take(4));
                Assert.True(list.Items[3].Selected);
                Assert.True(install.Get<Control>("UP").Visible);
                Assert.Equal("4", install.Get<Label>("Used").Text);
            }
        }

        /// <summary>
        /// Selecting an item while the list has the focus must keep the selection and make UP
        /// visible and focused. UP must also be what lies under its own centre, so a real click
        /// reaches it.
        /// </summary>
        [Fact]
        public void FocusedListKeepsItsSelectionAndUpInFrontTakesTheFocusAndMovesIt()
        {
            using (Install install = new Install())
            {
                install.SkipTutorial();
                // One tick runs the ticker's queued step before the Pipeline tab, at index 1, is
                // shown.
                install.Tick();
                install.Get<TabControl>("tabControl1").SelectedIndex = 1;
                ListView list = install.Get<ListView>("Ordering1");
                list.Items[1].Selected = true;
                list.Focus();
                // Several DoEvents passes let the focus and selection messages be handled before
                // anything is checked.
                for (int i = 0; i < 5; i++)
                    Application.DoEvents();
                Control up = install.Get<Control>("UP");
                Assert.True(list.Items[1].Selected);
                Assert.True(up.Visible);
                Assert.True(up.Focused);
                // UP's Left and Top are used as window coordinates, so this expects UP to sit
                // directly on the window in front of the list, and the child found there must be a
                // Button.
                Button hit = (Button)install.Window.GetChildAtPoint(new Point(up.Left + up.Width / 2, up.Top + up.Height / 2));
                hit.PerformClick();
                Assert.Equal("+Bloom - GemFX", Order(list)[0]);
            }
        }

        /// <summary>
        /// The window shows seven tabs: Setup, Pipeline, Common, then one page per suite in name
        /// order. Hovering and left-clicking the second item opens its suite's tab. That tab holds
        /// one inner tab per effect, with a name and a value for each setting.
        /// </summary>
        [Fact]
        public void SuitePagesHoldAFieldPerSettingAndClickingAnEffectOpensItsPage()
        {
            using (Install install = new Install())
            {
                install.SkipTutorial();
                TabControl tabs = install.Get<TabControl>("tabControl1");
                Assert.Equal(new[] { "Setup", "Pipeline", "Common", "CustomFX", "GemFX", "McFX", "SweetFX" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                ListView list = install.Get<ListView>("Ordering1");
                tabs.SelectedIndex = 1;
                Rectangle item = list.GetItemRect(1);
                // The cursor and the event both point 20 pixels into item 1, so the handler finds
                // Bloom whichever of the two it reads.
                Cursor.Position = list.PointToScreen(new Point(item.Left + 20, item.Top + item.Height / 2));
                Install.Raise(list, "OnItemMouseHover", new ListViewItemMouseHoverEventArgs(list.Items[1]));
                Install.Raise(list, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, item.Left + 20, item.Top + 2, 0));
                Assert.Equal("GemFX", tabs.SelectedTab.Text);
                TabControl shaders = (TabControl)tabs.SelectedTab.Controls[0];
                Assert.Equal(new[] { "Bloom", "Lensflare" }, shaders.TabPages.Cast<TabPage>().Select(p => p.Text));
                Assert.Equal("Bloom", shaders.SelectedTab.Text);
                Assert.Equal(new[] { "Bloom_Threshold", "0.80", "Bloom_Power", "1.50" }, shaders.SelectedTab.Controls.Cast<Control>().Select(c => c.Text));
                // A right click on the effect page must return to the Pipeline tab.
                Install.Raise(shaders.SelectedTab, "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
                Assert.Equal(1, tabs.SelectedIndex);
            }
        }

        /// <summary>
        /// The prepare step empties GemFX.undef, so its full contents afterwards can only come from
        /// Apply.
        /// </summary>
        [Fact]
        public void ApplyWritesThePipelineTheSuiteAndItsUndef()
        {
            using (Install install = new Install(folder => File.WriteAllText(Path.Combine(folder, "ReShade", "GemFX.undef"), "")))
            {
                install.SkipTutorial();
                ListView list = install.Get<ListView>("Ordering1");
                // Checking SSAO and moving it above Bloom gives the order Sharpen, SSAO, Bloom.
                // With Bloom_Threshold edited, Apply must write those three includes first and
                // comment out an unchecked effect's include. It must also rewrite GemFX.cfg and
                // GemFX.undef with every GemFX setting, and the used count becomes five.
                list.Items[2].Checked = true;
                list.Items[2].Selected = true;
                install.Click("UP_Click");
                install.Find<TextBox>("Bloom_Threshold").Text = "0.95";
                install.Click("Save_Click");
                // The files are checked only after a tick, which runs the ticker's queued step.
                install.Tick();
                string nl = Environment.NewLine;
                // Lines are split on \n, trimmed of \r and rejoined with NewLine, so the check
                // holds whichever line ending was written.
                Assert.Equal("#include \"SweetFX\\Sharpen.h\"" + nl + "#include \"McFX\\SSAO.h\"" + nl + "#include \"GemFX\\Bloom.h\"" + nl, string.Concat(install.Read("ReShade/Pipeline.cfg").Split('\n').Take(3).Select(l => l.TrimEnd('\r') + nl)));
                Assert.Contains("//#include \"CustomFX\\Grain.h\"", install.Read("ReShade/Pipeline.cfg"));
                Assert.Equal("// GemFX settings" + nl + "#define Bloom_Threshold 0.95" + nl + "#define Bloom_Power 1.50" + nl + "#define Lensflare_Amount 0.50" + nl, install.Read("ReShade/GemFX.cfg"));
                Assert.Equal("#undef Bloom_Threshold" + nl + "#undef Bloom_Power" + nl + "#undef Lensflare_Amount" + nl, install.Read("ReShade/GemFX.undef"));
                Assert.Equal("5", install.Get<Label>("Used").Text);
            }
        }

        /// <summary>
        /// With McFX.undef deleted, Apply must report a write failure in the info box.
        /// </summary>
        [Fact]
        public void ApplyWithoutAnUndefFileReportsTheWriteFailure()
        {
            using (Install install = new Install(folder => File.Delete(Path.Combine(folder, "ReShade", "McFX.undef"))))
            {
                install.SkipTutorial();
                install.Click("Save_Click");
                install.Tick();
                Assert.StartsWith("Writing to file failed due to the following error: ", install.Info);
            }
        }

        /// <summary>
        /// Without Pipeline.cfg the window reports the load failure as soon as it is built, since
        /// reading Info constructs Window, and it lists no effects.
        /// </summary>
        [Fact]
        public void UnreadablePipelineIsReported()
        {
            using (Install install = new Install(folder => File.Delete(Path.Combine(folder, "ReShade", "Pipeline.cfg"))))
            {
                Assert.StartsWith("Loading the configuration failed due to the following error: ", install.Info);
                Assert.Empty(install.Get<ListView>("Ordering1").Items);
            }
        }

        /// <summary>
        /// Reset takes two clicks. The first arms it and relabels it Confirm, and leaving the tile
        /// turns it back to Reset. Two clicks in a row then reload Pipeline.cfg and the suite files
        /// from disk.
        /// </summary>
        [Fact]
        public void ResetArmsDisarmsOnLeaveAndOnConfirmReloadsTheFiles()
        {
            using (Install install = new Install())
            {
                install.SkipTutorial();
                Control reset = install.Get<Control>("Reset");
                install.Click("Reset_Click");
                Assert.Equal("Confirm", reset.Text);
                Install.Raise(reset, "OnMouseLeave", EventArgs.Empty);
                Assert.Equal("Reset", reset.Text);
                // The files change between disarming and confirming, so the reload must show one
                // included effect and a threshold of 0.42. The tab count staying at seven shows
                // that the reload rebuilds the suite pages rather than adding to them.
                File.WriteAllText(Path.Combine(install.Folder, "ReShade", "GemFX.cfg"), "#define Bloom_Threshold 0.42\n");
                File.WriteAllText(Path.Combine(install.Folder, "ReShade", "Pipeline.cfg"), "#include \"GemFX\\Bloom.h\"\n");
                install.Click("Reset_Click");
                install.Click("Reset_Click");
                Assert.Equal("Reset", reset.Text);
                Assert.Equal("0.42", install.Find<TextBox>("Bloom_Threshold").Text);
                Assert.Equal(new[] { "+Bloom - GemFX" }, Order(install.Get<ListView>("Ordering1")));
                Assert.Equal(7, install.Get<TabControl>("tabControl1").TabCount);
            }
        }
    }
}
