/*
 * Exercises the Schedules screen end to end. Each test opens it from the desktop, drives its list,
 * task combo box, menus and edit panels through private fields, and checks both the screen and the
 * welddata read back from the controller's WeldSchedules module through a separate client. Edits
 * to the sample controller passed to Pendant.Start create the failure cases: a missing grant,
 * non-persistent data and Auto mode. RefusingLaunchServices makes view launches fail. Any change
 * whose handler runs from the message loop is followed by a Pump before the result is read.
 */
using System.Linq;
using ABB.Robotics.Controllers.RapidDomain;
using ABB.Robotics.Tps.Taf;
using ABB.Robotics.Tps.Windows.Forms;
using Xunit;

namespace TpsViewSyncroWeld.Tests
{
    /// <summary>
    /// The Schedules screen, opened from the desktop's Schedules button.
    /// </summary>
    public class SchedulesTests
    {
        /// <summary>
        /// Presses the Schedules button and returns the screen the desktop keeps in its
        /// _tpsViewSchedule field.
        /// </summary>
        private static TpsViewShowWeldData Open(Pendant pendant)
        {
            return pendant.Open<TpsViewShowWeldData>("_btnSchedule", "_tpsViewSchedule");
        }

        private static T Get<T>(TpsViewShowWeldData screen, string name)
        {
            return Pendant.Field<T>(screen, name);
        }

        /// <summary>
        /// Returns the text of every subitem in one row, first column included, so a row can be
        /// compared as a string array.
        /// </summary>
        private static string[] Row(ListView list, int index)
        {
            return Enumerable.Range(0, list.Items[index].SubItems.Count).Select(i => list.Items[index].SubItems[i].Text).ToArray();
        }

        /// <summary>
        /// Header texts in display order; their count changes with the selected task's mode.
        /// </summary>
        private static string[] Columns(ListView list)
        {
            return Enumerable.Range(0, list.Columns.Count).Select(i => list.Columns[i].Text).ToArray();
        }

        /// <summary>
        /// Reads the named welddata of a task through a new client and returns its third component
        /// as text, which is what the schedule edit writes.
        /// </summary>
        private static string MainArc(Pendant pendant, string task, string name)
        {
            RapidData data = pendant.Controller().Rapid.GetRapidData(task, "WeldSchedules", name);
            return ((UserDefined)data.Value).Components[2].ToString();
        }

        /// <summary>
        /// Changing the task index reloads the screen from its change handler. The Pump lets that
        /// reload, and any message box it raises, finish before the caller checks.
        /// </summary>
        private static void PickTask(TpsViewShowWeldData screen, int index)
        {
            Get<ComboBox>(screen, "cbTaskSelection").SelectedIndex = index;
            Pendant.Pump();
        }

        /// <summary>
        /// The first page holds 10 sorted items with the first one selected. Scrolling the top item
        /// to 2 must append the next page (items 10 to 13) without moving the selection from 6.
        /// wd_LocalTest must never appear, since the list shows global welddata only.
        /// </summary>
        [Fact]
        public void List_ShowsGlobalWelddataSortedWithStandardColumnsAndLoadsTheNextPageOnScroll()
        {
            using (Pendant pendant = Pendant.Start())
            {
                TpsViewShowWeldData screen = Open(pendant);
                ListView list = Get<ListView>(screen, "listView1");

                Assert.True(pendant.Desktop.progressBar1.Visible);
                Assert.Equal(100, pendant.Desktop.progressBar1.Value);
                Assert.Equal(new[] { "Welddata", "GroupNo", "PartNo", "ProgNo", "WeldSpeed" }, Columns(list));
                Assert.Equal(10, list.Items.Count);
                Assert.Equal("wd_Bevel", list.Items[0].Text);
                Assert.Equal(new[] { "wd_Fillet", "2", "6", "3", "10" }, Row(list, 6));
                Assert.Equal(0, list.SelectedIndex);

                list.SelectedIndex = 6;
                list.TopItemIndex = 2;
                Pendant.Pump();

                Assert.Equal(6, list.SelectedIndex);

                Assert.Equal(new[] { "wd_Slot", "wd_Spot", "wd_Tack", "wd_Vertical" }, Enumerable.Range(10, 4).Select(i => list.Items[i].Text));
                Assert.Equal(new[] { "wd_Tack", "3", "31", "6", "20" }, Row(list, 12));
                Assert.DoesNotContain("wd_LocalTest", Enumerable.Range(0, list.Items.Count).Select(i => list.Items[i].Text));
            }
        }

        /// <summary>
        /// Turning T_ROB3's PERS declaration into VAR leaves that task with no welddata the screen
        /// accepts. Pressing either OK or Cancel on the resulting error must leave an empty list
        /// with Edit disabled. Each button runs on its own fresh controller.
        /// </summary>
        [Fact]
        public void List_OfATaskWithoutWelddata_ShowsTheErrorWhoseButtonsClearTheListAndDisableEdit()
        {
            foreach (System.Windows.Forms.DialogResult button in new[] { System.Windows.Forms.DialogResult.OK, System.Windows.Forms.DialogResult.Cancel })
            {
                using (Pendant pendant = Pendant.Start("data T_ROB3 WeldSchedules PERS", "data T_ROB3 WeldSchedules VAR"))
                {
                    TpsViewShowWeldData screen = Open(pendant);
                    PickTask(screen, 2);

                    GTPUMessageBox box = pendant.MessageBoxes().Single();
                    Assert.Contains("No Welddata has been found in the System for T_ROB3", box.Text);
                    box.Press(button);

                    Assert.Equal(0, Get<ListView>(screen, "listView1").Items.Count);
                    Assert.False(Get<MenuItem>(screen, "mnuEdit").Enabled);
                }
            }
        }

        /// <summary>
        /// Deleting the grant line from the sample controller removes the right to modify RAPID
        /// data values. Opening the screen must therefore show one message and disable Edit, New
        /// and Refresh.
        /// </summary>
        [Fact]
        public void Screen_WithoutTheModifyGrant_SaysSoAndDisablesEditNewAndRefresh()
        {
            using (Pendant pendant = Pendant.Start("grant ModifyRapidDataValue", ""))
            {
                TpsViewShowWeldData screen = Open(pendant);

                Assert.Contains(">Modify current value Grant< is missing", pendant.MessageBoxes().Single().Text);
                Assert.False(Get<MenuItem>(screen, "mnuEdit").Enabled);
                Assert.False(Get<MenuItem>(screen, "mnuNew").Enabled);
                Assert.False(Get<MenuItem>(screen, "mnuRefresh").Enabled);
            }
        }

        /// <summary>
        /// Row 6 is wd_Fillet with group 2, part 6 and program 3, and the panel preselects indexes
        /// 2, 5 and 1. So the group index equals the number, the part index is one less and the
        /// program index two less. Picking indexes 1, 4 and 3 gives group 1, part 5 and program 5.
        /// The stored value must start with program 5, and the row must be rebuilt at the same
        /// index with its speed unchanged. Cancel reached through the menu must also close the
        /// panel.
        /// </summary>
        [Fact]
        public void EditSchedule_OpenedByDoubleClick_WritesGroupPartAndProgramAndRebuildsTheRowInPlace()
        {
            using (Pendant pendant = Pendant.Start())
            {
                TpsViewShowWeldData screen = Open(pendant);
                ListView list = Get<ListView>(screen, "listView1");
                list.SelectedIndex = 6;
                Pendant.Raise(list, "OnDoubleClick", System.EventArgs.Empty);

                Assert.True(Get<System.Windows.Forms.Panel>(screen, "panel1").Visible);
                Assert.Equal(2, Get<ComboBox>(screen, "cbGroupNo").SelectedIndex);
                Assert.Equal(5, Get<ComboBox>(screen, "cbPartNo").SelectedIndex);
                Assert.Equal(1, Get<ComboBox>(screen, "cbProgNo").SelectedIndex);

                Get<ComboBox>(screen, "cbGroupNo").SelectedIndex = 1;
                Get<ComboBox>(screen, "cbPartNo").SelectedIndex = 4;
                Get<ComboBox>(screen, "cbProgNo").SelectedIndex = 3;
                Get<Button>(screen, "btnScheduleOK").PerformClick();

                Assert.Equal("[5,37,0,0,0,0,0,0,0]", MainArc(pendant, "T_ROB1", "wd_Fillet"));
                Assert.Equal(new[] { "wd_Fillet", "1", "5", "5", "10" }, Row(list, 6));
                Assert.Equal(6, list.SelectedIndex);
                Assert.False(Get<System.Windows.Forms.Panel>(screen, "panel1").Visible);

                Get<MenuItem>(screen, "mnuEditSchedule").PerformClick();
                Get<Button>(screen, "btnCancelEditWelddata").PerformClick();
                Assert.False(Get<System.Windows.Forms.Panel>(screen, "panel1").Visible);
            }
        }

        /// <summary>
        /// In seam mode (task index 1) the part combo is relabelled SeamNo and the row's seam is
        /// preselected at index 41. Picking seam index 99 and program index 2 writes seam 100 and
        /// program 4. The program comes first in the stored value, and the row is rebuilt with four
        /// columns.
        /// </summary>
        [Fact]
        public void EditSchedule_FirstOpenedInSeamMode_PreselectsTheSeamAndWritesIt()
        {
            using (Pendant pendant = Pendant.Start())
            {
                TpsViewShowWeldData screen = Open(pendant);
                PickTask(screen, 1);
                ListView list = Get<ListView>(screen, "listView1");
                list.SelectedIndex = 1;
                Get<MenuItem>(screen, "mnuEditSchedule").PerformClick();

                Assert.True(Get<System.Windows.Forms.Panel>(screen, "panel1").Visible);
                Assert.Equal("SeamNo", Get<TpsLabel>(screen, "_lblPartNo").Text);
                Assert.Equal(41, Get<ComboBox>(screen, "cbPartNo").SelectedIndex);
                Assert.Equal(0, Get<ComboBox>(screen, "cbProgNo").SelectedIndex);

                Get<ComboBox>(screen, "cbPartNo").SelectedIndex = 99;
                Get<ComboBox>(screen, "cbProgNo").SelectedIndex = 2;
                Get<Button>(screen, "btnScheduleOK").PerformClick();

                Assert.Equal("[4,100,0,0,0,0,0,0,0]", MainArc(pendant, "T_ROB2", "wd_Seam_B"));
                Assert.Equal(new[] { "wd_Seam_B", "100", "4", "9" }, Row(list, 1));
            }
        }

        /// <summary>
        /// The speed box opens with the row's value of 10 and is the numeric pad's target. 12.5
        /// lands in component 0 and in the row's last column. The controller refuses the text fast,
        /// so a single message naming it appears and the stored value stays 12.5. Cancel then hides
        /// both the box and panel2.
        /// </summary>
        [Fact]
        public void EditWeldSpeed_WritesComponentZeroAndShowsTheControllersRefusalOfText()
        {
            using (Pendant pendant = Pendant.Start())
            {
                TpsViewShowWeldData screen = Open(pendant);
                ListView list = Get<ListView>(screen, "listView1");
                System.Windows.Forms.TextBox speed = Get<System.Windows.Forms.TextBox>(screen, "tbWeldSpeed");
                list.SelectedIndex = 6;
                Get<MenuItem>(screen, "mnuEditWeldSpeed").PerformClick();

                Assert.True(speed.Visible);
                Assert.Equal("10", speed.Text);
                Assert.Same(speed, Get<NumPad>(screen, "numPad1").Target);

                speed.Text = "12.5";
                Get<Button>(screen, "btnApplyWeldSpeed").PerformClick();

                RapidData data = pendant.Controller().Rapid.GetRapidData("T_ROB1", "WeldSchedules", "wd_Fillet");
                Assert.Equal("12.5", ((UserDefined)data.Value).Components[0].ToString());
                Assert.Equal(new[] { "wd_Fillet", "2", "6", "3", "12.5" }, Row(list, 6));
                Assert.False(speed.Visible);

                Get<MenuItem>(screen, "mnuEditWeldSpeed").PerformClick();
                speed.Text = "fast";
                Get<Button>(screen, "btnApplyWeldSpeed").PerformClick();

                Assert.Contains("fast", pendant.MessageBoxes().Single().Text);
                Assert.Equal("12.5", ((UserDefined)data.Value).Components[0].ToString());

                Get<MenuItem>(screen, "mnuEditWeldSpeed").PerformClick();
                Get<Button>(screen, "btnCancel").PerformClick();
                Assert.False(speed.Visible);
                Assert.False(Get<System.Windows.Forms.Panel>(screen, "panel2").Visible);
            }
        }

        /// <summary>
        /// Task 1 runs in Seam mode and shows four columns; task 2 runs in Manual mode with three
        /// columns and the part combo disabled. A speed of 21 written through another client must
        /// appear after Refresh, which rereads the data without duplicating rows (still 3). Going
        /// back to the seam task re-enables the part combo.
        /// </summary>
        [Fact]
        public void TaskChangeAndRefresh_RereadModeColumnsAndWelddata()
        {
            using (Pendant pendant = Pendant.Start())
            {
                TpsViewShowWeldData screen = Open(pendant);
                ListView list = Get<ListView>(screen, "listView1");

                PickTask(screen, 1);
                Assert.Equal("Seam", Get<TpsLabel>(screen, "_lblCurrentModeTxt").Text);
                Assert.Equal(new[] { "Welddata", "SeamNo", "ProgNo", "WeldSpeed" }, Columns(list));
                Assert.Equal(new[] { "wd_Seam_A", "5", "3", "10" }, Row(list, 0));

                PickTask(screen, 2);
                Assert.Equal("Manual", Get<TpsLabel>(screen, "_lblCurrentModeTxt").Text);
                Assert.Equal(new[] { "Welddata", "ProgNo", "WeldSpeed" }, Columns(list));
                Assert.Equal(new[] { "wd_Man_1", "2", "8" }, Row(list, 0));
                Get<MenuItem>(screen, "mnuEditSchedule").PerformClick();
                Assert.False(Get<ComboBox>(screen, "cbPartNo").Enabled);
                Get<Button>(screen, "btnCancelEditWelddata").PerformClick();

                RapidData data = pendant.Controller().Rapid.GetRapidData("T_ROB3", "WeldSchedules", "wd_Man_1");
                UserDefined value = (UserDefined)data.Value;
                value.Components[0].FillFromString("21");
                data.Value = value;
                Get<MenuItem>(screen, "mnuRefresh").PerformClick();

                Assert.Equal(new[] { "wd_Man_1", "2", "21" }, Row(list, 0));
                Assert.Equal(3, list.Items.Count);

                PickTask(screen, 1);
                Get<MenuItem>(screen, "mnuEditSchedule").PerformClick();
                Assert.True(Get<ComboBox>(screen, "cbPartNo").Enabled);
            }
        }

        /// <summary>
        /// With the host, New opens a program data window. After Exit, installing refusing services
        /// and opening a new screen instance, the same menu must give exactly one message box.
        /// </summary>
        [Fact]
        public void New_LaunchesTheProgramDataView_AndSaysWhenTheLaunchFails()
        {
            using (Pendant pendant = Pendant.Start())
            {
                TpsViewShowWeldData screen = Open(pendant);
                Get<MenuItem>(screen, "mnuNew").PerformClick();
                Assert.Contains("FpStandardView.RL", System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Select(f => f.Text));

                Get<MenuItem>(screen, "mnuExit").PerformClick();
                ((ITpsViewSetup)pendant.Desktop).Install(new RefusingLaunchServices(), null);
                screen = Open(pendant);
                Get<MenuItem>(screen, "mnuNew").PerformClick();
                Assert.Equal("Could not start RapidData application", pendant.MessageBoxes().Single().Text);
            }
        }

        /// <summary>
        /// With the sample controller switched to Auto mode, New must show a refusal and open no
        /// window, which is checked by the open form count staying the same.
        /// </summary>
        [Fact]
        public void New_InAutoMode_IsRefused()
        {
            using (Pendant pendant = Pendant.Start("mode Manual", "mode Auto"))
            {
                TpsViewShowWeldData screen = Open(pendant);
                int windows = System.Windows.Forms.Application.OpenForms.Count;
                Get<MenuItem>(screen, "mnuNew").PerformClick();

                Assert.StartsWith("Functionality disabled", pendant.MessageBoxes().Single().Text);
                Assert.Equal(windows, System.Windows.Forms.Application.OpenForms.Count);
            }
        }

        /// <summary>
        /// Exit must clear the desktop's field, dispose the screen, remove it from the desktop's
        /// controls and hide the desktop's progress bar.
        /// </summary>
        [Fact]
        public void Exit_WithoutAnEdit_ClosesTheScreenAndHidesTheProgressBar()
        {
            using (Pendant pendant = Pendant.Start())
            {
                TpsViewShowWeldData screen = Open(pendant);
                Get<MenuItem>(screen, "mnuExit").PerformClick();
                Pendant.Pump();

                Assert.Null(Pendant.Field<TpsViewShowWeldData>(pendant.Desktop, "_tpsViewSchedule"));
                Assert.True(screen.IsDisposed);
                Assert.False(pendant.Desktop.progressBar1.Visible);
                Assert.DoesNotContain(screen, pendant.Desktop.Controls.Cast<System.Windows.Forms.Control>());
            }
        }
    }

    /// <summary>
    /// A pendant whose launches fail.
    /// </summary>
    internal sealed class RefusingLaunchServices : ITpsViewLaunchServices
    {
        /// <summary>
        /// Reports a refused launch with no cookie, which is the case the tests' failure messages
        /// expect.
        /// </summary>
        public bool LaunchView(string assemblyName, string typeName, object args, bool asSingleInstance, out object cookie)
        {
            cookie = null;
            return false;
        }

        /// <summary>
        /// The same refusal for launches of a standard view, such as the program data view opened
        /// by New.
        /// </summary>
        public bool LaunchView(FpStandardView view, object args, bool asSingleInstance, out object cookie)
        {
            cookie = null;
            return false;
        }
    }
}
