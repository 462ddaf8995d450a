using ABB.Robotics.Tps.Taf;
using ABB.Robotics.Tps.Windows.Forms;
using Xunit;

namespace TpsViewSyncroWeld.Tests
{
    public class DesktopTests
    {
        [Fact]
        public void Desktop_InstallsWithLaunchServicesOnlyAndShowsTitleAndButtons()
        {
            using (Pendant pendant = Pendant.Start())
            {
                TpsViewSyncroWeld desktop = pendant.Desktop;
                Assert.True(desktop.Visible);
                Assert.Equal("MELTENEX Interface 1.0.1", desktop.Text);
                Assert.Equal("Schedules", Pendant.Field<TpsLabel>(desktop, "_lblSchedules").Title);
                Assert.Equal("Status", Pendant.Field<TpsLabel>(desktop, "_lblStatus").Title);
                Assert.Equal("User Functions", Pendant.Field<TpsLabel>(desktop, "_lblUser").Title);
                Assert.Equal("RobotWare Arc", Pendant.Field<TpsLabel>(desktop, "_lblRWArc").Title);
                Assert.True(Pendant.Field<Button>(desktop, "_btnSchedule").Visible);

                Assert.False(((ITpsViewSetup)desktop).Install(new object(), null));
                Assert.True(((ITpsViewSetup)desktop).Install(pendant.Host, null));
            }
        }
    }
}
