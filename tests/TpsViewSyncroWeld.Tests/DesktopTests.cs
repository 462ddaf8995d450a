/*
 * Drives the desktop view through the Pendant helper. Each test starts a fresh sample controller,
 * reads private controls by field name, and presses buttons or calls the host interfaces
 * (ITpsViewSetup, ITpsViewActivation) the way the pendant host would. Signals are changed through
 * a second controller client, and Pendant.Pump gives the UI thread time to handle the resulting
 * events before any value is checked.
 */
using System.Linq;
using System.Windows.Forms;
using ABB.Robotics.Controllers.IOSystemDomain;
using ABB.Robotics.Tps.Taf;
using ABB.Robotics.Tps.Windows.Forms;
using Xunit;
using Button = ABB.Robotics.Tps.Windows.Forms.Button;
using MenuItem = ABB.Robotics.Tps.Windows.Forms.MenuItem;

namespace TpsViewSyncroWeld.Tests
{
    public class DesktopTests
    {
        /// <summary>
        /// Install returns false for a plain object and true for the pendant host, which supplies
        /// launch services.
        /// </summary>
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

        /// <summary>
        /// The first click goes through the host, whose launch opens a window titled with the
        /// requested type and assembly, and shows no message. After RefusingLaunchServices is
        /// installed, the same click must produce exactly one message box.
        /// </summary>
        [Fact]
        public void RobotWareArc_AsksThePendantToLaunchTheArcView_AndSaysWhenTheLaunchIsRefused()
        {
            using (Pendant pendant = Pendant.Start())
            {
                Pendant.Field<Button>(pendant.Desktop, "_btnRobotWareArc").PerformClick();
                Assert.Contains("ABB.Robotics.Processes.Arc.ArcViewDesktop (TpsViewArc.dll)", Application.OpenForms.Cast<Form>().Select(f => f.Text));
                Assert.Empty(pendant.MessageBoxes());

                ((ITpsViewSetup)pendant.Desktop).Install(new RefusingLaunchServices(), null);
                Pendant.Field<Button>(pendant.Desktop, "_btnRobotWareArc").PerformClick();
                Assert.Equal("Could not start User application", pendant.MessageBoxes().Single().Text);
            }
        }

        /// <summary>
        /// While the desktop is deactivated, a signal change must leave the LED at its opening
        /// value of 0; after Activate, the next change must reach the screen. Each Pump lets the
        /// switch take effect on the UI thread before the signal is set. The Status screen is
        /// exited before User Functions opens, so each half checks one screen.
        /// </summary>
        [Fact]
        public void Deactivate_PausesTheOpenScreensLiveUpdates_AndActivateResumesThem()
        {
            using (Pendant pendant = Pendant.Start())
            {
                TpsViewStatus status = pendant.Open<TpsViewStatus>("_btnStatus", "_tpsViewStatus");
                ((ITpsViewActivation)pendant.Desktop).Deactivate();
                Pendant.Pump();
                Set(pendant, "diArcEst1");
                Assert.Equal(0, Pendant.Field<Led>(status, "led_ArcOK").Value);

                ((ITpsViewActivation)pendant.Desktop).Activate();
                Pendant.Pump();
                Set(pendant, "diWelderAlarm1");
                Assert.Equal(1, Pendant.Field<Led>(status, "led_Alarm").Value);
                Pendant.Field<MenuItem>(status, "mnuExit").PerformClick();

                TpsViewUserFunctions user = pendant.Open<TpsViewUserFunctions>("_btnUserFunctions", "_tpsViewUserFunctions");
                ((ITpsViewActivation)pendant.Desktop).Deactivate();
                Pendant.Pump();
                Set(pendant, "diWireLow1");
                Assert.Equal(0, Pendant.Field<Led>(user, "led3_User").Value);

                ((ITpsViewActivation)pendant.Desktop).Activate();
                Pendant.Pump();
                Set(pendant, "diTorchCollision1");
                Assert.Equal(1, Pendant.Field<Led>(user, "led4_User").Value);
            }
        }

        /// <summary>
        /// The final Set has no assertion: the test passes only if changing a signal the closed
        /// Status screen once watched raises no exception.
        /// </summary>
        [Fact]
        public void ClosingTheDesktop_UninstallsItAndReleasesTheOpenScreensSignalsAndTheController()
        {
            using (Pendant pendant = Pendant.Start())
            {
                pendant.Open<TpsViewStatus>("_btnStatus", "_tpsViewStatus");
                pendant.Desktop.Close();
                Pendant.Pump();

                Assert.True(pendant.Desktop.IsDisposed);
                Assert.Null(Pendant.Field<ABB.Robotics.Controllers.Controller>(pendant.Desktop, "_controller"));
                Set(pendant, "diArcEst1");
            }
        }

        /// <summary>
        /// Sets a digital input through a fresh controller client, as a second program would; the
        /// cast throws for a signal that is not digital.
        /// </summary>
        private static void Set(Pendant pendant, string signal)
        {
            ((DigitalSignal)pendant.Controller().IOSystem.GetSignal(signal)).Set();
        }
    }
}
