/*
 * Covers the game profile side of the window: listing profiles from Profile.ini files, adding one
 * for a game executable by detecting the graphics API it imports, updating, deleting, pushing the
 * configuration into the game folder, and the setup tutorial. Choose arranges the answer to the
 * file dialog before the click that opens it, Profile writes an executable plus a five-key
 * Profile.ini, and Select commits a profile choice as a user would. The Add and Remove buttons
 * step through states shown in their text, such as Add to Confirm or Delete to Confirm, and act on
 * the later press; assertions then read the game folder, Profile.ini and Info.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MetroFramework.Controls;
using Xunit;

namespace Mediator.Tests
{
    public class ProfileTests
    {
        /// <summary>
        /// Profile.ini text written by the program uses this newline, unlike the \n in the fixture
        /// files.
        /// </summary>
        private static readonly string nl = Environment.NewLine;

        /// <summary>
        /// Types the file's path into the open file dialog and presses Open.
        /// </summary>
        private static void Choose(string file)
        {
            // Mono's dialog opens at the folder it showed last, the desktop when that is gone.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            // Answer is set up before GameAdd_Click opens the dialog, which is why callers run
            // Choose first.
            Install.Answer(dialog =>
            {
                // The first editable combo box is taken as the file-name field; setting its text
                // and pressing Open picks the file without browsing.
                dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                dialog.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
            });
        }

        /// <summary>
        /// Writes a fake executable importing module under Games/name and a Profile.ini with all
        /// five keys, and returns the executable's path so callers can find the game folder.
        /// </summary>
        private static string Profile(string folder, string name, string module, string dll, string preset)
        {
            string exe = PeImage.Write(Path.Combine(folder, "Games", name, name + ".exe"), false, module);
            string profile = Path.Combine(folder, "ReShade", "PersonalFiles", "Profiles", name);
            Directory.CreateDirectory(profile);
            File.WriteAllText(Path.Combine(profile, "Profile.ini"), "ProfileName:" + name + "\nProfileModule:" + module + "\nProfilePath:" + exe + "\nProfileDll:" + dll + "\nProfilePreset:" + preset + "\n");
            return exe;
        }

        private static void Select(Install install, int index)
        {
            ComboBox profiles = install.Get<ComboBox>("GameProfiles");
            profiles.SelectedIndex = index;
            Install.Raise(profiles, "OnSelectionChangeCommitted", EventArgs.Empty);
        }

        [Fact]
        public void ProfilesAreListedOnlyWithAllFiveKeys()
        {
            using (Install install = new Install(folder =>
            {
                // Broken starts as a full profile, then its Profile.ini is cut to two keys, so
                // only Racer is listed.
                Profile(folder, "Racer", "d3d9.dll", "ReShade32.dll", "Racer");
                Profile(folder, "Broken", "d3d9.dll", "ReShade32.dll", "Broken");
                File.WriteAllText(Path.Combine(folder, "ReShade", "PersonalFiles", "Profiles", "Broken", "Profile.ini"), "ProfileName:Broken\nProfileModule:d3d9.dll\n");
            }))
            {
                Assert.Equal(new[] { "Racer" }, install.Get<ComboBox>("GameProfiles").Items.Cast<object>().Select(p => p.ToString()));
            }
        }

        [Fact]
        public void AddFindsTheApiCancelDropsItAndConfirmInstallsTheHookDll()
        {
            using (Install install = new Install())
            {
                install.SkipTutorial();
                // Shooter imports dxgi.dll and is written with true; its install copies
                // ReShade64.dll, while the images written with false below get ReShade32.dll.
                string exe = PeImage.Write(Path.Combine(install.Folder, "Games", "Shooter", "Shooter.exe"), true, "KERNEL32.dll", "dxgi.dll");
                Choose(exe);
                // The first Add click detects the API, checks and highlights the dxgi button and
                // turns Add into Confirm without writing a profile.
                install.Click("GameAdd_Click");
                Assert.True(install.Get<MetroRadioButton>("dxgi").Checked);
                Assert.True(install.Get<MetroRadioButton>("dxgi").UseStyleColors);
                Assert.Equal("Confirm", install.Get<Control>("GameAdd").Text);
                // GameRemove here cancels the pending add: no profile is listed and the button
                // reads Add again.
                install.Click("GameRemove_Click");
                Assert.Empty(install.Get<ComboBox>("GameProfiles").Items);
                Assert.Equal("Add", install.Get<Control>("GameAdd").Text);
                Choose(exe);
                install.Click("GameAdd_Click");
                // Detect, then Confirm: the hook dll is copied under the API's name and
                // Profile.ini is written with the program's newlines and a preset named after the
                // game.
                install.Click("GameAdd_Click");
                Assert.Equal(install.Read("ReShade64.dll"), install.Read("Games/Shooter/dxgi.dll"));
                Assert.Equal("ProfileName:Shooter" + nl + "ProfileModule:dxgi.dll" + nl + "ProfilePath:" + exe + nl + "ProfileDll:ReShade64.dll" + nl + "ProfilePreset:Shooter" + nl, install.Read("ReShade/PersonalFiles/Profiles/Shooter/Profile.ini"));
                Assert.StartsWith("Created application profile \"Shooter\"", install.Info);
            }
        }

        [Fact]
        public void ExeWithoutAKnownImportFallsBackToDirect3D9()
        {
            using (Install install = new Install())
            {
                install.SkipTutorial();
                // Only KERNEL32.dll and USER32.dll are imported, neither a graphics API, so
                // detection reports failure and preselects d3d9; Confirm then installs
                // ReShade32.dll as d3d9.dll.
                Choose(PeImage.Write(Path.Combine(install.Folder, "Games", "Tool", "Tool.exe"), false, "KERNEL32.dll", "USER32.dll"));
                install.Click("GameAdd_Click");
                Assert.Equal("Automated binary identification failed. Direct3D 9 will be selected as default.", install.Info);
                Assert.True(install.Get<MetroRadioButton>("d3d9").Checked);
                install.Click("GameAdd_Click");
                Assert.Equal(install.Read("ReShade32.dll"), install.Read("Games/Tool/d3d9.dll"));
            }
        }

        [Fact]
        public void FileThatIsNoProgramIsReported()
        {
            using (Install install = new Install())
            {
                install.SkipTutorial();
                string exe = Path.Combine(install.Folder, "Games", "Fake", "Fake.exe");
                Directory.CreateDirectory(Path.GetDirectoryName(exe));
                // A text file named .exe fails when read as a program; the error goes to Info and
                // no profile is listed.
                File.WriteAllText(exe, "not a program");
                Choose(exe);
                install.Click("GameAdd_Click");
                Assert.StartsWith("Setting up the application profile failed due to the following error: ", install.Info);
                Assert.Empty(install.Get<ComboBox>("GameProfiles").Items);
            }
        }

        [Fact]
        public void ExeInTheProgramsOwnFolderIsRefused()
        {
            using (Install install = new Install())
            {
                install.SkipTutorial();
                // The executable sits in the running program's own folder and is refused; that
                // folder is not the throwaway install, so the finally deletes the file.
                string exe = PeImage.Write(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Own.exe"), false, "d3d9.dll");
                try
                {
                    Choose(exe);
                    install.Click("GameAdd_Click");
                    Assert.Equal("Application profile creation failed due to the following error: Recursive Link Detected", install.Info);
                    Assert.Empty(install.Get<ComboBox>("GameProfiles").Items);
                }
                finally
                {
                    File.Delete(exe);
                }
            }
        }

        [Fact]
        public void SelectingAProfileShowsItsApiAndPresetAndUpdateReinstallsWithTheChosenApi()
        {
            using (Install install = new Install(folder =>
            {
                // Racer uses d3d8 and links to an existing Night preset, which selecting it should
                // show.
                Profile(folder, "Racer", "d3d8.dll", "ReShade32.dll", "Night");
                Directory.CreateDirectory(Path.Combine(folder, "ReShade", "PersonalFiles", "Presets", "Night"));
                // A game in a folder that no one may write to, as a protected one.
                Directory.CreateDirectory(Path.Combine(folder, "ReShade", "PersonalFiles", "Profiles", "Locked"));
                File.WriteAllText(Path.Combine(folder, "ReShade", "PersonalFiles", "Profiles", "Locked", "Profile.ini"), "ProfileName:Locked\nProfileModule:d3d9.dll\nProfilePath:/sys/kernel/Locked.exe\nProfileDll:ReShade32.dll\nProfilePreset:Locked\n");
            }))
            {
                ComboBox profiles = install.Get<ComboBox>("GameProfiles");
                // FindStringExact picks by name, so the test does not rely on list order.
                Select(install, profiles.FindStringExact("Racer"));
                Assert.True(install.Get<MetroRadioButton>("d3d8").Checked);
                Assert.Equal("Night", install.Get<ComboBox>("GamePresets").SelectedItem);
                Assert.Equal("Update", install.Get<Control>("GameAdd").Text);
                // A GameRemove click leaves the Update state without removing the installed
                // d3d8.dll.
                install.Click("GameRemove_Click");
                Assert.Equal("Add", install.Get<Control>("GameAdd").Text);
                Assert.False(File.Exists(Path.Combine(install.Folder, "Games", "Racer", "d3d8.dll")));
                Select(install, profiles.FindStringExact("Racer"));
                MetroRadioButton d3d9 = install.Get<MetroRadioButton>("d3d9");
                Assert.True(d3d9.Enabled);
                // After reselecting, choosing d3d9 makes Update reinstall under the new dll name
                // and rewrite ProfileModule.
                d3d9.PerformClick();
                install.Click("GameAdd_Click");
                Assert.Equal(install.Read("ReShade32.dll"), install.Read("Games/Racer/d3d9.dll"));
                Assert.Contains("ProfileModule:d3d9.dll", install.Read("ReShade/PersonalFiles/Profiles/Racer/Profile.ini"));
                Select(install, profiles.FindStringExact("Locked"));
                // Installing into the unwritable folder fails; the button falls back to Add and
                // the profile list is enabled again.
                install.Click("GameAdd_Click");
                Assert.StartsWith("Application profile creation failed due to the following error: ", install.Info);
                Assert.Equal("Add", install.Get<Control>("GameAdd").Text);
                Assert.True(profiles.Enabled);
            }
        }

        [Fact]
        public void DeleteRemovesTheInstalledFilesAndTheProfileOnlyOnConfirm()
        {
            using (Install install = new Install(folder =>
            {
                // Racer's game folder gets the files a removal should clear, including a nested
                // ReShade/Pipeline.cfg; Gone is a second profile used for the failing delete.
                string game = Path.GetDirectoryName(Profile(folder, "Racer", "d3d9.dll", "ReShade32.dll", "Racer"));
                foreach (string file in new[] { "d3d9.dll", "ReShade.fx", "d3d9.log", "ReShade/Pipeline.cfg" })
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(game, file)));
                    File.WriteAllText(Path.Combine(game, file), "installed");
                }
                Profile(folder, "Gone", "d3d9.dll", "ReShade32.dll", "Gone");
            }))
            {
                ComboBox profiles = install.Get<ComboBox>("GameProfiles");
                Select(install, profiles.FindStringExact("Racer"));
                // After a selection, two GameRemove clicks reach Confirm; GameAdd then cancels,
                // the button reads Delete again and the dll stays.
                install.Click("GameRemove_Click");
                install.Click("GameRemove_Click");
                Assert.Equal("Confirm", install.Get<Control>("GameRemove").Text);
                install.Click("GameAdd_Click");
                Assert.Equal("Delete", install.Get<Control>("GameRemove").Text);
                Assert.True(File.Exists(Path.Combine(install.Folder, "Games", "Racer", "d3d9.dll")));
                // Confirming leaves only Racer.exe in the game folder, removes the profile folder
                // and drops Racer from the list.
                install.Click("GameRemove_Click");
                install.Click("GameRemove_Click");
                Assert.Equal(new[] { "Racer.exe" }, Directory.GetFileSystemEntries(Path.Combine(install.Folder, "Games", "Racer")).Select(Path.GetFileName));
                Assert.False(Directory.Exists(Path.Combine(install.Folder, "ReShade", "PersonalFiles", "Profiles", "Racer")));
                Assert.Equal(new[] { "Gone" }, profiles.Items.Cast<object>().Select(p => p.ToString()));
                // Gone's profile folder is removed outside the program, so its delete fails and
                // the test checks that the profile list and LocalPresets are enabled again.
                Directory.Delete(Path.Combine(install.Folder, "ReShade", "PersonalFiles", "Profiles", "Gone"), true);
                install.Click("GameRemove_Click");
                install.Click("GameRemove_Click");
                Assert.StartsWith("Application profile deletion failed due to the following error: ", install.Info);
                Assert.True(profiles.Enabled);
                Assert.True(install.Get<Control>("LocalPresets").Enabled);
            }
        }

        [Fact]
        public void TutorialStepsFromAddToPushAndBringsEveryTabBack()
        {
            using (Install install = new Install())
            {
                TabControl tabs = install.Get<TabControl>("tabControl1");
                Control guide = install.Get<Control>("SetupInfoLabel");
                // A fresh install with no profile shows only the Setup tab until the tutorial
                // ends.
                Assert.Equal(new[] { "Setup" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                Choose(PeImage.Write(Path.Combine(install.Folder, "Games", "Racer", "Racer.exe"), false, "d3d9.dll"));
                // Each step's hint in SetupInfoLabel is checked by its opening words: the
                // selection, the created profile, the preset update and the push.
                install.Click("GameAdd_Click");
                Assert.StartsWith("Info > You successfully selected", guide.Text);
                install.Click("GameAdd_Click");
                Assert.StartsWith("Info > Your created application profile can now be linked", guide.Text);
                install.Get<Control>("BackupFolder").Text = "Night";
                // A preset is created and then updated, which moves the guide on to the push step.
                install.Click("Backup_Click");
                install.Tick();
                Assert.Equal("Update", install.Get<Control>("Backup").Text);
                install.Click("Backup_Click");
                Assert.StartsWith("Info > By pressing the \"Permanent Push To Application\" button", guide.Text);
                install.Click("PPTA_Click");
                Assert.StartsWith("Congratulations!", guide.Text);
                // Finishing the push brings the window to seven tabs.
                Assert.Equal(7, tabs.TabCount);
            }
        }

        [Fact]
        public void PermanentPushCopiesTheShaderFileAndTheWholeTree()
        {
            using (Install install = new Install(folder => Profile(folder, "Racer", "d3d9.dll", "ReShade32.dll", "Racer")))
            {
                // Index 0 is Racer, the only profile written.
                Select(install, 0);
                install.Click("PPTA_Click");
                Assert.Equal("Configuration successfully pushed to the profiled application.", install.Info);
                // The push copies ReShade.fx and the whole ReShade tree, down to nested headers
                // and the profile files, into the game folder.
                Assert.Equal(install.Read("ReShade.fx"), install.Read("Games/Racer/ReShade.fx"));
                Assert.Equal(install.Read("ReShade/McFX/Util.h"), install.Read("Games/Racer/ReShade/McFX/Util.h"));
                Assert.Equal(install.Read("ReShade/PersonalFiles/Profiles/Racer/Profile.ini"), install.Read("Games/Racer/ReShade/PersonalFiles/Profiles/Racer/Profile.ini"));
            }
        }

        [Fact]
        public void BesideAGameTheProfileControlsAreHidden()
        {
            // A Game.exe in the install folder switches the window to the mode used beside a game:
            // local presets show, the profile, API and push controls are hidden, and seven tabs
            // are present.
            using (Install install = new Install(folder => File.WriteAllText(Path.Combine(folder, "Game.exe"), "game")))
            {
                install.Tick();
                Assert.True(install.Get<Control>("LocalPresets").Visible);
                Assert.False(install.Get<Control>("GameAdd").Visible);
                Assert.False(install.Get<Control>("GameProfiles").Visible);
                Assert.False(install.Get<Control>("dxgi").Visible);
                Assert.False(install.Get<Control>("PPTA").Visible);
                Assert.Equal(7, install.Get<TabControl>("tabControl1").TabCount);
            }
        }
    }
}
