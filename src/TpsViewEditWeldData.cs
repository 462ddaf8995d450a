/*
 * Shows a touch-panel form where the operator edits four weld values (group, part and program
 * number, and weld speed) for the weld data and task taken from cCurrentWeldData. The constructor
 * copies those values into the list rows and into a cMELTENEX object. Tapping a row stores its
 * index in ListViewIndex, lays a text box over that row's Value cell and opens a panel whose
 * number pad types into that box. Each keystroke is mirrored into the row when in range. OK checks
 * the range again, then WriteWeldDataToRapid copies the value into cMELTENEX and the row. Cancel
 * only hides the panel, while Exit hides it and closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ABB.Robotics;
using ABB.Robotics.Controllers;
using ABB.Robotics.Controllers.RapidDomain;
using ABB.Robotics.ControllerTools;
using ABB.Robotics.Tps.Windows.Forms;

using ListView = ABB.Robotics.Tps.Windows.Forms.ListView;
using ColumnHeader = ABB.Robotics.Tps.Windows.Forms.ColumnHeader;
using ListViewItem = ABB.Robotics.Tps.Windows.Forms.ListViewItem;
using MenuItem = ABB.Robotics.Tps.Windows.Forms.MenuItem;
using Button = ABB.Robotics.Tps.Windows.Forms.Button;
using GroupBox = ABB.Robotics.Tps.Windows.Forms.GroupBox;
using Panel = System.Windows.Forms.Panel;
using TextBox = System.Windows.Forms.TextBox;

namespace TpsViewSyncroWeld
{
	public class TpsViewEditWeldData : TpsForm

	{
		private CommandBar commandBar1;
		private ListView listView1;
		private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
		private ListViewItem lvValue_1;
		private ListViewItem lvValue_2;
		private ListViewItem lvValue_3;
		private ListViewItem lvValue_4;
		private MenuItem menuItem1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Controller _controller;

		/// <summary>
		/// Built only by the Controller constructor, and holds the values applied through
		/// WriteWeldDataToRapid.
		/// </summary>
		cMELTENEX _MELTENEXData;

		/// <summary>
		/// Text copies of cCurrentWeldData's values, read once in the constructor. Later edits
		/// update the list and _MELTENEXData, not these fields.
		/// </summary>
		private string _GroupNo;
		private string _PartNo;
		private string _ProgNo;
		private string _WeldSpeed;
		private string _WeldDataName;
		private string _Task;
        private string _ConfiguredPowerSourceMode;
        private TpsLabel lblSelectedWeldDataTxt;
        private TpsLabel lblSelectedWeldData;
        private TpsLabel lblSelectedTask;
        private TpsLabel lblSelectedTaskTxt;
	    private Panel panel2;
	    private GroupBox groupBox3;
	    private Button btnCancel;
	    private Button btnApply;
        private NumPad numPad1;
        private TextBox textBox1;
        private cControllerTools _controllerTools;

	    public TpsViewEditWeldData()
		{

			InitializeComponent();
		}

		/// <summary>
		/// The group, part and program numbers stored in cCurrentWeldData must be integer text,
		/// since Int32.Parse throws on anything else and the form is then never built.
		/// </summary>
		public TpsViewEditWeldData(ref Controller ctrl)
		{
			InitializeComponent();

			_controller = ctrl;

		    _ConfiguredPowerSourceMode = cCurrentWeldData.ConfiguredMode; 
			_GroupNo = cCurrentWeldData.GroupNo;
			_PartNo = cCurrentWeldData.PartNo;
			_ProgNo	= cCurrentWeldData.ProgNo;
			_WeldSpeed = cCurrentWeldData.WeldSpeed;
			_WeldDataName = cCurrentWeldData.WeldDataName;
			_Task = cCurrentWeldData.Task;
				
						
			_MELTENEXData = new cMELTENEX(ref _controller);

		    _controllerTools = new cControllerTools(ref _controller); 

            Text = _controllerTools.ApplicationTitle;
			lblSelectedWeldDataTxt.Text = _WeldDataName;
            lblSelectedTaskTxt.Text = _Task;

            // Sub-items follow the column order Parameter, Value, Range, Unit set in
            // InitializeComponent, so SubItems[1] is the value that every handler reads and
            // writes. Only the weld-speed row gets a fourth, unit, entry.
            lvValue_1.SubItems.Add(_GroupNo);
			lvValue_1.SubItems.Add("0-3");
			_MELTENEXData.GroupNo = Int32.Parse(_GroupNo);

			lvValue_2.SubItems.Add(_PartNo);
            lvValue_2.SubItems.Add("1-31");
			_MELTENEXData.PartNo = Int32.Parse(_PartNo);

			lvValue_3.SubItems.Add(_ProgNo);
            lvValue_3.SubItems.Add("2-6");
			_MELTENEXData.ProgrammNo = Int32.Parse(_ProgNo);

			lvValue_4.SubItems.Add(_WeldSpeed);
            lvValue_4.SubItems.Add("-");
			lvValue_4.SubItems.Add("mm/s");
			_MELTENEXData.WeldSpeed = _WeldSpeed;
			// The task name shown on screen is turned into a task number for cMELTENEX.
			_MELTENEXData.TaskNo = _controllerTools.GetTaskNo(_Task);

			_MELTENEXData.SelectedWeldData = _WeldDataName;

		    // Row 0 starts selected, matching the initial ListViewIndex of 0.
		    listView1.SelectedIndex = 0;

            // These handlers are hooked here rather than in InitializeComponent, and textBox1
            // stays hidden until a row is tapped.
            this.listView1.Click += new System.EventHandler(this.listView1_Click);
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            textBox1.Visible = false;
		}

        /// <summary>
        /// This mirrors the typed value into the list while the operator types, but only when it is
        /// a number within the row's limits. Other text, such as a lone decimal point or an
        /// out-of-range value, leaves the previous value showing. Nothing is sent to the controller
        /// here.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (textBox1.Text.Length == 0)
                return;

            switch (ListViewIndex)
            {
                case 0:
                    if (int.TryParse(textBox1.Text, out int groupNo) && groupNo >= 0 && groupNo <= 3)
                    {
                        lvValue_1.SubItems[1].Text = textBox1.Text;
                    }
                    break;
                case 1:
                    if (int.TryParse(textBox1.Text, out int partNo) && partNo >= 1 && partNo <= 31)
                    {
                        lvValue_2.SubItems[1].Text = textBox1.Text;
                    }
                    break;
                case 2:
                    if (int.TryParse(textBox1.Text, out int progNo) && progNo >= 2 && progNo <= 6)
                    {
                        lvValue_3.SubItems[1].Text = textBox1.Text;
                    }
                    break;
                case 3:
                    // float.TryParse follows the current culture, so the decimal separator it
                    // accepts depends on the locale.
                    if (float.TryParse(textBox1.Text, out float weldSpeed) && weldSpeed >= 0 && weldSpeed <= 5000)
                    {
                        lvValue_4.SubItems[1].Text = textBox1.Text;
                    }
                    break;
            }
        }

        ListView myListView;
        /// <summary>
        /// The row being edited, shared by the click, text-change, OK and write handlers. All four
        /// switches assume rows 0 to 3 are lvValue_1 to lvValue_4, which the ascending sort keeps
        /// because GroupNo, PartNo, ProgramNo and WeldSpeed already sort in that order.
        /// </summary>
        int ListViewIndex = 0;

        private void listView1_Click(object sender, System.EventArgs e)
        {
            myListView = sender as ListView;                   
            // The index is stored before PositionEditField sets textBox1.Text, so the TextChanged
            // event that this fires checks the text against the newly tapped row's limits.
            ListViewIndex = myListView.SelectedIndex;

            switch (ListViewIndex)
            {
                case 0:
                    // These titles spell out the same limits that the TextChanged and OK checks
                    // enforce, so keep them in step when a range changes.
                    groupBox3.Title = "MinValue: 0 , MaxValue: 3";
                    break;
                case 1:
                    groupBox3.Title = "MinValue: 1 , MaxValue: 31";
                    break;
                case 2:
                    groupBox3.Title = "MinValue: 2 , MaxValue: 6";
                    break;
                case 3:
                    groupBox3.Title = "MinValue: 0 , MaxValue: 5000";
                    break;

            }

            PositionEditField();

            textBox1.Focus();
            textBox1.SelectAll();
            textBox1.BringToFront();
            textBox1.Visible = true;
            textBox1.BackColor = System.Drawing.Color.White; 
            textBox1.ForeColor = System.Drawing.Color.Black; 
            
            // The number pad types into textBox1. Its sign key is disabled in InitializeComponent,
            // which fits the ranges because none of them is negative.
            numPad1.Target = textBox1;

            panel2.Visible = true;
        }

		/// <summary>
		/// The value is written and the pad closed only when it is a number within the row's limits.
		/// Otherwise the pad stays open for a new entry.
		/// </summary>
		private void btnApply_Click(object sender, System.EventArgs e)
		{
            // Empty text does nothing and leaves the pad open. The same range checks as in
            // textBox1_TextChanged decide whether the value is written.
            if (textBox1.Text.Length == 0)
                return;

            switch (ListViewIndex)
            {
                case 0:
                    if (int.TryParse(textBox1.Text, out int groupNo) && groupNo >= 0 && groupNo <= 3)
                    {
                        WriteWeldDataToRapid();                    
                        panel2.Visible = false;
                        textBox1.Visible = false;
                    }
                    break;
                case 1:
                    if (int.TryParse(textBox1.Text, out int partNo) && partNo >= 1 && partNo <= 31)
                    {
                        WriteWeldDataToRapid();                    
                        panel2.Visible = false; 
                        textBox1.Visible = false;
                    }
                    break;
                case 2:
                    if (int.TryParse(textBox1.Text, out int progNo) && progNo >= 2 && progNo <= 6)
                    {
                        WriteWeldDataToRapid();                    
                        panel2.Visible = false; 
                        textBox1.Visible = false;
                    }
                    break;
                case 3:
                    if(float.TryParse(textBox1.Text, out float weldSpeed) && weldSpeed >= 0 && weldSpeed <= 5000)
                    {
                        WriteWeldDataToRapid();                    
                        panel2.Visible = false;
                        textBox1.Visible = false;
                    }
                    break;
            }
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			panel2.Visible = false;
			// Hides any open number pad before closing the form.
			CloseMe();
		}

		/// <summary>
		/// This discards the entry. The list can still show the mirrored value, but cMELTENEX keeps the
		/// last written one.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			panel2.Visible = false;
            textBox1.Visible = false;
        }

        private void PositionEditField()
        {
            // Starts the edit from the row's current value. The box sits at X = 350 + 20 = 370,
            // inside the Value column that follows the 350-wide Parameter column. Its Y is the
            // row's Y plus the list's top of 61, so the box covers the tapped value.
            textBox1.Text = this.myListView.Items[myListView.SelectedIndex].SubItems[1].Text;                         
            textBox1.Location = new System.Drawing.Point(this.columnHeader1.Width + 20, this.myListView.SelectedItem.Bounds.Location.Y + myListView.Location.Y );
            textBox1.Height = this.myListView.SelectedItem.Bounds.Height;                      
        }
		
		/// <summary>
		/// Called only by btnApply_Click after its range check passes, so Convert.ToInt16 always
		/// gets integer text between 0 and 31. The weld speed is passed on as the typed text rather
		/// than as a number, so 12.5 reaches cMELTENEX as the string "12.5".
		/// </summary>
		private void WriteWeldDataToRapid()
		{
            switch (ListViewIndex)
            {
                case 0:
					_MELTENEXData.GroupNo = Convert.ToInt16(textBox1.Text);
                    lvValue_1.SubItems[1].Text = textBox1.Text;
                    break;
                case 1:  
					_MELTENEXData.PartNo = Convert.ToInt16(textBox1.Text);
                    lvValue_2.SubItems[1].Text = textBox1.Text;
                    break;
                case 2:
					_MELTENEXData.ProgrammNo = Convert.ToInt16(textBox1.Text);  
                    lvValue_3.SubItems[1].Text = textBox1.Text;
                    break;
                case 3:
                    _MELTENEXData.WeldSpeed = textBox1.Text;
                    lvValue_4.SubItems[1].Text = textBox1.Text;
                    break;
            }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // The IsDisposed check keeps a second call from disposing again. The finally block
            // makes the base form dispose even if components.Dispose throws.
            if (!IsDisposed)
            {
                try
                {
                    if (disposing)
                    {
                        if (components != null)
                        {
                            components.Dispose();
                        }
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
		{
            this.commandBar1 = new ABB.Robotics.Tps.Windows.Forms.CommandBar();
            this.menuItem1 = new ABB.Robotics.Tps.Windows.Forms.MenuItem();
            this.listView1 = new ABB.Robotics.Tps.Windows.Forms.ListView();
            this.columnHeader1 = new ABB.Robotics.Tps.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new ABB.Robotics.Tps.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new ABB.Robotics.Tps.Windows.Forms.ColumnHeader();
            this.lvValue_1 = new ABB.Robotics.Tps.Windows.Forms.ListViewItem();
            this.lvValue_2 = new ABB.Robotics.Tps.Windows.Forms.ListViewItem();
            this.lvValue_3 = new ABB.Robotics.Tps.Windows.Forms.ListViewItem();
            this.lvValue_4 = new ABB.Robotics.Tps.Windows.Forms.ListViewItem();
            this.lblSelectedWeldDataTxt = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.lblSelectedWeldData = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.lblSelectedTask = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.lblSelectedTaskTxt = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox3 = new ABB.Robotics.Tps.Windows.Forms.GroupBox();
            this.btnCancel = new ABB.Robotics.Tps.Windows.Forms.Button();
            this.btnApply = new ABB.Robotics.Tps.Windows.Forms.Button();
            this.numPad1 = new ABB.Robotics.Tps.Windows.Forms.NumPad();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.columnHeader4 = new ABB.Robotics.Tps.Windows.Forms.ColumnHeader();
            this.panel2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // commandBar1
            // 
            this.commandBar1.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.commandBar1.Location = new System.Drawing.Point(-1, 347);
            this.commandBar1.MenuItems.Add(this.menuItem1);
            this.commandBar1.Size = new System.Drawing.Size(640, 43);
            this.commandBar1.TabIndex = 2;
            // 
            // menuItem1
            // 
            this.menuItem1.Checked = false;
            this.menuItem1.DockToRight = true;
            this.menuItem1.Enabled = true;
            this.menuItem1.Image = null;
            this.menuItem1.ImageSelected = null;
            this.menuItem1.Index = 0;
            this.menuItem1.Pressed = false;
            this.menuItem1.Text = "Exit";
            this.menuItem1.Width = 128;
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // listView1
            // 
            this.listView1.Columns.Add(this.columnHeader1);
            this.listView1.Columns.Add(this.columnHeader3);
            this.listView1.Columns.Add(this.columnHeader2);
            this.listView1.Columns.Add(this.columnHeader4);
            this.listView1.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Clickable;
            this.listView1.Items.Add(this.lvValue_1);
            this.listView1.Items.Add(this.lvValue_2);
            this.listView1.Items.Add(this.lvValue_3);
            this.listView1.Items.Add(this.lvValue_4);
            this.listView1.Location = new System.Drawing.Point(0, 61);
            this.listView1.ShowSelection = true;
            this.listView1.Size = new System.Drawing.Size(640, 287);
            this.listView1.Sorting = ABB.Robotics.Tps.Windows.Forms.SortOrder.Ascending;
            this.listView1.TabIndex = 3;
            this.listView1.TopItemIndex = 0;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.HeaderSorter = null;
            this.columnHeader1.Text = "Parameter";
            this.columnHeader1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.columnHeader1.Width = 350;
            // 
            // columnHeader2
            // 
            this.columnHeader2.HeaderSorter = null;
            this.columnHeader2.Text = "Range";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader2.Width = 100;
            // 
            // columnHeader3
            // 
            this.columnHeader3.HeaderSorter = null;
            this.columnHeader3.Text = "Value";
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader3.Width = 100;
            // 
            // lvValue_1
            // 
            this.lvValue_1.ItemName = "LVItem";
            this.lvValue_1.ListView = this.listView1;
            this.lvValue_1.Text = "GroupNo";
            // 
            // lvValue_2
            // 
            this.lvValue_2.ItemName = "LVItem";
            this.lvValue_2.ListView = this.listView1;
            this.lvValue_2.Text = "PartNo";
            // 
            // lvValue_3
            // 
            this.lvValue_3.ItemName = "LVItem";
            this.lvValue_3.ListView = this.listView1;
            this.lvValue_3.Text = "ProgramNo";
            // 
            // lvValue_4
            // 
            this.lvValue_4.ItemName = "LVItem";
            this.lvValue_4.ListView = this.listView1;
            this.lvValue_4.Text = "WeldSpeed";
            // 
            // lblSelectedWeldDataTxt
            // 
            this.lblSelectedWeldDataTxt.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font10b;
            this.lblSelectedWeldDataTxt.Location = new System.Drawing.Point(154, 31);
            this.lblSelectedWeldDataTxt.Size = new System.Drawing.Size(214, 24);
            this.lblSelectedWeldDataTxt.TabIndex = 13;
            this.lblSelectedWeldDataTxt.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lblSelectedWeldDataTxt.Title = "";
            // 
            // lblSelectedWeldData
            // 
            this.lblSelectedWeldData.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font10b;
            this.lblSelectedWeldData.Location = new System.Drawing.Point(15, 31);
            this.lblSelectedWeldData.Size = new System.Drawing.Size(157, 24);
            this.lblSelectedWeldData.TabIndex = 12;
            this.lblSelectedWeldData.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lblSelectedWeldData.Title = "Selected Welddata : ";
            // 
            // lblSelectedTask
            // 
            this.lblSelectedTask.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font10b;
            this.lblSelectedTask.Location = new System.Drawing.Point(383, 31);
            this.lblSelectedTask.Size = new System.Drawing.Size(119, 24);
            this.lblSelectedTask.TabIndex = 14;
            this.lblSelectedTask.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lblSelectedTask.Title = "Selected Task : ";
            // 
            // lblSelectedTaskTxt
            // 
            this.lblSelectedTaskTxt.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font10b;
            this.lblSelectedTaskTxt.Location = new System.Drawing.Point(491, 31);
            this.lblSelectedTaskTxt.Size = new System.Drawing.Size(104, 24);
            this.lblSelectedTaskTxt.TabIndex = 15;
            this.lblSelectedTaskTxt.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lblSelectedTaskTxt.Title = "";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox3);
            this.panel2.Location = new System.Drawing.Point(127, 87);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(227, 261);
            this.panel2.Visible = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnCancel);
            this.groupBox3.Controls.Add(this.btnApply);
            this.groupBox3.Controls.Add(this.numPad1);
            this.groupBox3.HorizontalAlign = ABB.Robotics.Tps.Windows.Forms.HorAlign.Left;
            this.groupBox3.LineStyle = ABB.Robotics.Tps.Windows.Forms.LineStyle.Simple;
            this.groupBox3.Location = new System.Drawing.Point(3, 2);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(220, 256);
            this.groupBox3.Title = "Limit:";
            this.groupBox3.VerticalAlign = ABB.Robotics.Tps.Windows.Forms.VerAlign.Top;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.btnCancel.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
            this.btnCancel.Image = null;
            this.btnCancel.Location = new System.Drawing.Point(135, 227);
            this.btnCancel.Size = new System.Drawing.Size(69, 26);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextAlign = ABB.Robotics.Tps.Windows.Forms.ContentAlignmentABB.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnApply
            // 
            this.btnApply.BackColor = System.Drawing.SystemColors.Control;
            this.btnApply.BackgroundImage = null;
            this.btnApply.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.btnApply.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
            this.btnApply.Image = null;
            this.btnApply.Location = new System.Drawing.Point(14, 227);
            this.btnApply.Size = new System.Drawing.Size(69, 26);
            this.btnApply.TabIndex = 1;
            this.btnApply.Text = "OK";
            this.btnApply.TextAlign = ABB.Robotics.Tps.Windows.Forms.ContentAlignmentABB.MiddleCenter;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // numPad1
            // 
            this.numPad1.EnableSign = false;
            this.numPad1.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.numPad1.Location = new System.Drawing.Point(14, 24);
            this.numPad1.Size = new System.Drawing.Size(191, 191);
            this.numPad1.TabIndex = 0;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(555, 89);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(82, 23);
            this.textBox1.TabIndex = 17;
            // 
            // columnHeader4
            // 
            this.columnHeader4.HeaderSorter = null;
            this.columnHeader4.Text = "Unit";
            this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader4.Width = 70;
            // 
            // TpsViewEditWeldData
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.lblSelectedTaskTxt);
            this.Controls.Add(this.lblSelectedTask);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.lblSelectedWeldDataTxt);
            this.Controls.Add(this.lblSelectedWeldData);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.commandBar1);
            this.Size = new System.Drawing.Size(640, 390);
            this.Controls.SetChildIndex(this.commandBar1, 0);
            this.Controls.SetChildIndex(this.listView1, 0);
            this.Controls.SetChildIndex(this.lblSelectedWeldData, 0);
            this.Controls.SetChildIndex(this.lblSelectedWeldDataTxt, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.lblSelectedTask, 0);
            this.Controls.SetChildIndex(this.lblSelectedTaskTxt, 0);
            this.Controls.SetChildIndex(this.textBox1, 0);
            this.panel2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
		}
		#endregion

	    private RapidData myData = null;
        /// <summary>
        /// The Unit column, added fourth to the list. Only the weld-speed row fills it, with mm/s.
        /// </summary>
        private ColumnHeader columnHeader4;
        
}
}
