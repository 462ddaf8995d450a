/*
 * Lists the welddata persistents of one robot task on a teach pendant view and lets the operator
 * change their MELTENEX schedule fields and weld speed on the controller. The power source mode,
 * read from the PROC configuration for the selected task, is shared state. It decides the list
 * columns, the sub-item positions read on selection, the combo box ranges and where the speed
 * editor sits, so it must be read before any of those are built. Selecting a row loads the
 * cMELTENEX object from that welddata. The schedule and weld speed panels then change that object,
 * write it back and rebuild the row in place.
 */
namespace TpsViewSyncroWeld
{
    using ABB.Robotics.Controllers;
    using ABB.Robotics.Controllers.RapidDomain;
    using ABB.Robotics.ControllerTools;
    using ABB.Robotics.Tps.Taf;
    using ABB.Robotics.Tps.Windows.Forms;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using CheckBox = ABB.Robotics.Tps.Windows.Forms.CheckBox;
    using ColumnHeader = ABB.Robotics.Tps.Windows.Forms.ColumnHeader;
    using ComboBox = ABB.Robotics.Tps.Windows.Forms.ComboBox;
    using GroupBox = ABB.Robotics.Tps.Windows.Forms.GroupBox;
    using MenuItem = ABB.Robotics.Tps.Windows.Forms.MenuItem;
    using SortOrder = ABB.Robotics.Tps.Windows.Forms.SortOrder;

    /// <summary>
    /// Welddata symbols are shown in pages of up to ten rows, and each row's Tag holds its
    /// RapidData so a later edit writes to that persistent.
    /// </summary>
    public class TpsViewShowWeldData : TpsForm
    {
        private GroupBox _gbEditWeldSpeed;
        private GroupBox _gbEditWelddata;
        private NumPad numPad1;
        private ABB.Robotics.Tps.Windows.Forms.Button btnCancel;
        private ABB.Robotics.Tps.Windows.Forms.Button btnApplyWeldSpeed;
        private ABB.Robotics.Tps.Windows.Forms.Button btnCancelEditWelddata;
        private ABB.Robotics.Tps.Windows.Forms.Button btnScheduleOK;
        private ComboBox cbProgNo;
        private ComboBox cbGroupNo;
        private ComboBox cbPartNo;
        private CheckBox cboxSyncroWeld;
        private ComboBox cbTaskSelection;
        private TpsLabel _lblSyncroWeldOn;
        private TpsLabel _lblProgNo;
        private TpsLabel _lblPartNo;
        private TpsLabel _lblGroupNo;
        private TpsLabel _lblCurrentMode;
        private TpsLabel _lblCurrentModeTxt;
        private CommandBar commandBar1;
        private MenuItem mnuNew;
        private MenuItem mnuEdit;
        private MenuItem mnuRefresh;
        private MenuItem mnuExit;
        private MenuItem mnuEditSchedule;
        private MenuItem mnuEditWeldSpeed;
        /// <summary>
        /// Launch services from the host, used by New to open the standard RapidData view.
        /// </summary>
        private ITpsViewLaunchServices _iTpsSite;
        private Controller _controller;
        /// <summary>
        /// Receives the cookie that LaunchView hands back for the launched view.
        /// </summary>
        private object _cookieD;
        private cControllerTools _controllerTools;
        private cMELTENEX _MELTENEXData;
        /// <summary>
        /// Drives the columns, the sub-item indexes, the combo ranges and which schedule fields are
        /// read and written. It stays Standard, the enum's zero value, until a known mode text is
        /// read.
        /// </summary>
        private Mode _ConfiguredPowerSourceMode;
        private ABB.Robotics.Tps.Windows.Forms.ListView listView1;
        private ABB.Robotics.Tps.Windows.Forms.ListView myListView;
        private ABB.Robotics.Tps.Windows.Forms.ListViewItem lvItem;
        private ColumnHeader _WeldSpeed;
        private ColumnHeader _Weldata;
        private ColumnHeader _GroupNo;
        private ColumnHeader _PartNo;
        private ColumnHeader _ProgNo;
        private ColumnHeader _SeamNo;
        /// <summary>
        /// These strings hold the cells of the last selected row, and WeldDataName also names the
        /// row rebuilt after an edit.
        /// </summary>
        private string GroupNo;
        private string PartNo;
        private string ProgNo;
        private string WeldDataName;
        private string WeldSpeed;
        private string SeamNo;
        private string _stTask;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Index of the selected row, used to remove the edited row and reinsert its rebuilt copy
        /// at the same position.
        /// </summary>
        private int ListViewIndex;
        /// <summary>
        /// Highest value offered in the part or seam combo box: 31 in Standard mode, 124 otherwise.
        /// </summary>
        private int iMaxNoOfItems;
        /// <summary>
        /// Hidden text box laid over the WeldSpeed cell of the selected row and filled from the
        /// number pad.
        /// </summary>
        private System.Windows.Forms.TextBox tbWeldSpeed;
        /// <summary>
        /// Progress bar owned by the caller; the constructor advances it and Exit hides it.
        /// </summary>
        private System.Windows.Forms.ProgressBar _PBar;
        /// <summary>
        /// Welddata of the selected row, taken from the row's Tag; schedule and speed edits are
        /// written to it.
        /// </summary>
        private RapidData _SelectedWelddata;
        private RapidData _rd;
        /// <summary>
        /// Page arrays indexed like _rsDataType; each page load allocates them again at full
        /// length.
        /// </summary>
        private RapidData[] _tmpRapidData;
        /// <summary>
        /// All welddata symbols of the selected task, sorted by name; the list view shows a leading
        /// part of them.
        /// </summary>
        private RapidSymbol[] _rsDataType;
        private RapidSymbol[] _tmpWeldData;
        /// <summary>
        /// Last welddata value and its main arc component read while filling rows; Exit disposes
        /// them.
        /// </summary>
        private UserDefined _Welddata;
        private UserDefined _mainarc;
        private IContainer components;
        /// <summary>
        /// Raw Mode attribute text read from configuration.
        /// </summary>
        private string _stMode = string.Empty;

        /// <summary>
        /// Loads in a fixed order. The task is chosen before the mode is read, because the
        /// configuration instance name includes the task. The mode is known before the columns,
        /// rows and combo ranges are built.
        /// </summary>
        public TpsViewShowWeldData(ref Controller Ctrl, ITpsViewLaunchServices ViewLaunch, ref ProgressBar PBar)
        {
            // The progress bar moves from 50 to 80 as the load steps finish.
            this._PBar = PBar;
            this._PBar.Value = 50;
            this.InitializeComponent();
            this._PBar.Value = 60;
            this._controller = Ctrl;
            this._controllerTools = new cControllerTools(ref this._controller);
            base.Text = this._controllerTools.ApplicationTitle;
            this.AddTaskSelection();
            this._iTpsSite = ViewLaunch;
            this.GetConfiguredPowerSourceMode();
            this.CfgListView();
            this._PBar.Value = 70;
            // Created before SearchWeldData, because selecting the first row raises
            // SelectedIndexChanged, and that handler loads this object.
            this._MELTENEXData = new cMELTENEX(ref this._controller);
            this.SearchWeldData();
            // Subscribed only now, so AddTaskSelection setting index 0 does not start a full
            // UpdateControls during construction.
            this.cbTaskSelection.SelectedIndexChanged += new EventHandler(this.cbTaskSelection_SelectedIndexChanged);
            this._PBar.Value = 80;
            this.FillComboBoxWithValue();
            UserAuthorizationSystem authorizationSystem = this._controller.AuthorizationSystem;
            // Editing is offered only with the grant to modify RAPID data values. Without it the
            // operator gets a message, the double-click editing path is removed and New, Edit and
            // Refresh are turned off.
            if (authorizationSystem.CheckDemandGrant(Grant.ModifyRapidDataValue))
            {
                this.listView1.DoubleClick += new EventHandler(this.listView1_DoubleClick);
                this.mnuEdit.Enabled = true;
                this.mnuNew.Enabled = true;
                this.mnuRefresh.Enabled = true;
            }
            else
            {
                string text = "You are not allowed to perform this operation, talk to your system administrator if you need access.\n\n >Modify current value Grant< is missing.";
                string caption = "User Authorization System";
                GTPUMessageBox.Show(this, null, text, caption, MessageBoxIcon.Asterisk, MessageBoxButtons.OK);
                this.listView1.DoubleClick -= new EventHandler(this.listView1_DoubleClick);
                this.mnuEdit.Enabled = false;
                this.mnuNew.Enabled = false;
                this.mnuRefresh.Enabled = false;
            }
            if (authorizationSystem != null)
            {
                authorizationSystem = null;
            }
        }

        /// <summary>
        /// Reads the Mode attribute of the MELTENEX equipment instance for arc 1 of the selected
        /// task, for example ARC1_MELTENEX_T_ROB1 for task T_ROB1. It sets both the mode field and
        /// the mode label.
        /// </summary>
        private void GetConfiguredPowerSourceMode()
        {
            int index = 1;
            this._controllerTools.ReadCfgData("PROC", "MELTENEX_EQUIP_PROP", "ARC" + index + "_MELTENEX_" + this._stTask, "Mode", out this._stMode);
            // Any other text leaves the previous mode and label unchanged.
            switch (this._stMode)
            {
                case "Standard":
                    this._ConfiguredPowerSourceMode = Mode.Standard;
                    this._lblCurrentModeTxt.Text = "Standard";
                    break;

                case "Seam":
                    this._ConfiguredPowerSourceMode = Mode.Seam;
                    this._lblCurrentModeTxt.Text = "Seam";
                    break;

                case "Manual":
                    this._ConfiguredPowerSourceMode = Mode.Manuell;
                    this._lblCurrentModeTxt.Text = "Manual";
                    break;
            }
        }

        /// <summary>
        /// Removes every column and re-adds them in the order the rows fill their sub-items, so
        /// switching to a task with another mode gets a fresh layout.
        /// </summary>
        private void CfgListView()
        {
            if (this.listView1.Columns.Contains(this._WeldSpeed))
            {
                this.listView1.Columns.Remove(this._WeldSpeed);
            }
            if (this.listView1.Columns.Contains(this._Weldata))
            {
                this.listView1.Columns.Remove(this._Weldata);
            }
            if (this.listView1.Columns.Contains(this._GroupNo))
            {
                this.listView1.Columns.Remove(this._GroupNo);
            }
            if (this.listView1.Columns.Contains(this._PartNo))
            {
                this.listView1.Columns.Remove(this._PartNo);
            }
            if (this.listView1.Columns.Contains(this._ProgNo))
            {
                this.listView1.Columns.Remove(this._ProgNo);
            }
            if (this.listView1.Columns.Contains(this._SeamNo))
            {
                this.listView1.Columns.Remove(this._SeamNo);
            }
            // Welddata is always first. Its width brings each layout to 620 pixels: Standard 320 +
            // 3 × 70 + 90, Seam 390 + 70 + 70 + 90, Manual 460 + 70 + 90.
            this.listView1.Columns.Add(this._Weldata);
            switch (this._ConfiguredPowerSourceMode)
            {
                case Mode.Standard:
                    this.listView1.Columns.Add(this._GroupNo);
                    this.listView1.Columns.Add(this._PartNo);
                    this.listView1.Columns.Add(this._ProgNo);
                    this.listView1.Columns.Add(this._WeldSpeed);
                    this._Weldata.Width = 320;
                    return;

                case Mode.Seam:
                    this.listView1.Columns.Add(this._SeamNo);
                    this.listView1.Columns.Add(this._ProgNo);
                    this.listView1.Columns.Add(this._WeldSpeed);
                    this._Weldata.Width = 390;
                    return;

                case Mode.Manuell:
                    this.listView1.Columns.Add(this._ProgNo);
                    this.listView1.Columns.Add(this._WeldSpeed);
                    this._Weldata.Width = 460;
                    return;
            }
        }

        /// <summary>
        /// Offers only Normal tasks whose names start with T_ROB, and disposes the Task objects
        /// once their names are copied.
        /// </summary>
        private void AddTaskSelection()
        {
            ABB.Robotics.Controllers.RapidDomain.Task[] tasks = null;
            try
            {
                tasks = this._controller.Rapid.GetTasks();
                foreach (ABB.Robotics.Controllers.RapidDomain.Task task in tasks)
                {
                    if ((task.TaskType == ABB.Robotics.Controllers.RapidDomain.TaskType.Normal) && task.Name.StartsWith("T_ROB"))
                    {
                        this.cbTaskSelection.Items.Add(task.Name);
                    }
                }
            }
            catch (Exception exception)
            {
                GTPUMessageBox.Show(this, null, exception.ToString(), "Unexpected Error while adding Tasks", MessageBoxIcon.Hand, MessageBoxButtons.OK);
            }
            finally
            {
                if (tasks != null)
                {
                    foreach (ABB.Robotics.Controllers.RapidDomain.Task task in tasks)
                    {
                        task.Dispose();
                    }
                    tasks = null;
                }
            }
            // Needs at least one matching task, since index 0 is selected and its name becomes the
            // task used by every later lookup.
            this.cbTaskSelection.SelectedIndex = 0;
            this._stTask = this.cbTaskSelection.SelectedItem.ToString();
        }

        /// <summary>
        /// Fills the schedule combo boxes so that list index and value differ by fixed offsets that
        /// UpdateScheduleView relies on. The group index equals the value, the part or seam index
        /// is the value minus 1, and the program index is the value minus 2.
        /// </summary>
        private void FillComboBoxWithValue()
        {
            int num;
            this.cbGroupNo.Items.Clear();
            // Group values 0 to 3 cover the two group bits decoded from the schedule number.
            for (num = 0; num <= 3; num++)
            {
                this.cbGroupNo.Items.Add(new ComboBoxItem(num.ToString()));
            }
            this.cbPartNo.Items.Clear();
            // Standard mode stops at 31, the largest value of the five part bits decoded in
            // AddWelddataToListView; other modes list 1 to 124.
            if (this._ConfiguredPowerSourceMode == Mode.Standard)
            {
                this.iMaxNoOfItems = 31;
            }
            else
            {
                this.iMaxNoOfItems = 124;
            }
            for (num = 1; num <= this.iMaxNoOfItems; num++)
            {
                this.cbPartNo.Items.Add(new ComboBoxItem(num.ToString()));
            }
            this.cbProgNo.Items.Clear();
            for (num = 2; num <= 6; num++)
            {
                this.cbProgNo.Items.Add(new ComboBoxItem(num.ToString()));
            }
        }

        /// <summary>
        /// Builds the controls. The two edit panels and the weld speed text box start hidden, the
        /// list view fills the middle, and the command bar holds Edit (Schedule, WeldSpeed), New,
        /// Refresh and Exit.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(TpsViewShowWeldData));
            this._gbEditWeldSpeed = new GroupBox();
            this.btnCancel = new ABB.Robotics.Tps.Windows.Forms.Button();
            this.btnApplyWeldSpeed = new ABB.Robotics.Tps.Windows.Forms.Button();
            this.numPad1 = new NumPad();
            this._gbEditWelddata = new GroupBox();
            this.btnCancelEditWelddata = new ABB.Robotics.Tps.Windows.Forms.Button();
            this.btnScheduleOK = new ABB.Robotics.Tps.Windows.Forms.Button();
            this.cbProgNo = new ComboBox();
            this.cbGroupNo = new ComboBox();
            this.cbPartNo = new ComboBox();
            this.cboxSyncroWeld = new CheckBox();
            this._lblSyncroWeldOn = new TpsLabel();
            this._lblProgNo = new TpsLabel();
            this._lblPartNo = new TpsLabel();
            this._lblGroupNo = new TpsLabel();
            this.listView1 = new ABB.Robotics.Tps.Windows.Forms.ListView();
            this._Weldata = new ColumnHeader();
            this._GroupNo = new ColumnHeader();
            this._PartNo = new ColumnHeader();
            this._ProgNo = new ColumnHeader();
            this._WeldSpeed = new ColumnHeader();
            this._SeamNo = new ColumnHeader();
            this.commandBar1 = new CommandBar();
            this.mnuEdit = new MenuItem();
            this.mnuEditSchedule = new MenuItem();
            this.mnuEditWeldSpeed = new MenuItem();
            this.mnuNew = new MenuItem();
            this.mnuRefresh = new MenuItem();
            this.mnuExit = new MenuItem();
            this.cbTaskSelection = new ComboBox();
            this._lblCurrentMode = new TpsLabel();
            this._lblCurrentModeTxt = new TpsLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tbWeldSpeed = new System.Windows.Forms.TextBox();
            this._gbEditWeldSpeed.SuspendLayout();
            this._gbEditWelddata.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            base.SuspendLayout();
            this._gbEditWeldSpeed.Controls.Add(this.btnCancel);
            this._gbEditWeldSpeed.Controls.Add(this.btnApplyWeldSpeed);
            this._gbEditWeldSpeed.Controls.Add(this.numPad1);
            this._gbEditWeldSpeed.HorizontalAlign = HorAlign.Left;
            this._gbEditWeldSpeed.LineStyle = LineStyle.Sunken3D;
            this._gbEditWeldSpeed.Location = new Point(8, 3);
            this._gbEditWeldSpeed.Name = "_gbEditWeldSpeed";
            this._gbEditWeldSpeed.Size = new Size(220, 266);
            this._gbEditWeldSpeed.Title = "Edit Weldspeed";
            this._gbEditWeldSpeed.VerticalAlign = VerAlign.Top;
            this.btnCancel.BackColor = SystemColors.Control;
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.BorderStyle = BorderStyle.Fixed3D;
            this.btnCancel.Font = TpsFont.Font11b;
            this.btnCancel.Image = null;
            this.btnCancel.Location = new Point(135, 227);
            this.btnCancel.Size = new Size(69, 26);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextAlign = ContentAlignmentABB.MiddleLeft;
            this.btnCancel.Click += new EventHandler(this._btnCancel_Click);
            this.btnApplyWeldSpeed.BackColor = SystemColors.Control;
            this.btnApplyWeldSpeed.BackgroundImage = null;
            this.btnApplyWeldSpeed.BorderStyle = BorderStyle.Fixed3D;
            this.btnApplyWeldSpeed.Font = TpsFont.Font11b;
            this.btnApplyWeldSpeed.Image = null;
            this.btnApplyWeldSpeed.Location = new Point(14, 227);
            this.btnApplyWeldSpeed.Size = new Size(69, 26);
            this.btnApplyWeldSpeed.TabIndex = 1;
            this.btnApplyWeldSpeed.Text = "OK";
            this.btnApplyWeldSpeed.TextAlign = ContentAlignmentABB.MiddleLeft;
            this.btnApplyWeldSpeed.Click += new EventHandler(this.btnApplyWeldSpeed_Click);
            this.numPad1.EnableSign = false;
            this.numPad1.Font = TpsFont.Font12b;
            this.numPad1.Location = new Point(14, 24);
            this.numPad1.Size = new Size(191, 191);
            this.numPad1.TabIndex = 0;
            this._gbEditWelddata.Controls.Add(this.btnCancelEditWelddata);
            this._gbEditWelddata.Controls.Add(this.btnScheduleOK);
            this._gbEditWelddata.Controls.Add(this.cbProgNo);
            this._gbEditWelddata.Controls.Add(this.cbGroupNo);
            this._gbEditWelddata.Controls.Add(this.cbPartNo);
            this._gbEditWelddata.Controls.Add(this.cboxSyncroWeld);
            this._gbEditWelddata.Controls.Add(this._lblSyncroWeldOn);
            this._gbEditWelddata.Controls.Add(this._lblProgNo);
            this._gbEditWelddata.Controls.Add(this._lblPartNo);
            this._gbEditWelddata.Controls.Add(this._lblGroupNo);
            this._gbEditWelddata.HorizontalAlign = HorAlign.Left;
            this._gbEditWelddata.LineStyle = LineStyle.Sunken3D;
            this._gbEditWelddata.Location = new Point(3, 3);
            this._gbEditWelddata.Name = "_gbEditWelddata";
            this._gbEditWelddata.Size = new Size(261, 225);
            this._gbEditWelddata.Title = "Selected Schedule";
            this._gbEditWelddata.VerticalAlign = VerAlign.Top;
            this.btnCancelEditWelddata.BackColor = SystemColors.Control;
            this.btnCancelEditWelddata.BackgroundImage = null;
            this.btnCancelEditWelddata.BorderStyle = BorderStyle.Fixed3D;
            this.btnCancelEditWelddata.Font = TpsFont.Font12b;
            this.btnCancelEditWelddata.Image = null;
            this.btnCancelEditWelddata.Location = new Point(186, 183);
            this.btnCancelEditWelddata.Size = new Size(63, 27);
            this.btnCancelEditWelddata.TabIndex = 21;
            this.btnCancelEditWelddata.Text = "Cancel";
            this.btnCancelEditWelddata.TextAlign = ContentAlignmentABB.MiddleLeft;
            this.btnCancelEditWelddata.Click += new EventHandler(this.btnCancelEditWelddata_Click);
            this.btnScheduleOK.BackColor = SystemColors.Control;
            this.btnScheduleOK.BackgroundImage = null;
            this.btnScheduleOK.BorderStyle = BorderStyle.Fixed3D;
            this.btnScheduleOK.Font = TpsFont.Font12b;
            this.btnScheduleOK.Image = null;
            this.btnScheduleOK.Location = new Point(12, 183);
            this.btnScheduleOK.Size = new Size(63, 27);
            this.btnScheduleOK.TabIndex = 20;
            this.btnScheduleOK.Text = "OK";
            this.btnScheduleOK.TextAlign = ContentAlignmentABB.MiddleLeft;
            this.btnScheduleOK.Click += new EventHandler(this.OK_Click);
            this.cbProgNo.Font = TpsFont.Font12b;
            this.cbProgNo.Location = new Point(141, 95);
            this.cbProgNo.Size = new Size(108, 30);
            this.cbProgNo.TabIndex = 15;
            this.cbProgNo.Text = "";
            this.cbGroupNo.Font = TpsFont.Font12b;
            this.cbGroupNo.Location = new Point(141, 23);
            this.cbGroupNo.Size = new Size(108, 30);
            this.cbGroupNo.TabIndex = 14;
            this.cbGroupNo.Text = "";
            this.cbPartNo.Font = TpsFont.Font12b;
            this.cbPartNo.Location = new Point(141, 59);
            this.cbPartNo.Size = new Size(108, 30);
            this.cbPartNo.TabIndex = 13;
            this.cbPartNo.Text = "";
            this.cboxSyncroWeld.Font = TpsFont.Font12b;
            this.cboxSyncroWeld.Location = new Point(214, 128);
            this.cboxSyncroWeld.Size = new Size(35, 36);
            this.cboxSyncroWeld.TabIndex = 12;
            this.cboxSyncroWeld.Text = "";
            this.cboxSyncroWeld.Visible = false;
            this._lblSyncroWeldOn.Font = TpsFont.Font11b;
            this._lblSyncroWeldOn.Location = new Point(12, 140);
            this._lblSyncroWeldOn.Size = new Size(157, 24);
            this._lblSyncroWeldOn.TabIndex = 11;
            this._lblSyncroWeldOn.TextAlignment = ContentAlignment.TopLeft;
            this._lblSyncroWeldOn.Title = "Use MELTENEX RefSpeed";
            this._lblSyncroWeldOn.Visible = false;
            this._lblProgNo.Font = TpsFont.Font11b;
            this._lblProgNo.Location = new Point(12, 101);
            this._lblProgNo.Size = new Size(100, 24);
            this._lblProgNo.TabIndex = 10;
            this._lblProgNo.TextAlignment = ContentAlignment.TopLeft;
            this._lblProgNo.Title = "ProgNo";
            this._lblPartNo.Font = TpsFont.Font11b;
            this._lblPartNo.Location = new Point(12, 65);
            this._lblPartNo.Size = new Size(100, 24);
            this._lblPartNo.TabIndex = 9;
            this._lblPartNo.TextAlignment = ContentAlignment.TopLeft;
            this._lblPartNo.Title = "PartNo";
            this._lblGroupNo.Font = TpsFont.Font11b;
            this._lblGroupNo.Location = new Point(12, 29);
            this._lblGroupNo.Size = new Size(100, 24);
            this._lblGroupNo.TabIndex = 8;
            this._lblGroupNo.TextAlignment = ContentAlignment.TopLeft;
            this._lblGroupNo.Title = "GroupNo";
            this.listView1.Font = TpsFont.Font12b;
            this.listView1.HeaderStyle = ColumnHeaderStyle.Clickable;
            this.listView1.Location = new Point(0, 61);
            this.listView1.ShowSelection = true;
            this.listView1.Size = new Size(640, 287);
            this.listView1.Sorting = SortOrder.None;
            this.listView1.TabIndex = 20;
            this.listView1.TopItemIndex = 0;
            this.listView1.View = View.Details;
            this.listView1.ScopeChange += new EventHandler(this.listView1_ScopeChange);
            this.listView1.SelectedIndexChanged += new EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.DoubleClick += new EventHandler(this.listView1_DoubleClick);
            this._Weldata.HeaderSorter = null;
            this._Weldata.Text = "Welddata";
            this._Weldata.TextAlign = HorizontalAlignment.Left;
            this._Weldata.Width = 320;
            this._GroupNo.HeaderSorter = null;
            this._GroupNo.Text = "GroupNo";
            this._GroupNo.TextAlign = HorizontalAlignment.Center;
            this._GroupNo.Width = 70;
            this._PartNo.HeaderSorter = null;
            this._PartNo.Text = "PartNo";
            this._PartNo.TextAlign = HorizontalAlignment.Center;
            this._PartNo.Width = 70;
            this._ProgNo.HeaderSorter = null;
            this._ProgNo.Text = "ProgNo";
            this._ProgNo.TextAlign = HorizontalAlignment.Center;
            this._ProgNo.Width = 70;
            this._WeldSpeed.HeaderSorter = null;
            this._WeldSpeed.Text = "WeldSpeed";
            this._WeldSpeed.TextAlign = HorizontalAlignment.Center;
            this._WeldSpeed.Width = 90;
            this._SeamNo.HeaderSorter = null;
            this._SeamNo.Text = "SeamNo";
            this._SeamNo.TextAlign = HorizontalAlignment.Center;
            this._SeamNo.Width = 70;
            this.commandBar1.Font = TpsFont.Font12b;
            this.commandBar1.Location = new Point(0, 347);
            this.commandBar1.MenuItems.Add(this.mnuEdit);
            this.commandBar1.MenuItems.Add(this.mnuNew);
            this.commandBar1.MenuItems.Add(this.mnuRefresh);
            this.commandBar1.MenuItems.Add(this.mnuExit);
            this.commandBar1.Size = new Size(640, 43);
            this.commandBar1.TabIndex = 6;
            this.mnuEdit.Checked = false;
            this.mnuEdit.DockToRight = false;
            this.mnuEdit.Enabled = true;
            this.mnuEdit.Image = null;
            this.mnuEdit.ImageSelected = null;
            this.mnuEdit.Index = 0;
            this.mnuEdit.MenuItems.Add(this.mnuEditSchedule);
            this.mnuEdit.MenuItems.Add(this.mnuEditWeldSpeed);
            this.mnuEdit.Pressed = false;
            this.mnuEdit.Text = "Edit";
            this.mnuEdit.Width = 128;
            this.mnuEditSchedule.Checked = false;
            this.mnuEditSchedule.DockToRight = false;
            this.mnuEditSchedule.Enabled = true;
            this.mnuEditSchedule.Image = null;
            this.mnuEditSchedule.ImageSelected = null;
            this.mnuEditSchedule.Index = 0;
            this.mnuEditSchedule.Pressed = false;
            this.mnuEditSchedule.Text = "Schedule";
            this.mnuEditSchedule.Width = 128;
            this.mnuEditSchedule.Click += new EventHandler(this.mnuEditSchedule_Click);
            this.mnuEditWeldSpeed.Checked = false;
            this.mnuEditWeldSpeed.DockToRight = false;
            this.mnuEditWeldSpeed.Enabled = true;
            this.mnuEditWeldSpeed.Image = null;
            this.mnuEditWeldSpeed.ImageSelected = null;
            this.mnuEditWeldSpeed.Index = 1;
            this.mnuEditWeldSpeed.Pressed = false;
            this.mnuEditWeldSpeed.Text = "WeldSpeed";
            this.mnuEditWeldSpeed.Width = 128;
            this.mnuEditWeldSpeed.Click += new EventHandler(this.mnuEditWeldSpeed_Click);
            this.mnuNew.Checked = false;
            this.mnuNew.DockToRight = false;
            this.mnuNew.Enabled = true;
            this.mnuNew.Image = null;
            this.mnuNew.ImageSelected = null;
            this.mnuNew.Index = 1;
            this.mnuNew.Pressed = false;
            this.mnuNew.Text = "New";
            this.mnuNew.Width = 128;
            this.mnuNew.Click += new EventHandler(this.mnuNew_Click);
            this.mnuRefresh.Checked = false;
            this.mnuRefresh.DockToRight = false;
            this.mnuRefresh.Enabled = true;
            this.mnuRefresh.Image = null;
            this.mnuRefresh.ImageSelected = null;
            this.mnuRefresh.Index = 2;
            this.mnuRefresh.Pressed = false;
            this.mnuRefresh.Text = "Refresh";
            this.mnuRefresh.Width = 128;
            this.mnuRefresh.Click += new EventHandler(this.mnuRefresh_Click);
            this.mnuExit.Checked = false;
            this.mnuExit.DockToRight = true;
            this.mnuExit.Enabled = true;
            this.mnuExit.Image = (Image) manager.GetObject("mnuExit.Image");
            this.mnuExit.ImageSelected = null;
            this.mnuExit.Index = 3;
            this.mnuExit.Pressed = false;
            this.mnuExit.Width = 128;
            this.mnuExit.Click += new EventHandler(this.mnuExit_Click);
            this.cbTaskSelection.Font = TpsFont.Font12b;
            this.cbTaskSelection.Location = new Point(487, 0);
            this.cbTaskSelection.Size = new Size(150, 23);
            this.cbTaskSelection.TabIndex = 7;
            this.cbTaskSelection.Text = "combobox1";
            this._lblCurrentMode.Font = TpsFont.Font10b;
            this._lblCurrentMode.Location = new Point(15, 31);
            this._lblCurrentMode.Size = new Size(148, 24);
            this._lblCurrentMode.TabIndex = 10;
            this._lblCurrentMode.TextAlignment = ContentAlignment.TopLeft;
            this._lblCurrentMode.Title = "Configured Mode : ";
            this._lblCurrentModeTxt.Font = TpsFont.Font10b;
            this._lblCurrentModeTxt.Location = new Point(157, 31);
            this._lblCurrentModeTxt.Size = new Size(85, 24);
            this._lblCurrentModeTxt.TabIndex = 11;
            this._lblCurrentModeTxt.TextAlignment = ContentAlignment.TopLeft;
            this._lblCurrentModeTxt.Title = "Standard";
            this.panel1.Controls.Add(this._gbEditWelddata);
            this.panel1.Location = new Point(3, 90);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(265, 230);
            this.panel1.Visible = false;
            this.panel2.Controls.Add(this._gbEditWeldSpeed);
            this.panel2.Location = new Point(0, 76);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(231, 272);
            this.panel2.Visible = false;
            this.tbWeldSpeed.Location = new Point(555, 90);
            this.tbWeldSpeed.Name = "tbWeldSpeed";
            this.tbWeldSpeed.Size = new Size(73, 23);
            this.tbWeldSpeed.TabIndex = 24;
            this.tbWeldSpeed.Visible = false;
            base.AutoScaleMode = AutoScaleMode.Inherit;
            base.Controls.Add(this.panel2);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.tbWeldSpeed);
            base.Controls.Add(this._lblCurrentModeTxt);
            base.Controls.Add(this.listView1);
            base.Controls.Add(this._lblCurrentMode);
            base.Controls.Add(this.cbTaskSelection);
            base.Controls.Add(this.commandBar1);
            base.Size = new Size(640, 390);
            base.Text = "SyncroWeld 1.0.1";
            base.Controls.SetChildIndex(this.commandBar1, 0);
            base.Controls.SetChildIndex(this.cbTaskSelection, 0);
            base.Controls.SetChildIndex(this._lblCurrentMode, 0);
            base.Controls.SetChildIndex(this.listView1, 0);
            base.Controls.SetChildIndex(this._lblCurrentModeTxt, 0);
            base.Controls.SetChildIndex(this.tbWeldSpeed, 0);
            base.Controls.SetChildIndex(this.panel1, 0);
            base.Controls.SetChildIndex(this.panel2, 0);
            this._gbEditWeldSpeed.ResumeLayout(false);
            this._gbEditWelddata.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The IsDisposed check makes a second call do nothing, and the finally block disposes the
        /// base class even if disposing the components throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!base.IsDisposed)
            {
                try
                {
                    if (disposing && (this.components != null))
                    {
                        this.components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        /// <summary>
        /// Keeps the selected row's cells in the string fields for the edit dialogs. Sub-item
        /// positions follow the column order set by CfgListView; WeldSpeed, for example, is
        /// sub-item 4 in Standard, 3 in Seam and 2 in Manual.
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.myListView = sender as ABB.Robotics.Tps.Windows.Forms.ListView;
            // The Tag holds the RapidData put on the row when it was added.
            this._SelectedWelddata = this.listView1.SelectedItem.Tag as RapidData;
            // Loads the MELTENEX schedule fields of the selected welddata so the edit dialogs and the
            // rebuilt rows read current values; the mode decides which fields are read.
            this._MELTENEXData.ConfiguredMode = (int) this._ConfiguredPowerSourceMode;
            this._MELTENEXData.InitClassData(this._SelectedWelddata);
            switch (this._ConfiguredPowerSourceMode)
            {
                case Mode.Standard:
                    this.WeldDataName = this.myListView.Items[this.myListView.SelectedIndex].SubItems[0].Text;
                    this.GroupNo = this.myListView.Items[this.myListView.SelectedIndex].SubItems[1].Text;
                    this.PartNo = this.myListView.Items[this.myListView.SelectedIndex].SubItems[2].Text;
                    this.ProgNo = this.myListView.Items[this.myListView.SelectedIndex].SubItems[3].Text;
                    this.WeldSpeed = this.myListView.Items[this.myListView.SelectedIndex].SubItems[4].Text;
                    break;

                case Mode.Seam:
                    this.WeldDataName = this.myListView.Items[this.myListView.SelectedIndex].SubItems[0].Text;
                    this.SeamNo = this.myListView.Items[this.myListView.SelectedIndex].SubItems[1].Text;
                    this.ProgNo = this.myListView.Items[this.myListView.SelectedIndex].SubItems[2].Text;
                    this.WeldSpeed = this.myListView.Items[this.myListView.SelectedIndex].SubItems[3].Text;
                    break;

                case Mode.Manuell:
                    this.WeldDataName = this.myListView.Items[this.myListView.SelectedIndex].SubItems[0].Text;
                    this.ProgNo = this.myListView.Items[this.myListView.SelectedIndex].SubItems[1].Text;
                    this.WeldSpeed = this.myListView.Items[this.myListView.SelectedIndex].SubItems[2].Text;
                    break;
            }
            // Stored for the row replacement done by OK_Click and btnApplyWeldSpeed_Click.
            this.ListViewIndex = this.myListView.SelectedIndex;
        }

        /// <summary>
        /// Opens the weld speed editor. The text box is placed over the selected row's WeldSpeed
        /// cell, preloaded with its value and selected, and the number pad types into it. It relies
        /// on a prior selection, since PositionEditField reads myListView.
        /// </summary>
        private void mnuEditWeldSpeed_Click(object sender, EventArgs e)
        {
            this.PositionEditField();
            this.tbWeldSpeed.Focus();
            this.tbWeldSpeed.SelectAll();
            this.tbWeldSpeed.BringToFront();
            this.tbWeldSpeed.Visible = true;
            this.tbWeldSpeed.BackColor = Color.White;
            this.tbWeldSpeed.ForeColor = Color.Black;
            this.panel2.Visible = true;
            this.numPad1.Target = this.tbWeldSpeed;
        }

        /// <summary>
        /// Loads the schedule combos from the selected welddata before showing the schedule panel.
        /// </summary>
        private void mnuEditSchedule_Click(object sender, EventArgs e)
        {
            this.UpdateScheduleView();
            this.panel1.Visible = true;
            this.panel1.Focus();
        }

        /// <summary>
        /// Releases the cMELTENEX object and the RAPID data held by the view, hides the caller's
        /// progress bar and closes the view.
        /// </summary>
        private void mnuExit_Click(object sender, EventArgs e)
        {
            if (this._MELTENEXData != null)
            {
                this._MELTENEXData.Dispose();
                this._MELTENEXData = null;
            }
            if (this._SelectedWelddata != null)
            {
                this._SelectedWelddata.Dispose();
                this._SelectedWelddata = null;
            }
            if (this._rd != null)
            {
                this._rd.Dispose();
                this._rd = null;
            }
            if (this._rsDataType != null)
            {
                foreach (RapidSymbol symbol in this._rsDataType)
                {
                    symbol.Dispose();
                }
                this._rsDataType = null;
            }
            if (this._Welddata != null)
            {
                this._Welddata.Dispose();
            }
            if (this._mainarc != null)
            {
                this._mainarc.Dispose();
            }
            this._tmpRapidData = null;
            this._tmpWeldData = null;
            this._PBar.Visible = false;
            base.CloseMe();
        }

        /// <summary>
        /// Opens the standard RapidData view, but not while the controller is in automatic mode.
        /// Launch failures and exceptions are shown in a message box instead of being thrown.
        /// </summary>
        private void mnuNew_Click(object sender, EventArgs e)
        {
            ControllerOperatingMode operatingMode = this._controller.OperatingMode;
            try
            {
                if (operatingMode == ControllerOperatingMode.Auto)
                {
                    GTPUMessageBox.Show(this, null, "Functionality disabled as the robot controller is in automatic mode", "Automatic Mode", MessageBoxIcon.Asterisk, MessageBoxButtons.OK);
                }
                else if (!this._iTpsSite.LaunchView(FpStandardView.RL, null, true, out this._cookieD))
                {
                    GTPUMessageBox.Show(this, null, "Could not start RapidData application", "RapidData", MessageBoxIcon.Asterisk, MessageBoxButtons.OK);
                }
            }
            catch (Exception exception)
            {
                GTPUMessageBox.Show(this, null, exception.ToString(), "Exception", MessageBoxIcon.Asterisk, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Reloads the view for the task currently in the combo box.
        /// </summary>
        private void mnuRefresh_Click(object sender, EventArgs e)
        {
            this.UpdateControls();
        }

        /// <summary>
        /// Writes the schedule picks to the controller and rebuilds the edited row. The selection
        /// handler is detached first so that removing and reinserting the row does not reload the
        /// MELTENEX data or overwrite the cached cells midway.
        /// </summary>
        private void OK_Click(object sender, EventArgs e)
        {
            this.listView1.SelectedIndexChanged -= new EventHandler(this.listView1_SelectedIndexChanged);
            this.WriteWeldDataToRapid();
            // The edited row is dropped and a new one inserted in its place with values read back
            // from the MELTENEX data, then the old index is reselected.
            this.listView1.Items.RemoveAt(this.ListViewIndex);
            this.lvItem = new ABB.Robotics.Tps.Windows.Forms.ListViewItem(this.WeldDataName);
            this.listView1.Items.Insert(this.ListViewIndex, this.lvItem);
            this.lvItem.Tag = this._SelectedWelddata;
            switch (this._ConfiguredPowerSourceMode)
            {
                case Mode.Standard:
                    this.lvItem.SubItems.Add(this._MELTENEXData.GroupNo.ToString());
                    this.lvItem.SubItems.Add(this._MELTENEXData.PartNo.ToString());
                    this.lvItem.SubItems.Add(this._MELTENEXData.ProgrammNo.ToString());
                    this.lvItem.SubItems.Add(this._MELTENEXData.WeldSpeed.ToString());
                    break;

                case Mode.Seam:
                    this.lvItem.SubItems.Add(this._MELTENEXData.SeamNo.ToString());
                    this.lvItem.SubItems.Add(this._MELTENEXData.ProgrammNo.ToString());
                    this.lvItem.SubItems.Add(this._MELTENEXData.WeldSpeed.ToString());
                    break;

                case Mode.Manuell:
                    this.lvItem.SubItems.Add(this._MELTENEXData.ProgrammNo.ToString());
                    this.lvItem.SubItems.Add(this._MELTENEXData.WeldSpeed.ToString());
                    break;
            }
            // Reselecting by index while the handler is still detached keeps the edited values in
            // the cMELTENEX object; the handler is attached again afterwards.
            this.listView1.Sort();
            this.listView1.SelectedIndex = this.ListViewIndex;
            this.listView1.SelectedIndexChanged += new EventHandler(this.listView1_SelectedIndexChanged);
            this.panel1.Visible = false;
            this.tbWeldSpeed.Visible = false;
        }

        /// <summary>
        /// Fires as the list scrolls. While fewer rows are shown than symbols were found, the next
        /// page is appended, starting at the current row count.
        /// </summary>
        private void listView1_ScopeChange(object sender, EventArgs e)
        {
            if (this._rsDataType.Length != this.listView1.Items.Count)
            {
                int[] startPoint = new int[] { this.listView1.Items.Count + 1 };
                this.AddWelddataToListView(this._rsDataType.Length, startPoint);
            }
        }

        /// <summary>
        /// Places the weld speed box over the WeldSpeed cell. Each mode's offset puts it at x =
        /// 560: 390 + 170 in Seam, 320 + 240 in Standard and 460 + 100 in Manual. The y value is
        /// the row's top inside the list plus the list's own top, and the height matches the row.
        /// </summary>
        private void PositionEditField()
        {
            if (this._ConfiguredPowerSourceMode == Mode.Seam)
            {
                this.tbWeldSpeed.Text = this.myListView.Items[this.myListView.SelectedIndex].SubItems[3].Text;
                this.tbWeldSpeed.Location = new Point((this._Weldata.Width + 170), (this.myListView.SelectedItem.Bounds.Location.Y + this.myListView.Location.Y));
            }
            if (this._ConfiguredPowerSourceMode == Mode.Standard)
            {
                this.tbWeldSpeed.Text = this.myListView.Items[this.myListView.SelectedIndex].SubItems[4].Text;
                this.tbWeldSpeed.Location = new Point((this._Weldata.Width + 240), (this.myListView.SelectedItem.Bounds.Location.Y + this.myListView.Location.Y));
            }
            if (this._ConfiguredPowerSourceMode == Mode.Manuell)
            {
                this.tbWeldSpeed.Text = this.myListView.Items[this.myListView.SelectedIndex].SubItems[2].Text;
                this.tbWeldSpeed.Location = new Point((this._Weldata.Width + 100), (this.myListView.SelectedItem.Bounds.Location.Y + this.myListView.Location.Y));
            }
            this.tbWeldSpeed.Height = this.myListView.SelectedItem.Bounds.Height;
        }

        /// <summary>
        /// Callback of the no-welddata message. Either answer clears the list and disables Edit, so
        /// no rows from the previous task remain.
        /// </summary>
        private void StartAnew(object sender, MessageBoxEventArgs e)
        {
            if (e.DialogResult == DialogResult.OK)
            {
                this.listView1.Items.Clear();
                this.mnuEdit.Enabled = false;
            }
            if (e.DialogResult == DialogResult.Cancel)
            {
                this.listView1.Items.Clear();
                this.mnuEdit.Enabled = false;
            }
        }

        /// <summary>
        /// Reloads everything for the task in the combo box, in the same order the constructor
        /// uses, and checks the modify grant for Edit and New again on each call.
        /// </summary>
        private void UpdateControls()
        {
            Cursor.Current = Cursors.WaitCursor;
            UserAuthorizationSystem authorizationSystem = this._controller.AuthorizationSystem;
            if (authorizationSystem.CheckDemandGrant(Grant.ModifyRapidDataValue))
            {
                this.mnuEdit.Enabled = true;
                this.mnuNew.Enabled = true;
            }
            else
            {
                this.mnuEdit.Enabled = false;
                this.mnuNew.Enabled = false;
            }
            this._stTask = this.cbTaskSelection.SelectedItem.ToString();
            this.GetConfiguredPowerSourceMode();
            this.CfgListView();
            // The part or seam range depends on the mode just read.
            this.FillComboBoxWithValue();
            this.SearchWeldData();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Finds the persistent welddata symbols of the selected task, sorts them by name and shows
        /// the first page. GetTaskNo turns the task name into an index into the GetTasks array. The
        /// result is true only when symbols were found; an empty search or an exception is shown to
        /// the operator and gives false.
        /// </summary>
        public bool SearchWeldData()
        {
            RapidSymbolSearchProperties searchProperties = cMELTENEX.SetSearchProperties(SymbolTypes.Persistent);
            ABB.Robotics.Controllers.RapidDomain.Task[] tasks = this._controller.Rapid.GetTasks();
            try
            {
                int taskNo = this._controllerTools.GetTaskNo(this._stTask);
                this._rsDataType = tasks[taskNo].SearchRapidSymbol(searchProperties, "welddata", string.Empty);
                int length = this._rsDataType.Length;
                if (length > 0)
                {
                    this.QuickSort(this._rsDataType, 0, length - 1);
                    this.listView1.Items.Clear();
                    this.AddWelddataToListView(length, new int[1]);
                    return true;
                }
                GTPUMessageBox.Show(this, new MessageBoxEventHandler(this.StartAnew), "No Welddata has been found in the System for " + this._stTask + ". \n\nPress OK to Exit", "Error", MessageBoxIcon.Hand, MessageBoxButtons.OKCancel);
                return false;
            }
            catch (Exception exception)
            {
                GTPUMessageBox.Show(this, null, exception.ToString(), new object[] { "Exception" });
                return false;
            }
            finally
            {
                // The tasks are disposed here, while the symbols found stay in _rsDataType for
                // later pages.
                if (tasks != null)
                {
                    foreach (ABB.Robotics.Controllers.RapidDomain.Task task in tasks)
                    {
                        task.Dispose();
                    }
                    tasks = null;
                }
            }
        }

        /// <summary>
        /// Appends up to ten rows from _rsDataType, starting at the current row count. With 25
        /// symbols the first call adds rows 0 to 9, a scroll adds 10 to 19, and the next adds the
        /// last 5. Each value's component 0 is the weld speed and component 2 the main arc, whose
        /// components 0 and 1 are the program and schedule numbers.
        /// </summary>
        private void AddWelddataToListView(int length, params int[] _Start)
        {
            int maxItems = 10;
            int count;
            this._tmpWeldData = new RapidSymbol[length];
            this._tmpRapidData = new RapidData[length];
            int start = this.listView1.Items.Count;
            // When every symbol is already listed, remaining is zero and no rows are added.
            int remaining = length - start;
            if (remaining < maxItems)
            {
                count = remaining;
            }
            else
            {
                count = maxItems;
            }
            for (int i = start; i < count + start; i++)
            {
                this._tmpRapidData[i] = this._rsDataType[i] as RapidData;
                this.lvItem = new ABB.Robotics.Tps.Windows.Forms.ListViewItem(this._tmpRapidData[i].Name);
                this.lvItem.Tag = this._tmpRapidData[i];
                this.listView1.Items.Add(this.lvItem);
                this._Welddata = (UserDefined) this._tmpRapidData[i].Value;
                this._mainarc = (UserDefined) this._Welddata.Components[2];
                this.WeldSpeed = this._Welddata.Components[0].ToString();
                switch (this._ConfiguredPowerSourceMode)
                {
                    case Mode.Standard:
                    {
                        // Standard mode packs group and part into one schedule number. For 77
                        // (0x4D), 77 & 0x60 is 64, and dividing by 32 gives group 2; 77 & 0x1F
                        // gives part 13.
                        int schedule = int.Parse(this._mainarc.Components[1].ToString());
                        int groupNo = (schedule & 0x60) / 32;
                        this.lvItem.SubItems.Add(groupNo.ToString());
                        int partNo = schedule & 0x1f;
                        this.lvItem.SubItems.Add(partNo.ToString());
                        break;
                    }
                    // Seam mode shows the schedule number itself as the seam, and Manual mode adds
                    // no schedule cell here.
                    case Mode.Seam:
                        this.lvItem.SubItems.Add(this._mainarc.Components[1].ToString());
                        break;
                }
                // Program and weld speed come last in every mode, matching the final two columns.
                this.lvItem.SubItems.Add(this._mainarc.Components[0].ToString());
                this.lvItem.SubItems.Add(this.WeldSpeed);
            }
            // Selecting the first row of a new list raises SelectedIndexChanged, which loads its
            // schedule data; a later page keeps the operator's selection.
            if (start == 0)
            {
                this.listView1.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Sorts the symbols in place by name with a middle pivot, using the culture-sensitive
        /// string.Compare. Each swap moves both indexes, so after the loop left..j holds names not
        /// greater than the pivot and i..right holds names not less; each side is then sorted
        /// recursively.
        /// </summary>
        private void QuickSort(RapidSymbol[] array, int left, int right)
        {
            int i = left;
            int j = right;
            string pivot = array[(left + right) / 2].Name;
            while (i <= j)
            {
                while (string.Compare(array[i].Name, pivot) < 0)
                {
                    i++;
                }
                while (string.Compare(array[j].Name, pivot) > 0)
                {
                    j--;
                }
                if (i <= j)
                {
                    RapidSymbol swap = array[i];
                    array[i++] = array[j];
                    array[j--] = swap;
                }
            }
            if (left < j)
            {
                this.QuickSort(array, left, j);
            }
            if (i < right)
            {
                this.QuickSort(array, i, right);
            }
        }

        /// <summary>
        /// Points the combo boxes at the stored schedule values of the selected welddata by
        /// subtracting the offsets from FillComboBoxWithValue; part 13 selects index 12, and
        /// program 4 selects index 2. Values below the first entry fall back to index 0. In Seam
        /// mode the part box stands for the seam, and boxes a mode does not use are disabled.
        /// </summary>
        private void UpdateScheduleView()
        {
            try
            {
                this._MELTENEXData.InitClassData(this._SelectedWelddata);
                this._MELTENEXData.TaskNo = this._controllerTools.GetTaskNo(this._stTask);
                this._MELTENEXData.ConfiguredMode = (int) this._ConfiguredPowerSourceMode;
                switch (this._ConfiguredPowerSourceMode)
                {
                    case Mode.Standard:
                    {
                        this._lblPartNo.Text = "PartNo";
                        this.cbGroupNo.Enabled = true;
                        this.cbPartNo.Enabled = true;
                        int partIndex = this._MELTENEXData.PartNo - 1;
                        if (partIndex <= 0)
                        {
                            partIndex = 0;
                        }
                        this.cbGroupNo.SelectedIndex = this._MELTENEXData.GroupNo;
                        this.cbPartNo.SelectedIndex = partIndex;
                        int progIndex = this._MELTENEXData.ProgrammNo - 2;
                        if (progIndex <= 0)
                        {
                            progIndex = 0;
                        }
                        this.cbProgNo.SelectedIndex = progIndex;
                        return;
                    }
                    case Mode.Seam:
                    {
                        this.cbGroupNo.Enabled = false;
                        this.cbPartNo.Enabled = true;
                        this._lblPartNo.Text = "SeamNo";
                        int seamIndex = this._MELTENEXData.SeamNo - 1;
                        if (seamIndex < 0)
                        {
                            seamIndex = 0;
                        }
                        this.cbPartNo.SelectedIndex = seamIndex;
                        int progIndex = this._MELTENEXData.ProgrammNo - 2;
                        if (progIndex < 0)
                        {
                            progIndex = 0;
                        }
                        this.cbProgNo.SelectedIndex = progIndex;
                        return;
                    }
                    case Mode.Manuell:
                    {
                        this.cbGroupNo.Enabled = false;
                        this.cbPartNo.Enabled = false;
                        int progIndex = this._MELTENEXData.ProgrammNo - 2;
                        if (progIndex < 0)
                        {
                            progIndex = 0;
                        }
                        this.cbProgNo.SelectedIndex = progIndex;
                        return;
                    }
                }
            }
            catch (Exception exception)
            {
                // Any failure while loading or selecting is shown in a message box instead of
                // being thrown.
                GTPUMessageBox.Show(this, null, exception.ToString());
            }
        }

        /// <summary>
        /// Takes the picked values from the combo boxes into the MELTENEX data and writes the selected
        /// welddata back to the controller. Group and part are set only in Standard mode and the
        /// seam only in Seam mode.
        /// </summary>
        private void WriteWeldDataToRapid()
        {
            switch (this._ConfiguredPowerSourceMode)
            {
                case Mode.Standard:
                    this._MELTENEXData.GroupNo = Convert.ToInt16(this.cbGroupNo.SelectedItem.ToString());
                    this._MELTENEXData.PartNo = int.Parse(this.cbPartNo.SelectedItem.ToString());
                    break;

                case Mode.Seam:
                    // In Seam mode the part box lists seam numbers, so its pick becomes SeamNo.
                    this._MELTENEXData.SeamNo = int.Parse(this.cbPartNo.SelectedItem.ToString());
                    break;
            }
            // The program number is taken in every mode.
            this._MELTENEXData.ProgrammNo = int.Parse(this.cbProgNo.SelectedItem.ToString());
            this._MELTENEXData.WriteWeldData(this._SelectedWelddata);
        }

        /// <summary>
        /// Writes the typed weld speed text to the selected welddata and rebuilds its row with the
        /// same detach, replace and reselect steps as OK_Click, then hides the speed editor.
        /// </summary>
        private void btnApplyWeldSpeed_Click(object sender, EventArgs e)
        {
            this.listView1.SelectedIndexChanged -= new EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.Items.RemoveAt(this.ListViewIndex);
            this._MELTENEXData.WeldSpeed = this.tbWeldSpeed.Text;
            this._MELTENEXData.WriteWeldData(this._SelectedWelddata);
            this.lvItem = new ABB.Robotics.Tps.Windows.Forms.ListViewItem(this.WeldDataName);
            this.listView1.Items.Insert(this.ListViewIndex, this.lvItem);
            this.lvItem.Tag = this._SelectedWelddata;
            switch (this._ConfiguredPowerSourceMode)
            {
                case Mode.Standard:
                    this.lvItem.SubItems.Add(this._MELTENEXData.GroupNo.ToString());
                    this.lvItem.SubItems.Add(this._MELTENEXData.PartNo.ToString());
                    this.lvItem.SubItems.Add(this._MELTENEXData.ProgrammNo.ToString());
                    this.lvItem.SubItems.Add(this._MELTENEXData.WeldSpeed.ToString());
                    break;

                case Mode.Seam:
                    this.lvItem.SubItems.Add(this._MELTENEXData.SeamNo.ToString());
                    this.lvItem.SubItems.Add(this._MELTENEXData.ProgrammNo.ToString());
                    this.lvItem.SubItems.Add(this._MELTENEXData.WeldSpeed.ToString());
                    break;

                case Mode.Manuell:
                    this.lvItem.SubItems.Add(this._MELTENEXData.ProgrammNo.ToString());
                    this.lvItem.SubItems.Add(this._MELTENEXData.WeldSpeed.ToString());
                    break;
            }
            this.listView1.Sort();
            this.listView1.Refresh();
            this.listView1.SelectedIndex = this.ListViewIndex;
            this.listView1.SelectedIndexChanged += new EventHandler(this.listView1_SelectedIndexChanged);
            this.panel2.Visible = false;
            this.tbWeldSpeed.Visible = false;
        }

        /// <summary>
        /// Discards the typed speed; the refresh redraws the cell the text box covered.
        /// </summary>
        private void _btnCancel_Click(object sender, EventArgs e)
        {
            this.panel2.Visible = false;
            this.tbWeldSpeed.Visible = false;
            this.listView1.Refresh();
        }

        /// <summary>
        /// Switching the task reloads the mode, columns, ranges and rows for the new task.
        /// </summary>
        private void cbTaskSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateControls();
        }

        /// <summary>
        /// Double-click opens the schedule panel the same way as Edit, Schedule.
        /// </summary>
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            this.UpdateScheduleView();
            this.panel1.Visible = true;
            this.panel1.Focus();
        }
        /// <summary>
        /// Discards the combo picks; the next opening reloads them from the stored data.
        /// </summary>
        private void btnCancelEditWelddata_Click(object sender, EventArgs e)
        {
            this.panel1.Visible = false;
        }

        /// <summary>
        /// Member order matters: the value is cast to int for cMELTENEX.ConfiguredMode, giving
        /// Standard 0, Seam 1 and Manuell 2.
        /// </summary>
        public enum Mode
        {
            Standard,
            Seam,
            Manuell
        }
    }
}
