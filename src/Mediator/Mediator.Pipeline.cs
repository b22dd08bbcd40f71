using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;

namespace Mediator
{
    public partial class Mediator : MetroForm
    {
        /// <summary>
        /// Idle is the normal state; the training states are the steps of the tutorial.
        /// </summary>
        public enum controlStatus
        {
            Idle,
            ProfileTrainingT1,
            ProfileTrainingT2,
            PresetTrainingT1,
            PresetTrainingT2,
            PresetTrainingT3
        }

        /// <summary>
        /// Builds a tab page for every suite file in .\ReShade\ other than Pipeline.cfg, with a
        /// sub-tab per shader and a field per "#define NAME VALUE" line, and lists the effects of
        /// Pipeline.cfg in load order; a line behind "//" is an effect that is off. A later call
        /// first removes what the previous one built. statisticBlock keeps the check handler from
        /// counting while the list is filled.
        /// </summary>
        private void init(bool firstRun)
        {
            statisticBlock = true;
            try
            {
                if (!firstRun)
                {
                    foreach (FM_Suite fm_Suite in fm_Suites)
                    {
                        if (fm_Suite.fm_Suite.Parent != null)
                            fm_Suite.fm_Suite.Parent.Controls.Remove(fm_Suite.fm_Suite);
                        fm_Suite.fm_Suite.Dispose();
                    }
                    fm_Suites.Clear();
                    Ordering1.Items.Clear();
                }
                List<string> suiteFiles = Directory.GetFiles(".\\ReShade\\", "*.cfg").Select(f => Path.GetFileNameWithoutExtension(f)).ToList();
                suiteFiles.Sort(StringComparer.Ordinal);
                foreach (string suiteName in suiteFiles)
                {
                    if (suiteName.CompareTo("Pipeline") == 0)
                        continue;
                    FM_Suite fm_Suite = new FM_Suite();
                    fm_Suite.fm_Suite = new MetroTabPage { Name = suiteName, Text = suiteName };
                    fm_Suite.fm_Suite_Control = new MetroTabControl { Dock = DockStyle.Fill };
                    fm_Suite.fm_Suite.Controls.Add(fm_Suite.fm_Suite_Control);
                    fm_Suite.fm_Suite.MouseClick += backToPipeline_MouseClick;
                    foreach (string line in File.ReadAllLines(".\\ReShade\\" + suiteName + ".cfg"))
                    {
                        if (!line.StartsWith("#define "))
                            continue;
                        // The setting belongs to the shader named by its name up to the first '_'.
                        string[] define = line.Split(new char[] { ' ' }, 3);
                        string shaderName = define[1].Split('_')[0];
                        FM_Suite_Shader fm_Suite_Shader = fm_Suite.fm_Suite_Shaders.Find(s => s.fm_Suite_Shader.Text.CompareTo(shaderName) == 0);
                        if (fm_Suite_Shader == null)
                        {
                            fm_Suite_Shader = new FM_Suite_Shader();
                            fm_Suite_Shader.fm_Suite_Shader = new MetroTabPage { Name = shaderName, Text = shaderName, AutoScroll = true };
                            fm_Suite_Shader.fm_Suite_Shader.MouseClick += backToPipeline_MouseClick;
                            fm_Suite.fm_Suite_Control.TabPages.Add(fm_Suite_Shader.fm_Suite_Shader);
                            fm_Suite.fm_Suite_Shaders.Add(fm_Suite_Shader);
                        }
                        int row = fm_Suite_Shader.fm_Suite_Shader.Controls.Count / 2;
                        fm_Suite_Shader.fm_Suite_Shader.Controls.Add(new MetroLabel { Text = define[1], Location = new Point(5, 8 + row * 30), Size = new Size(300, 20) });
                        fm_Suite_Shader.fm_Suite_Shader.Controls.Add(new MetroTextBox { Name = define[1], Text = define.Length > 2 ? define[2] : "", Location = new Point(310, 5 + row * 30), Size = new Size(250, 23) });
                    }
                    // The pages join the control that holds the Pipeline page, which is the
                    // tutorial's hidden one while the tutorial runs.
                    EffectOrdering.Parent.Controls.Add(fm_Suite.fm_Suite);
                    fm_Suites.Add(fm_Suite);
                }
                int used = 0;
                foreach (string line in File.ReadAllLines(".\\ReShade\\Pipeline.cfg"))
                {
                    string effect = line.TrimStart('/');
                    if (!effect.StartsWith("#include \""))
                        continue;
                    string[] path = effect.Split('"')[1].Split('\\');
                    string shaderName = Path.GetFileNameWithoutExtension(path[1]);
                    ListViewItem item = new ListViewItem(shaderName + " - " + path[0]);
                    item.Name = shaderName;
                    item.Checked = !line.StartsWith("//");
                    item.ForeColor = item.Checked ? Color.Lime : Color.FromArgb(0x40, 0x40, 0x40);
                    Ordering1.Items.Add(item);
                    if (item.Checked)
                        used++;
                }
                Total.Text = Ordering1.Items.Count.ToString();
                Used.Text = used.ToString();
                UsedUnused.Value = 0;
                UsedUnused.Maximum = Ordering1.Items.Count;
                UsedUnused.Value = used;
                MediatorStyleManager.Update();
            }
            catch (Exception E)
            {
                InfoBox.Text = "Loading the configuration failed due to the following error: " + E.Message;
            }
            statisticBlock = false;
        }

        private void Ordering1_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
        {
            hoverItem = e.Item;
            hoverItemName = e.Item.Text;
        }

        /// <summary>
        /// Writes Pipeline.cfg from the list in its order and checks, and each suite's .cfg with
        /// the values of its fields, other lines as they were; the ticker then writes the .undef
        /// files and the profile's preset link.
        /// </summary>
        private void Save_Click(object sender, EventArgs e)
        {
            UsedUnused.Focus();
            try
            {
                using (StreamWriter writer = new StreamWriter(".\\ReShade\\Pipeline.cfg", false, Encoding.ASCII))
                    foreach (ListViewItem item in Ordering1.Items)
                        writer.WriteLine((item.Checked ? "" : "//") + "#include \"" + item.Text.Split('-')[1].Trim() + "\\" + item.Name + ".h\"");
                foreach (FM_Suite fm_Suite in fm_Suites)
                {
                    string[] lines = File.ReadAllLines(".\\ReShade\\" + fm_Suite.fm_Suite.Name + ".cfg");
                    for (int i = 0; i < lines.Length; i++)
                        if (lines[i].StartsWith("#define "))
                        {
                            string name = lines[i].Split(' ')[1];
                            Control[] field = fm_Suite.fm_Suite.Controls.Find(name, true);
                            if (field.Length > 0)
                                lines[i] = "#define " + name + " " + field[0].Text;
                        }
                    File.WriteAllLines(".\\ReShade\\" + fm_Suite.fm_Suite.Name + ".cfg", lines, Encoding.ASCII);
                }
                control(false);
                InfoBox.Text = "Applying active settings";
                PB1.Speed = 10;
                PB2.Speed = 10;
                PB3.Speed = 10;
                PB4.Speed = 10;
                timer = 0;
                tickerStatus = "WritingFiles";
            }
            catch (Exception E)
            {
                InfoBox.Text = "Writing to file failed due to the following error: " + E.Message;
            }
        }

        /// <summary>
        /// The first click arms the reset; with resetReady set, a click (or the ticker after a
        /// preset load) reloads everything from the files and disarms.
        /// </summary>
        private void Reset_Click(object sender, EventArgs e)
        {
            if (resetReady)
            {
                InfoBox.Text = "Settings have been reset to the configuration files.";
                init(false);
                Reset_MouseLeave(sender, e);
            }
            else
            {
                resetReady = true;
                Reset.Text = "Confirm";
                Reset.Style = MetroColorStyle.Red;
            }
        }

        /// <summary>
        /// Moves the selected effects one place up; one at the top, or below a selected one that
        /// cannot move, stays. The selection handler is held off so that the UP and DOWN tiles
        /// stay, and statisticBlock keeps the used count.
        /// </summary>
        private void UP_Click(object sender, EventArgs e)
        {
            foreach (int index in Ordering1.SelectedIndices.Cast<int>().OrderBy(i => i).ToList())
                if (index > 0 && !Ordering1.Items[index - 1].Selected)
                    MoveItem(index, index - 1);
        }

        private void DOWN_Click(object sender, EventArgs e)
        {
            foreach (int index in Ordering1.SelectedIndices.Cast<int>().OrderByDescending(i => i).ToList())
                if (index < Ordering1.Items.Count - 1 && !Ordering1.Items[index + 1].Selected)
                    MoveItem(index, index + 1);
        }

        private void MoveItem(int from, int to)
        {
            statisticBlock = true;
            Ordering1.ItemSelectionChanged -= Ordering1_ItemSelectionChanged;
            ListViewItem item = Ordering1.Items[from];
            bool check = item.Checked;
            Ordering1.Items.RemoveAt(from);
            Ordering1.Items.Insert(to, item);
            item.Checked = check;
            item.Selected = true;
            Ordering1.ItemSelectionChanged += Ordering1_ItemSelectionChanged;
            statisticBlock = false;
        }

        /// <summary>
        /// Opens the preview of .\Framework_Preview.jpg, or closes the one that is open.
        /// </summary>
        private void OfflinePreview_Click(object sender, EventArgs e)
        {
            if (previewFormDisposed)
            {
                previewForm = new Preview(Path.GetFullPath(".\\Framework_Preview.jpg"));
                previewForm.Disposed += previewForm_Disposed;
                previewFormDisposed = false;
                previewForm.Show();
            }
            else
                previewForm.Close();
        }
    }
}
