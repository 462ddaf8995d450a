/*
 * Builds the weld-data edit and create screens directly over a started pendant's desktop and
 * drives their private controls by field name. Their constructors take the controller by ref. The
 * edit test first fills the static properties of cCurrentWeldData through reflection, so the
 * screen has current weld data to show. The create tests check the data the screen declares in the
 * controller's RAPID data, and how its combo boxes limit each other.
 */
using System;
using System.Linq;
using ABB.Robotics.Controllers;
using ABB.Robotics.Tps.Windows.Forms;
using Xunit;

namespace TpsViewSyncroWeld.Tests
{
    /// <summary>
    /// The screens that no view of the program opens, created over the desktop as a caller would.
    /// </summary>
    public class WeldDataScreensTests
    {
        [Fact]
        public void EditWeldData_TextThatIsNoNumberOfTheRow_LeavesTheValueAndKeepsThePadOpen()
        {
            using (Pendant pendant = Pendant.Start())
            {
                Type current = typeof(TpsViewEditWeldData).Assembly.GetType("TpsViewSyncroWeld.cCurrentWeldData");
                // The array holds pairs: each even index names a property and the next index holds
                // its value, so PartNo becomes 6 and WeldSpeed becomes 10.
                string[] values = { "ConfiguredMode", "Standard", "GroupNo", "2", "PartNo", "6", "ProgNo", "3", "WeldSpeed", "10", "WeldDataName", "wd_Fillet", "Task", "T_ROB1" };
                for (int i = 0; i < values.Length; i += 2)
                {
                    // The target is null because these are static properties.
                    current.GetProperty(values[i]).SetValue(null, values[i + 1]);
                }
                Controller controller = pendant.Controller();
                // The constructor takes the controller by ref, so it has to be passed as a local
                // variable.
                TpsViewEditWeldData screen = new TpsViewEditWeldData(ref controller);
                screen.ShowMe(pendant.Desktop);
                ListView list = Pendant.Field<ListView>(screen, "listView1");
                System.Windows.Forms.TextBox text = Pendant.Field<System.Windows.Forms.TextBox>(screen, "textBox1");

                // Clicking row 1 opens the text pad for its value. The text 1.5 is not accepted
                // there, so Apply leaves the 6 and the pad stays visible.
                list.SelectedIndex = 1;
                Pendant.Raise(list, "OnClick", EventArgs.Empty);
                text.Text = "1.5";
                Pendant.Field<Button>(screen, "btnApply").PerformClick();
                Assert.Equal("6", list.Items[1].SubItems[1].Text);
                Assert.True(text.Visible);

                // Typing only a dot into the row that shows 10 must not change the shown value.
                list.SelectedIndex = 3;
                Pendant.Raise(list, "OnClick", EventArgs.Empty);
                text.Text = ".";
                Assert.Equal("10", list.Items[3].SubItems[1].Text);
            }
        }

        [Fact]
        public void CreateWeldData_InAnotherTaskThanTheFirst_ListsItsModulesAndDeclaresTheDataThere()
        {
            using (Pendant pendant = Pendant.Start())
            {
                Controller controller = pendant.Controller();
                // T_ROB2 is not the first task, so the module list has to come from that task.
                TpsViewCreateWeldData screen = new TpsViewCreateWeldData(ref controller, "T_ROB2");
                screen.ShowMe(pendant.Desktop);

                // Opening the screen must raise no message box, and the module combo box must
                // default to WeldSchedules.
                Assert.Empty(pendant.MessageBoxes());
                Assert.Equal("WeldSchedules", Pendant.Field<ComboBox>(screen, "_cbModule").SelectedItem);
                Pendant.Field<TextBox>(screen, "_tbName").Text = "wd_New";
                // The init-value menu declares the data. It must then exist in the WeldSchedules
                // module of T_ROB2, and exactly one FpRapidData control must show it by name.
                Pendant.Field<MenuItem>(screen, "_miInitValue").PerformClick();

                Assert.Equal("wd_New", pendant.Controller().Rapid.GetRapidData("T_ROB2", "WeldSchedules", "wd_New").Name);
                Assert.Equal("wd_New", screen.Controls.OfType<FpRapidData>().Single().Text);
            }
        }

        [Fact]
        public void CreateWeldData_ConstantStorage_TakesTheScopeFromTaskToGlobal()
        {
            using (Pendant pendant = Pendant.Start())
            {
                Controller controller = pendant.Controller();
                TpsViewCreateWeldData screen = new TpsViewCreateWeldData(ref controller, "T_ROB1");
                screen.ShowMe(pendant.Desktop);
                ComboBox storage = Pendant.Field<ComboBox>(screen, "_cbStorageTyp");
                ComboBox scope = Pendant.Field<ComboBox>(screen, "_cbScope");

                // Choosing Constant forces the scope to Global. Choosing Variable again offers
                // Global, Local and Task in that order.
                storage.SelectedItem = "Constant";
                Assert.Equal("Global", scope.SelectedItem);
                storage.SelectedItem = "Variable";
                Assert.Equal(new object[] { "Global", "Local", "Task" }, scope.Items.Cast<object>());
            }
        }
    }
}
