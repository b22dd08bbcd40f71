/*
 * Browses presets on TheLazy.Net, starts a preset download, and manages game profiles and local
 * preset folders for the Mediator form. Preset paging keeps its position in the preset enumerator
 * over presetList, and each page load refills pictureList with thumbnail names scraped line by
 * line from the preset page's HTML. Profile add, update and delete work as two-click actions: the
 * first click arms a mode stored in tickerStatus and relabels GameAdd and GameRemove, and the
 * second click either carries out the action or cancels it. controlState tracks the tutorial
 * steps, and some clicks move it forward or end it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;

namespace Mediator
{
    public partial class Mediator : MetroForm
    {
        /// <summary>
        /// Steps back one preset, wrapping to the last one when the current preset is the first.
        /// presetList is reversed so that a forward enumerator can move backward, and it is
        /// reversed again at the end. For example, with [A, B, C] and B current, the reversed list
        /// is [C, B, A], the walk stops on B, and MoveNext yields A.
        /// </summary>
        private void PreviousPreset_Click(object sender, EventArgs e)
        {
            // The name is kept so the current position can be found again after the order changes.
            String cache = preset.Current;
            presetList.Reverse();
            preset = presetList.GetEnumerator();
            // If the name is not in the list, this walk runs to the end, and the MoveNext below
            // then fails and takes the wrap branch.
            while (preset.MoveNext())
            {
                if (preset.Current.CompareTo(cache) == 0) break;
            }

            // A false result means the current preset was last in the reversed list, which is the
            // first preset in normal order.
            if (preset.MoveNext() == true)
            {
                pictureList.Clear();
                using (StringReader reader = new StringReader(client.DownloadString(theLazyNetUrl + "/games/preset/" + preset.Current)))
                {
                    string html;
                    while ((html = reader.ReadLine()) != null)
                    {
                        // The three markers are matched with their exact leading spaces. Title
                        // text is the line with the title tags removed.
                        if (html.StartsWith("    <title>")) { presetTitle.Text = html.Replace("    <title>", "").Replace("</title>", ""); }
                        // Splitting on '>' makes element 2 the link text plus "</a". For example,
                        // `        <li><a href="/games/game/x">Name</a></li>` gives "Name</a", and
                        // the Replace leaves "Name".
                        if (html.StartsWith("        <li><a href=\"/games/game/")) { presetGame.Text = html.Split('>')[2].Replace("</a", ""); }
                        if (html.StartsWith("        <div class=\"infoline\">Created by <a href=\"/users/u/")) { presetAuthor.Text = html.Split('>')[2].Replace("</a", ""); }
                        // Every run of 16 spaces is removed so that indented thumbnail tags start
                        // at column zero for the prefix check.
                        html = html.Replace("                ", "");
                        if (html.StartsWith("<img src=\"/static/media/smallthumb/"))
                        {
                            // Removing the path prefix and the closing `"/>` leaves only the file
                            // name. For example, `<img src="/static/media/smallthumb/p1.jpg"/>`
                            // becomes "p1.jpg".
                            html = html.Replace("<img src=\"/static/media/smallthumb/", "");
                            html = html.Replace("\"/>", "");
                            pictureList.Add(html);
                        }
                    }
                }
                picture = pictureList.GetEnumerator();
                // Only the file name is stored, so the full thumbnail URL is rebuilt here from
                // theLazyNetUrl for the first entry.
                if (picture.MoveNext() == true) { presetPreview.Load(theLazyNetUrl + "/static/media/smallthumb/" + picture.Current); }
                // With fewer than two thumbnails there is nothing to page through, so the preview
                // buttons are hidden; with none, the image is replaced by a bundled resource.
                if (pictureList.Count < 2) { if (pictureList.Count == 0) presetPreview.Image = Properties.Resources.PCMRgimpFullXX; NextPreview.Visible = false; PreviousPreview.Visible = false; }
                else { NextPreview.Visible = true; PreviousPreview.Visible = true; }
                // cache now holds the preset that was loaded, so the walk after the reversal
                // positions the enumerator on it.
                cache = preset.Current;
            }
            else
            {
                // This is the wrap case. The first entry of the reversed list is the last preset,
                // so with [A, B, C] and A current this loads C.
                preset = presetList.GetEnumerator();
                if (preset.MoveNext() == true)
                {
                    pictureList.Clear();
                    using (StringReader reader = new StringReader(client.DownloadString(theLazyNetUrl + "/games/preset/" + preset.Current)))
                    {
                        string html;
                        while ((html = reader.ReadLine()) != null)
                        {
                            if (html.StartsWith("    <title>")) { presetTitle.Text = html.Replace("    <title>", "").Replace("</title>", ""); }
                            if (html.StartsWith("        <li><a href=\"/games/game/")) { presetGame.Text = html.Split('>')[2].Replace("</a", ""); }
                            if (html.StartsWith("        <div class=\"infoline\">Created by <a href=\"/users/u/")) { presetAuthor.Text = html.Split('>')[2].Replace("</a", ""); }
                            html = html.Replace("                ", "");
                            if (html.StartsWith("<img src=\"/static/media/smallthumb/"))
                            {
                                html = html.Replace("<img src=\"/static/media/smallthumb/", "");
                                html = html.Replace("\"/>", "");
                                pictureList.Add(html);
                            }
                        }
                    }
                    picture = pictureList.GetEnumerator();
                    if (picture.MoveNext() == true) { presetPreview.Load(theLazyNetUrl + "/static/media/smallthumb/" + picture.Current); }
                    // This branch keeps the image shown before when the preset has no thumbnail.
                    if (pictureList.Count < 2) { NextPreview.Visible = false; PreviousPreview.Visible = false; }
                    else { NextPreview.Visible = true; PreviousPreview.Visible = true; }
                    cache = preset.Current;
                }
            }
            // Restores the normal order and moves preset onto the loaded entry, so the next
            // forward step continues from it.
            presetList.Reverse();
            preset = presetList.GetEnumerator();
            while (preset.MoveNext())
            {
                if (preset.Current.CompareTo(cache) == 0) break;
            }
        }

        /// <summary>
        /// Advances to the next preset and restarts at the first one after the last. The page is
        /// then fetched and scraped in the same way as in PreviousPreset_Click.
        /// </summary>
        private void NextPreset_Click(object sender, EventArgs e)
        {
            pictureList.Clear();
            // When the enumerator is exhausted, a fresh one is taken and advanced once, so it
            // points at the first preset.
            if (preset.MoveNext() == false) { preset = presetList.GetEnumerator(); preset.MoveNext(); }
            using (StringReader reader = new StringReader(client.DownloadString(theLazyNetUrl + "/games/preset/" + preset.Current)))
            {
                string html;
                while ((html = reader.ReadLine()) != null)
                {
                    if (html.StartsWith("    <title>")) { presetTitle.Text = html.Replace("    <title>", "").Replace("</title>", ""); }
                    if (html.StartsWith("        <li><a href=\"/games/game/")) { presetGame.Text = html.Split('>')[2].Replace("</a", ""); }
                    if (html.StartsWith("        <div class=\"infoline\">Created by <a href=\"/users/u/")) { presetAuthor.Text = html.Split('>')[2].Replace("</a", ""); }
                    html = html.Replace("                ", "");
                    if (html.StartsWith("<img src=\"/static/media/smallthumb/"))
                    {
                        html = html.Replace("<img src=\"/static/media/smallthumb/", "");
                        html = html.Replace("\"/>", "");
                        pictureList.Add(html);
                    }
                }
            }
            picture = pictureList.GetEnumerator();
            if (picture.MoveNext() == true) { presetPreview.Load(theLazyNetUrl + "/static/media/smallthumb/" + picture.Current); }
            // With fewer than two thumbnails the preview paging buttons are hidden. With no
            // thumbnails the bundled resource image replaces the preview.
            if (pictureList.Count < 2) { if (pictureList.Count == 0) presetPreview.Image = Properties.Resources.PCMRgimpFullXX; NextPreview.Visible = false; PreviousPreview.Visible = false; }
            else { NextPreview.Visible = true; PreviousPreview.Visible = true; }
        }

        /// <summary>
        /// Downloads the current preset's archive to a fixed temporary file under .\ReShade,
        /// relative to the working directory, and then hands over to timer-driven processing. The
        /// handler does not unpack the file. It only locks the controls, sets the progress bars and
        /// raises the timer and download fields.
        /// </summary>
        private void DownloadPreset_Click(object sender, EventArgs e)
        {
            client.DownloadFile(theLazyNetUrl + "/games/preset/" + preset.Current + "/download/", ".\\ReShade\\TheLazyNet.tmp");
            // The character class keeps letters, digits, spaces and - _ ( ) [ ] * and commas. The
            // commas inside the brackets are literal commas. Whitespace runs then shrink to one
            // space and leading spaces are trimmed. For example, "My  Preset: v2!" becomes "My
            // Preset v2", which is offered as the backup folder name.
            BackupFolder.Text = Regex.Replace(Regex.Replace(presetTitle.Text, @"[^A-Z,0-9,a-z, ,\-,_,\(,\),\[,\],\*,\,]", string.Empty), @"\s+", " ").TrimStart(' ');
            control(false);
            InfoBox.Text = "Preparing TheLazy.Net files";
            PB1.Speed = 10; PB2.Speed = 10; PB3.Speed = 10; PB4.Speed = 10;
            // timer restarts at zero, and download marks that TheLazy.Net.tmp is waiting to be
            // processed.
            timer = 0; download = true;
        }
        
        /// <summary>
        /// Requests the next page of presets on each click. The page number is raised before the
        /// crawl starts, so every click asks for a page after the last one crawled.
        /// </summary>
        private void TheLazyConnect_Click(object sender, EventArgs e)
        {
            presetPage++;
            InfoBox.Text = @"Crawling TheLazy.Net website for compatible application presets";
            // The button stays disabled while the background crawl runs, so crawls for the same
            // page number cannot overlap from repeated clicks.
            TheLazyConnect.Enabled = false;
            UsedUnused.Focus();
            // crawlPresets runs on a thread-pool task, so this handler returns at once and the UI
            // stays responsive during the crawl.
            Task.Factory.StartNew(() => crawlPresets(presetPage));
            DownloadProgress.Visible = true;
            TheLazyConnect.Text = "Crawling for More";
        }

        /// <summary>
        /// Acts as Delete, Cancel or Confirm depending on tickerStatus and the button caption. In
        /// AddGame mode it drops the pending entry. In DelGame or Confirm mode it deletes the
        /// profile. In UpdateGame or Cancel mode it abandons the update. Otherwise, with a
        /// selection, it arms a delete that needs a second click.
        /// </summary>
        private void GameRemove_Click(object sender, EventArgs e)
        {
            UsedUnused.Focus();
            // A click during the first profile tutorial step ends the tutorial. Every hidden
            // control is shown and enabled, and the tabs parked in tempControl move back into
            // tabControl1. Evaluation then continues with the mode checks below.
            if (controlState == Mediator.controlStatus.ProfileTrainingT1)
            {
                SetupInfoLabel.Text = @"Info: You skipped the ReShade Mediator tutorial." + Environment.NewLine + Environment.NewLine + "Hint: If you still want to run the tutorial, simply restart the mediator.";
                GamePresets.Visible = true; PresetRemove.Visible = true; Backup.Visible = true; BackupFolder.Visible = true; PresetFolderLocation.Visible = true; SetPresetFolder.Visible = true; PPTA.Visible = true;
                GamePresets.Enabled = true; PresetRemove.Enabled = true; BackupFolder.Enabled = true; PresetFolderLocation.Enabled = true; SetPresetFolder.Enabled = true; Backup.Enabled = true; GameRemove.Enabled = true; GameProfiles.Enabled = true; GameAdd.Enabled = true; opengl.Enabled = true; d3d8.Enabled = true; d3d9.Enabled = true; dxgi.Enabled = true;
                TheLazyConnect.Visible = true; presetPreview.Visible = true; Save.Visible = true; Reset.Visible = true; OfflinePreview.Visible = true;
                // The collection is copied to a list first because adding a page to tabControl1
                // moves it out of tempControl while the loop runs.
                foreach (MetroTabPage tab in tempControl.TabPages.Cast<MetroTabPage>().ToList()) { tabControl1.Controls.Add(tab); }
                controlState = Mediator.controlStatus.Idle;
            }
            if (tickerStatus.CompareTo("AddGame") == 0 && GameProfiles.Items.Count > 0)
            {
                // GameAdd appends a new entry at the end in AddGame mode, so removing the last
                // item discards exactly that entry. Any exception here is swallowed, and the
                // controls are still restored.
                try { GameProfiles.Items.RemoveAt(GameProfiles.Items.Count - 1); if (GameProfiles.Items.Count > 0) { GameProfiles.SelectedIndex = 0; GameProfiles_SelectionChangeCommitted(sender, e); } else { GameProfiles.Text = ""; }
                    GameRemove.Highlight = false; GameAdd.Highlight = false; GameProfiles.Enabled = true; LocalPresets.Enabled = true; LazyPresets.Enabled = true;
                    // With no profiles left the combo box is locked and Add is highlighted as the
                    // next step.
                    if (GameProfiles.Items.Count == 0) { GameProfiles.Enabled = false; GameAdd.Highlight = true; }
                } catch { }
                tickerStatus = "";
                GameRemove.Text = "Delete"; GameAdd.Text = "Add";
            }
            else if (tickerStatus.CompareTo("DelGame") == 0 || GameRemove.Text.CompareTo("Confirm") == 0)
            {
                try
                {
                    // Removes the files installed next to the game's executable: the module under
                    // its API name, ReShade.fx, the module-named log, and the ReShade folder. The
                    // profile folder is then deleted. Missing items next to the executable are
                    // skipped, but a missing profile folder throws and reaches the catch.
                    string d = Path.GetDirectoryName(((GameProfile)GameProfiles.SelectedItem).path) + "\\" + ((GameProfile)GameProfiles.SelectedItem).nameModule; if (File.Exists(d)) File.Delete(d);
                    d = Path.GetDirectoryName(((GameProfile)GameProfiles.SelectedItem).path) + "\\ReShade.fx"; if (File.Exists(d)) File.Delete(d);
                    d = Path.GetDirectoryName(((GameProfile)GameProfiles.SelectedItem).path) + "\\" + Path.GetFileNameWithoutExtension(((GameProfile)GameProfiles.SelectedItem).nameModule) + ".log"; if (File.Exists(d)) File.Delete(d);
                    d = Path.GetDirectoryName(((GameProfile)GameProfiles.SelectedItem).path) + "\\ReShade"; if (Directory.Exists(d)) Directory.Delete(d, true);
                    // The folder name comes from the selected item's string form.
                    Directory.Delete(".\\ReShade\\PersonalFiles\\Profiles\\" + GameProfiles.SelectedItem, true);
                    GameProfiles.Items.RemoveAt(GameProfiles.SelectedIndex);
                    if (GameProfiles.Items.Count > 0) { GameProfiles.SelectedIndex = 0; GameProfiles_SelectionChangeCommitted(sender, e); }
                    else { GameProfiles.Text = ""; }
                }
                catch (Exception exc) { InfoBox.Text = @"Application profile deletion failed due to the following error: " + exc.Message; }
                // The list controls are unlocked whether or not the deletion succeeded.
                GameRemove.Highlight = false; GameAdd.Highlight = false; GameProfiles.Enabled = true; LocalPresets.Enabled = true; LazyPresets.Enabled = true;
                if (GameProfiles.Items.Count == 0) { GameProfiles.Enabled = false; GameAdd.Highlight = true; }
                tickerStatus = "";
                GameRemove.Text = "Delete"; GameAdd.Text = "Add";
            }
            else if (tickerStatus.CompareTo("UpdateGame") == 0 || GameRemove.Text.CompareTo("Cancel") == 0)
            {
                // The cancel only takes effect when at least one profile exists.
                if (GameProfiles.Items.Count > 0)
                {
                    GameRemove.Highlight = false; GameAdd.Highlight = false; GameProfiles.Enabled = true; LocalPresets.Enabled = true; LazyPresets.Enabled = true;
                    tickerStatus = ""; Save.Enabled = true; Reset.Enabled = true;
                    GameRemove.Text = "Delete"; GameAdd.Text = "Add";
                }
            }
            else if (GameProfiles.Items.Count > 0 && GameProfiles.SelectedItem != null)
            {
                // This is the first click of a delete. It only locks the other controls and
                // relabels the buttons as Confirm and Cancel, and the second click on this button
                // performs the deletion.
                GameRemove.Highlight = true; GameAdd.Highlight = true; GameProfiles.Enabled = false; LocalPresets.Enabled = false; LazyPresets.Enabled = false;
                tickerStatus = "DelGame"; Save.Enabled = false; Reset.Enabled = false;
                GameRemove.Text = "Confirm"; GameAdd.Text = "Cancel";
            }
        }

        /// <summary>
        /// Acts as Add, Confirm, Update or Cancel. In AddGame or UpdateGame mode it installs
        /// ReShade for the selected profile and writes its Profile.ini. In DelGame or Cancel mode
        /// it abandons the pending delete. Otherwise it asks for an executable and prepares a new
        /// or matching profile.
        /// </summary>
        private void GameAdd_Click(object sender, EventArgs e)
        {
            UsedUnused.Focus();
            GameProfiles.Enabled = true;
            if (tickerStatus.CompareTo("AddGame") == 0 || GameAdd.Text.CompareTo("Update") == 0 || tickerStatus.CompareTo("UpdateGame") == 0)
            {
                // When the profile tutorial is finished, the tutorial moves on to the preset
                // section, whose controls are shown but left disabled.
                if (controlState == Mediator.controlStatus.ProfileTrainingT2)
                {
                    SetupInfoLabel.Text = @"Info > Your created application profile can now be linked to a global application preset." + Environment.NewLine + Environment.NewLine + "ToDo > Press the \"Add\" button in the preset section below to create and link a preset to your application profile." + Environment.NewLine + Environment.NewLine + "Hint > Instead of adding a new preset, you can also link the application to an existing preset by selecting it in the drop down menu.";
                    GamePresets.Visible = true; PresetRemove.Visible = true; Backup.Visible = true; BackupFolder.Visible = true; PresetFolderLocation.Visible = true; SetPresetFolder.Visible = true;
                    GamePresets.Enabled = false; PresetRemove.Enabled = false; BackupFolder.Enabled = false; PresetFolderLocation.Enabled = false; SetPresetFolder.Enabled = false; GameRemove.Enabled = false; GameProfiles.Enabled = false; GameAdd.Enabled = false; opengl.Enabled = false; d3d8.Enabled = false; d3d9.Enabled = false; dxgi.Enabled = false;
                    controlState = Mediator.controlStatus.PresetTrainingT1;
                }
                try
                {
                    // The module name follows the checked API radio button. opengl32.dll is used
                    // when none of d3d8, d3d9 or dxgi is checked.
                    String dll = "opengl32.dll";
                    if (d3d8.Checked == true) { dll = "d3d8.dll"; }
                    else if (d3d9.Checked == true) { dll = "d3d9.dll"; }
                    else if (dxgi.Checked == true) { dll = "dxgi.dll"; }
                    string newDll = Path.Combine(Path.GetDirectoryName(((GameProfile)GameProfiles.SelectedItem).path), dll);
                    // pathDll holds ReShade32.dll or ReShade64.dll as set when the profile was
                    // created. The DLL is copied beside the executable under the API module name
                    // and overwrites any existing file.
                    File.Copy(((GameProfile)GameProfiles.SelectedItem).pathDll, newDll, true);
                    try
                    {
                        ProcessStartInfo mklink = new ProcessStartInfo();
                        mklink.UseShellExecute = true; mklink.WindowStyle = ProcessWindowStyle.Hidden;
                        // Runs mklink through cmd with the runas verb to create a ReShade.fx
                        // symbolic link beside the game that points at the Mediator's own
                        // ReShade.fx.
                        mklink.FileName = "cmd"; string arg = "mklink \"" + Path.GetDirectoryName(((GameProfile)GameProfiles.SelectedItem).path) + "\\ReShade.fx\" \"" + Path.GetDirectoryName((Application.ExecutablePath)) + "\\ReShade.fx\"";
                        // An existing ReShade.fx is deleted first because mklink does not replace
                        // an existing link name.
                        mklink.Arguments = "/c " + arg; mklink.Verb = "runas"; if (File.Exists(Path.GetDirectoryName(((GameProfile)GameProfiles.SelectedItem).path) + "\\ReShade.fx")) { File.Delete(Path.GetDirectoryName(((GameProfile)GameProfiles.SelectedItem).path) + "\\ReShade.fx"); }
                        // Failures to start the elevated process, such as a declined elevation
                        // prompt, are ignored, and the profile is still saved.
                        try { Process.Start(mklink); } catch (Exception) { }   
                    } catch (Exception exc) { InfoBox.Text = exc.Message; }
                    // temp takes the chosen module name. The insert, remove and reselect then put
                    // it back at the selected entry's place, and the selection handler runs on the
                    // updated entry.
                    GameProfile temp = (GameProfile)GameProfiles.SelectedItem; temp.nameModule = dll;
                    GameProfiles.Items.Insert(GameProfiles.Items.IndexOf(GameProfiles.SelectedItem), temp);
                    GameProfiles.Items.RemoveAt(GameProfiles.Items.IndexOf(GameProfiles.SelectedItem));
                    GameProfiles.SelectedItem = temp;
                    GameProfiles_SelectionChangeCommitted(sender, e);
                    string profileName = ((GameProfile)GameProfiles.SelectedItem).name;
                    Directory.CreateDirectory(".\\ReShade\\PersonalFiles\\Profiles\\" + profileName);
                    // Profile.ini is overwritten as UTF-8 with one "Key:value" line each for the
                    // name, module, executable path, ReShade DLL and preset name.
                    using (StreamWriter writer = new StreamWriter(".\\ReShade\\PersonalFiles\\Profiles\\" + profileName + "\\Profile.ini", false, Encoding.UTF8))
                    {
                        writer.WriteLine("ProfileName:" + profileName);
                        writer.WriteLine("ProfileModule:" + ((GameProfile)GameProfiles.SelectedItem).nameModule);
                        writer.WriteLine("ProfilePath:" + ((GameProfile)GameProfiles.SelectedItem).path);
                        writer.WriteLine("ProfileDll:" + ((GameProfile)GameProfiles.SelectedItem).pathDll);
                        writer.WriteLine("ProfilePreset:" + ((GameProfile)GameProfiles.SelectedItem).namePreset);
                    }
                    // "UpdatedGame" matches none of the modes either handler tests. Together with
                    // the reset captions, this means the next Add click opens the file dialog
                    // again.
                    tickerStatus = "UpdatedGame"; InfoBox.Text = @"Created application profile """ + profileName + @""" successfully in "".\ReShade\PersonalFiles\Profiles\" + profileName + @"\""";
                }
                catch (Exception exc) when (exc is IOException || exc is UnauthorizedAccessException)
                {
                    InfoBox.Text = @"Application profile creation failed due to the following error: " + exc.Message;
                }
                // The profile list is re-enabled only outside the tutorial, because the tutorial
                // keeps it locked.
                GameRemove.Highlight = false; GameAdd.Highlight = false; if (controlState == Mediator.controlStatus.Idle) { GameProfiles.Enabled = true; } LocalPresets.Enabled = true; LazyPresets.Enabled = true;
                GameRemove.Text = "Delete"; GameAdd.Text = "Add";
            }
            else if (tickerStatus.CompareTo("DelGame") == 0 || GameAdd.Text.CompareTo("Cancel") == 0)
            {
                // Abandons an armed delete and restores the controls and captions without touching
                // any files.
                GameRemove.Highlight = false; GameAdd.Highlight = false; GameProfiles.Enabled = true; LocalPresets.Enabled = true; LazyPresets.Enabled = true;
                tickerStatus = ""; Save.Enabled = true; Reset.Enabled = true;
                GameRemove.Text = "Delete"; GameAdd.Text = "Add";
            }
            else
            {
                try
                {
                    // A single existing .exe is requested. The dialog only selects the file and
                    // does not create anything.
                    using (OpenFileDialog dialog = new OpenFileDialog())
                    {
                        dialog.Filter = "App binary (*.exe)|*.exe";
                        dialog.FileName = ""; dialog.ShowHelp = false; dialog.ShowReadOnly = false;
                        dialog.Multiselect = false; dialog.ValidateNames = true; dialog.SupportMultiDottedExtensions = false;
                        dialog.RestoreDirectory = true; dialog.DereferenceLinks = false; dialog.CheckPathExists = true;
                        dialog.CheckFileExists = true; dialog.AutoUpgradeEnabled = false; dialog.AddExtension = true;

                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            // Picking an executable in the Mediator's own folder is refused,
                            // because installing there would link ReShade.fx to itself.
                            if (Path.GetDirectoryName(dialog.FileName).CompareTo(Path.GetDirectoryName(Application.ExecutablePath)) == 0)
                            {
                                InfoBox.Text = @"Application profile creation failed due to the following error: Recursive Link Detected";
                            }
                            else
                            {
                                string appPath = dialog.FileName;
                                FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(appPath);
                                // The product name from the version resource is preferred, and the
                                // file name without extension is the fallback. Invalid file-name
                                // characters are then removed because the name becomes the profile
                                // folder name.
                                string appName = !String.IsNullOrEmpty(fvi.ProductName) ? fvi.ProductName : Path.GetFileNameWithoutExtension(appPath);

                                char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
                                foreach (char c in invalidFileNameChars) { appName = appName.Replace(c.ToString(), ""); }

                                PEInfo pe = new PEInfo(appPath);
                                // The 64-bit DLL is chosen only for an AMD64 machine type. Every
                                // other type gets the 32-bit DLL.
                                var is64Bit = pe.Type == PEInfo.BinaryType.IMAGE_FILE_MACHINE_AMD64;
                                // The first imported module whose name starts with one of the four
                                // API prefixes, ignoring case, decides the suggested API.
                                var app = pe.Modules.FirstOrDefault(s => s.StartsWith("d3d8", StringComparison.OrdinalIgnoreCase) || s.StartsWith("d3d9", StringComparison.OrdinalIgnoreCase) || s.StartsWith("dxgi", StringComparison.OrdinalIgnoreCase) || s.StartsWith("opengl32", StringComparison.OrdinalIgnoreCase));
                                d3d8.Enabled = true; d3d9.Enabled = true; dxgi.Enabled = true; opengl.Enabled = true;
                                // null means no API import was found, so Direct3D 9 is assumed.
                                // The named cases compare exact lower-case names, and default
                                // covers opengl32.dll and any other matched name.
                                switch (app)
                                {
                                    case null:
                                        InfoBox.Text = "Automated binary identification failed. Direct3D 9 will be selected as default.";
                                        app = "d3d9.dll"; d3d9.Checked = true;
                                        break;
                                    case "d3d8.dll":
                                        d3d8.Checked = true; d3d8.UseStyleColors = true; d3d9.UseStyleColors = false; dxgi.UseStyleColors = false; opengl.UseStyleColors = false;
                                        break;
                                    case "d3d9.dll":
                                        d3d9.Checked = true; d3d8.UseStyleColors = false; d3d9.UseStyleColors = true; dxgi.UseStyleColors = false; opengl.UseStyleColors = false;
                                        break;
                                    case "dxgi.dll":
                                        dxgi.Checked = true; d3d8.UseStyleColors = false; d3d9.UseStyleColors = false; dxgi.UseStyleColors = true; opengl.UseStyleColors = false;
                                        break;
                                    default:
                                        opengl.Checked = true; d3d8.UseStyleColors = false; d3d9.UseStyleColors = false; dxgi.UseStyleColors = false; opengl.UseStyleColors = true;
                                        break;
                                }

                                GameAdd.Highlight = true; GameRemove.Highlight = true;
                                tickerStatus = "UpdateGame";

                                string dll = is64Bit == true ? "ReShade64.dll" : "ReShade32.dll";
                                // path is where the installed module will sit, and it is checked
                                // only to warn that an existing installation will be overwritten.
                                string path = Path.Combine(Path.GetDirectoryName(appPath), app);

                                if (File.Exists(path)) { InfoBox.Text = @"Files are already existing, the mediator will overwrite/update the existing installation."; }

                                GameProfile entry = new GameProfile
                                {
                                    path = dialog.FileName,
                                    name = appName,
                                    pathDll = dll,
                                    nameModule = app,
                                    namePreset = appName
                                };

                                // Profiles are matched by name. An existing match is selected and
                                // stays in UpdateGame mode, while a new entry is appended and
                                // switches to AddGame mode.
                                bool unlistedItem = true;
                                foreach (GameProfile item in GameProfiles.Items)
                                {
                                    if (item.name.CompareTo(entry.name) == 0)
                                    {
                                        unlistedItem = false;
                                        GameProfiles.SelectedItem = item;
                                        break;
                                    }
                                }

                                if (unlistedItem == true) { GameProfiles.Items.Add(entry); tickerStatus = "AddGame"; GameProfiles.SelectedItem = entry;  }

                                // The rest of the form is locked until the user confirms or
                                // cancels with the relabelled buttons.
                                GameProfiles.Enabled = false; LocalPresets.Enabled = false; LazyPresets.Enabled = false; Save.Enabled = false; Reset.Enabled = false;
                                if (controlState == Mediator.controlStatus.ProfileTrainingT1)
                                {
                                    SetupInfoLabel.Text = @"Info > You successfully selected your application executable file." + Environment.NewLine + Environment.NewLine + "ToDo > Please press the \"Confirm\" button below to install the ReShade binaries into the selected application location." + Environment.NewLine + Environment.NewLine + "Hint > Though the Mediator ususally identifies the correct rendering API used by your application (e.g. d3d9), make sure the suggestion is correct. You may change this setting again at a later time."; 
                                    controlState = Mediator.controlStatus.ProfileTrainingT2;
                                }

                            }
                        }
                        // The captions follow the final mode. If the dialog was cancelled,
                        // tickerStatus is unchanged and the captions stay as they were.
                        if (tickerStatus.CompareTo("AddGame") == 0)
                        {
                            GameRemove.Text = "Cancel"; GameAdd.Text = "Confirm";
                        }
                        else if (tickerStatus.CompareTo("UpdateGame") == 0)
                        {
                            GameRemove.Text = "Cancel"; GameAdd.Text = "Update";
                            if (controlState == Mediator.controlStatus.ProfileTrainingT1)
                            {
                                SetupInfoLabel.Text = @"Info > Once an application profile is created, it can be updated whenever selected by pressing the ""Update"" button below." + Environment.NewLine + Environment.NewLine + "ToDo > Please press the \"Update\" button and continue with the preset tutorial.";
                                controlState = Mediator.controlStatus.ProfileTrainingT2;
                            }
                        }
                    }
                } catch (Exception exc) { InfoBox.Text = @"Setting up the application profile failed due to the following error: " + exc.Message + ". You might want to consider running the Mediator as administrator."; }
            }
        }

        /// <summary>
        /// Deletes the selected preset's folder and removes the preset from the list. The folder is
        /// looked up under presetFolderLocationValue when that is set, and under
        /// .\ReShade\PersonalFiles\Presets otherwise. A missing folder is skipped, and the list
        /// entry is still removed.
        /// </summary>
        private void PresetRemove_Click(object sender, EventArgs e)
        {
            UsedUnused.Focus();
            if (GamePresets.Items.Count > 0 && GamePresets.SelectedItem != null)
            {
                // The name is captured before removal so the success message can still show it.
                string path = GamePresets.SelectedItem.ToString();
                try
                {
                    string loc = ".\\ReShade\\PersonalFiles\\Presets\\";
                    if (presetFolderLocationValue != "") { loc = presetFolderLocationValue; }
                    if (Directory.Exists(loc + "\\" + GamePresets.SelectedItem)) { Directory.Delete(loc + "\\" + GamePresets.SelectedItem, true); }
                    GamePresets.Items.Remove(GamePresets.SelectedItem);
                    InfoBox.Text = @"Application preset " + path + " was successfully deleted.";
                } catch (Exception exc)
                {
                    InfoBox.Text = @"Application preset could not be deleted due to the following error: " + exc.Message;
                }
                // The preset box is cleared and Backup reverts to "Add" whether the deletion
                // succeeded or failed.
                GamePresets.Text = "";
                Backup.Text = "Add";
            }
        }

    }
}
