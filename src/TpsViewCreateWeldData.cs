using ABB.Robotics;
using ABB.Robotics.Controllers;
using ABB.Robotics.Controllers.RapidDomain;
using ABB.Robotics.Tps.Windows.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;

namespace TpsViewSyncroWeld
{
  /// <summary>
  /// Dialog that declares one welddata in a module of the task given to the constructor. The scope
  /// and storage type chosen here are kept in _SelectedScope and _SelectedType for the create call.
  /// </summary>
  public class TpsViewCreateWeldData : TpsForm
  {
		private TpsLabel _lbDataTyp;
		private TpsLabel _lbCurrentTask;
		private TpsLabel _lbName;
		private TpsLabel _lbScope;
		private TpsLabel _lbStorageTyp;
		private TpsLabel _lbTask;
		private TpsLabel _lbModule;
		private TpsLabel _lbRoutine;
		private CommandBar _CommandBar;
		private MenuItem _miInitValue;
		private MenuItem menuItem2;
		private MenuItem menuItem3;
		private MenuItem _miOK;
		private MenuItem _miCancel;
		private ComboBox _cbScope;
		private ComboBox _cbStorageTyp;
		private ComboBox _cbTask;
		private ComboBox _cbModule;
		private ComboBox _cbRoutine;
		private Button _btnNewWeldData;
		private Controller _controller;
		private string _task;
		private TextBox _tbName;
		private StorageType _SelectedType;
		private Scope _SelectedScope;
 
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Fill order matters. The routine list filters on the selected module, so modules come first,
    /// and the scope and storage lists must hold a selection before SelectedScopeTyp and
    /// SelectedStorageTyp read it. With the sorted defaults the dialog starts at Task scope and
    /// Persistent storage.
    /// </summary>
    public TpsViewCreateWeldData(ref Controller ctrl, string _CurrentTask)
    {
      InitializeComponent();


      this._controller = ctrl;

      this._task = _CurrentTask;
      this._lbCurrentTask.Text = "Current Task: " + _CurrentTask;
      this.FillTaskSelection();
      this.FillModuleSelection();
      this.FillRoutineSelection();
      this.FillStorageTypSelection();
      this.FillScopeSelection();

      this._SelectedScope = this.SelectedScopeTyp();
      this._SelectedType = this.SelectedStorageTyp();

		

    }
    protected override void Dispose(bool disposing)
    {
      if (this.IsDisposed == false) {         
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
					// Detaches the module handler that FillModuleSelection attached.
					this._cbModule.SelectedIndexChanged -= new System.EventHandler(this._cbModule_SelectedIndexChanged);
        }
      }
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
			this._lbDataTyp = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this._lbCurrentTask = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this._lbName = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this._lbScope = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this._lbStorageTyp = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this._lbTask = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this._lbModule = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this._lbRoutine = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this._CommandBar = new ABB.Robotics.Tps.Windows.Forms.CommandBar();
			this._miInitValue = new ABB.Robotics.Tps.Windows.Forms.MenuItem();
			this.menuItem2 = new ABB.Robotics.Tps.Windows.Forms.MenuItem();
			this.menuItem3 = new ABB.Robotics.Tps.Windows.Forms.MenuItem();
			this._miOK = new ABB.Robotics.Tps.Windows.Forms.MenuItem();
			this._miCancel = new ABB.Robotics.Tps.Windows.Forms.MenuItem();
			this._cbScope = new ABB.Robotics.Tps.Windows.Forms.ComboBox();
			this._cbStorageTyp = new ABB.Robotics.Tps.Windows.Forms.ComboBox();
			this._cbTask = new ABB.Robotics.Tps.Windows.Forms.ComboBox();
			this._cbModule = new ABB.Robotics.Tps.Windows.Forms.ComboBox();
			this._cbRoutine = new ABB.Robotics.Tps.Windows.Forms.ComboBox();
			this._btnNewWeldData = new ABB.Robotics.Tps.Windows.Forms.Button();
			this._tbName = new ABB.Robotics.Tps.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// _lbDataTyp
			// 
			this._lbDataTyp.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font10b;
			this._lbDataTyp.Location = new System.Drawing.Point(3, 31);
			this._lbDataTyp.Size = new System.Drawing.Size(158, 24);
			this._lbDataTyp.TabIndex = 2;
			this._lbDataTyp.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			this._lbDataTyp.Title = "Data type: welddata";
			// 
			// _lbCurrentTask
			// 
			this._lbCurrentTask.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font10b;
			this._lbCurrentTask.Location = new System.Drawing.Point(266, 30);
			this._lbCurrentTask.Size = new System.Drawing.Size(170, 24);
			this._lbCurrentTask.TabIndex = 3;
			this._lbCurrentTask.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			this._lbCurrentTask.Title = "Current Task:";
			// 
			// _lbName
			// 
			this._lbName.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this._lbName.Location = new System.Drawing.Point(51, 73);
			this._lbName.Size = new System.Drawing.Size(100, 24);
			this._lbName.TabIndex = 4;
			this._lbName.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			this._lbName.Title = "Name:";
			// 
			// _lbScope
			// 
			this._lbScope.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this._lbScope.Location = new System.Drawing.Point(51, 115);
			this._lbScope.Size = new System.Drawing.Size(100, 24);
			this._lbScope.TabIndex = 5;
			this._lbScope.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			this._lbScope.Title = "Scope:";
			// 
			// _lbStorageTyp
			// 
			this._lbStorageTyp.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this._lbStorageTyp.Location = new System.Drawing.Point(51, 157);
			this._lbStorageTyp.Size = new System.Drawing.Size(135, 24);
			this._lbStorageTyp.TabIndex = 6;
			this._lbStorageTyp.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			this._lbStorageTyp.Title = "Storage Type:";
			// 
			// _lbTask
			// 
			this._lbTask.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this._lbTask.Location = new System.Drawing.Point(51, 199);
			this._lbTask.Size = new System.Drawing.Size(100, 24);
			this._lbTask.TabIndex = 7;
			this._lbTask.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			this._lbTask.Title = "Task:";
			// 
			// _lbModule
			// 
			this._lbModule.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this._lbModule.Location = new System.Drawing.Point(51, 241);
			this._lbModule.Size = new System.Drawing.Size(100, 24);
			this._lbModule.TabIndex = 8;
			this._lbModule.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			this._lbModule.Title = "Module:";
			// 
			// _lbRoutine
			// 
			this._lbRoutine.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this._lbRoutine.Location = new System.Drawing.Point(51, 283);
			this._lbRoutine.Size = new System.Drawing.Size(100, 24);
			this._lbRoutine.TabIndex = 9;
			this._lbRoutine.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			this._lbRoutine.Title = "Routine:";
			// 
			// _CommandBar
			// 
			this._CommandBar.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this._CommandBar.Location = new System.Drawing.Point(0, 347);
			this._CommandBar.MenuItems.Add(this._miInitValue);
			this._CommandBar.MenuItems.Add(this.menuItem2);
			this._CommandBar.MenuItems.Add(this.menuItem3);
			this._CommandBar.MenuItems.Add(this._miOK);
			this._CommandBar.MenuItems.Add(this._miCancel);
			this._CommandBar.Size = new System.Drawing.Size(640, 43);
			this._CommandBar.TabIndex = 10;
			// 
			// _miInitValue
			// 
			this._miInitValue.Checked = false;
			this._miInitValue.DockToRight = false;
			this._miInitValue.Enabled = true;
			this._miInitValue.Image = null;
			this._miInitValue.ImageSelected = null;
			this._miInitValue.Index = 0;
			this._miInitValue.Pressed = false;
			this._miInitValue.Text = "Init Value";
			this._miInitValue.Width = 128;
			this._miInitValue.Click += new System.EventHandler(this._miInitValue_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Checked = false;
			this.menuItem2.DockToRight = false;
			this.menuItem2.Enabled = true;
			this.menuItem2.Image = null;
			this.menuItem2.ImageSelected = null;
			this.menuItem2.Index = 1;
			this.menuItem2.Pressed = false;
			this.menuItem2.Width = 128;
			// 
			// menuItem3
			// 
			this.menuItem3.Checked = false;
			this.menuItem3.DockToRight = false;
			this.menuItem3.Enabled = true;
			this.menuItem3.Image = null;
			this.menuItem3.ImageSelected = null;
			this.menuItem3.Index = 2;
			this.menuItem3.Pressed = false;
			this.menuItem3.Width = 128;
			// 
			// _miOK
			// 
			this._miOK.Checked = false;
			this._miOK.DockToRight = false;
			this._miOK.Enabled = true;
			this._miOK.Image = null;
			this._miOK.ImageSelected = null;
			this._miOK.Index = 3;
			this._miOK.Pressed = false;
			this._miOK.Text = "OK";
			this._miOK.Width = 128;
			this._miOK.Click += new System.EventHandler(this._miOK_Click);
			// 
			// _miCancel
			// 
			this._miCancel.Checked = false;
			this._miCancel.DockToRight = false;
			this._miCancel.Enabled = true;
			this._miCancel.Image = null;
			this._miCancel.ImageSelected = null;
			this._miCancel.Index = 4;
			this._miCancel.Pressed = false;
			this._miCancel.Text = "Cancel";
			this._miCancel.Width = 128;
			this._miCancel.Click += new System.EventHandler(this._miCancel_Click);
			// 
			// _cbScope
			// 
			this._cbScope.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this._cbScope.Location = new System.Drawing.Point(212, 109);
			this._cbScope.Size = new System.Drawing.Size(346, 30);
			this._cbScope.TabIndex = 11;
			this._cbScope.Text = "comboBox1";
			// 
			// _cbStorageTyp
			// 
			this._cbStorageTyp.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this._cbStorageTyp.Location = new System.Drawing.Point(212, 151);
			this._cbStorageTyp.Size = new System.Drawing.Size(346, 30);
			this._cbStorageTyp.TabIndex = 12;
			this._cbStorageTyp.Text = "comboBox2";
			// 
			// _cbTask
			// 
			this._cbTask.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this._cbTask.Location = new System.Drawing.Point(212, 193);
			this._cbTask.Size = new System.Drawing.Size(346, 30);
			this._cbTask.TabIndex = 13;
			this._cbTask.Text = "comboBox3";
			// 
			// _cbModule
			// 
			this._cbModule.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this._cbModule.Location = new System.Drawing.Point(212, 235);
			this._cbModule.Size = new System.Drawing.Size(346, 30);
			this._cbModule.TabIndex = 14;
			this._cbModule.Text = "comboBox4";
			// 
			// _cbRoutine
			// 
			this._cbRoutine.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this._cbRoutine.Location = new System.Drawing.Point(212, 277);
			this._cbRoutine.Size = new System.Drawing.Size(346, 30);
			this._cbRoutine.TabIndex = 15;
			this._cbRoutine.Text = "comboBox5";
			// 
			// _btnNewWeldData
			// 
			this._btnNewWeldData.BackColor = System.Drawing.SystemColors.Control;
			this._btnNewWeldData.BackgroundImage = null;
			this._btnNewWeldData.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this._btnNewWeldData.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this._btnNewWeldData.Image = null;
			this._btnNewWeldData.Location = new System.Drawing.Point(504, 72);
			this._btnNewWeldData.Size = new System.Drawing.Size(54, 25);
			this._btnNewWeldData.TabIndex = 17;
			this._btnNewWeldData.Text = "...";
			this._btnNewWeldData.TextAlign = default(ABB.Robotics.Tps.Windows.Forms.ContentAlignmentABB);
			this._btnNewWeldData.Click += new System.EventHandler(this.btnNewWeldData);
			// 
			// _tbName
			// 
			this._tbName.BackColor = System.Drawing.Color.DarkGray;
			this._tbName.CaretVisible = false;
			this._tbName.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this._tbName.Location = new System.Drawing.Point(212, 72);
			this._tbName.Multiline = true;
			this._tbName.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this._tbName.SelectionLength = 0;
			this._tbName.SelectionStart = 0;
			this._tbName.SelectionVisible = false;
			this._tbName.Size = new System.Drawing.Size(286, 25);
			this._tbName.TabIndex = 18;
			this._tbName.Text = "";
			this._tbName.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this._tbName.WordWrap = true;
			// 
			// TpsViewCreateWeldData
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this._tbName);
			this.Controls.Add(this._btnNewWeldData);
			this.Controls.Add(this._cbRoutine);
			this.Controls.Add(this._cbModule);
			this.Controls.Add(this._cbTask);
			this.Controls.Add(this._cbStorageTyp);
			this.Controls.Add(this._cbScope);
			this.Controls.Add(this._CommandBar);
			this.Controls.Add(this._lbRoutine);
			this.Controls.Add(this._lbModule);
			this.Controls.Add(this._lbTask);
			this.Controls.Add(this._lbStorageTyp);
			this.Controls.Add(this._lbScope);
			this.Controls.Add(this._lbName);
			this.Controls.Add(this._lbCurrentTask);
			this.Controls.Add(this._lbDataTyp);
			this.Size = new System.Drawing.Size(640, 390);
			this.Text = "New Data Declaration";
			this.Controls.SetChildIndex(this._lbDataTyp, 0);
			this.Controls.SetChildIndex(this._lbCurrentTask, 0);
			this.Controls.SetChildIndex(this._lbName, 0);
			this.Controls.SetChildIndex(this._lbScope, 0);
			this.Controls.SetChildIndex(this._lbStorageTyp, 0);
			this.Controls.SetChildIndex(this._lbTask, 0);
			this.Controls.SetChildIndex(this._lbModule, 0);
			this.Controls.SetChildIndex(this._lbRoutine, 0);
			this.Controls.SetChildIndex(this._CommandBar, 0);
			this.Controls.SetChildIndex(this._cbScope, 0);
			this.Controls.SetChildIndex(this._cbStorageTyp, 0);
			this.Controls.SetChildIndex(this._cbTask, 0);
			this.Controls.SetChildIndex(this._cbModule, 0);
			this.Controls.SetChildIndex(this._cbRoutine, 0);
			this.Controls.SetChildIndex(this._btnNewWeldData, 0);
			this.Controls.SetChildIndex(this._tbName, 0);
			this.ResumeLayout(false);

    }

    #endregion

    private void FillModuleSelection()
    {

      ABB.Robotics.Controllers.RapidDomain.Task[] tasks = null;

      ABB.Robotics.Controllers.RapidDomain.Module robotModule = null;
      ABB.Robotics.Controllers.RapidDomain.RapidSymbol[] robotRapidSymbol = null;
      string moduleName = null;

      ABB.Robotics.Controllers.RapidDomain.RapidSymbolSearchProperties searchProperties = SetSearchProperties(ABB.Robotics.Controllers.RapidDomain.SymbolTypes.Module);

      try
      {
        tasks = this._controller.Rapid.GetTasks();
        // Array.Find gives null when no task is named _task, which ends in the
        // NullReferenceException handler with the module list left empty.
        robotRapidSymbol = Array.Find(tasks, task => task.Name == this._task).SearchRapidSymbol(searchProperties, string.Empty, string.Empty);

        this._cbModule.Items.Clear();
        foreach (ABB.Robotics.Controllers.RapidDomain.Module module in robotRapidSymbol)
        {
          robotModule = module;
          moduleName = robotModule.Name;
          ModuleAttributes moduleAttributes = robotModule.Attributes;
          // Only modules whose attributes are exactly None or exactly SysModule are listed. A
          // module with any other flag, alone or combined, is left out.
          if ((moduleAttributes == ModuleAttributes.None) | (moduleAttributes == ModuleAttributes.SysModule))
          {
            this._cbModule.Items.Add(moduleName);
          }

        }        
        // The index is set before the handler is attached, so this first selection does not refill
        // the routines; the constructor fills them next.
        this._cbModule.SelectedIndex = 0;        
        this._cbModule.SelectedIndexChanged += new System.EventHandler(this._cbModule_SelectedIndexChanged);
      }
      catch (System.NullReferenceException nullexp)
      {
          GTPUMessageBox.Show(this, null, nullexp.Message);
      }
      catch (System.Exception exp)
      {
          GTPUMessageBox.Show(this, null, exp.Message);
      }
      finally
      {
        if (tasks != null)
        {
          foreach (ABB.Robotics.Controllers.RapidDomain.Task find_task in tasks)
          {
            find_task.Dispose();
          }
          tasks = null;
        }

        // robotModule is set only once the loop has run, so the symbols are disposed only when at
        // least one was cast to Module.
        if (robotModule != null)
        {
          foreach (ABB.Robotics.Controllers.RapidDomain.Module robotModule1 in robotRapidSymbol)
          {
            robotModule = robotModule1;
            robotModule.Dispose();
          }
          robotModule = null;
        }
        if (robotRapidSymbol != null)
        {
          robotRapidSymbol = null;
        }
      }

    }

    private void FillRoutineSelection()
    {

      ABB.Robotics.Controllers.RapidDomain.Task[] tasks = null;
     
      ABB.Robotics.Controllers.RapidDomain.Routine robotProcedures = null;
      ABB.Robotics.Controllers.RapidDomain.RapidSymbol[] robotRapidSymbol = null;
      string procedureName = null;
      bool finds = false;
     
      ABB.Robotics.Controllers.RapidDomain.RapidSymbolSearchProperties searchProperties = SetSearchProperties(ABB.Robotics.Controllers.RapidDomain.SymbolTypes.Routine);

      try
      {
        tasks = this._controller.Rapid.GetTasks();
        robotRapidSymbol = Array.Find(tasks, task => task.Name == this._task).SearchRapidSymbol(searchProperties, string.Empty, string.Empty);

        this._cbRoutine.Items.Clear();
        foreach (ABB.Robotics.Controllers.RapidDomain.RapidSymbol procedures in robotRapidSymbol)
        {
          robotProcedures = (ABB.Robotics.Controllers.RapidDomain.Routine)procedures;
          procedureName = robotProcedures.Name;
          // Scope[1] is compared with the selected module and Scope[2] is listed, so only routines
          // under that module appear. With no module selected, SelectedItem is null and the call
          // ends in the NullReferenceException handler.
          if (procedures.Scope[1] == this._cbModule.SelectedItem.ToString())
          {
            this._cbRoutine.Items.Add(procedures.Scope[2]);
            finds = true;
          }
        }
        // The placeholder keeps at least one item, so SelectedIndex 0 below is valid.
        if (finds == false)
        {
          this._cbRoutine.Items.Add("<NONE>");
        }

        this._cbRoutine.SelectedIndex = 0;
        
      }
      catch (System.NullReferenceException nullexp)
      {
          GTPUMessageBox.Show(this, null, nullexp.Message);
      }
      catch (System.Exception exp)
      {
          GTPUMessageBox.Show(this, null, exp.Message);
      }
      finally
      {
        if (tasks != null)
        {
          foreach (ABB.Robotics.Controllers.RapidDomain.Task find_task in tasks)
          {
            find_task.Dispose();
          }
          tasks = null;
        }

        // robotProcedures is set only once the loop has run, so the symbols are disposed only when
        // at least one was found.
        if (robotProcedures != null)
        {
          foreach (ABB.Robotics.Controllers.RapidDomain.RapidSymbol procedures in robotRapidSymbol)
          {
            robotProcedures = (ABB.Robotics.Controllers.RapidDomain.Routine)procedures;
            robotProcedures.Dispose();
          }
          robotProcedures = null;
        }
        if (robotRapidSymbol != null)
        {
          robotRapidSymbol = null;
        }
      }

    }

    private void FillTaskSelection()
    {

      ABB.Robotics.Controllers.RapidDomain.Task[] tasks = null;

      try
      {
        tasks = this._controller.Rapid.GetTasks();

        foreach (ABB.Robotics.Controllers.RapidDomain.Task find_task in tasks)
        {
          ABB.Robotics.Controllers.RapidDomain.TaskType taskType = find_task.TaskType;
          // Only normal tasks are offered.
          if (taskType == ABB.Robotics.Controllers.RapidDomain.TaskType.Normal)
            this._cbTask.Items.Add(find_task.Name);
        }
      }
      catch (System.NullReferenceException nullexp)
      {
          GTPUMessageBox.Show(this, null, nullexp.Message);
      }
      catch (System.Exception exp)
      {
          GTPUMessageBox.Show(this, null, exp.Message);
      }
      finally
      {
        if (tasks != null)
        {
          foreach (ABB.Robotics.Controllers.RapidDomain.Task find_task in tasks)
          {
            find_task.Dispose();
          }
          tasks = null;
        }
      }
      // Attached before the index is set, so the handler runs for the first selection.
      this._cbTask.SelectedIndexChanged += new System.EventHandler(this._cbTask_SelectedIndexChanged);
      this._cbTask.SelectedIndex = 0;
    }

    private void FillStorageTypSelection()
    {

      this._cbStorageTyp.Items.Add("Variable"); 
      this._cbStorageTyp.Items.Add("Persistent");      
      this._cbStorageTyp.Items.Add("Constant");
      // Once sorted, the list reads Constant, Persistent, Variable, so index 1 selects Persistent.
      // The handler is attached afterwards, so this default does not run it.
      this._cbStorageTyp.Sorted = true;
      this._cbStorageTyp.SelectedIndex = 1;      
      this._cbStorageTyp.SelectedIndexChanged += new System.EventHandler(this._cbStorageTyp_SelectedIndexChanged);
    }

    private void FillScopeSelection()
    {
      this._cbScope.Items.Add("Global");
      this._cbScope.Items.Add("Local");
      this._cbScope.Items.Add("Task");
      // Once sorted, the list reads Global, Local, Task, so index 2 selects Task.
      this._cbScope.Sorted = true;
      this._cbScope.SelectedIndex = 2;      
      this._cbScope.SelectedIndexChanged += new System.EventHandler(this._cbScope_SelectedIndexChanged);      
    }

    /// <summary>
    /// Shared by the module and routine fills; only the symbol type differs. Global symbols are
    /// included, and the search uses the Block method with Recursive set.
    /// </summary>
    private static RapidSymbolSearchProperties SetSearchProperties(SymbolTypes Type)
    {

      RapidSymbolSearchProperties searchProperties = RapidSymbolSearchProperties.CreateDefault();

      searchProperties.SymbolType = Type;
      searchProperties.IsInUse = false;
      searchProperties.GlobalRapidSymbol = true;
      searchProperties.SearchMethod = SymbolSearchMethod.Block;
      searchProperties.Recursive = true;

      return searchProperties;
    }

    private void _cbTask_SelectedIndexChanged(object sender, System.EventArgs e)
    {
    }

    private void _cbModule_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      this.FillRoutineSelection();
    }

    private void _cbStorageTyp_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      this._SelectedType = SelectedStorageTyp();
      this._SelectedScope = SelectedScopeTyp();
      
      // Constant storage is not offered with Task scope. Task is removed from the scope list while
      // Constant is selected and put back for the other types.
      if (this._SelectedType == StorageType.Constant & this._SelectedScope == Scope.Task )
      {
        // Task is the selected scope, so Global (first in the sorted list) is selected before it
        // goes, and the scope handler stores it; the scope never goes without a selection.
        this._cbScope.SelectedIndex = 0;
        this._cbScope.Items.Remove("Task");       
      }
      else
      {
        // The Contains check keeps Task from being added twice when the type changes between
        // non-constant types.
        if (!(this._cbScope.Items.Contains("Task")))
          this._cbScope.Items.Add("Task");
      }
      
      // The routine box is disabled for Persistent with Task scope. This is decided only when the
      // storage type changes, not when only the scope changes.
      if (this._SelectedScope == Scope.Task & this._SelectedType == StorageType.Persistent)
      {
        this._cbRoutine.Enabled = false;
      }
      else
      {
        this._cbRoutine.Enabled = true;
      }
    }

    private void _cbScope_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        // Also runs when the storage handler selects Global before removing Task, which keeps
        // _SelectedScope in step with the box.
        this._SelectedScope = SelectedScopeTyp();     
    }

    private void _miOK_Click(object sender, System.EventArgs e)
		{
      CreateRapidData();
		}

    private void CreateRapidData()
    {
      // GetTasks is outside the try, so a failure to read the tasks reaches the caller instead of
      // a message box. The data is declared in the task named _task.
      ABB.Robotics.Controllers.RapidDomain.Task[] tasks = this._controller.Rapid.GetTasks();
      ABB.Robotics.Controllers.RapidDomain.Task find_task = Array.Find(tasks, task => task.Name == this._task);
      ABB.Robotics.Controllers.RapidDomain.Module module = null;
      try
      {
        module = find_task.GetModule(this._cbModule.SelectedItem.ToString());
        // The name is passed as typed, and the type name is fixed to welddata.
        module.CreateRapidData(this._tbName.Text, "welddata", this._SelectedScope, this._SelectedType);

      }
      catch (System.NullReferenceException nullexp)
      {
          GTPUMessageBox.Show(this, null, nullexp.Message);
      }
      catch (System.Exception exp)
      {
          GTPUMessageBox.Show(this, null, exp.Message);
      }
      finally
      {
        if (module != null)
        {
          module.Dispose();
        }
        if (tasks != null)
        {
          foreach (ABB.Robotics.Controllers.RapidDomain.Task find_task1 in tasks)
          {
            find_task1.Dispose();
          }
          tasks = null;
        }
      }
    }

		private void _miCancel_Click(object sender, System.EventArgs e)
		{
      this.CloseMe();
		}

    private void _miInitValue_Click(object sender, System.EventArgs e)
    {

      // CreateRapidData shows its own errors and returns normally, so the lookup below runs even
      // when no declaration was made.
      this.CreateRapidData();
      ABB.Robotics.Controllers.RapidDomain.Task[] tasks = this._controller.Rapid.GetTasks();
      try
      {
        ABB.Robotics.Controllers.RapidDomain.Task find_task = Array.Find(tasks, task => task.Name == this._task);
        ABB.Robotics.Controllers.RapidDomain.Module module = find_task.GetModule(this._cbModule.SelectedItem.ToString());
        // Read back by task, module and trimmed name to hand to FpRapidData.
        RapidData rd = this._controller.Rapid.GetRapidData(this._task, this._cbModule.SelectedItem.ToString(), this._tbName.Text.Trim());

        FpRapidData fpReal = new FpRapidData(rd);
        fpReal.Text = rd.Name;
        fpReal.ShowMe(this);
      }
      catch (System.Exception exp)
      {
          GTPUMessageBox.Show(this, null, exp.Message);
      }
    }

    private void btnNewWeldData(object sender, System.EventArgs e) 
    {
      try
      {

        // The pad edits a copy of the name. _tbName changes only in Alphapad_Closed, and only on
        // OK.
        AlphaPad alphapad = new AlphaPad();
        alphapad.SelectedText = this._tbName.Text;
        alphapad.Closing += new CancelEventHandler(Alphapad_Closing);
        alphapad.Closed += new EventHandler(Alphapad_Closed);
        alphapad.Text = this.Text;
        alphapad.Icon = this.Icon;
        alphapad.ShowMe(this);
      }
      catch
      {
        // Any error while opening the pad is ignored, and the name stays as it was.
        return;
      }
    }

    private void Alphapad_Closed(object sender, System.EventArgs e)
    {
      try
      {
        AlphaPad alphapad = sender as AlphaPad;
        if (alphapad.DialogResult == System.Windows.Forms.DialogResult.OK)
        {
          this._tbName.Text = alphapad.SelectedText;
        }

        // Disposed whatever the result, so each click creates a new pad.
        alphapad.Dispose();
      }
      catch (System.NullReferenceException nullexp)
      {
          GTPUMessageBox.Show(this, null, nullexp.Message);
      }
      catch (System.Exception exp)
      {
          GTPUMessageBox.Show(this, null, exp.Message);
      }
    }

    private void Alphapad_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      try
      {
        AlphaPad alphapad = (AlphaPad)sender;
      }
      catch (System.NullReferenceException nullexp)
      {
          GTPUMessageBox.Show(this, null, nullexp.Message);
      }
      catch (System.Exception exp)
      {
          GTPUMessageBox.Show(this, null, exp.Message);
      }
  
    }

    private Scope SelectedScopeTyp()
    {

      // Unknown text falls back to Task. With no selection, SelectedItem is null and the call
      // throws to its caller.
      string scope_typ = this._cbScope.SelectedItem.ToString();
      switch (scope_typ)
      {
        case "Task":
          return Scope.Task;
        case "Local":
          return Scope.Local;
        case "Global":
          return Scope.Global;
        default:
          return Scope.Task;
      }
      
    }

    private StorageType SelectedStorageTyp()
    {

      // Unknown text falls back to Persistent, the same as the list's default.
      string storage_typ = this._cbStorageTyp.SelectedItem.ToString();
      switch (storage_typ)
      {
        case "Persistent":
          return StorageType.Persistent;
        case "Variable":
          return StorageType.Variable;
        case "Constant":
          return StorageType.Constant;
        default:
          return StorageType.Persistent;
      }
    }
  }
}
