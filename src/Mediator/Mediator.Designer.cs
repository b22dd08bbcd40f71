namespace Mediator
{
    partial class Mediator
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Mediator));
            this.previewPanel = new MetroFramework.Controls.MetroPanel();
            this.MediatorStyleManager = new MetroFramework.Components.MetroStyleManager(this.components);
            this.OfflinePreview = new MetroFramework.Controls.MetroTile();
            this.Save = new MetroFramework.Controls.MetroTile();
            this.Reset = new MetroFramework.Controls.MetroTile();
            this.tabControl1 = new MetroFramework.Controls.MetroTabControl();
            this.General = new MetroFramework.Controls.MetroTabPage();
            this.SetupInfoLabel = new MetroFramework.Controls.MetroTextBox();
            this.PPTA = new MetroFramework.Controls.MetroTile();
            this.MediatorSetup = new MetroFramework.Controls.MetroPanel();
            this.dxgi = new MetroFramework.Controls.MetroRadioButton();
            this.d3d9 = new MetroFramework.Controls.MetroRadioButton();
            this.d3d8 = new MetroFramework.Controls.MetroRadioButton();
            this.opengl = new MetroFramework.Controls.MetroRadioButton();
            this.GameRemove = new MetroFramework.Controls.MetroButton();
            this.GameAdd = new MetroFramework.Controls.MetroButton();
            this.GameProfiles = new MetroFramework.Controls.MetroComboBox();
            this.LazyPresets = new MetroFramework.Controls.MetroPanel();
            this.NextPreview = new System.Windows.Forms.PictureBox();
            this.PreviousPreview = new System.Windows.Forms.PictureBox();
            this.DownloadProgress = new MetroFramework.Controls.MetroProgressBar();
            this.TheLazyConnect = new MetroFramework.Controls.MetroTile();
            this.DownloadPreset = new MetroFramework.Controls.MetroTile();
            this.presetTitle = new MetroFramework.Controls.MetroLabel();
            this.presetPreview = new System.Windows.Forms.PictureBox();
            this.presetAuthor = new MetroFramework.Controls.MetroLabel();
            this.presetGame = new MetroFramework.Controls.MetroLabel();
            this.NextPreset = new MetroFramework.Controls.MetroTile();
            this.PreviousPreset = new MetroFramework.Controls.MetroTile();
            this.LocalPresets = new MetroFramework.Controls.MetroPanel();
            this.SetPresetFolder = new MetroFramework.Controls.MetroButton();
            this.PresetRemove = new MetroFramework.Controls.MetroButton();
            this.PresetFolderLocation = new MetroFramework.Controls.MetroTextBox();
            this.Backup = new MetroFramework.Controls.MetroButton();
            this.BackupFolder = new MetroFramework.Controls.MetroTextBox();
            this.GamePresets = new MetroFramework.Controls.MetroComboBox();
            this.ToTaskbarPanel = new MetroFramework.Controls.MetroPanel();
            this.ToTaskbarLabel = new MetroFramework.Controls.MetroLabel();
            this.ToTaskbar = new MetroFramework.Controls.MetroToggle();
            this.OnTopPanel = new MetroFramework.Controls.MetroPanel();
            this.OnTopLabel = new MetroFramework.Controls.MetroLabel();
            this.OnTop = new MetroFramework.Controls.MetroToggle();
            this.EffectOrdering = new MetroFramework.Controls.MetroTabPage();
            this.Ordering1 = new ListViewNF();
            this.InfoBox = new MetroFramework.Controls.MetroTextBox();
            this.UsedUnused = new MetroFramework.Controls.MetroProgressBar();
            this.Used = new MetroFramework.Controls.MetroLabel();
            this.Total = new MetroFramework.Controls.MetroLabel();
            this.Credit = new MetroFramework.Controls.MetroLabel();
            this.UP = new MetroFramework.Controls.MetroTile();
            this.DOWN = new MetroFramework.Controls.MetroTile();
            this.PB2 = new MetroFramework.Controls.MetroProgressSpinner();
            this.PB1 = new MetroFramework.Controls.MetroProgressSpinner();
            this.PB3 = new MetroFramework.Controls.MetroProgressSpinner();
            this.PB4 = new MetroFramework.Controls.MetroProgressSpinner();
            this.PleaseWait = new MetroFramework.Controls.MetroLabel();
            this.Incompatible = new MetroFramework.Controls.MetroLabel();
            this.Compatible = new MetroFramework.Controls.MetroLabel();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.SizeReference = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.MediatorStyleManager)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.General.SuspendLayout();
            this.MediatorSetup.SuspendLayout();
            this.LazyPresets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NextPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PreviousPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.presetPreview)).BeginInit();
            this.LocalPresets.SuspendLayout();
            this.ToTaskbarPanel.SuspendLayout();
            this.OnTopPanel.SuspendLayout();
            this.EffectOrdering.SuspendLayout();
            this.SuspendLayout();
            // 
            // previewPanel
            // 
            this.previewPanel.HorizontalScrollbarBarColor = true;
            this.previewPanel.HorizontalScrollbarHighlightOnWheel = false;
            this.previewPanel.HorizontalScrollbarSize = 10;
            this.previewPanel.Location = new System.Drawing.Point(805, 35);
            this.previewPanel.Name = "previewPanel";
            this.previewPanel.Size = new System.Drawing.Size(650, 350);
            this.previewPanel.TabIndex = 1;
            this.previewPanel.VerticalScrollbarBarColor = true;
            this.previewPanel.VerticalScrollbarHighlightOnWheel = false;
            this.previewPanel.VerticalScrollbarSize = 10;
            // 
            // MediatorStyleManager
            // 
            this.MediatorStyleManager.Owner = this;
            this.MediatorStyleManager.Style = MetroFramework.MetroColorStyle.Orange;
            this.MediatorStyleManager.Theme = MetroFramework.MetroThemeStyle.Dark;
            // 
            // OfflinePreview
            // 
            this.OfflinePreview.ActiveControl = null;
            this.OfflinePreview.Location = new System.Drawing.Point(690, 59);
            this.OfflinePreview.Name = "OfflinePreview";
            this.OfflinePreview.Size = new System.Drawing.Size(108, 20);
            this.OfflinePreview.TabIndex = 3;
            this.OfflinePreview.Text = "Offline Preview";
            this.OfflinePreview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.OfflinePreview.UseSelectable = true;
            this.OfflinePreview.Click += new System.EventHandler(this.OfflinePreview_Click);
            // 
            // Save
            // 
            this.Save.ActiveControl = null;
            this.Save.Location = new System.Drawing.Point(690, 35);
            this.Save.Name = "Save";
            this.Save.Size = new System.Drawing.Size(52, 20);
            this.Save.TabIndex = 4;
            this.Save.Text = "Apply";
            this.Save.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Save.UseSelectable = true;
            this.Save.Click += new System.EventHandler(this.Save_Click);
            // 
            // Reset
            // 
            this.Reset.ActiveControl = null;
            this.Reset.Location = new System.Drawing.Point(746, 35);
            this.Reset.Name = "Reset";
            this.Reset.Size = new System.Drawing.Size(52, 20);
            this.Reset.TabIndex = 6;
            this.Reset.Text = "Reset";
            this.Reset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Reset.UseSelectable = true;
            this.Reset.Click += new System.EventHandler(this.Reset_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.General);
            this.tabControl1.Controls.Add(this.EffectOrdering);
            this.tabControl1.Location = new System.Drawing.Point(7, 85);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Padding = new System.Drawing.Point(6, 8);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(791, 362);
            this.tabControl1.TabIndex = 6;
            this.tabControl1.UseSelectable = true;
            // 
            // General
            // 
            this.General.Controls.Add(this.SetupInfoLabel);
            this.General.Controls.Add(this.PPTA);
            this.General.Controls.Add(this.MediatorSetup);
            this.General.Controls.Add(this.LazyPresets);
            this.General.Controls.Add(this.LocalPresets);
            this.General.Controls.Add(this.ToTaskbarPanel);
            this.General.Controls.Add(this.OnTopPanel);
            this.General.HorizontalScrollbarBarColor = true;
            this.General.HorizontalScrollbarHighlightOnWheel = false;
            this.General.HorizontalScrollbarSize = 10;
            this.General.Location = new System.Drawing.Point(4, 38);
            this.General.Name = "General";
            this.General.Size = new System.Drawing.Size(783, 320);
            this.General.TabIndex = 0;
            this.General.Text = "Setup";
            this.General.VerticalScrollbarBarColor = true;
            this.General.VerticalScrollbarHighlightOnWheel = false;
            this.General.VerticalScrollbarSize = 10;
            // 
            // SetupInfoLabel
            // 
            this.SetupInfoLabel.ForeColor = System.Drawing.Color.DarkOrange;
            this.SetupInfoLabel.Lines = new string[0];
            this.SetupInfoLabel.Location = new System.Drawing.Point(3, 18);
            this.SetupInfoLabel.MaxLength = 32767;
            this.SetupInfoLabel.Multiline = true;
            this.SetupInfoLabel.Name = "SetupInfoLabel";
            this.SetupInfoLabel.PasswordChar = '\0';
            this.SetupInfoLabel.ReadOnly = true;
            this.SetupInfoLabel.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.SetupInfoLabel.SelectedText = "";
            this.SetupInfoLabel.Size = new System.Drawing.Size(452, 167);
            this.SetupInfoLabel.Style = MetroFramework.MetroColorStyle.Orange;
            this.SetupInfoLabel.TabIndex = 31;
            this.SetupInfoLabel.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.SetupInfoLabel.UseCustomForeColor = true;
            this.SetupInfoLabel.UseSelectable = true;
            this.SetupInfoLabel.UseStyleColors = true;
            // 
            // PPTA
            // 
            this.PPTA.ActiveControl = null;
            this.PPTA.Location = new System.Drawing.Point(3, 299);
            this.PPTA.Name = "PPTA";
            this.PPTA.Size = new System.Drawing.Size(452, 20);
            this.PPTA.TabIndex = 25;
            this.PPTA.Text = "Permanent Push To Application";
            this.PPTA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PPTA.TileImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PPTA.UseSelectable = true;
            this.PPTA.UseVisualStyleBackColor = true;
            this.PPTA.Click += new System.EventHandler(this.PPTA_Click);
            // 
            // MediatorSetup
            // 
            this.MediatorSetup.Controls.Add(this.dxgi);
            this.MediatorSetup.Controls.Add(this.d3d9);
            this.MediatorSetup.Controls.Add(this.d3d8);
            this.MediatorSetup.Controls.Add(this.opengl);
            this.MediatorSetup.Controls.Add(this.GameRemove);
            this.MediatorSetup.Controls.Add(this.GameAdd);
            this.MediatorSetup.Controls.Add(this.GameProfiles);
            this.MediatorSetup.HorizontalScrollbarBarColor = true;
            this.MediatorSetup.HorizontalScrollbarHighlightOnWheel = false;
            this.MediatorSetup.HorizontalScrollbarSize = 10;
            this.MediatorSetup.Location = new System.Drawing.Point(0, 119);
            this.MediatorSetup.Name = "MediatorSetup";
            this.MediatorSetup.Size = new System.Drawing.Size(249, 201);
            this.MediatorSetup.TabIndex = 24;
            this.MediatorSetup.VerticalScrollbarBarColor = true;
            this.MediatorSetup.VerticalScrollbarHighlightOnWheel = false;
            this.MediatorSetup.VerticalScrollbarSize = 10;
            // 
            // dxgi
            // 
            this.dxgi.AutoSize = true;
            this.dxgi.Enabled = false;
            this.dxgi.Location = new System.Drawing.Point(123, 154);
            this.dxgi.Name = "dxgi";
            this.dxgi.Size = new System.Drawing.Size(100, 15);
            this.dxgi.TabIndex = 24;
            this.dxgi.Text = "Direct3D 10/11";
            this.dxgi.UseSelectable = true;
            // 
            // d3d9
            // 
            this.d3d9.AutoSize = true;
            this.d3d9.Enabled = false;
            this.d3d9.Location = new System.Drawing.Point(123, 120);
            this.d3d9.Name = "d3d9";
            this.d3d9.Size = new System.Drawing.Size(77, 15);
            this.d3d9.TabIndex = 23;
            this.d3d9.Text = "Direct3D 9";
            this.d3d9.UseSelectable = true;
            // 
            // d3d8
            // 
            this.d3d8.AutoSize = true;
            this.d3d8.Enabled = false;
            this.d3d8.Location = new System.Drawing.Point(21, 154);
            this.d3d8.Name = "d3d8";
            this.d3d8.Size = new System.Drawing.Size(77, 15);
            this.d3d8.TabIndex = 22;
            this.d3d8.Text = "Direct3D 8";
            this.d3d8.UseSelectable = true;
            // 
            // opengl
            // 
            this.opengl.AutoSize = true;
            this.opengl.Enabled = false;
            this.opengl.Location = new System.Drawing.Point(21, 120);
            this.opengl.Name = "opengl";
            this.opengl.Size = new System.Drawing.Size(66, 15);
            this.opengl.TabIndex = 21;
            this.opengl.Text = "OpenGL";
            this.opengl.UseSelectable = true;
            // 
            // GameRemove
            // 
            this.GameRemove.Location = new System.Drawing.Point(3, 75);
            this.GameRemove.Name = "GameRemove";
            this.GameRemove.Size = new System.Drawing.Size(59, 23);
            this.GameRemove.TabIndex = 20;
            this.GameRemove.Text = "Delete";
            this.GameRemove.UseSelectable = true;
            this.GameRemove.Click += new System.EventHandler(this.GameRemove_Click);
            // 
            // GameAdd
            // 
            this.GameAdd.Location = new System.Drawing.Point(195, 75);
            this.GameAdd.Name = "GameAdd";
            this.GameAdd.Size = new System.Drawing.Size(51, 23);
            this.GameAdd.TabIndex = 19;
            this.GameAdd.Text = "Add";
            this.GameAdd.UseSelectable = true;
            this.GameAdd.Click += new System.EventHandler(this.GameAdd_Click);
            // 
            // GameProfiles
            // 
            this.GameProfiles.FormattingEnabled = true;
            this.GameProfiles.ItemHeight = 23;
            this.GameProfiles.Location = new System.Drawing.Point(68, 72);
            this.GameProfiles.Name = "GameProfiles";
            this.GameProfiles.Size = new System.Drawing.Size(121, 29);
            this.GameProfiles.TabIndex = 2;
            this.GameProfiles.UseSelectable = true;
            // 
            // LazyPresets
            // 
            this.LazyPresets.Controls.Add(this.NextPreview);
            this.LazyPresets.Controls.Add(this.PreviousPreview);
            this.LazyPresets.Controls.Add(this.DownloadProgress);
            this.LazyPresets.Controls.Add(this.TheLazyConnect);
            this.LazyPresets.Controls.Add(this.DownloadPreset);
            this.LazyPresets.Controls.Add(this.presetTitle);
            this.LazyPresets.Controls.Add(this.presetPreview);
            this.LazyPresets.Controls.Add(this.presetAuthor);
            this.LazyPresets.Controls.Add(this.presetGame);
            this.LazyPresets.Controls.Add(this.NextPreset);
            this.LazyPresets.Controls.Add(this.PreviousPreset);
            this.LazyPresets.HorizontalScrollbarBarColor = true;
            this.LazyPresets.HorizontalScrollbarHighlightOnWheel = false;
            this.LazyPresets.HorizontalScrollbarSize = 10;
            this.LazyPresets.Location = new System.Drawing.Point(458, 5);
            this.LazyPresets.Name = "LazyPresets";
            this.LazyPresets.Size = new System.Drawing.Size(324, 318);
            this.LazyPresets.TabIndex = 23;
            this.LazyPresets.VerticalScrollbarBarColor = true;
            this.LazyPresets.VerticalScrollbarHighlightOnWheel = false;
            this.LazyPresets.VerticalScrollbarSize = 10;
            // 
            // NextPreview
            // 
            this.NextPreview.BackColor = System.Drawing.Color.Transparent;
            this.NextPreview.Image = global::Mediator.Properties.Resources.Down3Right;
            this.NextPreview.Location = new System.Drawing.Point(272, 125);
            this.NextPreview.Name = "NextPreview";
            this.NextPreview.Size = new System.Drawing.Size(46, 32);
            this.NextPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.NextPreview.TabIndex = 26;
            this.NextPreview.TabStop = false;
            this.NextPreview.Visible = false;
            this.NextPreview.Click += new System.EventHandler(this.NextPreview_Click);
            // 
            // PreviousPreview
            // 
            this.PreviousPreview.BackColor = System.Drawing.Color.Transparent;
            this.PreviousPreview.Image = global::Mediator.Properties.Resources.Down3Left;
            this.PreviousPreview.Location = new System.Drawing.Point(11, 125);
            this.PreviousPreview.Name = "PreviousPreview";
            this.PreviousPreview.Size = new System.Drawing.Size(46, 32);
            this.PreviousPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PreviousPreview.TabIndex = 25;
            this.PreviousPreview.TabStop = false;
            this.PreviousPreview.Visible = false;
            this.PreviousPreview.Click += new System.EventHandler(this.PreviousPreview_Click);
            // 
            // DownloadProgress
            // 
            this.DownloadProgress.Location = new System.Drawing.Point(87, 33);
            this.DownloadProgress.Maximum = 23;
            this.DownloadProgress.Name = "DownloadProgress";
            this.DownloadProgress.ProgressBarStyle = System.Windows.Forms.ProgressBarStyle.Blocks;
            this.DownloadProgress.Size = new System.Drawing.Size(147, 5);
            this.DownloadProgress.TabIndex = 19;
            this.DownloadProgress.Visible = false;
            // 
            // TheLazyConnect
            // 
            this.TheLazyConnect.ActiveControl = null;
            this.TheLazyConnect.Location = new System.Drawing.Point(87, 38);
            this.TheLazyConnect.Name = "TheLazyConnect";
            this.TheLazyConnect.Size = new System.Drawing.Size(148, 20);
            this.TheLazyConnect.TabIndex = 7;
            this.TheLazyConnect.Text = "TheLazy.Net Connect";
            this.TheLazyConnect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.TheLazyConnect.UseSelectable = true;
            this.TheLazyConnect.Click += new System.EventHandler(this.TheLazyConnect_Click);
            // 
            // DownloadPreset
            // 
            this.DownloadPreset.ActiveControl = null;
            this.DownloadPreset.Location = new System.Drawing.Point(87, 13);
            this.DownloadPreset.Name = "DownloadPreset";
            this.DownloadPreset.Size = new System.Drawing.Size(148, 20);
            this.DownloadPreset.TabIndex = 6;
            this.DownloadPreset.Text = "Download And Use";
            this.DownloadPreset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.DownloadPreset.UseSelectable = true;
            this.DownloadPreset.Visible = false;
            this.DownloadPreset.Click += new System.EventHandler(this.DownloadPreset_Click);
            // 
            // presetTitle
            // 
            this.presetTitle.AutoSize = true;
            this.presetTitle.Location = new System.Drawing.Point(8, 65);
            this.presetTitle.Name = "presetTitle";
            this.presetTitle.Size = new System.Drawing.Size(69, 19);
            this.presetTitle.TabIndex = 11;
            this.presetTitle.Text = "PresetTitle";
            this.presetTitle.Visible = false;
            // 
            // presetPreview
            // 
            this.presetPreview.BackColor = System.Drawing.Color.Transparent;
            this.presetPreview.Image = global::Mediator.Properties.Resources.PCMRgimpFullXX;
            this.presetPreview.Location = new System.Drawing.Point(11, 163);
            this.presetPreview.Name = "presetPreview";
            this.presetPreview.Size = new System.Drawing.Size(307, 152);
            this.presetPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.presetPreview.TabIndex = 10;
            this.presetPreview.TabStop = false;
            // 
            // presetAuthor
            // 
            this.presetAuthor.AutoSize = true;
            this.presetAuthor.Location = new System.Drawing.Point(8, 103);
            this.presetAuthor.Name = "presetAuthor";
            this.presetAuthor.Size = new System.Drawing.Size(85, 19);
            this.presetAuthor.TabIndex = 13;
            this.presetAuthor.Text = "PresetAuthor";
            this.presetAuthor.Visible = false;
            // 
            // presetGame
            // 
            this.presetGame.AutoSize = true;
            this.presetGame.Location = new System.Drawing.Point(8, 84);
            this.presetGame.Name = "presetGame";
            this.presetGame.Size = new System.Drawing.Size(70, 19);
            this.presetGame.TabIndex = 12;
            this.presetGame.Text = "PresetApp";
            this.presetGame.Visible = false;
            // 
            // NextPreset
            // 
            this.NextPreset.ActiveControl = null;
            this.NextPreset.Location = new System.Drawing.Point(239, 13);
            this.NextPreset.Name = "NextPreset";
            this.NextPreset.Size = new System.Drawing.Size(72, 20);
            this.NextPreset.TabIndex = 5;
            this.NextPreset.Text = "Next";
            this.NextPreset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.NextPreset.UseSelectable = true;
            this.NextPreset.Visible = false;
            this.NextPreset.Click += new System.EventHandler(this.NextPreset_Click);
            // 
            // PreviousPreset
            // 
            this.PreviousPreset.ActiveControl = null;
            this.PreviousPreset.Location = new System.Drawing.Point(11, 13);
            this.PreviousPreset.Name = "PreviousPreset";
            this.PreviousPreset.Size = new System.Drawing.Size(72, 20);
            this.PreviousPreset.TabIndex = 4;
            this.PreviousPreset.Text = "Previous";
            this.PreviousPreset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PreviousPreset.UseSelectable = true;
            this.PreviousPreset.Visible = false;
            this.PreviousPreset.Click += new System.EventHandler(this.PreviousPreset_Click);
            // 
            // LocalPresets
            // 
            this.LocalPresets.Controls.Add(this.SetPresetFolder);
            this.LocalPresets.Controls.Add(this.PresetRemove);
            this.LocalPresets.Controls.Add(this.PresetFolderLocation);
            this.LocalPresets.Controls.Add(this.Backup);
            this.LocalPresets.Controls.Add(this.BackupFolder);
            this.LocalPresets.Controls.Add(this.GamePresets);
            this.LocalPresets.HorizontalScrollbarBarColor = true;
            this.LocalPresets.HorizontalScrollbarHighlightOnWheel = false;
            this.LocalPresets.HorizontalScrollbarSize = 10;
            this.LocalPresets.Location = new System.Drawing.Point(256, 119);
            this.LocalPresets.Name = "LocalPresets";
            this.LocalPresets.Size = new System.Drawing.Size(204, 201);
            this.LocalPresets.TabIndex = 22;
            this.LocalPresets.VerticalScrollbarBarColor = true;
            this.LocalPresets.VerticalScrollbarHighlightOnWheel = false;
            this.LocalPresets.VerticalScrollbarSize = 10;
            // 
            // SetPresetFolder
            // 
            this.SetPresetFolder.Location = new System.Drawing.Point(139, 147);
            this.SetPresetFolder.Name = "SetPresetFolder";
            this.SetPresetFolder.Size = new System.Drawing.Size(60, 23);
            this.SetPresetFolder.TabIndex = 24;
            this.SetPresetFolder.Text = "Browse";
            this.SetPresetFolder.UseSelectable = true;
            this.SetPresetFolder.Click += new System.EventHandler(this.SetPresetFolder_Click);
            // 
            // PresetRemove
            // 
            this.PresetRemove.Location = new System.Drawing.Point(139, 75);
            this.PresetRemove.Name = "PresetRemove";
            this.PresetRemove.Size = new System.Drawing.Size(60, 23);
            this.PresetRemove.TabIndex = 23;
            this.PresetRemove.Text = "Delete";
            this.PresetRemove.UseSelectable = true;
            this.PresetRemove.Click += new System.EventHandler(this.PresetRemove_Click);
            // 
            // PresetFolderLocation
            // 
            this.PresetFolderLocation.Lines = new string[] {
        "PresetFolderLocation"};
            this.PresetFolderLocation.Location = new System.Drawing.Point(12, 147);
            this.PresetFolderLocation.MaxLength = 32767;
            this.PresetFolderLocation.Name = "PresetFolderLocation";
            this.PresetFolderLocation.PasswordChar = '\0';
            this.PresetFolderLocation.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.PresetFolderLocation.SelectedText = "";
            this.PresetFolderLocation.Size = new System.Drawing.Size(121, 23);
            this.PresetFolderLocation.TabIndex = 22;
            this.PresetFolderLocation.Text = "PresetFolderLocation";
            this.PresetFolderLocation.UseSelectable = true;
            // 
            // Backup
            // 
            this.Backup.Location = new System.Drawing.Point(139, 111);
            this.Backup.Name = "Backup";
            this.Backup.Size = new System.Drawing.Size(60, 23);
            this.Backup.TabIndex = 21;
            this.Backup.Text = "Add";
            this.Backup.UseSelectable = true;
            this.Backup.Click += new System.EventHandler(this.Backup_Click);
            // 
            // BackupFolder
            // 
            this.BackupFolder.Lines = new string[] {
        "PresetName"};
            this.BackupFolder.Location = new System.Drawing.Point(12, 111);
            this.BackupFolder.MaxLength = 32767;
            this.BackupFolder.Name = "BackupFolder";
            this.BackupFolder.PasswordChar = '\0';
            this.BackupFolder.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.BackupFolder.SelectedText = "";
            this.BackupFolder.Size = new System.Drawing.Size(121, 23);
            this.BackupFolder.TabIndex = 14;
            this.BackupFolder.Text = "PresetName";
            this.BackupFolder.UseSelectable = true;
            // 
            // GamePresets
            // 
            this.GamePresets.FormattingEnabled = true;
            this.GamePresets.ItemHeight = 23;
            this.GamePresets.Location = new System.Drawing.Point(12, 72);
            this.GamePresets.Name = "GamePresets";
            this.GamePresets.Size = new System.Drawing.Size(121, 29);
            this.GamePresets.TabIndex = 3;
            this.GamePresets.UseSelectable = true;
            // 
            // ToTaskbarPanel
            // 
            this.ToTaskbarPanel.Controls.Add(this.ToTaskbarLabel);
            this.ToTaskbarPanel.Controls.Add(this.ToTaskbar);
            this.ToTaskbarPanel.HorizontalScrollbarBarColor = true;
            this.ToTaskbarPanel.HorizontalScrollbarHighlightOnWheel = false;
            this.ToTaskbarPanel.HorizontalScrollbarSize = 10;
            this.ToTaskbarPanel.Location = new System.Drawing.Point(47, 43);
            this.ToTaskbarPanel.Name = "ToTaskbarPanel";
            this.ToTaskbarPanel.Size = new System.Drawing.Size(190, 70);
            this.ToTaskbarPanel.TabIndex = 30;
            this.ToTaskbarPanel.VerticalScrollbarBarColor = true;
            this.ToTaskbarPanel.VerticalScrollbarHighlightOnWheel = false;
            this.ToTaskbarPanel.VerticalScrollbarSize = 10;
            // 
            // ToTaskbarLabel
            // 
            this.ToTaskbarLabel.AutoSize = true;
            this.ToTaskbarLabel.Location = new System.Drawing.Point(23, 27);
            this.ToTaskbarLabel.Name = "ToTaskbarLabel";
            this.ToTaskbarLabel.Size = new System.Drawing.Size(130, 19);
            this.ToTaskbarLabel.TabIndex = 28;
            this.ToTaskbarLabel.Text = "Minimize To Taskbar";
            // 
            // ToTaskbar
            // 
            this.ToTaskbar.Location = new System.Drawing.Point(50, 50);
            this.ToTaskbar.Name = "ToTaskbar";
            this.ToTaskbar.Size = new System.Drawing.Size(60, 15);
            this.ToTaskbar.TabIndex = 25;
            this.ToTaskbar.Text = "Off";
            this.ToTaskbar.UseSelectable = true;
            this.ToTaskbar.UseVisualStyleBackColor = true;
            // 
            // OnTopPanel
            // 
            this.OnTopPanel.Controls.Add(this.OnTopLabel);
            this.OnTopPanel.Controls.Add(this.OnTop);
            this.OnTopPanel.HorizontalScrollbarBarColor = true;
            this.OnTopPanel.HorizontalScrollbarHighlightOnWheel = false;
            this.OnTopPanel.HorizontalScrollbarSize = 10;
            this.OnTopPanel.Location = new System.Drawing.Point(280, 43);
            this.OnTopPanel.Name = "OnTopPanel";
            this.OnTopPanel.Size = new System.Drawing.Size(143, 70);
            this.OnTopPanel.TabIndex = 29;
            this.OnTopPanel.VerticalScrollbarBarColor = true;
            this.OnTopPanel.VerticalScrollbarHighlightOnWheel = false;
            this.OnTopPanel.VerticalScrollbarSize = 10;
            // 
            // OnTopLabel
            // 
            this.OnTopLabel.AutoSize = true;
            this.OnTopLabel.Location = new System.Drawing.Point(22, 27);
            this.OnTopLabel.Name = "OnTopLabel";
            this.OnTopLabel.Size = new System.Drawing.Size(87, 19);
            this.OnTopLabel.TabIndex = 27;
            this.OnTopLabel.Text = "Float On Top";
            // 
            // OnTop
            // 
            this.OnTop.Location = new System.Drawing.Point(33, 50);
            this.OnTop.Name = "OnTop";
            this.OnTop.Size = new System.Drawing.Size(60, 15);
            this.OnTop.TabIndex = 26;
            this.OnTop.Text = "Off";
            this.OnTop.UseSelectable = true;
            this.OnTop.UseVisualStyleBackColor = true;
            this.OnTop.CheckedChanged += new System.EventHandler(this.OnTop_CheckedChanged);
            // 
            // EffectOrdering
            // 
            this.EffectOrdering.Controls.Add(this.Ordering1);
            this.EffectOrdering.HorizontalScrollbarBarColor = true;
            this.EffectOrdering.HorizontalScrollbarHighlightOnWheel = false;
            this.EffectOrdering.HorizontalScrollbarSize = 10;
            this.EffectOrdering.Location = new System.Drawing.Point(4, 38);
            this.EffectOrdering.Name = "EffectOrdering";
            this.EffectOrdering.Size = new System.Drawing.Size(783, 320);
            this.EffectOrdering.TabIndex = 1;
            this.EffectOrdering.Text = "Pipeline";
            this.EffectOrdering.VerticalScrollbarBarColor = true;
            this.EffectOrdering.VerticalScrollbarHighlightOnWheel = false;
            this.EffectOrdering.VerticalScrollbarSize = 10;
            // 
            // Ordering1
            // 
            this.Ordering1.Activation = System.Windows.Forms.ItemActivation.TwoClick;
            this.Ordering1.AutoArrange = false;
            this.Ordering1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
            this.Ordering1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Ordering1.CheckBoxes = true;
            this.Ordering1.HoverSelection = true;
            this.Ordering1.Location = new System.Drawing.Point(0, 5);
            this.Ordering1.Name = "Ordering1";
            this.Ordering1.Size = new System.Drawing.Size(783, 315);
            this.Ordering1.TabIndex = 0;
            this.Ordering1.UseCompatibleStateImageBehavior = false;
            this.Ordering1.View = System.Windows.Forms.View.List;
            // 
            // InfoBox
            // 
            this.InfoBox.Lines = new string[] {
        "InfoBox"};
            this.InfoBox.Location = new System.Drawing.Point(206, 35);
            this.InfoBox.MaxLength = 32767;
            this.InfoBox.Multiline = true;
            this.InfoBox.Name = "InfoBox";
            this.InfoBox.PasswordChar = '\0';
            this.InfoBox.ReadOnly = true;
            this.InfoBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.InfoBox.SelectedText = "";
            this.InfoBox.Size = new System.Drawing.Size(478, 44);
            this.InfoBox.TabIndex = 7;
            this.InfoBox.Text = "InfoBox";
            this.InfoBox.UseSelectable = true;
            // 
            // UsedUnused
            // 
            this.UsedUnused.Location = new System.Drawing.Point(206, 79);
            this.UsedUnused.Name = "UsedUnused";
            this.UsedUnused.Size = new System.Drawing.Size(478, 5);
            this.UsedUnused.TabIndex = 7;
            // 
            // Used
            // 
            this.Used.AutoSize = true;
            this.Used.Location = new System.Drawing.Point(208, 59);
            this.Used.Name = "Used";
            this.Used.Size = new System.Drawing.Size(16, 19);
            this.Used.TabIndex = 8;
            this.Used.Text = "0";
            this.Used.Visible = false;
            // 
            // Total
            // 
            this.Total.AutoSize = true;
            this.Total.Location = new System.Drawing.Point(668, 59);
            this.Total.Name = "Total";
            this.Total.Size = new System.Drawing.Size(16, 19);
            this.Total.TabIndex = 9;
            this.Total.Text = "0";
            this.Total.Visible = false;
            // 
            // Credit
            // 
            this.Credit.AutoSize = true;
            this.Credit.Location = new System.Drawing.Point(23, 60);
            this.Credit.Name = "Credit";
            this.Credit.Size = new System.Drawing.Size(152, 19);
            this.Credit.TabIndex = 10;
            this.Credit.Text = "Powered By AlraFen";
            // 
            // UP
            // 
            this.UP.ActiveControl = null;
            this.UP.Location = new System.Drawing.Point(531, 46);
            this.UP.Name = "UP";
            this.UP.Size = new System.Drawing.Size(60, 20);
            this.UP.TabIndex = 11;
            this.UP.Text = "UP";
            this.UP.UseSelectable = true;
            this.UP.Visible = false;
            this.UP.Click += new System.EventHandler(this.UP_Click);
            // 
            // DOWN
            // 
            this.DOWN.ActiveControl = null;
            this.DOWN.Location = new System.Drawing.Point(597, 46);
            this.DOWN.Name = "DOWN";
            this.DOWN.Size = new System.Drawing.Size(60, 20);
            this.DOWN.TabIndex = 12;
            this.DOWN.Text = "DOWN";
            this.DOWN.UseSelectable = true;
            this.DOWN.Visible = false;
            this.DOWN.Click += new System.EventHandler(this.DOWN_Click);
            // 
            // PB2
            // 
            this.PB2.Location = new System.Drawing.Point(374, 232);
            this.PB2.Maximum = 100;
            this.PB2.Name = "PB2";
            this.PB2.Size = new System.Drawing.Size(16, 16);
            this.PB2.TabIndex = 14;
            this.PB2.UseSelectable = true;
            // 
            // PB1
            // 
            this.PB1.Location = new System.Drawing.Point(352, 232);
            this.PB1.Maximum = 100;
            this.PB1.Name = "PB1";
            this.PB1.Size = new System.Drawing.Size(16, 16);
            this.PB1.TabIndex = 15;
            this.PB1.UseSelectable = true;
            // 
            // PB3
            // 
            this.PB3.Location = new System.Drawing.Point(396, 232);
            this.PB3.Maximum = 100;
            this.PB3.Name = "PB3";
            this.PB3.Size = new System.Drawing.Size(16, 16);
            this.PB3.TabIndex = 16;
            this.PB3.UseSelectable = true;
            // 
            // PB4
            // 
            this.PB4.Location = new System.Drawing.Point(418, 232);
            this.PB4.Maximum = 100;
            this.PB4.Name = "PB4";
            this.PB4.Size = new System.Drawing.Size(16, 16);
            this.PB4.TabIndex = 17;
            this.PB4.UseSelectable = true;
            // 
            // PleaseWait
            // 
            this.PleaseWait.AutoSize = true;
            this.PleaseWait.Location = new System.Drawing.Point(355, 260);
            this.PleaseWait.Name = "PleaseWait";
            this.PleaseWait.Size = new System.Drawing.Size(77, 19);
            this.PleaseWait.TabIndex = 18;
            this.PleaseWait.Text = "Please Wait";
            // 
            // Incompatible
            // 
            this.Incompatible.AutoSize = true;
            this.Incompatible.Location = new System.Drawing.Point(384, 342);
            this.Incompatible.Name = "Incompatible";
            this.Incompatible.Size = new System.Drawing.Size(16, 19);
            this.Incompatible.TabIndex = 14;
            this.Incompatible.Text = "0";
            this.Incompatible.Visible = false;
            // 
            // Compatible
            // 
            this.Compatible.AutoSize = true;
            this.Compatible.Location = new System.Drawing.Point(384, 386);
            this.Compatible.Name = "Compatible";
            this.Compatible.Size = new System.Drawing.Size(16, 19);
            this.Compatible.TabIndex = 15;
            this.Compatible.Text = "0";
            this.Compatible.Visible = false;
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // SizeReference
            // 
            this.SizeReference.AutoSize = true;
            this.SizeReference.Location = new System.Drawing.Point(372, 50);
            this.SizeReference.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.SizeReference.Name = "SizeReference";
            this.SizeReference.Size = new System.Drawing.Size(77, 13);
            this.SizeReference.TabIndex = 20;
            this.SizeReference.Text = "SizeReference";
            // 
            // Mediator
            // 
            this.ApplyImageInvert = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(805, 452);
            this.Controls.Add(this.Used);
            this.Controls.Add(this.Total);
            this.Controls.Add(this.UsedUnused);
            this.Controls.Add(this.InfoBox);
            this.Controls.Add(this.Credit);
            this.Controls.Add(this.Reset);
            this.Controls.Add(this.Save);
            this.Controls.Add(this.OfflinePreview);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.previewPanel);
            this.Controls.Add(this.PleaseWait);
            this.Controls.Add(this.Incompatible);
            this.Controls.Add(this.Compatible);
            this.Controls.Add(this.PB4);
            this.Controls.Add(this.PB3);
            this.Controls.Add(this.PB1);
            this.Controls.Add(this.PB2);
            this.Controls.Add(this.SizeReference);
            this.Controls.Add(this.DOWN);
            this.Controls.Add(this.UP);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Mediator";
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.AeroShadow;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Style = MetroFramework.MetroColorStyle.Orange;
            this.StyleManager = this.MediatorStyleManager;
            this.Text = "Mediator";
            this.Theme = MetroFramework.MetroThemeStyle.Dark;
            ((System.ComponentModel.ISupportInitialize)(this.MediatorStyleManager)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.General.ResumeLayout(false);
            this.MediatorSetup.ResumeLayout(false);
            this.MediatorSetup.PerformLayout();
            this.LazyPresets.ResumeLayout(false);
            this.LazyPresets.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NextPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PreviousPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.presetPreview)).EndInit();
            this.LocalPresets.ResumeLayout(false);
            this.ToTaskbarPanel.ResumeLayout(false);
            this.ToTaskbarPanel.PerformLayout();
            this.OnTopPanel.ResumeLayout(false);
            this.OnTopPanel.PerformLayout();
            this.EffectOrdering.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
