using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Mediator.Tests
{
    public class StartTests
    {
        [Fact]
        public void CompleteInstallPassesTheCheckAndShowsTheTabs()
        {
            using (Install install = new Install())
            {
                Assert.DoesNotContain("missing required files", install.Info);
                install.Tick();
                Assert.True(install.Get<TabControl>("tabControl1").Visible);
            }
        }

        [Fact]
        public void MissingUtilHeaderShowsTheMissingFilesMessageAndHidesTheTabs()
        {
            using (Install install = new Install(folder => File.Delete(Path.Combine(folder, "ReShade", "McFX", "Util.h"))))
            {
                Assert.Contains("missing required files", install.Info);
                Assert.False(install.Get<TabControl>("tabControl1").Visible);
            }
        }
    }
}
