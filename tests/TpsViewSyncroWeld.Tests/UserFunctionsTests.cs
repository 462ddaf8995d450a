/*
 * Drives the User Functions screen of a simulated pendant from end to end. Each test starts a
 * Pendant against the virtual controller and opens the screen through the desktop button. It then
 * works the screen's private controls by field name and reads the controller's digital signals
 * back to check the result. The helpers build field names from a button or lamp number from 1 to
 * 5. They raise mouse-down and mouse-up as separate steps, so a test can look at an output while
 * its button is still held. Tests that change the controller's file or wait on timed behaviour
 * call Pendant.Pump before they assert.
 */
using System.Linq;
using System.Windows.Forms;
using ABB.Robotics.Controllers.IOSystemDomain;
using Button = ABB.Robotics.Tps.Windows.Forms.Button;
using ComboBox = ABB.Robotics.Tps.Windows.Forms.ComboBox;
using Led = ABB.Robotics.Tps.Windows.Forms.Led;
using MenuItem = ABB.Robotics.Tps.Windows.Forms.MenuItem;
using Xunit;

namespace TpsViewSyncroWeld.Tests
{
    /// <summary>
    /// The User Functions screen, opened from the desktop's User Functions button.
    /// </summary>
    public class UserFunctionsTests
    {
        /// <summary>
        /// The two names are the desktop's button field and the desktop field that then holds the
        /// opened screen; the exit test expects that second field to be null again after the screen
        /// closes.
        /// </summary>
        private static TpsViewUserFunctions Open(Pendant pendant)
        {
            return pendant.Open<TpsViewUserFunctions>("_btnUserFunctions", "_tpsViewUserFunctions");
        }

        /// <summary>
        /// The number goes straight into the field name, so number 3 reads the field btnUser3.
        /// </summary>
        private static Button UserButton(TpsViewUserFunctions screen, int number)
        {
            return Pendant.Field<Button>(screen, "btnUser" + number);
        }

        /// <summary>
        /// The number goes into the middle of the name, so lamp 2 reads the field led2_User.
        /// </summary>
        private static Led Lamp(TpsViewUserFunctions screen, int number)
        {
            return Pendant.Field<Led>(screen, "led" + number + "_User");
        }

        private static void Press(TpsViewUserFunctions screen, int number)
        {
            // One left click at point (5, 5) inside the button, raising only the down half, so the
            // output can be checked while the button still counts as held.
            Pendant.Raise(UserButton(screen, number), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        }

        private static void Release(TpsViewUserFunctions screen, int number)
        {
            Pendant.Raise(UserButton(screen, number), "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        }

        private static DigitalSignal Signal(Pendant pendant, string name)
        {
            // Reads the signal from the controller's IO system rather than from the screen, so the
            // asserts see what the controller holds; the cast assumes the named signal is digital.
            return (DigitalSignal)pendant.Controller().IOSystem.GetSignal(name);
        }

        [Fact]
        public void Buttons_TakeTheirConfiguration_AndActOnTheirOutputsByMode()
        {
            using (Pendant pendant = Pendant.Start())
            {
                TpsViewUserFunctions screen = Open(pendant);
                // The captions must come from the configuration in button order 1 to 5.
                Assert.Equal(new[] { "Gas Test", "Wire Inch", "Torch Clean", "Wire Cut", "Alarm Reset" }, Enumerable.Range(1, 5).Select(i => UserButton(screen, i).Text));
                Assert.All(Enumerable.Range(1, 5), i => Assert.True(UserButton(screen, i).Enabled));

                // Gas test latches: after the release its output stays at 1.
                Press(screen, 1);
                Release(screen, 1);
                Assert.Equal(1, Signal(pendant, "doGasTest1").Get());

                // Wire inch only holds while pressed: it reads 1 between down and up, and 0 after
                // the release.
                Press(screen, 2);
                Assert.Equal(1, Signal(pendant, "doWireInch1").Get());
                Release(screen, 2);
                Assert.Equal(0, Signal(pendant, "doWireInch1").Get());

                // Torch clean pulses: a click sets it to 1, and it falls back to 0 once Pump(1300)
                // has let the pulse run out.
                Press(screen, 3);
                Release(screen, 3);
                Assert.Equal(1, Signal(pendant, "doTorchClean1").Get());
                Pendant.Pump(1300);
                Assert.Equal(0, Signal(pendant, "doTorchClean1").Get());

                // Wire cut toggles: the first click sets it, and the next press clears it.
                Press(screen, 4);
                Release(screen, 4);
                Assert.Equal(1, Signal(pendant, "doWireCut1").Get());
                Press(screen, 4);
                Assert.Equal(0, Signal(pendant, "doWireCut1").Get());

                // Alarm reset is set beforehand, so the click can be seen to clear the output to 0
                // rather than leave it unchanged.
                Signal(pendant, "doAlarmReset1").Set();
                Press(screen, 5);
                Release(screen, 5);
                Assert.Equal(0, Signal(pendant, "doAlarmReset1").Get());
                // None of the five button behaviours may raise a message box.
                Assert.Empty(pendant.MessageBoxes());
            }
        }

        [Fact]
        public void Buttons_InAutoMode_RefuseWhenNotAllowedInAuto()
        {
            // Starts the controller in automatic mode by putting the Auto text in place of the
            // Manual text.
            using (Pendant pendant = Pendant.Start("mode Manual", "mode Auto"))
            {
                TpsViewUserFunctions screen = Open(pendant);

                // Wire inch is refused in automatic mode: the press gives exactly one message that
                // names the output, and the output stays at 0.
                Press(screen, 2);
                Assert.Equal("Not allowed to set in Automatic mode\nOutput: doWireInch1", pendant.MessageBoxes().Single().Text);
                Assert.Equal(0, Signal(pendant, "doWireInch1").Get());

                // Gas test is allowed in automatic mode, so the same kind of press still sets its
                // output.
                Press(screen, 1);
                Assert.Equal(1, Signal(pendant, "doGasTest1").Get());
            }
        }

        [Fact]
        public void Lamps_TakeTheirCaptions_AndFollowTheirInputsLive()
        {
            using (Pendant pendant = Pendant.Start())
            {
                TpsViewUserFunctions screen = Open(pendant);
                // At start the lamps mirror the inputs: gas flow and cooling are on, and the other
                // three are off.
                Assert.Equal(new[] { "Gas Flow OK", "Cooling OK", "Wire Low", "Torch Collision", "Fume Extraction" }, Enumerable.Range(1, 5).Select(i => Lamp(screen, i).Text));
                Assert.Equal(new float[] { 1, 1, 0, 0, 0 }, Enumerable.Range(1, 5).Select(i => Lamp(screen, i).Value));

                // No Pump follows these writes, so the lamps must already have taken the change by
                // the time the next lines read them.
                Signal(pendant, "diWireLow1").Set();
                Signal(pendant, "diGasFlowOk1").Reset();

                Assert.Equal(1, Lamp(screen, 3).Value);
                Assert.Equal(0, Lamp(screen, 1).Value);
            }
        }

        [Fact]
        public void Screen_WithoutTheWriteIOGrant_SaysSoAndDisablesAllButtons()
        {
            // Removes the WriteIO grant from the controller's text before the screen opens.
            using (Pendant pendant = Pendant.Start("grant WriteIO", ""))
            {
                TpsViewUserFunctions screen = Open(pendant);

                // Opening the screen raises exactly one message box, and that message names the
                // missing grant.
                Assert.Contains(">IOWrite Grant< missing", pendant.MessageBoxes().Single().Text);
                Assert.All(Enumerable.Range(1, 5), i => Assert.False(UserButton(screen, i).Enabled));

                // Switching the task must not enable the buttons again while the grant is missing.
                Pendant.Field<ComboBox>(screen, "cbTaskSelection").SelectedIndex = 1;
                Pendant.Pump();
                Assert.All(Enumerable.Range(1, 5), i => Assert.False(UserButton(screen, i).Enabled));
            }
        }

        [Fact]
        public void Button_WhoseOutputTheControllerRefuses_ShowsTheError()
        {
            using (Pendant pendant = Pendant.Start())
            {
                TpsViewUserFunctions screen = Open(pendant);
                // The environment variable names the virtual controller's file. Dropping the grant
                // only after the screen has opened means the refusal comes from the write itself
                // rather than from opening the screen.
                string file = System.Environment.GetEnvironmentVariable("VIRTUAL_CONTROLLER");
                System.IO.File.WriteAllText(file, System.IO.File.ReadAllText(file).Replace("grant WriteIO", ""));
                // Pump(1200) gives the pendant time to pick up the changed file before the press.
                Pendant.Pump(1200);

                Press(screen, 1);
                // The message caption names the refused output, and the signal stays at 0.
                Assert.Contains("doGasTest1", pendant.MessageBoxes().Single().Caption);
                Assert.Equal(0, Signal(pendant, "doGasTest1").Get());
            }
        }

        [Fact]
        public void TaskChange_RereadsButtonsAndLampsOfThatTask_AndExitReleasesTheSignals()
        {
            using (Pendant pendant = Pendant.Start())
            {
                TpsViewUserFunctions screen = Open(pendant);
                // After index 2 is chosen, the buttons and lamps use the signals ending in 3
                // instead of those ending in 1, as the checks below show.
                Pendant.Field<ComboBox>(screen, "cbTaskSelection").SelectedIndex = 2;
                Pendant.Pump();

                // The fifth button and lamp end up disabled, and the lamp shows the fallback
                // caption User Signal 5.
                Assert.False(UserButton(screen, 5).Enabled);
                Assert.False(Lamp(screen, 5).Enabled);
                Assert.Equal("User Signal 5", Lamp(screen, 5).Text);
                Press(screen, 1);
                Assert.Equal(1, Signal(pendant, "doGasTest3").Get());
                Assert.Equal(0, Signal(pendant, "doGasTest1").Get());

                // Setting diWireLow1 leaves lamp 3 at 0 while setting diWireLow3 turns it on, so
                // the lamp follows only the selected task's input.
                Signal(pendant, "diWireLow1").Set();
                Assert.Equal(0, Lamp(screen, 3).Value);
                Signal(pendant, "diWireLow3").Set();
                Assert.Equal(1, Lamp(screen, 3).Value);

                // Exit takes the screen off the desktop and disposes it. The input is then reset,
                // so the signal changes after the screen is gone.
                Pendant.Field<MenuItem>(screen, "mnuExitUser").PerformClick();
                Pendant.Pump();
                Assert.Null(Pendant.Field<TpsViewUserFunctions>(pendant.Desktop, "_tpsViewUserFunctions"));
                Assert.True(screen.IsDisposed);
                Signal(pendant, "diWireLow3").Reset();
            }
        }
    }
}
