/*
 * Shows one screenshot inside a resizable form, with a color lookup image in a thin strip above
 * it, using two WPF PreviewControl instances hosted in WinForms ElementHosts placed over the
 * panels previewPanel and LUT. A 1 ms WinForms timer swaps which host is visible: pressing L hides
 * the screenshot and shows the lookup strip for 50 ticks, then the tick handler restores the
 * screenshot. Resizing previewPanel refits the screenshot host to the image's height-to-width
 * ratio measured in the constructor. Alt+Enter rebuilds both hosts, moves the screenshot host into
 * a borderless maximized form and hides this one, and any key there moves it back.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows;
using System.Windows.Forms;
using MetroFramework.Forms;
using MetroFramework.Controls;
using MetroFramework.Components;
using System.Windows.Forms.Integration;

using Timer = System.Windows.Forms.Timer;
using Image = System.Drawing.Image;
using Color = System.Drawing.Color;
using Size = System.Drawing.Size;
using HorizontalAlignment = System.Windows.HorizontalAlignment;

namespace Mediator
{
    public class Preview : MetroForm
    {
        /// <summary>
        /// Path of the screenshot, kept so ReloadPreview can build a new screenshot control from
        /// the same file.
        /// </summary>
        private string screenshotSource = "";
        private PreviewControl screenshotControl, lutControl;
        /// <summary>
        /// Image height divided by width, set only when the source file exists; it stays 0
        /// otherwise.
        /// </summary>
        private float ratio;
        /// <summary>
        /// Ticks left before t1_Tick switches back from the lookup strip to the screenshot; L sets
        /// it to 50.
        /// </summary>
        private int countDown;
        private System.Windows.Forms.Form fullScreenForm;
        /// <summary>
        /// True while the screenshot host sits in the full-screen form, so Alt+Enter cannot open a
        /// second one.
        /// </summary>
        private bool fullScreen;

        private System.Windows.Forms.Integration.ElementHost screenshotHost = new System.Windows.Forms.Integration.ElementHost();
        private System.Windows.Forms.Integration.ElementHost lutHost = new System.Windows.Forms.Integration.ElementHost();

        private System.ComponentModel.IContainer components;
        private MetroFramework.Components.MetroStyleManager previewStyleManager;
        private MetroFramework.Controls.MetroPanel previewPanel;
        private MetroFramework.Controls.MetroPanel LUT;
        private MetroFramework.Components.MetroToolTip previewToolTip;
        private MetroFramework.Controls.MetroLabel LUTHelp;

        /// <summary>
        /// Adding the composited extended style makes Windows double-buffer the form together with
        /// its child windows, which reduces flicker when the hosts are hidden, shown or swapped.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams Params = base.CreateParams;
                Params.ExStyle = Params.ExStyle | 0x02000000;    // WS_EX_COMPOSITED
                return Params;
            }
        }

        /// <summary>
        /// Disposes both hosts and builds new ones so each PreviewControl reads its image file from
        /// disk again, placed over the current bounds of previewPanel and LUT.
        /// </summary>
        public void ReloadPreview()
        {
            Controls.Remove(screenshotHost); 
            screenshotHost.Dispose();
            screenshotHost = new System.Windows.Forms.Integration.ElementHost();
            screenshotHost.Size = previewPanel.Size;
            screenshotHost.Location = previewPanel.Location;
            screenshotControl = new PreviewControl(screenshotSource, 0);
            screenshotHost.Child = screenshotControl;
            screenshotHost.BackColor = System.Drawing.Color.Transparent;
            Controls.Add(screenshotHost);
            screenshotHost.BringToFront();
            screenshotHost.Visible = true;

            Controls.Remove(lutHost); 
            lutHost.Dispose();
            lutHost = new System.Windows.Forms.Integration.ElementHost();
            lutHost.Size = LUT.Size;
            lutHost.Location = LUT.Location;
            lutControl = new PreviewControl(".\\ReShade\\CustomFX\\Textures\\ColorLUTOrig.png", 1);
            lutHost.Child = lutControl;
            lutHost.BackColor = System.Drawing.Color.Transparent;
            Controls.Add(lutHost);
            lutHost.BringToFront();
            lutHost.Visible = true;

            // previewPanel_ClientSizeChanged refits the new screenshot host to the image ratio
            // instead of leaving it at the full panel size.
            previewPanel_ClientSizeChanged(this, EventArgs.Empty);
        }

        //LUT Color Calculation
        private Color CalculateAverageColor(Bitmap bm)
        {
            //Defines tolerance thershold for LUT color calculation
            int width = bm.Width;
            int height = bm.Height;
            int r = 0;
            int g = 0;
            int b = 0;
            // A pixel whose three channels all lie within 15 of each other counts as gray and is
            // left out of the average.
            int tol = 15;
            int icount = 0;
            long[] sum = { 0, 0, 0 };
            // 3 bytes per pixel for 24-bit RGB; every other pixel format is read as 4 bytes per
            // pixel.
            int bytesPerPixel = bm.PixelFormat == PixelFormat.Format24bppRgb ? 3 : 4;
            BitmapData srcData = bm.LockBits(new Rectangle(0, 0, bm.Width, bm.Height), ImageLockMode.ReadOnly, bm.PixelFormat);
            int stride = srcData.Stride;
            IntPtr Scan0 = srcData.Scan0;

            unsafe
            {
                byte* p = (byte*)(void*)Scan0;
                for (int y = 0; y < height; y++)    // rows
                {
                    for (int x = 0; x < width; x++)     // columns
                    {
                        int idx = (y * stride) + x * bytesPerPixel;
                        // These formats store each pixel in memory as blue, green, red (then
                        // alpha), so red sits at offset 2.
                        r = p[idx + 2];
                        g = p[idx + 1];
                        b = p[idx];

                        //Calculates average color if |R-G|, |R-B| or |G-B| > Tolerance (default = 15)
                        if (Math.Abs(r - g) > tol || Math.Abs(r - b) > tol || Math.Abs(g - b) > tol)
                        {
                            sum[2] += r;
                            sum[1] += g;
                            sum[0] += b;
                        }
                        else
                        {
                            icount++;
                        }
                    }
                }
            }
            bm.UnlockBits(srcData);

            // Only colored pixels are averaged: in a 10 by 10 image with 40 gray pixels, amount is
            // 60 and each channel sum is divided by 60.
            long amount = width * height - icount;
            int rAverage = (int)(sum[2] / amount);
            int gAverage = (int)(sum[1] / amount);
            int bAverage = (int)(sum[0] / amount);

            return Color.FromArgb(rAverage, gAverage, bAverage);
        }       


        public Preview(string source)
        {
            InitializeComponent();

            //Sets ToolTips on LUT Panel 
            previewToolTip.ShowAlways = true;
            // The tooltip on the [?] label explains the capture: hold L so the lookup strip is
            // visible when the screenshot key is pressed.
            previewToolTip.SetToolTip(LUTHelp, " - Press L + <ReShade Screenshot Key> to generate LUT - ");

            screenshotHost.Size = previewPanel.Size;
            screenshotHost.Location = previewPanel.Location;
            screenshotControl = new PreviewControl(source, 0);
            screenshotSource = source;
            screenshotHost.Child = screenshotControl;
            screenshotHost.BackColor = System.Drawing.Color.Transparent;
            Controls.Add(screenshotHost);
            screenshotHost.BringToFront();
            screenshotHost.Visible = true;

            lutHost.Size = LUT.Size;
            lutHost.Location = LUT.Location;
            lutControl = new PreviewControl(".\\ReShade\\CustomFX\\Textures\\ColorLUTOrig.png", 1);
            lutHost.Child = lutControl;
            lutHost.BackColor = System.Drawing.Color.Transparent;
            Controls.Add(lutHost);
            lutHost.BringToFront();
            lutHost.Visible = true;

            // When the file exists it is loaded once only to measure it: for a 1920x1080 image the
            // form becomes 960x590 and ratio is 0.5625.
            if (File.Exists(source))
            {
                //Ensure Aspect Ratio
                previewPanel.BackColor = Color.Transparent;
                previewPanel.BackgroundImage = new Bitmap(source);
                previewPanel.BackgroundImageLayout = ImageLayout.Zoom;
                this.Size = new Size((previewPanel.BackgroundImage.Size.Width / 2), (previewPanel.BackgroundImage.Size.Height / 2) + 50);
                ratio = (float)previewPanel.BackgroundImage.Height / previewPanel.BackgroundImage.Width;
                // Disposing the bitmap releases the file that GDI+ keeps locked while a Bitmap
                // built from it is alive.
                previewPanel.BackgroundImage.Dispose();
            }

            // The panel is hidden and serves only as a layout box whose anchored size drives the
            // screenshot host.
            previewPanel.Visible = false;
            previewStyleManager.Update();
            previewPanel.SizeChanged += previewPanel_ClientSizeChanged;
            this.StyleManager = this.previewStyleManager;

            // Drives both the lookup countdown and the restoring of visibility after a resize; it
            // belongs to components, so it stops when the form is disposed.
            Timer t1 = new Timer(components);
            t1.Interval = 1;
            t1.Tick += t1_Tick;
            t1.Start();
        }

        /// <summary>
        /// While the countdown runs, the lookup strip stays up and the screenshot image stays
        /// hidden; once it reaches 0, every tick shows the screenshot host again and hides the
        /// lookup host, which also undoes the hiding done by a resize.
        /// </summary>
        private void t1_Tick(object sender, EventArgs e)
        {
            if (countDown > 0)
            {
                countDown--;
            }
            else
            {
                screenshotHost.Visible = true;
                lutHost.Visible = false;
                screenshotControl.updateVisibility();
            }
            lutControl.updateVisibility();
        }

        /// <summary>
        /// Docks the given control to fill a borderless, maximized form left out of the taskbar,
        /// and routes any key press in that form to fullScreenForm_PreviewKeyDown.
        /// </summary>
        private void ShowFullScreen(Control userControl)
        {
            fullScreenForm = new System.Windows.Forms.Form();
            fullScreenForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            fullScreenForm.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            fullScreenForm.ShowInTaskbar = false;
            userControl.Dock = System.Windows.Forms.DockStyle.Fill;
            fullScreenForm.Controls.Add(userControl);
            fullScreenForm.Show();
            fullScreenForm.Focus();
            fullScreenForm.PreviewKeyDown += fullScreenForm_PreviewKeyDown;
            fullScreenForm.LostFocus += fullScreenForm_LostFocus;
            fullScreen = true;
        }
        private void fullScreenForm_LostFocus(object sender, EventArgs e)
        {
        }

        private void fullScreenForm_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // The host is taken out before Close because closing a form opened with Show disposes
            // it and every control still inside it.
            fullScreenForm.Controls.Remove(screenshotHost);
            screenshotHost.Dock = System.Windows.Forms.DockStyle.None;
            screenshotHost.Location = previewPanel.Location;
            previewPanel_ClientSizeChanged(sender, e);
            Controls.Add(screenshotHost);
            fullScreenForm.Close();
            fullScreen = false;
            Show();
        }        

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            //Preview LUT
            if (keyData == Keys.L)
            {
                // Keys.L matches only a bare L, since modifier flags are ORed into keyData;
                // returning false leaves the key unhandled so normal processing goes on.
                countDown = 50;
                screenshotControl.startCountDown();
                screenshotHost.Visible = false;
                lutHost.Visible = true;
                return false;
            }

            //Full-Screen Preview
            if (keyData == (Keys.Enter | Keys.Alt) && fullScreen == false)
            {
                // Fresh hosts are built first, then the screenshot host is moved into the
                // full-screen form.
                ReloadPreview();
                Controls.Remove(screenshotHost);
                ShowFullScreen(screenshotHost);
                this.Hide();
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Fits the host inside the panel at the image ratio, keeping its top-left corner. For a
        /// 749x332 panel and ratio 0.5625, the width-based height of 421 exceeds 332, so the height
        /// becomes 332 and the width becomes 590. With ratio 0 the host gets height 0. The host is
        /// hidden here and shown again by the next timer tick.
        /// </summary>
        private void previewPanel_ClientSizeChanged(object sender, EventArgs e)
        {
            screenshotHost.Visible = false;
            if (previewPanel.Height > (int)((previewPanel.Width) * ratio))
            {
                screenshotHost.Width = previewPanel.Width;
                screenshotHost.Height = (int)((previewPanel.Width) * ratio);
            }
            else
            {
                screenshotHost.Height = previewPanel.Height;
                screenshotHost.Width = (int)((previewPanel.Height) / ratio);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The lookup host copies the size of the 256x16 LUT panel, and previewPanel is anchored on
        /// all four sides so that resizing the form resizes it and raises SizeChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.previewStyleManager = new MetroFramework.Components.MetroStyleManager(this.components);
            this.previewPanel = new MetroFramework.Controls.MetroPanel();
            this.LUT = new MetroFramework.Controls.MetroPanel();
            this.previewToolTip = new MetroFramework.Components.MetroToolTip();
            this.LUTHelp = new MetroFramework.Controls.MetroLabel();
            ((System.ComponentModel.ISupportInitialize)(this.previewStyleManager)).BeginInit();
            this.SuspendLayout();
            // 
            // previewStyleManager
            // 
            this.previewStyleManager.Owner = this;
            this.previewStyleManager.Style = MetroFramework.MetroColorStyle.Orange;
            this.previewStyleManager.Theme = MetroFramework.MetroThemeStyle.Dark;
            // 
            // previewPanel
            // 
            this.previewPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.previewPanel.HorizontalScrollbarBarColor = true;
            this.previewPanel.HorizontalScrollbarHighlightOnWheel = false;
            this.previewPanel.HorizontalScrollbarSize = 0;
            this.previewPanel.Location = new System.Drawing.Point(17, 62);
            this.previewPanel.Margin = new System.Windows.Forms.Padding(2);
            this.previewPanel.Name = "previewPanel";
            this.previewPanel.Size = new System.Drawing.Size(749, 332);
            this.previewPanel.TabIndex = 0;
            this.previewPanel.VerticalScrollbarBarColor = true;
            this.previewPanel.VerticalScrollbarHighlightOnWheel = false;
            this.previewPanel.VerticalScrollbarSize = 0;
            // 
            // LUT
            // 
            this.LUT.HorizontalScrollbarBarColor = true;
            this.LUT.HorizontalScrollbarHighlightOnWheel = false;
            this.LUT.HorizontalScrollbarSize = 10;
            this.LUT.Location = new System.Drawing.Point(190, 30);
            this.LUT.Name = "LUT";
            this.LUT.Size = new System.Drawing.Size(256, 16);
            this.LUT.TabIndex = 1;
            this.LUT.VerticalScrollbarBarColor = true;
            this.LUT.VerticalScrollbarHighlightOnWheel = false;
            this.LUT.VerticalScrollbarSize = 10;
            // 
            // previewToolTip
            // 
            this.previewToolTip.Style = MetroFramework.MetroColorStyle.Blue;
            this.previewToolTip.StyleManager = null;
            this.previewToolTip.Theme = MetroFramework.MetroThemeStyle.Light;
            // 
            // LUTHelp
            // 
            this.LUTHelp.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.LUTHelp.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.LUTHelp.Location = new System.Drawing.Point(450, 24);
            this.LUTHelp.Name = "LUTHelp";
            this.LUTHelp.Size = new System.Drawing.Size(40, 33);
            this.LUTHelp.TabIndex = 2;
            this.LUTHelp.Text = "[?]";
            this.LUTHelp.UseStyleColors = true;
            // 
            // Preview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 413);
            this.Controls.Add(this.LUT);
            this.Controls.Add(this.previewPanel);
            this.Controls.Add(this.LUTHelp);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "Preview";
            this.Padding = new System.Windows.Forms.Padding(15, 60, 15, 16);
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.AeroShadow;
            this.Text = "Offline Preview";
            ((System.ComponentModel.ISupportInitialize)(this.previewStyleManager)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
