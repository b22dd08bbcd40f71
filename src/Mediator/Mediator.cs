/*
 * Builds the main window and runs its startup checks. The constructor runs in this order: it looks
 * for a log file and install files in the working folder, wires event handlers to the designer's
 * controls, reads the saved preset folder, and then chooses between the setup tutorial and normal
 * use from the executables it finds and from the profile and preset counts. Many of the handlers
 * write help text into InfoBox. That text often depends on state that other handlers keep, such as
 * button captions, tickerStatus and controlState. Clicking a name in the effect ordering list
 * jumps to the matching suite and shader tabs, and the mouse wheel over the list calls the UP and
 * DOWN click handlers. Changing tabs drops an unconfirmed profile add, and minimizing can move the
 * window to a tray icon that restores it when clicked.
 */
#region
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;
#endregion

namespace Mediator
{
    public partial class Mediator : MetroFramework.Forms.MetroForm
    {
        #region Constants

        private const string MediatorVersion = "v1.1";

        #endregion Constants

        #region Fields

        private bool statisticBlock;
        private bool decompressReset;
        private bool download;
        private int presetPage;
        private List<string>.Enumerator preset;
        private List<string>.Enumerator picture;
        private int previousPresetListCount;
        /// <summary>
        /// The constructor sets this to Idle when another executable sits in the working folder, or
        /// to ProfileTrainingT1 for the tutorial. tabControl1_SelectedIndexChanged re-enables the
        /// profile list only in the Idle state.
        /// </summary>
        private controlStatus controlState;
        private Preview previewForm;
        private int timer;
        /// <summary>
        /// Form widths without and with the preview panel. Both are fixed once in the constructor
        /// from the designed width, after InitializeComponent has set it.
        /// </summary>
        private int minWidth;
        private int maxWidth;
        private bool resetReady;
        /// <summary>
        /// The ordering item under the pointer and its text, both read by Ordering1_Click. That
        /// method swallows the exception raised while hoverItem is still null, so such a click does
        /// nothing.
        /// </summary>
        private string hoverItemName;
        /// <summary>
        /// Reset_MouseLeave clears resetReady whenever the pointer leaves the Reset tile, and also
        /// restores the tile's caption and style.
        /// </summary>
        private ListViewItem hoverItem;

        // The site's address: THELAZYNET_URL when it is set, else the site itself.
        private string theLazyNetUrl = Environment.GetEnvironmentVariable("THELAZYNET_URL") ?? "https://sfx.thelazy.net";

        private System.Net.WebClient client = new System.Net.WebClient();

        private System.Windows.Forms.Integration.ElementHost elhost =
            new System.Windows.Forms.Integration.ElementHost();

        /// <summary>
        /// Declares the kernel32 LoadLibrary call. The file name is marshalled as an ANSI string,
        /// Windows resolves it by its usual search order, and the call returns a module handle or
        /// zero.
        /// </summary>
        [DllImport("Kernel32.dll")]
        private static extern IntPtr LoadLibrary(
            [MarshalAs(UnmanagedType.LPStr)] string lpFileName
            );

        /// <summary>
        /// Tray icon shown in place of the taskbar entry when OnResize hides the minimized window.
        /// Clicking it restores the window and hides the icon again.
        /// </summary>
        private NotifyIcon notifyIcon = new NotifyIcon();
        public List<FM_Suite> fm_Suites = new List<FM_Suite>();

        /// <summary>
        /// Stays true unless ReShade32.log exists in the working folder. While it is true, the
        /// constructor opens EULA.txt and counts a missing EULA as a damaged install.
        /// </summary>
        private bool firstStart = true;

        /// <summary>
        /// Normal speed for the four spinners PB1 to PB4. A failed install check replaces it with
        /// 10 on all four.
        /// </summary>
        private float initSpeed = 1.2f;

        private bool loadStatus = true;

        private bool multiItem = true;
        /// <summary>
        /// Designed X positions of the two preview arrows, saved in the constructor. The 2-pixel
        /// hover nudges are always applied from this base, so repeated hovers never add up.
        /// </summary>
        private int nextPreviewX;
        private int previousPreviewX;

        /// <summary>
        /// Reset together with the previewForm reference when the preview form is disposed, so the
        /// flag and the reference stay in agreement.
        /// </summary>
        private bool previewFormDisposed = true;

        /// <summary>
        /// Pending-action marker compared with "AddGame" and "Confirm"; empty means nothing is
        /// pending. Every tab change sets it back to empty.
        /// </summary>
        private string tickerStatus = "";

        /// <summary>
        /// Custom preset folder read from Global.ini. Empty means the default folder is in use, and
        /// PresetFolderLocation_MouseHover reports it that way.
        /// </summary>
        private string presetFolderLocationValue = "";

        private List<string> presetList = new List<string>();

        private List<string> pictureList = new List<string>();

        /// <summary>
        /// Holds the tab pages taken out of tabControl1 during the tutorial. Adding a page here
        /// removes it from tabControl1, since a control can have only one parent.
        /// </summary>
        private MetroFramework.Controls.MetroTabControl tempControl = new MetroFramework.Controls.MetroTabControl();

        #endregion Fields

        #region Controls

        private IContainer components;
        private MetroFramework.Controls.MetroPanel previewPanel;
        private MetroFramework.Components.MetroStyleManager MediatorStyleManager;
        private MetroFramework.Controls.MetroTile OfflinePreview;
        private MetroFramework.Controls.MetroTile Reset;
        private MetroFramework.Controls.MetroTile Save;
        private MetroFramework.Controls.MetroTabControl tabControl1;
        private MetroFramework.Controls.MetroTabPage General;
        private MetroFramework.Controls.MetroTabPage EffectOrdering;
        private ListViewNF Ordering1;
        private MetroFramework.Controls.MetroTextBox InfoBox;
        private MetroFramework.Controls.MetroLabel Total;
        private MetroFramework.Controls.MetroLabel Used;
        private MetroFramework.Controls.MetroProgressBar UsedUnused;
        private MetroFramework.Controls.MetroLabel Credit;
        private MetroFramework.Controls.MetroTile DOWN;
        private MetroFramework.Controls.MetroTile UP;
        private MetroFramework.Controls.MetroProgressSpinner PB4;
        private MetroFramework.Controls.MetroProgressSpinner PB3;
        private MetroFramework.Controls.MetroProgressSpinner PB1;
        private MetroFramework.Controls.MetroProgressSpinner PB2;
        private MetroFramework.Controls.MetroLabel PleaseWait;
        private MetroFramework.Controls.MetroComboBox GamePresets;
        private MetroFramework.Controls.MetroComboBox GameProfiles;
        private MetroFramework.Controls.MetroTile TheLazyConnect;
        private MetroFramework.Controls.MetroTile DownloadPreset;
        private MetroFramework.Controls.MetroTile NextPreset;
        private MetroFramework.Controls.MetroTile PreviousPreset;
        private PictureBox presetPreview;
        private MetroFramework.Controls.MetroLabel presetAuthor;
        private MetroFramework.Controls.MetroLabel presetGame;
        private MetroFramework.Controls.MetroLabel presetTitle;
        private MetroFramework.Controls.MetroProgressBar DownloadProgress;
        private MetroFramework.Controls.MetroLabel Incompatible;
        private MetroFramework.Controls.MetroLabel Compatible;
        private MetroFramework.Controls.MetroTextBox BackupFolder;
        private FolderBrowserDialog folderBrowserDialog1;
        private MetroFramework.Controls.MetroButton GameAdd;
        private MetroFramework.Controls.MetroButton GameRemove;
        private MetroFramework.Controls.MetroButton Backup;
        private MetroFramework.Controls.MetroPanel LazyPresets;
        private MetroFramework.Controls.MetroPanel LocalPresets;
        private MetroFramework.Controls.MetroPanel MediatorSetup;
        private MetroFramework.Controls.MetroRadioButton dxgi;
        private MetroFramework.Controls.MetroRadioButton d3d9;
        private MetroFramework.Controls.MetroRadioButton d3d8;
        private MetroFramework.Controls.MetroRadioButton opengl;
        private MetroFramework.Controls.MetroTextBox PresetFolderLocation;
        private MetroFramework.Controls.MetroButton SetPresetFolder;
        private MetroFramework.Controls.MetroButton PresetRemove;
        private Label SizeReference;
        private PictureBox PreviousPreview;
        private PictureBox NextPreview;
        private MetroFramework.Controls.MetroToggle ToTaskbar;
        private MetroFramework.Controls.MetroToggle OnTop;
        private MetroFramework.Controls.MetroLabel ToTaskbarLabel;
        private MetroFramework.Controls.MetroLabel OnTopLabel;
        private MetroFramework.Controls.MetroPanel ToTaskbarPanel;
        private MetroFramework.Controls.MetroPanel OnTopPanel;
        private MetroFramework.Controls.MetroTile PPTA;
        private MetroFramework.Controls.MetroTextBox SetupInfoLabel;

        #endregion Controls

        #region Constructors

        public Mediator()
        {
            // A leftover log marks that the program has run before, which turns off the
            // first-start EULA step further down.
            if (File.Exists(".\\ReShade32.log"))
            {
                firstStart = false;
            }
            try
            {
                // ReShade32.dll is loaded into this process only when no d3d9.dll sits in the
                // working folder. The returned handle is not kept, and the empty catch lets
                // construction continue whatever the call does.
                if (!(File.Exists(".\\d3d9.dll")))
                {
                    LoadLibrary("ReShade32.dll");
                }
            }
            catch
            {
            }
            // Every control field is null until InitializeComponent runs, so all wiring, measuring
            // and positioning below has to come after it.
            InitializeComponent();
            // UP and DOWN lie over the InfoBox, which the designer added before them.
            UP.BringToFront();
            DOWN.BringToFront();
            // The expanded width adds the preview panel width plus a 20-pixel margin.
            minWidth = this.Width;
            maxWidth = this.Width + previewPanel.Size.Width + 20;
            notifyIcon.Icon = this.Icon;
            notifyIcon.MouseClick += notifyIcon_MouseClick;
            Ordering1.GotFocus += Ordering1_GotFocus;
            Ordering1.ItemCheck += Ordering1_ItemCheck;
            Ordering1.ItemSelectionChanged += Ordering1_ItemSelectionChanged;
            Ordering1.MouseClick += Ordering1_Click;
            Ordering1.ItemMouseHover += Ordering1_ItemMouseHover;
            Ordering1.Cursor = Cursors.Hand;
            // Wheel events on the ordering list and on both arrow tiles all go to
            // Ordering1_MouseWheel, so scrolling over any of them moves the selection.
            Ordering1.MouseWheel += Ordering1_MouseWheel;
            UP.MouseWheel += Ordering1_MouseWheel;
            DOWN.MouseWheel += Ordering1_MouseWheel;
            UP.LostFocus += UP_LostFocus;
            DOWN.LostFocus += DOWN_LostFocus;
            Ordering1.LostFocus += Ordering1_LostFocus;
            GamePresets.TextUpdate += GamePresets_TextUpdate;
            GameProfiles.TextUpdate += GameProfiles_TextUpdate;
            Reset.MouseLeave += Reset_MouseLeave;
            // Read after layout, so that the hover handlers can nudge each arrow and the leave
            // handlers can put it back exactly.
            nextPreviewX = NextPreview.Location.X;
            previousPreviewX = PreviousPreview.Location.X;
            // Both read-only text boxes pass focus straight on to Credit as soon as they are
            // entered.
            InfoBox.Enter += InfoBox_Enter;
            SetupInfoLabel.Enter += InfoBox_Enter;

            PB1.Speed = initSpeed;
            PB2.Speed = initSpeed;
            PB3.Speed = initSpeed;
            PB4.Speed = initSpeed;
            control(false);
            // Ticks every 100 ms into t1_Tick. Both failure paths of the install check below stop
            // it again.
            Timer t1 = new Timer();
            t1.Interval = 100;
            t1.Tick += t1_Tick;
            t1.Start();
            init(true);
            folderBrowserDialog1.RootFolder = Environment.SpecialFolder.MyComputer;
            try
            {
                // Keeps the first line of Global.ini from its twelfth character onward. A missing
                // file, an empty file (ReadLine returns null) or a line shorter than 11 characters
                // throws, and the catch leaves the value empty, which means the default folder.
                using (StreamReader streamreader = new StreamReader(@".\ReShade\PersonalFiles\Global.ini"))
                {
                    presetFolderLocationValue = streamreader.ReadLine().Substring(11);
                }
            }
            catch
            {
                presetFolderLocationValue = "";
            }
            // Attached before the lists are filled. SelectedIndexChanged also fires on changes
            // made in code, while SelectionChangeCommitted fires only on user choices.
            GameProfiles.SelectionChangeCommitted += GameProfiles_SelectionChangeCommitted;
            GamePresets.SelectedIndexChanged += GamePresets_SelectionChangeCommitted;
            LoadGamePresets();
            LoadGameProfiles();
            // Scans the working folder to choose the startup mode. The search stops at the first
            // qualifying executable.
            using (IEnumerator<string> file = Directory.EnumerateFiles(@".\").GetEnumerator())
            while (file.MoveNext())
            {
                // The ".exe" match is case-sensitive. Any executable other than the two named ones
                // hides the profile setup controls, sets Idle and ends the loop. That overrides a
                // ProfileTrainingT1 already set by an earlier file.
                if (file.Current.EndsWith(".exe") &&
                    file.Current.CompareTo(@".\Mediator.exe") != 0 &&
                    file.Current.CompareTo(@".\TransMod.exe") != 0)
                {
                    SetupInfoLabel.Visible = false;
                    GameRemove.Visible = false;
                    GameProfiles.Visible = false;
                    GameAdd.Visible = false;
                    PPTA.Visible = false;
                    opengl.Visible = false;
                    d3d8.Visible = false;
                    d3d9.Visible = false;
                    dxgi.Visible = false;
                    controlState = controlStatus.Idle;
                    break;
                }
                else if (GameProfiles.Items.Count == 0 && GamePresets.Items.Count < 2)
                {
                    controlState = controlStatus.ProfileTrainingT1;
                }
            }
            if (controlState == controlStatus.ProfileTrainingT1)
            {
                // Tutorial mode shows its instructions, highlights Add and hides the preset,
                // backup, crawl and apply controls, leaving only the profile setup in view.
                SetupInfoLabel.Text = "Welcome to the ReShade Mediator Tutorial." + Environment.NewLine +
                                      Environment.NewLine +
                                      "Info > The Mediator will help you to manage your application profiles and presets." +
                                      Environment.NewLine + Environment.NewLine +
                                      "ToDo > Please press the \"Add\" button below to add a new application profile to the Mediator and to continue with the tutorial." +
                                      Environment.NewLine + Environment.NewLine +
                                      "Hint > By pressing the \"Delete\" button, you can skip the tutorial.";
                GameAdd.Highlight = true;

                PPTA.Visible = false;

                GamePresets.Visible = false;
                PresetRemove.Visible = false;
                Backup.Visible = false;
                BackupFolder.Visible = false;
                PresetFolderLocation.Visible = false;
                SetPresetFolder.Visible = false;
                TheLazyConnect.Visible = false;
                presetPreview.Visible = false;
                Save.Visible = false;
                Reset.Visible = false;
                OfflinePreview.Visible = false;

                // Iterates over an ArrayList copy because moving a page into tempControl removes
                // it from tabControl1.TabPages, which must not change while it is being
                // enumerated. For example, tabs "General", "Setup" and "Ordering" leave only
                // "Setup" behind.
                foreach (TabPage page in new ArrayList(tabControl1.TabPages))
                {
                    if (page.Text.CompareTo("Setup") != 0)
                    {
                        tempControl.Controls.Add(page);
                    }
                }
            }
            else
            {
                // Outside the tutorial, the setup instructions box stays hidden.
                SetupInfoLabel.Visible = false;
            }
            // Attached only after the tab moves above, so those moves do not run
            // tabControl1_SelectedIndexChanged.
            tabControl1.SelectedIndexChanged += tabControl1_SelectedIndexChanged;
            BackupFolder.TextChanged += BackupFolder_TextChanged;

            // Check if installation is all fine with the permission for folders and files.
            bool integrityStatus = true;
            try
            {
                // On the first start, EULA.txt is opened with its associated program through the
                // shell. If it is missing, the install counts as damaged.
                if (firstStart)
                {
                    if (File.Exists(".\\EULA.txt"))
                    {
                        Process.Start(".\\EULA.txt");
                    }
                    else
                    {
                        integrityStatus = false;
                    }
                }

                using (StreamReader streamreader = new StreamReader(@".\ReShade\GemFX\Util.h"))
                {
                    string temp = "";
                    while (!(streamreader.EndOfStream))
                    {
                        temp = streamreader.ReadLine();
                    }
                    if (!(temp.StartsWith("#pragma message \"GemFX 1.502.11.1 by JohnDoe\\n\"")))
                    {
                        integrityStatus = false;
                    }
                }
                using (StreamReader streamreader = new StreamReader(@".\ReShade\SweetFX\Util.h"))
                {
                    string temp = "";
                    while (!(streamreader.EndOfStream))
                    {
                        temp = streamreader.ReadLine();
                    }
                    if (!(temp.StartsWith("#pragma message \"SweetFX 2.0 by shaders.example\\n\"")))
                    {
                        integrityStatus = false;
                    }
                }
                using (StreamReader streamreader = new StreamReader(@".\ReShade\McFX\Util.h"))
                {
                    string temp = "";
                    while (!(streamreader.EndOfStream))
                    {
                        temp = streamreader.ReadLine();
                    }
                    if (!(temp.StartsWith("#pragma message \"McFX 1.1.450 by Jane Roe\\n\"")))
                    {
                        integrityStatus = false;
                    }
                }
                // ReShade32.dll and ReShade64.dll must both be present in the working folder.
                if (!(File.Exists(".\\ReShade32.dll")) || !(File.Exists(".\\ReShade64.dll")))
                {
                    integrityStatus = false;
                }
            }
            catch
            {
                // An exception during the checks ends in the failure state: spinners at speed 10,
                // the timer stopped, controls disabled, and the message shown in style colors.
                timer = 0;
                PB1.Speed = 10;
                PB2.Speed = 10;
                PB3.Speed = 10;
                PB4.Speed = 10;
                t1.Stop();
                control(false);
                InfoBox.UseStyleColors = true;
                InfoBox.Text =
                    "The ReShade Framework Mediator is missing required files or the permission to access them. Please start the ReShade Framework Mediator as Administrator or reinstall the ReShade Framework!";
            }
            // A check that fails without throwing ends in the same state. If both happen, the same
            // settings and message are simply applied twice.
            if (!(integrityStatus))
            {
                timer = 0;
                PB1.Speed = 10;
                PB2.Speed = 10;
                PB3.Speed = 10;
                PB4.Speed = 10;
                t1.Stop();
                control(false);
                InfoBox.UseStyleColors = true;
                InfoBox.Text =
                    "The ReShade Framework Mediator is missing required files or the permission to access them. Please start the ReShade Framework Mediator as Administrator or reinstall the ReShade Framework!";
            }
            // With no profiles there is nothing to choose, so the list is disabled and Add is
            // highlighted as the next step.
            if (GameProfiles.Items.Count == 0)
            {
                GameProfiles.Enabled = false;
                GameAdd.Highlight = true;
            }
            // Hover help handlers. Each one rewrites InfoBox, so the box always shows the help for
            // the control last hovered.
            OfflinePreview.MouseHover += Preview_MouseHover;
            UsedUnused.MouseHover += UsedUnused_MouseHover;
            Reset.MouseHover += Reset_MouseHover;
            Save.MouseHover += Save_MouseHover;
            GameRemove.MouseHover += GameRemove_MouseHover;
            GameAdd.MouseHover += GameAdd_MouseHover;
            GameProfiles.MouseHover += GameProfiles_MouseHover;
            opengl.MouseHover += opengl_MouseHover;
            d3d9.MouseHover += d3d9_MouseHover;
            d3d8.MouseHover += d3d8_MouseHover;
            dxgi.MouseHover += dxgi_MouseHover;
            GamePresets.MouseHover += GamePresets_MouseHover;
            Backup.MouseHover += Backup_MouseHover;
            PresetRemove.MouseHover += PresetRemove_MouseHover;
            SetPresetFolder.MouseHover += SetPresetFolder_MouseHover;
            BackupFolder.MouseHover += BackupFolder_MouseHover;
            PresetFolderLocation.MouseHover += PresetFolderLocation_MouseHover;
            TheLazyConnect.MouseHover += TheLazyConnect_MouseHover;
            DownloadPreset.MouseHover += DownloadPreset_MouseHover;
            NextPreset.MouseHover += NextPreset_MouseHover;
            PreviousPreset.MouseHover += PreviousPreset_MouseHover;
            NextPreview.MouseHover += NextPreview_MouseHover;
            PreviousPreview.MouseHover += PreviousPreview_MouseHover;
            UP.MouseHover += UP_MouseHover;
            DOWN.MouseHover += DOWN_MouseHover;
            PPTA.MouseHover += PPTA_MouseHover;
            NextPreview.MouseLeave += NextPreview_MouseLeave;
            PreviousPreview.MouseLeave += PreviousPreview_MouseLeave;
        }

        #endregion Constructors

        #region Methods

        private void BackupFolder_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text =
                "Define the name for the application preset you wish to add to the list of application presets.";
        }

        private void BackupFolder_TextChanged(object sender, EventArgs e)
        {
            // Prevent invalid characters for preset file names.
            char[] invalidChars = Path.GetInvalidFileNameChars();
            // Length before stripping. A shorter result shows that characters were removed; for
            // example, typing "a/b" gives "ab", and since 2 < 3 the caret moves to the end.
            int typed = BackupFolder.Text.Length;
            foreach (char invalidChar in invalidChars)
            {
                BackupFolder.Text = BackupFolder.Text.Replace(invalidChar.ToString(), "");
            }
            // Assigning Text puts the caret at the start; after stripping it goes back to the end.
            if (BackupFolder.Text.Length < typed)
                BackupFolder.SelectionStart = BackupFolder.Text.Length;
            // Highlight the add button accordingly.
            Backup.Highlight = true;
            {
                // The caption becomes Update when the text equals any existing preset name under a
                // culture-sensitive, case-sensitive compare, and Add otherwise. Backup_MouseHover
                // chooses its help text from this caption.
                IEnumerator preEx = GamePresets.Items.GetEnumerator();
                Backup.Text = "Add";
                while (preEx.MoveNext())
                {
                    if (BackupFolder.Text.CompareTo(preEx.Current) == 0)
                    {
                        Backup.Text = "Update";
                    }
                }
            }
        }

        private void Backup_MouseHover(object sender, EventArgs e)
        {
            if (Backup.Text.CompareTo("Update") == 0)
            {
                InfoBox.Text = "Update existing preset with the defined name according to current settings.";
            }
            else
            {
                InfoBox.Text = "Adds a new preset with the defined name to the list of application presets.";
            }
        }

        private void backToPipeline_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a right click acts, and it selects the tab at index 1.
            if (e.Button == MouseButtons.Right)
            {
                tabControl1.SelectedIndex = 1;
            }
        }

        private void d3d8_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Select if the target application uses Direct3D 8 rendering.";
            // UseStyleColors on a renderer radio button marks it as the recommended choice and
            // adds the note. The d3d9, dxgi and opengl handlers follow the same pattern.
            if (d3d8.UseStyleColors)
            {
                InfoBox.Text +=
                    " This is the recommended option for your target application. (Note that in some cases the recommended option might not be the correct one)";
            }
        }

        private void d3d9_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Select if the target application uses Direct3D 9 rendering.";
            if (d3d9.UseStyleColors)
            {
                InfoBox.Text +=
                    " This is the recommended option for your target application. (Note that in some cases the recommended option might not be the correct one)";
            }
        }

        private void DownloadPreset_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Downloads and applies the currently selected TheLazy.Net preset.";
        }

        private void dxgi_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Select if the target application uses Direct3D 10/11 rendering.";
            if (dxgi.UseStyleColors)
            {
                InfoBox.Text +=
                    " This is the recommended option for your target application. (Note that in some cases the recommended option might not be the correct one)";
            }
        }

        private void Ordering1_Click(object sender, MouseEventArgs e)
        {
            try
            {
                // Open appropriate tab when clicking on the name in the ordering.
                Rectangle temp =
                    Ordering1.RectangleToClient(new Rectangle(Cursor.Position.X - 15, Cursor.Position.Y, 1, 1));
                // A 1x1 rectangle 15 pixels left of the pointer, converted into list coordinates,
                // must overlap the hovered item's bounds, and the click must be a left click.
                if (hoverItem.Index > -1 && temp.IntersectsWith(Ordering1.GetItemRect(hoverItem.Index)) &&
                    e.Button == MouseButtons.Left)
                {
                    // Item names are read as "shader - suite". Index 0 is the shader and index 1
                    // is the suite. A name without '-' makes Split('-')[1] throw, which the catch
                    // swallows. A name with more than one '-' cuts the suite name at the second
                    // '-', so that name then matches no tab.
                    string suitename = hoverItemName.Split('-')[1];
                    suitename = suitename.TrimStart(' ');
                    string shadername = hoverItemName.Split('-')[0];
                    shadername = shadername.TrimEnd(' ');
                    // Selects the first suite tab whose caption matches, then the first shader
                    // sub-tab with a matching caption. For example, "Blur - Extra" selects tab
                    // "Extra" and then its sub-tab "Blur". When no shader matches, only the suite
                    // tab changes.
                    foreach (FM_Suite fm_Suite in fm_Suites)
                    {
                        if (fm_Suite.fm_Suite.Text.CompareTo(suitename) == 0)
                        {
                            tabControl1.SelectedTab = fm_Suite.fm_Suite;
                            foreach (FM_Suite_Shader fm_Suite_Shader in fm_Suite.fm_Suite_Shaders)
                            {
                                if (fm_Suite_Shader.fm_Suite_Shader.Text.CompareTo(shadername) == 0)
                                {
                                    fm_Suite.fm_Suite_Control.SelectedTab = fm_Suite_Shader.fm_Suite_Shader;
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void Ordering1_MouseWheel(object sender, MouseEventArgs e)
        {
            // A positive Delta (wheel turned away from the user) calls UP_Click; zero or negative
            // calls DOWN_Click. The original sender and event arguments are passed on.
            if (e.Delta > 0)
            {
                UP_Click(sender, e);
            }
            else
            {
                DOWN_Click(sender, e);
            }
        }

        private void opengl_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Select if the target application uses OpenGL rendering.";
            if (opengl.UseStyleColors)
            {
                InfoBox.Text +=
                    " This is the recommended option for your target application. (Note that in some cases the recommended option might not be the correct one)";
            }
        }

        private void PPTA_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text =
                "Pushes the current configuration permantently to the profiled application. The link to the mediator will be restored once the profile is selected again in the mediator.";
        }

        private void PresetFolderLocation_MouseHover(object sender, EventArgs e)
        {
            // An empty value means no custom folder was read from Global.ini.
            if (presetFolderLocationValue.CompareTo("") == 0)
            {
                InfoBox.Text =
                    "Currently the default preset folder location is set: .\\ReShade\\PersonalFiles\\Presets";
            }
            else
            {
                InfoBox.Text = "Currently the reset folder location is set to: " + presetFolderLocationValue;
            }
        }

        private void PresetRemove_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Permanently removes the selected preset from the list of application presets.";
        }

        private void PreviousPreset_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Selects the previous TheLazy.Net preset.";
        }

        private void PreviousPreview_MouseHover(object sender, EventArgs e)
        {
            // Shifts the arrow 2 pixels left from its saved position; PreviousPreview_MouseLeave
            // puts it back.
            PreviousPreview.Location = new Point(previousPreviewX - 2, PreviousPreview.Location.Y);
            InfoBox.Text = "Displays the previous screenshot of the selected TheLazy.Net preset.";
        }

        private void PreviousPreview_MouseLeave(object sender, EventArgs e)
        {
            PreviousPreview.Location = new Point(previousPreviewX, PreviousPreview.Location.Y);
        }

        private void Reset_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text =
                "Resets settings to the last selected configuration settings. All changes to settings that have not been applied yet will be lost.";
        }

        private void Reset_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the tile always returns Reset to its resting state: flag cleared, default
            // caption, and the style manager's style.
            resetReady = false;
            Reset.Text = "Reset";
            Reset.Style = MediatorStyleManager.Style;
        }

        private void Save_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Applies active settings to the currently selected configuration.";
        }

        private void SetPresetFolder_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Select your preset folder to which the list of application presets will be linked to.";
        }

        private void TransToggle_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Toggles the transparency feature of the mediator window.";
        }

        private void TheLazyConnect_MouseHover(object sender, EventArgs e)
        {
            // Before the first crawl the tile shows its default caption. After that, the help text
            // reports the counts from the two labels.
            if (TheLazyConnect.Text.CompareTo("TheLazy.Net Connect") == 0)
            {
                InfoBox.Text =
                    "Connects to TheLazy.Net and crawls for compatible presets. (Note that each crawl might take a while)";
            }
            else
            {
                // The total is the sum of both labels; for example, Compatible "12" and
                // Incompatible "30" read "12 compatible of 42". A label that is not an integer
                // makes int.Parse throw.
                InfoBox.Text = "Currently you can browse " + Compatible.Text + " compatible of " + (int.Parse(Compatible.Text) + int.Parse(Incompatible.Text)) +
                               " crawled presets. Click to crawl for more compatible presets.";
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetupInfoLabel.Visible = false;
            // A tab change while a profile add is pending ("AddGame") drops that add. With an
            // empty profile list, the else branch runs instead.
            if (tickerStatus.CompareTo("AddGame") == 0 && GameProfiles.Items.Count > 0)
            {
                try
                {
                    // The last profile entry is the one being added, so it is removed. If others
                    // remain, the first one is selected and loaded through
                    // GameProfiles_SelectionChangeCommitted; otherwise the combo text is cleared.
                    GameProfiles.Items.RemoveAt(GameProfiles.Items.Count - 1);
                    if (GameProfiles.Items.Count > 0)
                    {
                        GameProfiles.SelectedIndex = 0;
                        GameProfiles_SelectionChangeCommitted(sender, e);
                    }
                    else
                    {
                        GameProfiles.Text = "";
                    }
                    GameRemove.Highlight = false;
                    GameAdd.Highlight = false;
                    // A tab change re-enables the profile list only in the Idle state. An empty
                    // list disables it again below and highlights Add.
                    if (controlState == controlStatus.Idle)
                    {
                        GameProfiles.Enabled = true;
                    }
                    LocalPresets.Enabled = true;
                    LazyPresets.Enabled = true;
                    if (GameProfiles.Items.Count == 0)
                    {
                        GameProfiles.Enabled = false;
                        GameAdd.Highlight = true;
                    }
                }
                catch
                {
                }
                tickerStatus = "";
            }
            else
            {
                GameRemove.Highlight = false;
                GameAdd.Highlight = false;
                if (controlState == controlStatus.Idle)
                {
                    GameProfiles.Enabled = true;
                }
                LocalPresets.Enabled = true;
                LazyPresets.Enabled = true;
                tickerStatus = "";
                // Only this branch re-enables Save and Reset.
                Save.Enabled = true;
                Reset.Enabled = true;
                if (GameProfiles.Items.Count == 0)
                {
                    GameProfiles.Enabled = false;
                    GameAdd.Highlight = true;
                }
            }
            // After any tab change both captions return to their defaults, which ends a pending
            // Confirm, Update or Cancel caption.
            GameAdd.Text = "Add";
            GameRemove.Text = "Delete";
        }

        private void DOWN_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Moves selected effects down in the ordering. (the effects will be loaded later)";
        }

        private void GameAdd_MouseHover(object sender, EventArgs e)
        {
            // The help text follows Add's current caption, tested in the order Confirm, Update,
            // Cancel, then the default text.
            if (GameAdd.Text.CompareTo("Confirm") == 0)
            {
                InfoBox.Text = "Press the \"Confirm\" button to confirm the installation of the application profile.";
            }
            else if (GameAdd.Text.CompareTo("Update") == 0)
            {
                InfoBox.Text = "Press the \"Update\" button to update the installation of the application profile.";
            }
            else if (GameAdd.Text.CompareTo("Cancel") == 0)
            {
                InfoBox.Text = "Press the \"Cancel\" button to cancel the permanent removal of the application profile.";
            }
            else
            {
                InfoBox.Text =
                    "Add a new application profile by browsing for application executables. This will also install the selected ReShade binaries at the location of the target application.";
            }
        }

        private void GameProfiles_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Contains a list of all your application profiles.";
            // Zero profiles and a positive count add different sentences. For example, three
            // profiles add "There are currently 3 application profiles in your list."
            if (GameProfiles.Items.Count == 0)
            {
                InfoBox.Text +=
                    " There are currently not existing profiles in the List. Please \"Add\" a new application profile by browsing to the application's .exe file.";
            }
            if (GameProfiles.Items.Count > 0)
            {
                InfoBox.Text += " There are currently " + GameProfiles.Items.Count + " application profiles in your list.";
            }
        }

        private void GamePresets_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Contains a list of all your application presets.";
            if (GamePresets.Items.Count == 0)
            {
                InfoBox.Text +=
                    " There are currently no existing presets in the List. Please \"Add\" a new application preset.";
            }
            if (GamePresets.Items.Count > 0)
            {
                InfoBox.Text += " There are currently " + GamePresets.Items.Count +
                                " application presets in your list.";
            }
        }

        private void GameRemove_MouseHover(object sender, EventArgs e)
        {
            // The tests run in order: a pending add, a Cancel caption, a pending removal confirm,
            // and finally whether any profile is selected.
            if (tickerStatus.CompareTo("AddGame") == 0)
            {
                InfoBox.Text = "Cancels the installation of the application profile.";
            }
            else if (GameRemove.Text.CompareTo("Cancel") == 0)
            {
                InfoBox.Text = "Cancels the update of the installation of the application profile.";
            }
            else if (tickerStatus.CompareTo("Confirm") == 0)
            {
                InfoBox.Text = "Press the \"Confirm\" button to permanently removes the application profile.";
            }
            else
            {
                if (GameProfiles.SelectedItem != null)
                {
                    InfoBox.Text =
                        "Permanently removes the application profile and deinstalls the related files at the location of the target application.";
                }
                else
                {
                    InfoBox.Text =
                        "There is currently no application profile selected that could be removes permanently.";
                }
            }
        }

        private void InfoBox_Enter(object sender, EventArgs e)
        {
            // Handed on so that neither read-only text box keeps keyboard focus or shows a caret.
            Credit.Focus();
        }

        private void NextPreset_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Selects the next TheLazy.Net preset.";
        }

        private void NextPreview_MouseHover(object sender, EventArgs e)
        {
            // Shifts the arrow 2 pixels right from its saved position; NextPreview_MouseLeave puts
            // it back.
            NextPreview.Location = new Point(nextPreviewX + 2, NextPreview.Location.Y);
            InfoBox.Text = "Displays the next screenshot of the selected TheLazy.Net preset.";
        }

        private void NextPreview_MouseLeave(object sender, EventArgs e)
        {
            NextPreview.Location = new Point(nextPreviewX, NextPreview.Location.Y);
        }

        private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            // Brings the window back from the tray and restores its taskbar entry. The tray icon
            // is hidden again until the next minimize.
            this.WindowState = FormWindowState.Normal;
            this.ShowInTaskbar = true;
            notifyIcon.Visible = false;
            this.Visible = true;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Tray mode applies only while the ToTaskbar toggle is off; with it on, minimizing
            // behaves normally.
            if (!(ToTaskbar.Checked))
            {
                // The working area excludes the taskbar. Minimizing while the pointer is over the
                // taskbar therefore leaves the window on the taskbar, while minimizing from the
                // title bar sends it to the tray.
                bool visible = Screen.GetWorkingArea(this).Contains(Cursor.Position);

                if (this.WindowState == FormWindowState.Minimized)
                {
                    if (visible)
                    {
                        this.ShowInTaskbar = false;
                        notifyIcon.Visible = true;
                        notifyIcon.BalloonTipText = "Mediator went to tray. Click tray icon to bring it back.";
                        // The balloon is asked to stay for 30000 ms, after which the form hides
                        // itself.
                        notifyIcon.ShowBalloonTip(30000);
                        this.Hide();
                    }
                }
            }
        }

        private void previewForm_Disposed(object sender, EventArgs e)
        {
            // Clears both together, so the flag and the reference agree once the preview form is
            // gone.
            previewFormDisposed = true;
            previewForm = null;
        }

        private void UP_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Moves selected effects up in the ordering. (the effects will be loaded earlier)";
        }

        private void Preview_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text =
                "Toggles an offline preview that allows to inspect effects and their combination within the mediator. A .jpg file (Framework_Preview.jpg) is rendered in Direct3D 9. Feel free to replace the .jpg.";
        }

        private void UsedUnused_MouseHover(object sender, EventArgs e)
        {
            // Builds the sentence from the Used and Total label texts as they stand when the
            // pointer hovers over the bar.
            InfoBox.Text = Used.Text + " of " + Total.Text +
                           " existing effects/shader are activated in the current configuration. To enable/disable effects/shader, switch to the Pipeline tab.";
        }

        #endregion Methods
    }
}
