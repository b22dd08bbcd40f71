/*
 * Loads game profiles and presets from folders under the working directory into two combo boxes.
 * It copies a chosen preset's config files over the live ones and writes the selected profile's
 * preset choice back to its Profile.ini. A timer runs the slow steps as a staged sequence: a
 * handler sets the progress bars' Speed to 10, zeroes timer and sets a flag (download,
 * decompressReset or tickerStatus), and t1_Tick later restores the speeds and runs the pending
 * step. crawlPresets reads a remote preset list page and fills the preview fields. The remaining
 * handlers tie the effect-ordering list's selection and check state to the UP/DOWN buttons and the
 * used counter.
 */
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Mediator
{
    public partial class Mediator :
        MetroForm
    {
        #region TheLazyFramework
        /// <summary>
        /// Rebuilds GameProfiles from each subfolder's Profile.ini. A folder is listed only when
        /// exactly five lines match one of the five key prefixes. The counter i counts matched
        /// lines, not distinct keys, so a repeated key also counts toward five, and a file with six
        /// or more matching lines is skipped.
        /// </summary>
        private void LoadGameProfiles()
        {
            // Any failure while listing folders or creating the folder is swallowed, and the combo
            // keeps whatever items it holds at that point.
            try
            {
                // When the folder is missing it is created and the list is not cleared, so earlier
                // items stay.
                if (Directory.Exists(".\\ReShade\\PersonalFiles\\Profiles\\"))
                {
                    GameProfiles.Items.Clear();
                    foreach (var dir in Directory.EnumerateDirectories(".\\ReShade\\PersonalFiles\\Profiles\\"))
                    {
                        // The inner try means a missing or unreadable Profile.ini skips only that
                        // one folder.
                        try
                        {
                            using (StreamReader Ini = new StreamReader(dir + "\\Profile.ini", Encoding.UTF8))
                            {
                                var newItem = new GameProfile();
                                // Counts matched key lines. It is compared with 5 after the whole
                                // file has been read.
                                var i = 0;
                                while (!(Ini.EndOfStream))
                                {
                                    string itemLine = Ini.ReadLine();
                                    // The value is everything after the colon and is not trimmed:
                                    // "ProfileName: Foo" stores " Foo" with the leading space.
                                    if (itemLine.StartsWith("ProfileName:"))
                                    {
                                        newItem.name = itemLine.Substring("ProfileName:".Length);
                                        i++;
                                    }
                                    if (itemLine.StartsWith("ProfileModule:"))
                                    {
                                        newItem.nameModule = itemLine.Substring("ProfileModule:".Length);
                                        i++;
                                    }
                                    if (itemLine.StartsWith("ProfilePath:"))
                                    {
                                        newItem.path = itemLine.Substring("ProfilePath:".Length);
                                        i++;
                                    }
                                    if (itemLine.StartsWith("ProfileDll:"))
                                    {
                                        newItem.pathDll = itemLine.Substring("ProfileDll:".Length);
                                        i++;
                                    }
                                    if (itemLine.StartsWith("ProfilePreset:"))
                                    {
                                        newItem.namePreset = itemLine.Substring("ProfilePreset:".Length);
                                        i++;
                                    }
                                }
                                // Example: a file with name, module, path and dll lines but no
                                // preset line gives i == 4, and the profile is not added.
                                if (i == 5)
                                    GameProfiles.Items.Add(newItem);
                            }
                        }
                        catch { }
                    }
                }
                else
                    Directory.CreateDirectory(".\\ReShade\\PersonalFiles\\Profiles\\");
            }
            catch { }
        }
        /// <summary>
        /// Copies the selected preset's Pipeline.cfg and one &lt;suite&gt;.cfg per entry in
        /// fm_Suites into the live config folder, rewriting only files whose text differs. It then
        /// relinks the selected profile to this preset and rewrites its Profile.ini. Finally it
        /// arms the timer with decompressReset, so the next completed t1_Tick cycle calls
        /// Reset_Click.
        /// </summary>
        private void GamePresets_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // While tickerStatus is "CreatePreset", one commit is consumed: the status is cleared
            // and nothing is loaded. Because the status is cleared, t1_Tick will no longer take
            // its CreatePreset branch.
            if (tickerStatus.CompareTo("CreatePreset") == 0)
            {
                tickerStatus = "";
                return;
            }
            try
            {
                string presetTitle = GamePresets.SelectedItem.ToString();
                // An empty presetFolderLocationValue selects the default presets folder. Otherwise
                // that folder is used with a backslash appended, e.g. "C:\\P" gives "C:\\P\\" +
                // title + "\\Pipeline.cfg".
                string loc = presetFolderLocationValue != "" ? presetFolderLocationValue + "\\" : ".\\ReShade\\PersonalFiles\\Presets\\";
                using (StreamReader reader = new StreamReader(loc + presetTitle + "\\Pipeline.cfg"))
                {
                    // Copying line by line through WriteLine gives every line, including the last,
                    // a trailing Environment.NewLine. The live file is compared against that form.
                    using (var content = new StringWriter()) {
                        while (!(reader.EndOfStream))
                            content.WriteLine(reader.ReadLine());
                        // A missing live Pipeline.cfg makes ReadAllText throw, and the catch below
                        // reports it before any suite file is touched.
                        if (File.ReadAllText(".\\ReShade\\Pipeline.cfg", Encoding.ASCII).CompareTo(content.ToString()) != 0)
                            File.WriteAllText(".\\ReShade\\Pipeline.cfg", content.ToString(), Encoding.ASCII);
                    }
                }
                // Every suite needs a <Name>.cfg in both the preset folder and the live folder.
                // The first missing file throws and stops the loop, and files already rewritten
                // stay rewritten.
                foreach (FM_Suite fm_Suite in fm_Suites)
                {
                    using (StreamReader reader = new StreamReader(loc + presetTitle + "\\" + fm_Suite.fm_Suite.Name + ".cfg"))
                    while (!(reader.EndOfStream))
                    {
                        using (var content = new StringWriter())
                        {
                            while (!(reader.EndOfStream))
                                content.WriteLine(reader.ReadLine());
                            if (File.ReadAllText(".\\ReShade\\" + fm_Suite.fm_Suite.Name + ".cfg", Encoding.ASCII).CompareTo(content.ToString()) != 0)
                                File.WriteAllText(".\\ReShade\\" + fm_Suite.fm_Suite.Name + ".cfg", content.ToString(), Encoding.ASCII);
                        }
                    }
                }
                InfoBox.Text = "Loaded application preset \"" + presetTitle + "\" successfully from \"" + loc + presetTitle + "\\\"";
                // The preset title goes into BackupFolder. Backup reads "Update" when an entry
                // with that exact name is in GamePresets, otherwise "Add".
                BackupFolder.Text = presetTitle;
                Backup.Highlight = true;
                Backup.Text = "Add";
                foreach (string item in GamePresets.Items)
                {
                    if (BackupFolder.Text.CompareTo(item) == 0)
                        Backup.Text = "Update";
                }
                string modName = null;
                if (GameProfiles.SelectedItem != null)
                    modName = ((GameProfile)GameProfiles.SelectedItem).name;
                // With no profile selected there is nothing to relink.
                if (modName != null)
                {
                    // Removes the edited profile and inserts it again at the same index, then
                    // reselects it, so the list entry is refreshed in place after namePreset
                    // changes.
                    var newProfile = (GameProfile)GameProfiles.SelectedItem;
                    newProfile.namePreset = presetTitle ?? newProfile.namePreset;
                    var index = GameProfiles.SelectedIndex;
                    GameProfiles.Items.Remove(GameProfiles.SelectedItem);
                    GameProfiles.Items.Insert(index, newProfile);
                    GameProfiles.SelectedIndex = index;
                }
                // Overwrites Profile.ini with all five keys in the format LoadGameProfiles reads,
                // so the profile still reaches the count of five on the next load. The profile's
                // folder must already exist, otherwise StreamWriter throws into the catch below.
                if (modName != null)
                    using (StreamWriter Ini = new StreamWriter(".\\ReShade\\PersonalFiles\\Profiles\\" + modName + "\\Profile.ini", false, Encoding.UTF8))
                    {
                        Ini.WriteLine("ProfileName:" + modName);
                        Ini.WriteLine("ProfileModule:" + ((GameProfile)GameProfiles.SelectedItem).nameModule);
                        Ini.WriteLine("ProfilePath:" + ((GameProfile)GameProfiles.SelectedItem).path);
                        Ini.WriteLine("ProfileDll:" + ((GameProfile)GameProfiles.SelectedItem).pathDll);
                        Ini.WriteLine("ProfilePreset:" + ((GameProfile)GameProfiles.SelectedItem).namePreset);
                    }
                // Hides the tabs and disables Save/Reset. Speed 10 and timer 0 mark a pending step
                // for t1_Tick, and decompressReset makes that step a Reset_Click.
                control(false);
                InfoBox.Text = "Loading application preset";
                PB1.Speed = 10;
                PB2.Speed = 10;
                PB3.Speed = 10;
                PB4.Speed = 10;
                timer = 0;
                decompressReset = true;
            }
            catch (Exception E)  {
                InfoBox.Text = "Loading application preset failed due to the following error: " + E.Message;
            }
        }
        /// <summary>
        /// Clears the preset selection, shows the profile's module as the checked option, then
        /// selects the profile's stored preset and switches the profile buttons to Update/Cancel.
        /// </summary>
        private void GameProfiles_SelectionChangeCommitted(object sender, EventArgs e)
        {
            GamePresets.SelectedIndex = -1;
            // The cast assumes an item is selected. The options are changed only when the profile
            // names a module.
            if (((GameProfile)GameProfiles.SelectedItem).nameModule != null)
            {
                // The four module options are enabled only while controlState is Idle; otherwise
                // only their checked state and colours change.
                if (controlState == controlStatus.Idle)
                {
                    d3d8.Enabled = true;
                    d3d9.Enabled = true;
                    dxgi.Enabled = true;
                    opengl.Enabled = true;
                }
                // Any module string other than the three listed, including an empty one, checks
                // the opengl option.
                switch (((GameProfile)GameProfiles.SelectedItem).nameModule)
                {
                    case "d3d8.dll":
                        d3d8.Checked = true;
                        d3d8.UseStyleColors = true;
                        d3d9.UseStyleColors = false;
                        dxgi.UseStyleColors = false;
                        opengl.UseStyleColors = false;
                        break;
                    case "d3d9.dll":
                        d3d9.Checked = true;
                        d3d8.UseStyleColors = false;
                        d3d9.UseStyleColors = true;
                        dxgi.UseStyleColors = false;
                        opengl.UseStyleColors = false;
                        break;
                    case "dxgi.dll":
                        dxgi.Checked = true;
                        d3d8.UseStyleColors = false;
                        d3d9.UseStyleColors = false;
                        dxgi.UseStyleColors = true;
                        opengl.UseStyleColors = false;
                        break;
                    default:
                        opengl.Checked = true;
                        d3d8.UseStyleColors = false;
                        d3d9.UseStyleColors = false;
                        dxgi.UseStyleColors = false;
                        opengl.UseStyleColors = true;
                        break;
                }
                try
                {
                    // Clears decompressReset so a step armed earlier by the preset handler does
                    // not call Reset_Click.
                    decompressReset = false;
                    // Setting SelectedItem in code does not raise SelectionChangeCommitted, so no
                    // preset files are copied here. If the stored name is not in the list, the
                    // index stays -1 and BackupFolder gets the profile name instead.
                    GamePresets.SelectedItem = ((GameProfile)GameProfiles.SelectedItem).namePreset;
                    if (GamePresets.SelectedIndex == -1)
                        BackupFolder.Text = ((GameProfile)GameProfiles.SelectedItem).name;
                    GameAdd.Highlight = true;
                    GameRemove.Highlight = true;
                    // Moves focus to Credit, then relabels the buttons and disables the profile
                    // and preset source lists while the profile is being edited.
                    Credit.Focus();
                    GameAdd.Text = "Update";
                    GameRemove.Text = "Cancel";
                    GameProfiles.Enabled = false;
                    LocalPresets.Enabled = false;
                    LazyPresets.Enabled = false;
                }
                catch (Exception E)  {
                    InfoBox.Text = "Loading application profile failed due to the following error: " + E.Message;
                }
            }
        }
        /// <summary>
        /// Typing into the combo is undone: focus moves to UsedUnused and the text is reset to the
        /// prompt, so the box can only be picked from.
        /// </summary>
        private void GameProfiles_TextUpdate(object sender, EventArgs e)
        {
            UsedUnused.Focus();
            GameProfiles.Text = "Select or Add a Profile";
        }
        /// <summary>
        /// Same as GameProfiles_TextUpdate for the preset combo.
        /// </summary>
        private void GamePresets_TextUpdate(object sender, EventArgs e)
        {
            UsedUnused.Focus();
            GamePresets.Text = "Select or Add a Preset";
        }
        /// <summary>
        /// Counts ticks 1..11. Work runs on the tick where timer reaches 11, then timer goes back
        /// to 0; e.g. a handler that zeroes timer gets its step on the 11th tick after that. The
        /// step runs only if some progress bar still has Speed 10.
        /// </summary>
        private void t1_Tick(object sender, EventArgs e)
        {
            timer++;
            if (timer > 11)
                timer = 0;
            if (timer > 10)
            {
                // Speed 10 marks a pending step, and initSpeed restores the normal animation. The
                // branches are tried in a fixed order: download, decompressReset, CreatePreset,
                // WritingFiles, then the default.
                if (PB1.Speed == 10 || PB2.Speed == 10 || PB3.Speed == 10 || PB4.Speed == 10)
                {
                    PB1.Speed = initSpeed;
                    PB2.Speed = initSpeed;
                    PB3.Speed = initSpeed;
                    PB4.Speed = initSpeed;
                    // decompress re-arms the timer with decompressReset, so a download completes
                    // in two cycles: first the unpacking, then Reset_Click on the following cycle.
                    if (download)
                        decompress(sender, e);
                    else if (decompressReset)
                    {
                        decompressReset = false;
                        resetReady = true;
                        Reset_Click(sender, e);
                    }
                    else if (tickerStatus.CompareTo("CreatePreset") == 0)
                    {
                        LoadGamePresets();
                        control(true);
                        Backup.Highlight = true;
                        Backup.Text = "Update";
                    }
                    else if (tickerStatus.CompareTo("WritingFiles") == 0)
                    {
                        tickerStatus = "";
                        try
                        {
                            // For each suite except "Common", builds the text of its .undef file
                            // from the live .cfg: every "#define " line gives "#undef " plus its
                            // second space-separated token, e.g. "#define FOO 1" gives "#undef
                            // FOO".
                            foreach (FM_Suite fm_Suite in fm_Suites)
                                if (fm_Suite.fm_Suite.Name.CompareTo("Common") != 0)
                                    using (var undef = new StringWriter())
                                    {
                                        using (StreamReader reader = new StreamReader(".\\ReShade\\" + fm_Suite.fm_Suite.Name + ".cfg"))
                                            while (!(reader.EndOfStream))
                                            {
                                                string readText = reader.ReadLine();
                                                if (readText.StartsWith("#define "))
                                                    undef.WriteLine("#undef " + readText.Split(' ')[1]);
                                            }
                                        // The .undef file is rewritten only when its text differs.
                                        // If one is missing, ReadAllText throws, the error is
                                        // shown, and the remaining suites are skipped.
                                        if (File.ReadAllText(".\\ReShade\\" + fm_Suite.fm_Suite.Name + ".undef").CompareTo(undef.ToString()) != 0)
                                            File.WriteAllText(".\\ReShade\\" + fm_Suite.fm_Suite.Name + ".undef", undef.ToString(), Encoding.ASCII);
                                    }
                        }
                        catch (Exception E)
                        {
                            InfoBox.Text = "Writing to file failed due to the following error: " + E.Message;
                        }
                        // Same relink and Profile.ini rewrite as the preset handler. With no
                        // preset selected, ?? keeps the profile's current namePreset.
                        if (GameProfiles.SelectedItem != null)
                        {
                            string modName = ((GameProfile)GameProfiles.SelectedItem).name;
                            string presetName = null;
                            if (GamePresets.SelectedItem != null)
                                presetName = GamePresets.SelectedItem.ToString();
                            var newProfile = (GameProfile)GameProfiles.SelectedItem;
                            newProfile.namePreset = presetName ?? newProfile.namePreset;
                            var index = GameProfiles.SelectedIndex;
                            GameProfiles.Items.Remove(GameProfiles.SelectedItem);
                            GameProfiles.Items.Insert(index, newProfile);
                            GameProfiles.SelectedIndex = index;
                            if (modName != null)
                                using (StreamWriter Ini = new StreamWriter(".\\ReShade\\PersonalFiles\\Profiles\\" + modName + "\\Profile.ini", false, Encoding.UTF8))
                                {
                                    Ini.WriteLine("ProfileName:" + modName);
                                    Ini.WriteLine("ProfileModule:" + ((GameProfile)GameProfiles.SelectedItem).nameModule);
                                    Ini.WriteLine("ProfilePath:" + ((GameProfile)GameProfiles.SelectedItem).path);
                                    Ini.WriteLine("ProfileDll:" + ((GameProfile)GameProfiles.SelectedItem).pathDll);
                                    Ini.WriteLine("ProfilePreset:" + ((GameProfile)GameProfiles.SelectedItem).namePreset);
                                }
                        }
                        control(true);
                    }
                    else
                    {
                        // Default completion: controls are re-enabled. "SelectGame" then becomes
                        // "UpdateGame" and Save/Reset are disabled again at once. Any other status
                        // is cleared.
                        control(true);
                        if (tickerStatus.CompareTo("SelectGame") == 0)
                        {
                            tickerStatus = "UpdateGame";
                            Save.Enabled = false;
                            Reset.Enabled = false;
                        }
                        else
                            tickerStatus = "";
                    }
                    // Hides and shows elhost while its layout is suspended, then resumes with a
                    // layout pass, so it is laid out again after the step.
                    elhost.SuspendLayout();
                    elhost.Hide();
                    elhost.Show();
                    elhost.ResumeLayout(true);
                }
                // timer is zeroed on every eleventh tick, whether or not a step ran.
                timer = 0;
                // At the end of every cycle the controls are enabled again, unless the status is
                // one of the three game-editing states.
                if (tickerStatus.CompareTo("UpdateGame") != 0 && tickerStatus.CompareTo("AddGame") != 0 && tickerStatus.CompareTo("DelGame") != 0)
                    control(true);
            }
        }
        /// <summary>
        /// Lists preset folder names into GamePresets. The existence check uses the default folder,
        /// but when presetFolderLocationValue is set the names are read from that folder instead.
        /// </summary>
        private void LoadGamePresets()
        {
            try
            {
                if (Directory.Exists(".\\ReShade\\PersonalFiles\\Presets\\"))
                {
                    GamePresets.Items.Clear();
                    var dirPath = ".\\ReShade\\PersonalFiles\\Presets\\";
                    if (presetFolderLocationValue != "")
                        dirPath = presetFolderLocationValue;
                    foreach (var dir in Directory.EnumerateDirectories(dirPath))
                        GamePresets.Items.Add(Path.GetFileName(dir));
                }
                else
                    Directory.CreateDirectory(".\\ReShade\\PersonalFiles\\Presets\\");
                // Reselects the entry equal to BackupFolder.Text. Because this is done in code,
                // the commit handler does not run. If the default folder was missing, the list was
                // not cleared and older entries remain.
                foreach (var item in GamePresets.Items)
                    if (BackupFolder.Text.CompareTo(item) == 0)
                        GamePresets.SelectedItem = item;
            }
            catch { }
        }
        /// <summary>
        /// Unpacks the downloaded temporary file into the live config files. If its first line
        /// starts with the effect-ordering marker, the lines up to the first suite-name marker
        /// replace Pipeline.cfg. After that, each "TheLazyFrameworkSuiteName:&lt;name&gt;" section
        /// replaces &lt;name&gt;.cfg. The file is then deleted and the timer is armed for a reset.
        /// </summary>
        private void decompress(object sender, EventArgs e)
        {
            try
            {
                using (StreamReader Decompressor = new StreamReader(".\\ReShade\\TheLazyNet.tmp"))
                {
                    string decompressorLine = "";
                    // An empty file leaves decompressorLine as "", so no marker matches and
                    // nothing is written.
                    if (!Decompressor.EndOfStream)
                        decompressorLine = Decompressor.ReadLine();
                    if (decompressorLine.StartsWith("TheLazyFrameworkEffectOrdering:Pipeline.cfg"))
                        using (StringWriter Serializer = new StringWriter())
                        {
                            // When this loop stops at a suite marker, that marker stays in
                            // decompressorLine for the outer loop below to handle.
                            while (!Decompressor.EndOfStream)
                            {
                                decompressorLine = Decompressor.ReadLine();
                                if (decompressorLine.StartsWith("TheLazyFrameworkSuiteName:"))
                                    break;
                                Serializer.WriteLine(decompressorLine);
                            }
                            if (File.ReadAllText(".\\ReShade\\Pipeline.cfg", Encoding.ASCII).CompareTo(Serializer.ToString()) != 0)
                                File.WriteAllText(".\\ReShade\\Pipeline.cfg", Serializer.ToString(), Encoding.ASCII);
                        }
                    // A marker line starts a section; any other line is skipped by reading the
                    // next one. A marker that is the file's last line is not processed, because
                    // this loop stops at end of stream.
                    while (!Decompressor.EndOfStream)
                        if (decompressorLine.StartsWith("TheLazyFrameworkSuiteName:"))
                        {
                            // Takes the text between the first and second colon:
                            // "TheLazyFrameworkSuiteName:Foo" gives Foo.cfg in the config folder.
                            var suiteFileName = ".\\ReShade\\" + decompressorLine.Split(':')[1] + ".cfg";
                            using (StringWriter Serializer = new StringWriter())
                            {
                                while (!Decompressor.EndOfStream)
                                {
                                    decompressorLine = Decompressor.ReadLine();
                                    if (decompressorLine.StartsWith("TheLazyFrameworkSuiteName:"))
                                        break;
                                    Serializer.WriteLine(decompressorLine);
                                }
                                // A section is written only when the target resolves inside the
                                // config folder; a name such as "..\\x" resolves outside and is
                                // skipped. The target file must already exist, or ReadAllText
                                // throws into the catch.
                                if (IsUnderFolder(suiteFileName, ".\\ReShade\\") && File.ReadAllText(suiteFileName, Encoding.ASCII).CompareTo(Serializer.ToString()) != 0)
                                    File.WriteAllText(suiteFileName, Serializer.ToString(), Encoding.ASCII);
                            }
                        }
                        else
                            decompressorLine = Decompressor.ReadLine();
                }
                InfoBox.Text = "Completing application preset decompression";
            }
            catch
            {
                InfoBox.Text = "Application preset decompression failed";
            }
            // Runs after success or failure. File.Delete does not throw when the file is absent.
            // Clearing download stops t1_Tick from calling this again, and decompressReset makes
            // its next step a Reset_Click.
            File.Delete(".\\ReShade\\TheLazyNet.tmp");
            download = false;
            control(false);
            PB1.Speed = 10;
            PB2.Speed = 10;
            PB3.Speed = 10;
            PB4.Speed = 10;
            timer = 0;
            decompressReset = true;
        }
        /// <summary>
        /// Resolves both paths to full form and checks the prefix without regard to case. A
        /// trailing separator is added first so that folder "C:\\cfg" becomes "C:\\cfg\\" and
        /// "C:\\cfg2\\x" does not match.
        /// </summary>
        private static bool IsUnderFolder(string path, string folder)
        {
            string basePath = Path.GetFullPath(folder);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Downloads one page of the remote preset list and opens each preset row. Presets whose
        /// page carries both markers, with the ordering marker naming this MediatorVersion, are
        /// counted as compatible and have their ids added to presetList; the rest are counted as
        /// incompatible. The first preset's title, game, author and thumbnails are then shown.
        /// </summary>
        private void crawlPresets(int page)
        {
            try
            {
                string readLine,
                    itemLine;
                using (StringReader getPageContent = new StringReader(client.DownloadString(theLazyNetUrl + "/games/preset/newlist/?page=" + page)))
                    while ((readLine = getPageContent.ReadLine()) != null)
                    {
                        // Strips a 16-space indentation run so the row prefix check can match at
                        // the start of the line.
                        readLine = readLine.Replace("                ", "");
                        if (readLine.StartsWith("<td><a href=\"/games/preset/"))
                        {
                            if (DownloadProgress.Value < DownloadProgress.Maximum)
                                DownloadProgress.Value += 1;
                            readLine = readLine.Replace("<td><a href=\"/games/preset/", "");
                            // The id is the text before the next '/': a row starting `<td><a
                            // href="/games/preset/123/` gives "123".
                            readLine = readLine.Substring(0, readLine.IndexOf("/"));
                            itemLine = client.DownloadString(theLazyNetUrl + "/games/preset/" + readLine);
                            if (itemLine.Contains("TheLazyFrameworkSuiteName:") && itemLine.Contains("TheLazyFrameworkEffectOrdering:Pipeline.cfg for Mediator " + MediatorVersion))
                            {
                                // The counters are kept as label text and parsed on each update,
                                // so the labels must hold integer text.
                                Compatible.Text = (int.Parse(Compatible.Text) + 1).ToString();
                                Compatible.Refresh();
                                // presetList is not cleared in this method, so ids from later
                                // pages are appended after earlier ones.
                                presetList.Add(readLine);
                            }
                            else
                            {
                                Incompatible.Text = (int.Parse(Incompatible.Text) + 1).ToString();
                                Incompatible.Refresh();
                            }
                        }
                    }
                Invoke((MethodInvoker)delegate
                {
                    // A fresh enumerator starts from the first id in presetList, so the preview
                    // always opens on the oldest collected preset. Next/Previous appear only when
                    // there are at least two presets.
                    preset = presetList.GetEnumerator();
                    if (presetList.Count > 1)
                        NextPreset.Visible = true;
                    if (presetList.Count > 1)
                        PreviousPreset.Visible = true;
                    if (preset.MoveNext())
                    {
                        pictureList.Clear();
                        // Fields are found by fixed indentation prefixes. Split('>')[2] keeps the
                        // link text: `<li><a href="/games/game/7/">Name</a></li>` gives "Name</a",
                        // and removing "</a" leaves "Name".
                        using (StringReader getGamePage = new StringReader(client.DownloadString(theLazyNetUrl + "/games/preset/" + preset.Current)))
                            while ((itemLine = getGamePage.ReadLine()) != null)
                            {
                                if (itemLine.StartsWith("    <title>"))
                                {
                                    presetTitle.Text = itemLine.Replace("    <title>", "").Replace("</title>", "");
                                    presetTitle.Visible = true;
                                }
                                if (itemLine.StartsWith("        <li><a href=\"/games/game/"))
                                {
                                    presetGame.Text = itemLine.Split('>')[2].Replace("</a", "");
                                    presetGame.Visible = true;
                                }
                                if (itemLine.StartsWith("        <div class=\"infoline\">Created by <a href=\"/users/u/"))
                                {
                                    presetAuthor.Text = itemLine.Split('>')[2].Replace("</a", "");
                                    presetAuthor.Visible = true;
                                }
                                // Thumbnail lines are matched after removing indentation, and only
                                // the file name is stored, so it can be joined onto the thumbnail
                                // path later.
                                itemLine = itemLine.Replace("                ", "");
                                if (itemLine.StartsWith("<img src=\"/static/media/smallthumb/"))
                                {
                                    itemLine = itemLine.Replace("<img src=\"/static/media/smallthumb/", "");
                                    itemLine = itemLine.Replace("\"/>", "");
                                    pictureList.Add(itemLine);
                                }
                            }
                        picture = pictureList.GetEnumerator();
                        if (picture.MoveNext())
                            presetPreview.Load(theLazyNetUrl + "/static/media/smallthumb/" + picture.Current);
                    }
                });
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message, "Unexpected Error", MessageBoxButtons.OK);
            }
            // Runs whether or not the crawl failed: hides the progress widgets, resets
            // TransparencyKey to an empty Color and re-enables TheLazyConnect.
            Invoke((MethodInvoker)delegate
            {
                DownloadProgress.Visible = false;
                Incompatible.Visible = false;
                Compatible.Visible = false;
                DownloadProgress.Value = 0;
                TransparencyKey = new Color();
                if (presetList.Count == 0)
                    InfoBox.Text = "No compatible application preset found among the " + presetPage + ". bulk of 24 presets.";
                else
                    DownloadPreset.Visible = true;
                // previousPresetListCount detects a page that added nothing: e.g. 3 ids after one
                // call and still 3 after the next gives the "No further" message.
                if (presetList.Count > 0 && presetList.Count == previousPresetListCount)
                    InfoBox.Text = "No further compatible application preset found among the " + presetPage + ". bulk of 24 presets.";
                previousPresetListCount = presetList.Count;
                // The preview arrows show only when there are at least two thumbnails.
                if (pictureList.Count < 2)
                {
                    NextPreview.Visible = false;
                    PreviousPreview.Visible = false;
                }
                else
                {
                    NextPreview.Visible = true;
                    PreviousPreview.Visible = true;
                }
                TheLazyConnect.Enabled = true;
            });
        }
        /// <summary>
        /// Switches Save, Reset and the tab control together. t1_Tick calls it to end each staged
        /// step.
        /// </summary>
        private void control(bool enabled)
        {
            if (enabled)
            {
                Save.Enabled = true;
                Reset.Enabled = true;
                tabControl1.Visible = true;
            }
            else
            {
                Save.Enabled = false;
                Reset.Enabled = false;
                tabControl1.Visible = false;
            }
        }
        /// <summary>
        /// UP/DOWN are shown only while an item is selected. Selecting an item also selects every
        /// item with the same Name and the same text after its first '-'. Selected items are
        /// coloured Lime when checked and DeepSkyBlue when not; on deselection, checked items stay
        /// Lime and others turn grey.
        /// </summary>
        private void Ordering1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (e.IsSelected)
            {
                UP.Enabled = true;
                UP.Visible = true;
                DOWN.Enabled = true;
                DOWN.Visible = true;
            }
            else
            {
                UP.Enabled = false;
                UP.Visible = false;
                DOWN.Enabled = false;
                DOWN.Visible = false;
            }
            if (e.IsSelected)
            {
                foreach (ListViewItem item in Ordering1.Items)
                    if (e.Item.Name.CompareTo(item.Name) == 0)
                    {
                        // The item text must contain a '-', or Split('-')[1] throws.
                        string itemSuite = e.Item.Text.Split('-')[1];
                        // Split('-')[1] is the text between the first and second '-': "Foo-Bar"
                        // gives "Bar".
                        if (itemSuite.CompareTo(item.Text.Split('-')[1]) == 0)
                        {
                            item.Selected = true;
                            if (item.Checked)
                                item.ForeColor = Color.Lime;
                            else
                                item.ForeColor = Color.DeepSkyBlue;
                        }
                    }
            }
            else
                foreach (ListViewItem item in Ordering1.Items)
                    if (e.Item.Name.CompareTo(item.Name) == 0)
                        if (item.Checked)
                            item.ForeColor = Color.Lime;
                        else
                            item.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
        }
        /// <summary>
        /// Accepts a check change only when statisticBlock is off and either multiItem is set or
        /// the cursor is over that item. RectangleToClient converts the screen cursor position into
        /// list coordinates for this test. An accepted change updates the used counter and marks
        /// PB3/PB4 as pending for t1_Tick.
        /// </summary>
        private void Ordering1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            Rectangle rect = Ordering1.RectangleToClient(new Rectangle(Cursor.Position.X, Cursor.Position.Y, 1, 1));
            if (!(statisticBlock))
                if (multiItem || rect.IntersectsWith(Ordering1.GetItemRect(e.Index)))
                {
                    PB3.Speed = 10;
                    PB4.Speed = 10;
                    timer = 0;
                    // Checked adds one and Unchecked subtracts one; an Indeterminate state leaves
                    // the counter unchanged.
                    if (e.NewValue.CompareTo(CheckState.Checked) == 0)
                        UsedUnused.Value += 1;
                    else if (e.NewValue.CompareTo(CheckState.Unchecked) == 0)
                        UsedUnused.Value -= 1;
                    Used.Text = UsedUnused.Value.ToString();
                }
                else
                {
                    // A rejected change is cancelled by setting NewValue to the opposite state,
                    // e.g. a keyboard toggle while the cursor is elsewhere. With multiItem set,
                    // this branch is never reached.
                    if (e.NewValue.CompareTo(CheckState.Checked) == 0 && !(multiItem))
                        e.NewValue = CheckState.Unchecked;
                    else if (e.NewValue.CompareTo(CheckState.Unchecked) == 0 && !(multiItem))
                        e.NewValue = CheckState.Checked;
                }
            else
            {
                // While statisticBlock is set, single toggles are cancelled the same way.
                // multiItem changes go through but are not counted.
                if (e.NewValue.CompareTo(CheckState.Checked) == 0 && !(multiItem))
                    e.NewValue = CheckState.Unchecked;
                else if (e.NewValue.CompareTo(CheckState.Unchecked) == 0 && !(multiItem))
                    e.NewValue = CheckState.Checked;
            }
        }
        /// <summary>
        /// The list does not keep keyboard focus: it passes focus to UP when something is selected,
        /// otherwise to UsedUnused.
        /// </summary>
        private void Ordering1_GotFocus(object sender, EventArgs e)
        {
            if (Ordering1.SelectedItems.Count > 0)
                UP.Focus();
            else
                UsedUnused.Focus();
        }
        /// <summary>
        /// The three LostFocus handlers together keep the selection and the UP/DOWN buttons alive
        /// while focus moves among the list and those two buttons. Leaving all three clears them.
        /// The check waits until the focus has settled, as Mono counts the new control focused
        /// only after the old one lost it.
        /// </summary>
        private void DOWN_LostFocus(object sender, EventArgs e)
        {
            BeginInvoke((MethodInvoker)delegate
            {
                if (!(UP.Focused) && !(Ordering1.Focused))
                {
                    foreach (ListViewItem item in Ordering1.Items)
                        item.Selected = false;
                    UP.Enabled = false;
                    UP.Visible = false;
                    DOWN.Enabled = false;
                    DOWN.Visible = false;
                }
            });
        }
        private void Ordering1_LostFocus(object sender, EventArgs e)
        {
            // The check is queued with BeginInvoke and tests only the other two controls of the
            // trio, DOWN and UP.
            BeginInvoke((MethodInvoker)delegate
            {
                if (!(DOWN.Focused) && !(UP.Focused))
                {
                    foreach (ListViewItem item in Ordering1.Items)
                        item.Selected = false;
                    UP.Enabled = false;
                    UP.Visible = false;
                    DOWN.Enabled = false;
                    DOWN.Visible = false;
                }
            });
        }
        private void UP_LostFocus(object sender, EventArgs e)
        {
            // Same queued check as the other two handlers, testing DOWN and the list.
            BeginInvoke((MethodInvoker)delegate
            {
                if (!(DOWN.Focused) && !(Ordering1.Focused))
                {
                    foreach (ListViewItem item in Ordering1.Items)
                        item.Selected = false;
                    UP.Enabled = false;
                    UP.Visible = false;
                    DOWN.Enabled = false;
                    DOWN.Visible = false;
                }
            });
        }
        #endregion
    }
}
