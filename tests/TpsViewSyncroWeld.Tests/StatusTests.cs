/*
 * Checks the Status screen against live controller signals. Each test opens it from the desktop,
 * changes signals or group values through a separate controller client, and reads LED values and
 * label texts from the screen's private fields. Replacement pairs given to Pendant.Start set
 * starting signal values and the power source message before the program runs. Pendant.Pump gives
 * timer-driven updates and task changes time to run.
 */
using System.Linq;
using ABB.Robotics.Controllers.IOSystemDomain;
using ABB.Robotics.Tps.Windows.Forms;
using Xunit;

namespace TpsViewSyncroWeld.Tests
{
    /// <summary>
    /// The Status screen, opened from the desktop's Status button.
    /// </summary>
    public class StatusTests
    {
        /// <summary>
        /// Presses the Status button and returns the screen stored in the desktop's _tpsViewStatus
        /// field.
        /// </summary>
        private static TpsViewStatus Open(Pendant pendant)
        {
            return pendant.Open<TpsViewStatus>("_btnStatus", "_tpsViewStatus");
        }

        private static string Label(TpsViewStatus screen, string name)
        {
            return Pendant.Field<TpsLabel>(screen, name).Text;
        }

        /// <summary>
        /// LED values are floats; the tests compare them only against 0 and 1.
        /// </summary>
        private static float Led(TpsViewStatus screen, string name)
        {
            return Pendant.Field<Led>(screen, name).Value;
        }

        /// <summary>
        /// Returns a signal seen through a new controller client, so its changes reach the screen
        /// as outside events.
        /// </summary>
        private static Signal Signal(Pendant pendant, string name)
        {
            return pendant.Controller().IOSystem.GetSignal(name);
        }

        /// <summary>
        /// The replacement pairs start aiVoltage1 at 24.5 and diArcEst1 at 1, so the Arc OK LED and
        /// the voltage label show those values. The sample power source message 00Ready for welding
        /// appears without its first two characters and, being long enough, raises no message box.
        /// </summary>
        [Fact]
        public void Opening_ShowsTheTasksLedsValuesSpeedReferenceAndPowerSourceMessage()
        {
            using (Pendant pendant = Pendant.Start("signal aiVoltage1 AI 0", "signal aiVoltage1 AI 24.5", "signal diArcEst1 DI 0", "signal diArcEst1 DI 1"))
            {
                TpsViewStatus screen = Open(pendant);

                Assert.Equal(1, Led(screen, "led_ArcOK"));
                Assert.Equal(1, Led(screen, "led_WelderReady"));
                Assert.Equal(1, Led(screen, "led_CommOK"));
                Assert.Equal(0, Led(screen, "led_ProcessActive"));
                Assert.Equal(0, Led(screen, "led_Automatic"));
                Assert.Equal("24.5", Label(screen, "lbl_VoltageValue"));
                Assert.Equal("10", Label(screen, "lbl_RefSpeedValue"));
                Assert.True(Pendant.Field<TpsLabel>(screen, "lbl_GroupNoValue").Visible);
                Assert.Equal("2", Label(screen, "lbl_GroupNoValue"));
                Assert.Equal("PartNo", Label(screen, "lbl_PartNo"));
                Assert.Equal("6", Label(screen, "lbl_PartNoValue"));
                Assert.Equal("3", Label(screen, "lbl_ProgNo_Value"));
                Assert.Equal("Robot", Label(screen, "lbl_SyncoWeldValue"));
                Assert.Equal("Ready for welding", Label(screen, "lbl_StatusText"));
                Assert.Empty(pendant.MessageBoxes());
            }
        }

        /// <summary>
        /// Replacing the power source message with the single character 0 makes it shorter than
        /// four characters, which must bring up exactly one not-connected message.
        /// </summary>
        [Fact]
        public void Opening_WithAPowerSourceMessageUnderFourCharacters_SaysItIsNotConnected()
        {
            using (Pendant pendant = Pendant.Start("\"00Ready for welding\"", "\"0\""))
            {
                Open(pendant);

                Assert.Equal("PowerSource not connected or not ON", pendant.MessageBoxes().Single().Text);
            }
        }

        /// <summary>
        /// A reference of 1.2 must show as 20 and a TCP speed of 0.012 as 12, so the two signals
        /// are scaled differently. With the process active, 24 and 200 at a speed shown as 10 give
        /// 480 (24 × 200 / 10) after a 1.3-second pump. Once the process stops, a new current of
        /// 100 must leave 480 in place.
        /// </summary>
        [Fact]
        public void SignalChanges_UpdateTheScreenLive_WithSpeedsScaledAndEnergyWhileTheProcessIsActive()
        {
            using (Pendant pendant = Pendant.Start())
            {
                TpsViewStatus screen = Open(pendant);

                ((DigitalSignal)Signal(pendant, "diWelderAlarm1")).Set();
                ((GroupSignal)Signal(pendant, "goPartNo1")).GroupValue = 9;
                ((AnalogSignal)Signal(pendant, "aiRefSpeed1")).Value = 1.2f;
                ((AnalogSignal)Signal(pendant, "aoTCPSpeed1")).Value = 0.012f;
                Assert.Equal(1, Led(screen, "led_Alarm"));
                Assert.Equal("9", Label(screen, "lbl_PartNoValue"));
                Assert.Equal("20", Label(screen, "lbl_RefSpeedValue"));
                Assert.Equal("12", Label(screen, "lbl_WeldSpeedValue"));

                ((AnalogSignal)Signal(pendant, "aiVoltage1")).Value = 24f;
                ((AnalogSignal)Signal(pendant, "aiCurrent1")).Value = 200f;
                ((AnalogSignal)Signal(pendant, "aoTCPSpeed1")).Value = 0.01f;
                ((DigitalSignal)Signal(pendant, "diProcessActive1")).Set();
                Pendant.Pump(1300);
                Assert.Equal(1, Led(screen, "led_ProcessActive"));
                Assert.Equal("480", Label(screen, "lbl_Energie"));

                ((DigitalSignal)Signal(pendant, "diProcessActive1")).Reset();
                ((AnalogSignal)Signal(pendant, "aiCurrent1")).Value = 100f;
                Pendant.Pump(1300);
                Assert.Equal(0, Led(screen, "led_ProcessActive"));
                Assert.Equal("480", Label(screen, "lbl_Energie"));
            }
        }

        /// <summary>
        /// Task index 1 runs in seam mode on the second set of signals: the group label is hidden,
        /// SeamNo replaces PartNo, and diArcEst1 no longer drives the Arc OK LED while diArcEst2
        /// and goSeamNo2 do. After Exit the screen is disposed and its field cleared, and the final
        /// Reset must then complete without an exception.
        /// </summary>
        [Fact]
        public void TaskChange_FollowsTheNewTasksSignalsInItsMode_AndExitReleasesThem()
        {
            using (Pendant pendant = Pendant.Start())
            {
                TpsViewStatus screen = Open(pendant);
                Pendant.Field<ComboBox>(screen, "comboBox1").SelectedIndex = 1;
                Pendant.Pump();

                Assert.False(Pendant.Field<TpsLabel>(screen, "lbl_GroupNoValue").Visible);
                Assert.Equal("SeamNo", Label(screen, "lbl_PartNo"));
                Assert.Equal("5", Label(screen, "lbl_PartNoValue"));
                Assert.Equal("MELTENEX", Label(screen, "lbl_SyncoWeldValue"));
                Assert.Equal("Ready, seam mode", Label(screen, "lbl_StatusText"));

                ((DigitalSignal)Signal(pendant, "diArcEst1")).Set();
                Assert.Equal(0, Led(screen, "led_ArcOK"));
                ((DigitalSignal)Signal(pendant, "diArcEst2")).Set();
                ((GroupSignal)Signal(pendant, "goSeamNo2")).GroupValue = 44;
                Assert.Equal(1, Led(screen, "led_ArcOK"));
                Assert.Equal("44", Label(screen, "lbl_PartNoValue"));

                Pendant.Field<MenuItem>(screen, "mnuExit").PerformClick();
                Pendant.Pump();
                Assert.Null(Pendant.Field<TpsViewStatus>(pendant.Desktop, "_tpsViewStatus"));
                Assert.True(screen.IsDisposed);
                ((DigitalSignal)Signal(pendant, "diArcEst2")).Reset();
            }
        }
    }
}
