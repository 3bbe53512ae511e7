/*
 * Checks that a new data folder selects rate book C2021 with a path ending in Civil 2021, that the
 * three GlobalClass flags start false, and that the shown main window holds one visible control
 * panel whose lblPath reads Civil 2021, with no message recorded.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Esta14.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensTheControlPanelOnTheDefaultRateBook()
        {
            TestKit.NewDataFolder();
            Assert.Equal("C2021", GlobalClass.DSR);
            Assert.EndsWith("Civil 2021", GlobalClass.EstPath);
            Assert.False(GlobalClass.k2p || GlobalClass.o1s || GlobalClass.v3j);

            using (var box = new TestKit.MsgBoxes())
            {
                var main = new frmMain();
                main.Show();
                TestKit.Pump();
                var cp = main.MdiChildren.OfType<frmControlPanel>().Single();
                Assert.True(cp.Visible);
                Assert.Equal("Civil 2021", TestKit.Get<Label>(cp, "lblPath").Text);
                Assert.Empty(box.Texts);
                main.Close();
            }
        }
    }
}
