/*
 * Tests the preset browser with xUnit against a local HTTP site that is started once and shared by
 * every test. Each test builds an Install and points it at the site through the THELAZYNET_URL
 * environment variable. It then clicks Connect and pumps the message loop until Connect is enabled
 * again. After that it clicks the browse, thumbnail and download handlers and checks labels,
 * preview paths, written config files and the info text. Shown joins the visible preset fields
 * into one string, so that one assert covers title, game, author and preview file.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Mediator.Tests
{
    public class TheLazyNetTests
    {
        /// <summary>
        /// The static initializer calls StartSite once, when the class is first used, so all tests
        /// share one server and one port.
        /// </summary>
        private static readonly string url = StartSite();

        /// <summary>
        /// Hosts the stand-in site on a free loopback port for the whole run.
        /// </summary>
        private static string StartSite()
        {
            // Port 0 makes the OS choose a free port, and the listener is stopped right after
            // reading it so that the site can bind that number.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string port = ((IPEndPoint)probe.LocalEndpoint).Port.ToString();
            probe.Stop();
            // IsBackground lets the test process exit while the site thread is still running; Main
            // gets the port and the presets folder of the TheLazyNet stub.
            new Thread(() => TheLazyNet.Site.Main(new[] { port, Path.Combine(Install.Stub("TheLazyNet"), "presets") })) { IsBackground = true }.Start();
            // This fixed wait is the only thing giving Main time to begin listening before the
            // first request.
            Thread.Sleep(500);
            return "http://127.0.0.1:" + port;
        }

        /// <summary>
        /// Clicks Connect and waits until the crawl gives the tile back.
        /// </summary>
        private static Install Crawled()
        {
            // Set before the Install is created and Connect is clicked, so that the crawl goes to
            // the local site.
            Environment.SetEnvironmentVariable("THELAZYNET_URL", url);
            Install install = new Install();
            install.SkipTutorial();
            install.Tick();
            Crawl(install);
            return install;
        }

        private static void Crawl(Install install)
        {
            install.Click("TheLazyConnect_Click");
            Control connect = install.Get<Control>("TheLazyConnect");
            // Connect stays disabled while the crawl runs; this loop pumps messages every 20 ms
            // for up to 300 rounds, about 6 seconds, then returns even if Connect is still
            // disabled.
            for (int i = 0; i < 300 && !connect.Enabled; i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static string Shown(Install install)
        {
            // Only the file name of ImageLocation is kept, so the result does not depend on where
            // the previews are cached.
            return install.Get<Control>("presetTitle").Text + " | " + install.Get<Control>("presetGame").Text + " | " + install.Get<Control>("presetAuthor").Text + " | " + Path.GetFileName(install.Get<PictureBox>("presetPreview").ImageLocation);
        }

        [Fact]
        public void ConnectCountsThePresetsAndShowsTheFirstCompatibleOne()
        {
            using (Install install = Crawled())
            {
                Assert.Equal("4", install.Get<Control>("Compatible").Text);
                Assert.Equal("1", install.Get<Control>("Incompatible").Text);
                Assert.Equal("Crisp Morning | Racer | anna | 1001-1.png", Shown(install));
                // Shown from the UI thread, so that their windows are painted and take clicks.
                foreach (string name in new[] { "presetTitle", "NextPreset", "PreviousPreset", "DownloadPreset" })
                {
                    Control shown = install.Get<Control>(name);
                    Assert.True(shown.Visible && shown.IsHandleCreated && !shown.InvokeRequired, name);
                }
                // Raise calls the protected OnMouseHover directly, which writes the crawl summary
                // into Info.
                Install.Raise(install.Get<Control>("TheLazyConnect"), "OnMouseHover", EventArgs.Empty);
                Assert.StartsWith("Currently you can browse 4 compatible of 5 crawled presets.", install.Info);
                // A second Connect crawls the next bulk, and none of its presets is expected to be
                // compatible.
                Crawl(install);
                Assert.Equal("No further compatible application preset found among the 2. bulk of 24 presets.", install.Info);
            }
        }

        [Fact]
        public void NextAndPreviousCycleThroughPresetsAndThumbnailsAndWrap()
        {
            using (Install install = Crawled())
            {
                install.Click("NextPreset_Click");
                Assert.Equal("Night Drive [v2]! | Racer | ben | 1002-1.png", Shown(install));
                Assert.True(install.Get<Control>("NextPreview").Visible);
                // Two clicks go from 1002-1 to 1002-3, a third wraps to 1002-1, and Previous wraps
                // back to 1002-3.
                install.Click("NextPreview_Click");
                install.Click("NextPreview_Click");
                Assert.Equal("1002-3.png", Path.GetFileName(install.Get<PictureBox>("presetPreview").ImageLocation));
                install.Click("NextPreview_Click");
                Assert.Equal("1002-1.png", Path.GetFileName(install.Get<PictureBox>("presetPreview").ImageLocation));
                install.Click("PreviousPreview_Click");
                Assert.Equal("1002-3.png", Path.GetFileName(install.Get<PictureBox>("presetPreview").ImageLocation));
                // Two steps back from the second preset wrap past the first one to the last, Warm
                // Dusk; one step forward wraps again to Crisp Morning.
                install.Click("PreviousPreset_Click");
                install.Click("PreviousPreset_Click");
                Assert.Equal("Warm Dusk | Valley | emil | 1005-1.png", Shown(install));
                install.Click("NextPreset_Click");
                Assert.StartsWith("Crisp Morning", Shown(install));
                Assert.Equal(120, install.Get<PictureBox>("presetPreview").Image.Width);
                Assert.False(install.Get<Control>("NextPreview").Visible);
            }
        }

        [Fact]
        public void DownloadAndUseWritesThePresetNamesItAndReloads()
        {
            using (Install install = Crawled())
            {
                install.Click("NextPreset_Click");
                // The folder name is the title with its trailing "!" left out: "Night Drive [v2]!"
                // becomes "Night Drive [v2]".
                install.Click("DownloadPreset_Click");
                Assert.Equal("Night Drive [v2]", install.Get<Control>("BackupFolder").Text);
                // The first Tick completes the write: the temp file is removed and the preset's
                // values land in GemFX.cfg and Pipeline.cfg.
                install.Tick();
                Assert.False(File.Exists(Path.Combine(install.Folder, "ReShade", "TheLazyNet.tmp")));
                Assert.Contains("#define Bloom_Threshold 0.55", install.Read("ReShade/GemFX.cfg"));
                Assert.StartsWith("//#include \"SweetFX\\Sharpen.h\"", install.Read("ReShade/Pipeline.cfg"));
                // The second Tick reloads, so the text box shows 0.55 and Used reads 4.
                install.Tick();
                Assert.Equal("0.55", install.Find<TextBox>("Bloom_Threshold").Text);
                Assert.Equal("4", install.Get<Label>("Used").Text);
            }
        }

        [Fact]
        public void DownloadedSuiteNamePointingOutsideTheFolderWritesNothingThere()
        {
            using (Install install = Crawled())
            {
                // Two steps back from the first preset land on the second to last one.
                install.Click("PreviousPreset_Click");
                install.Click("PreviousPreset_Click");
                Assert.StartsWith("Escape Test", Shown(install));
                install.Click("DownloadPreset_Click");
                install.Tick();
                Assert.Contains("#define DOF_Focus 0.75", install.Read("ReShade/McFX.cfg"));
                // The downloaded suite name points outside the folder, and McFX.cfg still gets its
                // define, but no x.cfg may appear in the install root.
                Assert.False(File.Exists(Path.Combine(install.Folder, "x.cfg")));
                Assert.Equal("Completing application preset decompression", install.Info);
            }
        }
    }
}
