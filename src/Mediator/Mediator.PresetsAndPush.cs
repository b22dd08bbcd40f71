/*
 * Event handlers for the preset section of the Mediator form. They save the current ReShade
 * configuration as a named preset, choose where presets live, cycle preview thumbnails, toggle
 * always-on-top and copy the whole ReShade folder into a profiled application's directory.
 * Backup_Click and PPTA_Click also drive the tutorial state in controlState from PresetTrainingT1
 * through T2 and T3 to Idle, so the tutorial needs Add, then Update, then the push, in that order.
 * Preset files are copied from .\ReShade into a folder under presetFolderLocationValue or the
 * default presets directory. Both preview handlers share and reposition one enumerator, picture,
 * over pictureList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using MetroFramework;
using MetroFramework.Forms;
using MetroFramework.Components;
using MetroFramework.Controls;
using System.Text;

namespace Mediator
{
    public partial class Mediator : MetroForm
    {
        /// <summary>
        /// Copies Pipeline.cfg and each suite's .cfg into a folder named by BackupFolder.Text,
        /// overwriting earlier copies, and writes one combined preset file beside them. When the
        /// button reads "Add", it also links the selected profile to the new preset and rewrites
        /// that profile's Profile.ini. Whatever the outcome, the button label is then recomputed
        /// from the GamePresets list.
        /// </summary>
        private void Backup_Click(object sender, EventArgs e)
        {
            UsedUnused.Focus();

            if (BackupFolder.Text != "")
            {
                try
                {
                    // The tutorial steps are checked before any file work, so controlState has
                    // already advanced even if a later copy throws.
                    if (controlState == controlStatus.PresetTrainingT1 && Backup.Text.CompareTo("Add") == 0)
                    {
                        SetupInfoLabel.Text = "Info > You can update your created application preset at any time by pressing the \"Update\" button in the preset section below." +
                            "\r\n\r\nToDo > Press the \"Update\" button in the preset section below to update your application preset." +
                            "\r\n\r\nHint > Know that a preset can be linked to several application profiles and will be updated globally.";
                        controlState = controlStatus.PresetTrainingT2;
                    }
                    else if (controlState == controlStatus.PresetTrainingT2 && Backup.Text.CompareTo("Update") == 0)
                    {
                        SetupInfoLabel.Text = "Info > By pressing the \"Permanent Push To Application\" button, you can permanently push your current configuration to the selected application." +
                            "\r\n\r\nToDo > Please push your configuration to the selected application by pressing the button below." +
                            "\r\n\r\nHint > The link between application and Mediator will be restored as soon as you select its application profile again in the Mediator.";
                        // Revealing PPTA and disabling Backup leaves the push button as the only
                        // way forward from PresetTrainingT3.
                        PPTA.Visible = true;
                        Backup.Enabled = false;
                        controlState = controlStatus.PresetTrainingT3;
                    }

                    // An empty presetFolderLocationValue falls back to the relative default
                    // folder; otherwise a backslash is appended. For example, "D:\Presets" with
                    // name "Mine" gives "D:\Presets\Mine\Pipeline.cfg".
                    string loc = presetFolderLocationValue != "" ? presetFolderLocationValue + "\\" : ".\\ReShade\\PersonalFiles\\Presets\\";
                    Directory.CreateDirectory(loc + BackupFolder.Text);
                    // The overwrite flag is true, which is what lets "Update" replace the files of
                    // an existing preset.
                    File.Copy(".\\ReShade\\Pipeline.cfg", loc + BackupFolder.Text + "\\Pipeline.cfg", true);
                    foreach (FM_Suite fm_Suite in fm_Suites)
                    {
                        File.Copy(".\\ReShade\\" + fm_Suite.fm_Suite.Name + ".cfg", loc + BackupFolder.Text + "\\" + fm_Suite.fm_Suite.Name + ".cfg", true);
                    }
                    InfoBox.Text = "Created application preset \"" + BackupFolder.Text + "\" successfully in \"" + loc + BackupFolder.Text + "\\\"";

                    Directory.CreateDirectory(loc + BackupFolder.Text + "\\TheLazyNet");
                    // The combined file starts with a header line carrying MediatorVersion, then
                    // every line of Pipeline.cfg. Each suite follows as a
                    // "TheLazyFrameworkSuiteName:<name>" marker line and then that suite's lines.
                    // Encoding.ASCII writes any non-ASCII character as '?'.
                    using (StreamWriter sw = new StreamWriter(loc + BackupFolder.Text + "\\TheLazyNet\\TheLazyFrameworkPreset.cfg", false, Encoding.ASCII))
                    {
                        sw.WriteLine("TheLazyFrameworkEffectOrdering:Pipeline.cfg for Mediator " + MediatorVersion);
                        using (StreamReader sr = new StreamReader(".\\ReShade\\Pipeline.cfg"))
                        {
                            while (!sr.EndOfStream)
                            {
                                sw.WriteLine(sr.ReadLine());
                            }
                        }
                        foreach (FM_Suite fm_Suite in fm_Suites)
                        {
                            sw.WriteLine("TheLazyFrameworkSuiteName:" + fm_Suite.fm_Suite.Name);
                            using (StreamReader sr = new StreamReader(".\\ReShade\\" + fm_Suite.fm_Suite.Name + ".cfg"))
                            {
                                while (!sr.EndOfStream)
                                {
                                    sw.WriteLine(sr.ReadLine());
                                }
                            }
                        }
                    }

                    control(false);
                    InfoBox.Text = "Application preset files have been created.";
                    PB1.Speed = 10;
                    PB2.Speed = 10;
                    PB3.Speed = 10;
                    PB4.Speed = 10;
                    timer = 0;
                    tickerStatus = "CreatePreset";

                    // Backup.Text still holds the label from before this click, because it is only
                    // recalculated further down, so only an "Add" links the profile.
                    if (Backup.Text.CompareTo("Add") == 0)
                    {
                        String originalName = null, presetName;
                        if (GameProfiles.SelectedItem != null) originalName = ((GameProfile)GameProfiles.SelectedItem).name;
                        presetName = BackupFolder.Text;
                        // With no profile selected there is nothing to link.
                        if (originalName != null)
                        {
                            GameProfile gp = (GameProfile)GameProfiles.SelectedItem;
                            gp.namePreset = presetName ?? gp.namePreset;
                            int index = GameProfiles.SelectedIndex;
                            // Removing the changed profile and reinserting it at the same index
                            // makes the list show the new object, and then restores the selection.
                            GameProfiles.Items.Remove(GameProfiles.SelectedItem);
                            GameProfiles.Items.Insert(index, gp);
                            GameProfiles.SelectedIndex = index;
                            // Profile.ini is rewritten in full as UTF-8 with five key:value lines;
                            // the folder path uses the name taken before the item was replaced.
                            using (StreamWriter sw = new StreamWriter(".\\ReShade\\PersonalFiles\\Profiles\\" + originalName + "\\Profile.ini", false, Encoding.UTF8))
                            {
                                sw.WriteLine("ProfileName:" + originalName);
                                sw.WriteLine("ProfileModule:" + ((GameProfile)GameProfiles.SelectedItem).nameModule);
                                sw.WriteLine("ProfilePath:" + ((GameProfile)GameProfiles.SelectedItem).path);
                                sw.WriteLine("ProfileDll:" + ((GameProfile)GameProfiles.SelectedItem).pathDll);
                                sw.WriteLine("ProfilePreset:" + ((GameProfile)GameProfiles.SelectedItem).namePreset);
                            }
                        }
                    }
                }
                catch (Exception E) { InfoBox.Text = "Application preset creation failed due to the following error: " + E.Message; }

                // This runs after both success and failure. The label becomes "Update" only if the
                // name equals an entry already in GamePresets, using string.CompareTo, which
                // compares culture-sensitively.
                Backup.Highlight = false;
                IEnumerator en = GamePresets.Items.GetEnumerator();
                Backup.Text = "Add";
                while (en.MoveNext())
                {
                    if (BackupFolder.Text.CompareTo(en.Current) == 0) Backup.Text = "Update";
                }
            }
            else
            {
                // With an empty name nothing is written and the tutorial state does not change.
                InfoBox.Text = "The preset cannot have an empty name. Please name your preset.";
            }
        }

        /// <summary>
        /// Lets the user pick a preset folder, stores it in both the text box and
        /// presetFolderLocationValue, then reloads the presets and saves the path.
        /// </summary>
        private void SetPresetFolder_Click(object sender, EventArgs e)
        {
            UsedUnused.Focus();

            try
            {
                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    string folder = folderBrowserDialog1.SelectedPath;
                    PresetFolderLocation.Text = folder;
                    presetFolderLocationValue = folder;
                }
                // Reloads and saves the path even when the dialog is cancelled, which writes back
                // the unchanged path. A write failure leaves Global.ini as it was and is shown.
                LoadGamePresets();
                // Global.ini is overwritten in full, so afterwards it holds only this one
                // PresetPath line.
                using (StreamWriter sw = new StreamWriter(".\\ReShade\\PersonalFiles\\Global.ini", false, Encoding.ASCII))
                {
                    sw.WriteLine("PresetPath:" + presetFolderLocationValue);
                }
            }
            catch (Exception E) { InfoBox.Text = "Saving the preset folder failed due to the following error: " + E.Message; }
        }
        
        /// <summary>
        /// Moves the shared enumerator one thumbnail forward and wraps to the first entry after the
        /// last. The image URL is theLazyNetUrl plus the smallthumb path plus the file name; an
        /// empty list loads nothing.
        /// </summary>
        private void NextPreview_Click(object sender, EventArgs e)
        {
            UsedUnused.Focus();

            if (picture.MoveNext())
            {
                presetPreview.Load(theLazyNetUrl + "/static/media/smallthumb/" + picture.Current);
            }
            else
            {
                picture = pictureList.GetEnumerator();
                if (picture.MoveNext()) presetPreview.Load(theLazyNetUrl + "/static/media/smallthumb/" + picture.Current);
            }
        }

        /// <summary>
        /// Steps one thumbnail back by reversing pictureList in place, finding the current name and
        /// taking the entry after it. For [a,b,c] with current b, the reversed list is [c,b,a], the
        /// match is b and the next entry is a. If current is a, the reversed walk runs off the end
        /// and wraps to c.
        /// </summary>
        private void PreviousPreview_Click(object sender, EventArgs e)
        {
            UsedUnused.Focus();

            string current = picture.Current;
            pictureList.Reverse();
            // A fresh enumerator is needed here, because List<T>.Reverse changes the list and a
            // List<T> enumerator then throws on MoveNext.
            picture = pictureList.GetEnumerator();

            while (picture.MoveNext())
            {
                if (picture.Current.CompareTo(current) == 0) break;
            }

            if (picture.MoveNext())
            {
                presetPreview.Load(theLazyNetUrl + "/static/media/smallthumb/" + picture.Current);
                current = picture.Current;
            }
            else
            {
                picture = pictureList.GetEnumerator();
                if (picture.MoveNext())
                {
                    presetPreview.Load(theLazyNetUrl + "/static/media/smallthumb/" + picture.Current);
                    current = picture.Current;
                }
            }

            // Restores the original order and leaves the enumerator on the newly shown entry, so
            // NextPreview continues from it.
            pictureList.Reverse();
            picture = pictureList.GetEnumerator();

            while (picture.MoveNext())
            {
                if (picture.Current.CompareTo(current) == 0) break;
            }
        }

        /// <summary>
        /// Keeps the form's TopMost in step with the OnTop check box.
        /// </summary>
        private void OnTop_CheckedChanged(object sender, EventArgs e)
        {
            if (OnTop.Checked)
            {
                TopMost = true;
            }
            else
            {
                TopMost = false;
            }
        }

        /// <summary>
        /// In PresetTrainingT3 this finishes the tutorial: it re-enables the setup controls, moves
        /// the tabs held in tempControl into tabControl1 and sets the state to Idle. Then, in any
        /// state, it pushes the local ReShade files to the selected profile's application
        /// directory.
        /// </summary>
        private void PPTA_Click(object sender, EventArgs e)
        {
            if (controlState == controlStatus.PresetTrainingT3)
            {
                SetupInfoLabel.Text = "Congratulations! You completed the ReShade Mediator tutorial." +
                    "\r\n\r\n> In the \"Pipeline\" tab above, you now can activate and order effects to adjust the current configuration to your liking." +
                    "\r\n> All further tabs are grouped by effect domains and allow you to modify pipeline effects in detail." +
                    "\r\n> The right section of the Setup tab allows you to search for global presets on TheLazy.Net." +
                    "\r\n\r\nFor further information, please refer to http://ReShade.me - Enjoy! :-)";
                GamePresets.Enabled = true;
                PresetRemove.Enabled = true;
                BackupFolder.Enabled = true;
                PresetFolderLocation.Enabled = true;
                SetPresetFolder.Enabled = true;
                Backup.Enabled = true;
                GameRemove.Enabled = true;
                GameProfiles.Enabled = true;
                GameAdd.Enabled = true;
                opengl.Enabled = true;
                d3d8.Enabled = true;
                d3d9.Enabled = true;
                dxgi.Enabled = true;
                TheLazyConnect.Visible = true;
                presetPreview.Visible = true;
                Save.Visible = true;
                Reset.Visible = true;
                OfflinePreview.Visible = true;
                // ToList takes a snapshot first, because adding a tab page to tabControl1 removes
                // it from tempControl.TabPages while the loop runs.
                foreach (MetroTabPage tab in tempControl.TabPages.Cast<MetroTabPage>().ToList())
                {
                    tabControl1.Controls.Add(tab);
                }
                controlState = controlStatus.Idle;
            }
            if (GameProfiles.SelectedItem != null)
            {
                try
                {
                    string profilePath = ".\\ReShade\\PersonalFiles\\Profiles\\" + ((GameProfile)GameProfiles.SelectedItem).name;
                    // The push target is the directory part of the profile's path. The
                    // Directory.Exists check below only confirms that the Mediator's own profile
                    // folder exists.
                    string dllProfilePath = Path.GetDirectoryName(((GameProfile)GameProfiles.SelectedItem).path);
                    if (Directory.Exists(profilePath))
                    {

                        // The old ReShade.fx is deleted before the copy, and the copy also
                        // overwrites.
                        if (File.Exists(dllProfilePath + "\\ReShade.fx")) File.Delete(dllProfilePath + "\\ReShade.fx");
                        File.Copy(".\\ReShade.fx", dllProfilePath + "\\ReShade.fx", true);

                        // The directory tree is created before the file copy so every target
                        // folder exists. For a target of "C:\Game", ".\ReShade\Shaders" maps to
                        // "C:\Game\ReShade\\Shaders" through the string Replace.
                        foreach (string dirPath in Directory.GetDirectories(".\\ReShade", "*", SearchOption.AllDirectories))
                            Directory.CreateDirectory(dirPath.Replace(".\\ReShade", dllProfilePath + "\\ReShade\\"));

                        foreach (string newPath in Directory.GetFiles(".\\ReShade", "*.*", SearchOption.AllDirectories))
                            File.Copy(newPath, newPath.Replace(".\\ReShade", dllProfilePath + "\\ReShade\\"), true);

                        InfoBox.Text = "Configuration successfully pushed to the profiled application.";
                    }
                    else
                    {
                        InfoBox.Text = "First select or create a profile which you want to push.";
                    }
                }
                catch (Exception E)
                {
                    // Only the exception's raw message is shown, and any files already copied stay
                    // in place.
                    InfoBox.Text = E.Message;
                }
            }
            else
            {
                InfoBox.Text = "First select or create a profile which you want to push.";
            }
        }

        /// <summary>
        /// The designer's component container is released only when disposing is true, meaning an
        /// explicit Dispose call rather than finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
