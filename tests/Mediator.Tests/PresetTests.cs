/*
 * Drives the main window through preset work on a throwaway install: saving the current
 * configuration as a named preset, loading one back, deleting one and moving the preset store to a
 * chosen folder. Each test builds its files through the Install fixture's setup callback and,
 * where the preset should link to a profile, selects Racer first. It then clicks handlers by name
 * and checks the files on disk, the combo box entries and the Info text. A preset is checked
 * against the root ReShade cfg files it was copied from or was copied into.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Mediator.Tests
{
    public class PresetTests
    {
        /// <summary>
        /// Files the program writes end their lines with the platform newline, so expected text is
        /// built with this rather than with the bare \n the fixtures use.
        /// </summary>
        private static readonly string nl = Environment.NewLine;

        /// <summary>
        /// Writes a profile named Racer with all five Profile.ini keys, pointing at a Racer.bin
        /// that is never created; ProfilePreset starts as Racer so the tests can see it change.
        /// </summary>
        private static void Profile(string folder)
        {
            string profile = Path.Combine(folder, "ReShade", "PersonalFiles", "Profiles", "Racer");
            Directory.CreateDirectory(profile);
            File.WriteAllText(Path.Combine(profile, "Profile.ini"), "ProfileName:Racer\nProfileModule:d3d9.dll\nProfilePath:" + Path.Combine(folder, "Racer.bin") + "\nProfileDll:ReShade32.dll\nProfilePreset:Racer\n");
        }

        private static void SelectProfile(Install install)
        {
            ComboBox profiles = install.Get<ComboBox>("GameProfiles");
            profiles.SelectedIndex = 0;
            // Setting SelectedIndex from code does not raise SelectionChangeCommitted, which
            // WinForms raises only for user choices, so the handler is invoked directly.
            Install.Raise(profiles, "OnSelectionChangeCommitted", EventArgs.Empty);
            // As ProfileTests shows, one GameRemove click after a selection leaves the Update
            // state without deleting anything, while the profile stays selected for a preset to
            // link to.
            install.Click("GameRemove_Click");
        }

        [Fact]
        public void AddWritesThePresetAndItsCombinedFileAndLinksTheProfile()
        {
            using (Install install = new Install(Profile))
            {
                SelectProfile(install);
                TextBox name = install.Get<TextBox>("BackupFolder");
                // The expected Night shows that the slash does not stay in the name and that text
                // typed afterwards still joins it.
                name.Text = "Ni/";
                name.SelectedText = "ght";
                Assert.Equal("Night", name.Text);
                install.Click("Backup_Click");
                install.Tick();
                // The preset folder holds an unchanged copy of each root cfg file.
                string preset = "ReShade/PersonalFiles/Presets/Night/";
                Assert.Equal(install.Read("ReShade/GemFX.cfg"), install.Read(preset + "GemFX.cfg"));
                Assert.Equal(install.Read("ReShade/Pipeline.cfg"), install.Read(preset + "Pipeline.cfg"));
                // The combined file opens with a header line and Pipeline.cfg's text, then gives
                // each suite a TheLazyFrameworkSuiteName line followed by that suite's cfg, Common
                // first and SweetFX last; only the two ends are checked.
                string combined = install.Read(preset + "TheLazyNet/TheLazyFrameworkPreset.cfg");
                Assert.StartsWith("TheLazyFrameworkEffectOrdering:Pipeline.cfg for Mediator v1.1" + nl + install.Read("ReShade/Pipeline.cfg") + "TheLazyFrameworkSuiteName:Common" + nl + install.Read("ReShade/Common.cfg") + "TheLazyFrameworkSuiteName:CustomFX" + nl, combined);
                Assert.EndsWith("TheLazyFrameworkSuiteName:SweetFX" + nl + install.Read("ReShade/SweetFX.cfg"), combined);
                // Adding the preset also rewrites the selected profile's ProfilePreset from Racer
                // to Night and lists Night in GamePresets.
                Assert.Contains("ProfilePreset:Night", install.Read("ReShade/PersonalFiles/Profiles/Racer/Profile.ini"));
                Assert.Contains("Night", install.Get<ComboBox>("GamePresets").Items.Cast<string>());
                // Once the named preset exists the Backup button reads Update; a second Backup
                // after Save overwrites the preset's copy, so the edited 0.33 threshold reaches
                // Presets/Night/GemFX.cfg.
                Assert.Equal("Update", install.Get<Control>("Backup").Text);
                install.Find<TextBox>("Bloom_Threshold").Text = "0.33";
                install.Click("Save_Click");
                install.Click("Backup_Click");
                Assert.Contains("#define Bloom_Threshold 0.33", install.Read(preset + "GemFX.cfg"));
            }
        }

        [Fact]
        public void PresetWithAnEmptyNameIsRefused()
        {
            using (Install install = new Install())
            {
                // With a blank name Backup stops with a message, and the Info text is all that is
                // checked.
                install.Get<Control>("BackupFolder").Text = "";
                install.Click("Backup_Click");
                Assert.Equal("The preset cannot have an empty name. Please name your preset.", install.Info);
            }
        }

        [Fact]
        public void ChoosingAPresetCopiesItsFilesLinksTheProfileAndReloads()
        {
            using (Install install = new Install(folder =>
            {
                Profile(folder);
                // Night is a copy of every root cfg with GemFX.cfg replaced by one define, so a
                // load shows as the root GemFX.cfg becoming that single line.
                string preset = Path.Combine(folder, "ReShade", "PersonalFiles", "Presets", "Night");
                Directory.CreateDirectory(preset);
                foreach (string file in Directory.GetFiles(Path.Combine(folder, "ReShade"), "*.cfg"))
                    File.Copy(file, Path.Combine(preset, Path.GetFileName(file)));
                File.WriteAllText(Path.Combine(preset, "GemFX.cfg"), "#define Bloom_Threshold 0.21\n");
            }))
            {
                SelectProfile(install);
                // Setting SelectedItem alone triggers the load; the copy into ReShade and the
                // relink of Racer's Profile.ini are checked at once, the reloaded 0.21 in the
                // Bloom_Threshold box only after Tick.
                install.Get<ComboBox>("GamePresets").SelectedItem = "Night";
                Assert.Equal("#define Bloom_Threshold 0.21\n", install.Read("ReShade/GemFX.cfg"));
                Assert.Contains("ProfilePreset:Night", install.Read("ReShade/PersonalFiles/Profiles/Racer/Profile.ini"));
                install.Tick();
                Assert.Equal("0.21", install.Find<TextBox>("Bloom_Threshold").Text);
            }
        }

        [Fact]
        public void WithNoProfileSelectedAPresetIsLoadedAndAdded()
        {
            using (Install install = new Install(folder =>
            {
                // Same Night fixture as above, but the install has no profile.
                string preset = Path.Combine(folder, "ReShade", "PersonalFiles", "Presets", "Night");
                Directory.CreateDirectory(preset);
                foreach (string file in Directory.GetFiles(Path.Combine(folder, "ReShade"), "*.cfg"))
                    File.Copy(file, Path.Combine(preset, Path.GetFileName(file)));
                File.WriteAllText(Path.Combine(preset, "GemFX.cfg"), "#define Bloom_Threshold 0.21\n");
            }))
            {
                install.SkipTutorial();
                install.Get<ComboBox>("GamePresets").SelectedItem = "Night";
                // With no profile to link, choosing a preset only loads it, and Info says so.
                Assert.Equal("Loading application preset", install.Info);
                install.Tick();
                Assert.Equal("0.21", install.Find<TextBox>("Bloom_Threshold").Text);
                // A new preset Day saved from the loaded files carries Night's 0.21, showing the
                // load replaced the root GemFX.cfg.
                install.Get<Control>("BackupFolder").Text = "Day";
                install.Click("Backup_Click");
                Assert.Equal("Application preset files have been created.", install.Info);
                Assert.Equal("#define Bloom_Threshold 0.21\n", install.Read("ReShade/PersonalFiles/Presets/Day/GemFX.cfg"));
            }
        }

        [Fact]
        public void DeleteRemovesThePresetFolderAndItsEntry()
        {
            // An empty Night folder is enough for it to appear as the only GamePresets entry.
            using (Install install = new Install(folder => Directory.CreateDirectory(Path.Combine(folder, "ReShade", "PersonalFiles", "Presets", "Night"))))
            {
                ComboBox presets = install.Get<ComboBox>("GamePresets");
                presets.SelectedItem = "Night";
                // Removing the selected preset deletes its folder from disk and leaves the combo
                // box empty.
                install.Click("PresetRemove_Click");
                Assert.Empty(presets.Items);
                Assert.False(Directory.Exists(Path.Combine(install.Folder, "ReShade", "PersonalFiles", "Presets", "Night")));
            }
        }

        [Fact]
        public void ChosenPresetFolderIsSavedReadBackAndUsedForTheList()
        {
            using (Install install = new Install(Profile))
            {
                // The chosen folder holds a Day preset outside ReShade/PersonalFiles/Presets,
                // again marked by a lone 0.21 define.
                string chosen = Path.Combine(install.Folder, "MyPresets");
                Directory.CreateDirectory(Path.Combine(chosen, "Day"));
                foreach (string file in Directory.GetFiles(Path.Combine(install.Folder, "ReShade"), "*.cfg"))
                    File.Copy(file, Path.Combine(chosen, "Day", Path.GetFileName(file)));
                File.WriteAllText(Path.Combine(chosen, "Day", "GemFX.cfg"), "#define Bloom_Threshold 0.21\n");
                // The dialog is preset to the chosen path and Answer presses its OK button when it
                // opens, so SetPresetFolder_Click receives that path.
                install.Get<FolderBrowserDialog>("folderBrowserDialog1").SelectedPath = chosen;
                Install.Answer(dialog =>
                {
                    dialog.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                });
                install.Click("SetPresetFolder_Click");
                // Global.ini then holds exactly one PresetPath line, and the list shows only Day,
                // so the default Presets folder is no longer read.
                Assert.Equal("PresetPath:" + chosen + nl, install.Read("ReShade/PersonalFiles/Global.ini"));
                Assert.Equal(new[] { "Day" }, install.Get<ComboBox>("GamePresets").Items.Cast<string>());
                // A second Mediator built afterwards lists Day too, so the path is read back from
                // Global.ini.
                using (Mediator again = new Mediator())
                {
                    Assert.Equal(new[] { "Day" }, ((ComboBox)again.Controls.Find("GamePresets", true)[0]).Items.Cast<string>());
                }
                SelectProfile(install);
                install.Get<ComboBox>("GamePresets").SelectedItem = "Day";
                // Loading Day copies from the chosen folder, and a new Night preset is written
                // into that folder as well.
                Assert.Equal("#define Bloom_Threshold 0.21\n", install.Read("ReShade/GemFX.cfg"));
                install.Get<Control>("BackupFolder").Text = "Night";
                install.Click("Backup_Click");
                Assert.Equal("#define Bloom_Threshold 0.21\n", File.ReadAllText(Path.Combine(chosen, "Night", "GemFX.cfg")));
            }
        }
    }
}
