/*
 * Shows a teach pendant screen with five configurable output buttons and five input lamps for one
 * RAPID task whose name starts with T_ROB. The constructor fills the task list, reads each slot's
 * settings from the controller's PROC configuration, applies them to buttons and lamps, subscribes
 * to the enabled inputs and reads their current values. Changing the task removes the button
 * handlers, disposes the signals and repeats those steps. A button press writes its digital output
 * according to the slot's mode, and input change events are passed to the form's thread before
 * lamps are updated. Parallel string arrays, indexed 0 to 4 for slots 1 to 5, hold the state these
 * methods share.
 */
using System;
using ABB.Robotics.Controllers;
using ABB.Robotics.Controllers.RapidDomain;
using ABB.Robotics.Controllers.IOSystemDomain;
using ABB.Robotics.ControllerTools;
using System.Windows.Forms;
using ABB.Robotics.Tps.Windows.Forms;

namespace TpsViewSyncroWeld
{
	 
	 
	 /// <summary>
	 /// The form owns one cControllerTools instance, and every configuration read, signal write and
	 /// signal subscription goes through it.
	 /// </summary>
	 public class TpsViewUserFunctions : TpsForm
	 {
		  
		  /// <summary>
		  /// The order of steps matters: AddTaskSelection must set _stTask before ReadCfgData
		  /// builds instance names from it, and ReadCfgData must fill the arrays before buttons,
		  /// lamps and lamp states are set from them.
		  /// </summary>
		  public TpsViewUserFunctions(ref Controller Ctrl)
		  {
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				
				// The controller is kept for the operating mode checks in the button handlers and
				// for the authorization checks.
				this._controller = Ctrl;
				if (!(this._bCreated))
				{
				  // The helper gets the same controller reference and is created once for the
				  // lifetime of the form.
				  this._controllerTools = new cControllerTools(ref this._controller);
				  this._bCreated = true;
				}
				
				//
				// Configure TaskSelection
				//
				this.AddTaskSelection();
				
				//
				// Read Config Data
				//
				this.ReadCfgData();
				
				//
				// Configure All Buttons
				//
				this.ConfigureButtons();
				
				//
				// Configure All Leds
				//
				this.Configure_Led_Controls();

				//
				// Set Leds state
				//
				this.SetLedState();
				
		        //
		        // View the selected Rapid name(Robot name) in the title.
		        //
		        this.Text = this._controllerTools.ApplicationTitle;
				
				//
				// Add Eventhandler
				//
				this.cbTaskSelection.SelectedIndexChanged += new System.EventHandler(this.cbTaskSelection_SelectedIndexChanged);
				
				//
				// Check Write Grant UAS
				//
				UserAuthorizationSystem UAS = this._controller.AuthorizationSystem;
				// This check runs after ConfigureButtons, which leaves the buttons disabled without
				// the WriteIO grant; here the operator is also told why.
				if (UAS.CheckDemandGrant(Grant.WriteIO))
				{
					//You have Permission
					this.btnUser1.Enabled = Convert.ToBoolean(this._stBtnEnabled[0]);
					// Buttons 2 to 5 follow the same rule as button 1. Convert.ToBoolean accepts
					// "True" or "true" in any case and yields false for a null string.
					this.btnUser2.Enabled = Convert.ToBoolean(this._stBtnEnabled[1]);
					this.btnUser3.Enabled = Convert.ToBoolean(this._stBtnEnabled[2]);
					this.btnUser4.Enabled = Convert.ToBoolean(this._stBtnEnabled[3]);
					this.btnUser5.Enabled = Convert.ToBoolean(this._stBtnEnabled[4]);
				}
	            else 
				{
					// This text is shown only when the grant is missing, once, while the screen
					// opens. A task change later keeps the buttons disabled without a message.
					string stMsg = "You are not allowed to perform this operation, talk to your system administrator if you need access.\n\n >IOWrite Grant< missing.";
					string stCaption = "User Authorization System";
					//Disable button
					GTPUMessageBox.Show(this, null, stMsg, stCaption, 
						MessageBoxIcon.Asterisk, MessageBoxButtons.OK);
					this.btnUser1.Enabled = false;
					this.btnUser2.Enabled = false;
					this.btnUser3.Enabled = false;
					this.btnUser4.Enabled = false;
					this.btnUser5.Enabled = false;
				}
				UAS = null;
				
			  }
		  
		/// <summary>
		/// Exit item of the command bar. Closing is left to the TpsForm base class.
		/// </summary>
		private void mnuExitUser_Click(object sender, EventArgs e)
		{
		  base.CloseMe();
		}
		
		
/*
 * ***********************************************************
 * EVENT: TaskSelection
 * ***********************************************************
 */
		private void cbTaskSelection_SelectedIndexChanged(object sender, EventArgs e)
		{
		  // The new task name must be stored before ReadCfgData, because every instance name read
		  // there is built from it.
		  this._stTask = cbTaskSelection.SelectedItem.ToString();
		  
		  //Clean up
		  this.Deactivate_Button_Events();
		  // The old signals are released while the fields still refer to them, before the new
		  // task's configuration replaces the signal names.
		  this.Dispose_Digital_Signals();
		  
		  //Do stuff
		  this.ReadCfgData();
		  // Both guard flags are cleared so that ConfigureButtons and Configure_Led_Controls run
		  // their bodies again for the new task.
		  this._bBtnConfigured = false;
		  this._bIOConfigured = false;
		  this.ConfigureButtons();
		  this.Configure_Led_Controls();
		  this.SetLedState();
		}

/*
 * ***********************************************************
 * EVENT: Button5
 * ***********************************************************
 */
		private void btnUser5_MouseUp(object sender, MouseEventArgs e)
		{
			// The release handler does not check the operating mode. For a Press_Release or Reset
			// slot, Reset is sent on release even when the press was refused in Auto. Any other
			// mode leaves the output as the press set it.
			if (this._stMode[4] == "Press_Release" || this._stMode[4] == "Reset")
			{
				this._controllerTools.SetDo(this._stDOSignal[4], "Reset");	
			}
		}
		
		private void btnUser5_MouseDown(object sender, MouseEventArgs e)
		{
			// The mode is read at the moment of the press, so a switch to Auto after configuration
			// still blocks slots configured with Allow_in_Auto "FALSE".
			ControllerOperatingMode opmode = this._controller.OperatingMode;
			// Only the exact text "FALSE" blocks the slot, and only in Auto. For example, "false"
			// or an empty value lets the press through. Outside Auto, every slot is allowed.
			if (this._stAllowInAuto[4] == "FALSE" && opmode == ControllerOperatingMode.Auto) 
			{
				string msg = "Not allowed to set in Automatic mode\nOutput: " + this._stDOSignal[4];
				string title = "Wrong Controller State";
				GTPUMessageBox.Show(this, null, msg, title, MessageBoxIcon.Hand, MessageBoxButtons.OK);
			} 
			else 
			{
				// The configured Mode string is passed as it stands, so cControllerTools decides
				// how the output changes on a press.
				this._controllerTools.SetDo(this._stDOSignal[4], this._stMode[4]);
			}
		}

/*
 * ***********************************************************
 * EVENT: Button4
 * ***********************************************************
 */
		private void btnUser4_MouseUp(object sender, MouseEventArgs e)
		{
			// Same release rule as button 5, for slot index 3.
			if (this._stMode[3] == "Press_Release" || this._stMode[3] == "Reset")
			{
				this._controllerTools.SetDo(this._stDOSignal[3], "Reset");	
			}
		}
		
		private void btnUser4_MouseDown(object sender, MouseEventArgs e)
		{
			ControllerOperatingMode opmode = this._controller.OperatingMode;
			// Same Auto mode check as button 5, for slot index 3.
			if (this._stAllowInAuto[3] == "FALSE" && opmode == ControllerOperatingMode.Auto) 
			{
				string msg = "Not allowed to set in Automatic mode\nOutput: " + this._stDOSignal[3];
				string title = "Wrong Controller State";
				GTPUMessageBox.Show(this, null, msg, title, MessageBoxIcon.Hand, MessageBoxButtons.OK);
			} 
			else 
			{
				this._controllerTools.SetDo(this._stDOSignal[3], this._stMode[3]);
			}
		}

/*
 * ***********************************************************
 * EVENT: Button3
 * ***********************************************************
 */
		private void btnUser3_MouseUp(object sender, MouseEventArgs e)
		{
			// Same release rule as button 5, for slot index 2.
			if (this._stMode[2] == "Press_Release" || this._stMode[2] == "Reset")
			{
				this._controllerTools.SetDo(this._stDOSignal[2], "Reset");	
			}
		}
		
		private void btnUser3_MouseDown(object sender, MouseEventArgs e)
		{
			ControllerOperatingMode opmode = this._controller.OperatingMode;
			// Same Auto mode check as button 5, for slot index 2.
			if (this._stAllowInAuto[2] == "FALSE" && opmode == ControllerOperatingMode.Auto) 
			{
				string msg = "Not allowed to set in Automatic mode\nOutput: " + this._stDOSignal[2];
				string title = "Wrong Controller State";
				GTPUMessageBox.Show(this, null, msg, title, MessageBoxIcon.Hand, MessageBoxButtons.OK);
			} 
			else 
			{
				this._controllerTools.SetDo(this._stDOSignal[2], this._stMode[2]);
			}
		}

/*
 * ***********************************************************
 * EVENT: Button2
 * ***********************************************************
 */
		private void btnUser2_MouseUp(object sender, MouseEventArgs e)
		{
			// Same release rule as button 5, for slot index 1.
			if (this._stMode[1] == "Press_Release" || this._stMode[1] == "Reset")
			{
				this._controllerTools.SetDo(this._stDOSignal[1], "Reset");	
			}
		}
		
		private void btnUser2_MouseDown(object sender, MouseEventArgs e)
		{
			ControllerOperatingMode opmode = this._controller.OperatingMode;
			// Same Auto mode check as button 5, for slot index 1.
			if (this._stAllowInAuto[1] == "FALSE" && opmode == ControllerOperatingMode.Auto) 
			{
				string msg = "Not allowed to set in Automatic mode\nOutput: " + this._stDOSignal[1];
				string title = "Wrong Controller State";
				GTPUMessageBox.Show(this, null, msg, title, MessageBoxIcon.Hand, MessageBoxButtons.OK);
			} 
			else 
			{
				this._controllerTools.SetDo(this._stDOSignal[1], this._stMode[1]);
			}
			
		}

/*
 * ***********************************************************
 * EVENT: Button1
 * ***********************************************************
 */
		private void btnUser1_MouseUp(object sender, MouseEventArgs e)
		{
			// Same release rule as button 5, for slot index 0.
			if (this._stMode[0] == "Press_Release" || this._stMode[0] == "Reset")
			{
				this._controllerTools.SetDo(this._stDOSignal[0], "Reset");	
			}
		}
		
		private void btnUser1_MouseDown(object sender, MouseEventArgs e)
		{
			ControllerOperatingMode opmode = this._controller.OperatingMode;
			// Same Auto mode check as button 5, for slot index 0.
			if (this._stAllowInAuto[0] == "FALSE" && opmode == ControllerOperatingMode.Auto) 
			{
				string msg = "Not allowed to set in Automatic mode\nOutput: " + this._stDOSignal[0];
				string title = "Wrong Controller State";
				GTPUMessageBox.Show(this, null, msg, title, MessageBoxIcon.Hand, MessageBoxButtons.OK);
			} 
			else 
			{
				this._controllerTools.SetDo(this._stDOSignal[0], this._stMode[0]);
			}
		}
		
/*
 * ***********************************************************
 * EVENT: Digital Input Change
 * ***********************************************************
 */ 
		private void _diSignal_Changed(object sender, SignalChangedEventArgs e)
		{
		  // All five subscribed signals share this handler. The signal that fired arrives as
		  // sender.
		  EventHandler handler = new EventHandler(this.UpdateIOEvent);
		  // Invoke runs UpdateIOEvent on the thread that owns the form and waits until it returns,
		  // so the lamp controls are only changed there.
		  this.Invoke(handler, new object[] {sender, e});
		}

/*
 * ***********************************************************
 * PROCEDURE: UpdateIO 
 * ***********************************************************
 */ 
		private void UpdateIOEvent(object sender, EventArgs e)
		{
		  // Each of the five lamps is offered the same sender and event args together with its own
		  // signal field. This method does no matching itself.
		  this._controllerTools.SetLedState(this.led1_User, this._diUserSignal1, sender, e);
		  this._controllerTools.SetLedState(this.led2_User, this._diUserSignal2, sender, e);
		  this._controllerTools.SetLedState(this.led3_User, this._diUserSignal3, sender, e);
		  this._controllerTools.SetLedState(this.led4_User, this._diUserSignal4, sender, e);
		  this._controllerTools.SetLedState(this.led5_User, this._diUserSignal5, sender, e);
		}
		
/* 
 * ***********************************************************
 * Set Led State 
 * ***********************************************************
 */
		 private void SetLedState() 
		 {
			// Lamps get their current values here, because the change events report only later
			// changes. All five names are read, including those of disabled slots.
			this._controllerTools.SetLedState(led1_User, this._controllerTools.GetDigSigValue(this._stDIName[0]));
			this._controllerTools.SetLedState(led2_User, this._controllerTools.GetDigSigValue(this._stDIName[1]));
			this._controllerTools.SetLedState(led3_User, this._controllerTools.GetDigSigValue(this._stDIName[2]));
			this._controllerTools.SetLedState(led4_User, this._controllerTools.GetDigSigValue(this._stDIName[3]));
			this._controllerTools.SetLedState(led5_User, this._controllerTools.GetDigSigValue(this._stDIName[4]));
		 }

/*
 * ***********************************************************
 * PROCEDURE: ReadCfgData
 * ***********************************************************
 */ 
		private void ReadCfgData()
		{
			// One counter serves both loops. Index i holds slot i + 1 in every array.
			int i;
			
			//
			//Button config
			//
			for  (i = 0; i <= 4; i++)
			  {
			// The instance name is built from the task and the 1-based slot. For example, task
			// "T_ROB1" with i = 0 gives "MELTENEX_T_ROB1_Button1".
			this._controllerTools.ReadCfgData("PROC", "MELTENEX_User_Btn", "MELTENEX_" + this._stTask + "_Button" + Convert.ToString(i + 1), "Button_Name", out this._result);
			// _result is a single shared out field that each read overwrites. Its value is copied
			// into the slot's array right after every call.
			this._stBtnLabel[i] = this._result;
			this._controllerTools.ReadCfgData("PROC", "MELTENEX_User_Btn", "MELTENEX_" + this._stTask + "_Button" + Convert.ToString(i + 1), "Enabled", out this._result);
			this._stBtnEnabled[i] = this._result;
			this._controllerTools.ReadCfgData("PROC", "MELTENEX_User_Btn", "MELTENEX_" + this._stTask + "_Button" + Convert.ToString(i + 1), "Allow_in_Auto", out this._result);
			this._stAllowInAuto[i] = this._result;
			this._controllerTools.ReadCfgData("PROC", "MELTENEX_User_Btn", "MELTENEX_" + this._stTask + "_Button" + Convert.ToString(i + 1), "Mode", out this._result);
			this._stMode[i] = this._result;
			this._controllerTools.ReadCfgData("PROC", "MELTENEX_User_Btn", "MELTENEX_" + this._stTask + "_Button" + Convert.ToString(i + 1), "DigitalOutput", out this._result);
			this._stDOSignal[i] = this._result;
			  }
			
			//
			//Signal Config
			//
			for  (i = 0; i <= 4; i++)
			  {
			// Signal slots follow the same naming, so task "T_ROB2" with i = 4 gives
			// "MELTENEX_T_ROB2_Signal5". Signal_Name is only the lamp caption; DigitalInput is the
			// signal that is actually subscribed.
			this._controllerTools.ReadCfgData("PROC", "MELTENEX_User_IO", "MELTENEX_" + this._stTask + "_Signal" + Convert.ToString(i + 1), "Signal_Name", out this._result);
			// Signal_Name becomes the lamp caption in Configure_Led_Controls.
			this._stDISignal[i] = this._result;
			this._controllerTools.ReadCfgData("PROC", "MELTENEX_User_IO", "MELTENEX_" + this._stTask + "_Signal" + Convert.ToString(i + 1), "Enabled", out this._result);
			// These values are compared later with the exact text "TRUE", unlike the button
			// Enabled values, which go through Convert.ToBoolean.
			this._stDIEnabled[i] = this._result;
			this._controllerTools.ReadCfgData("PROC", "MELTENEX_User_IO", "MELTENEX_" + this._stTask + "_Signal" + Convert.ToString(i + 1), "DigitalInput", out this._result);
			this._stDIName[i] = this._result;
			  }
		}
		
/*
 * ***********************************************************
 * PROCEDURE: Configure_Led_Controls 
 * ***********************************************************
 */ 
		private void Configure_Led_Controls()
		{
			// The guard keeps a second call from subscribing again. The task change handler clears
			// the flag before it calls this method.
			if (!this._bIOConfigured)
			{
			  // Each lamp starts as on a new screen, disabled with its default caption, so a slot
			  // that the task leaves disabled shows nothing of the previous task's lamp.
			  this.led1_User.Text = "User Signal 1";
			  this.led1_User.Enabled = false;
			  this.led2_User.Text = "User Signal 2";
			  this.led2_User.Enabled = false;
			  this.led3_User.Text = "User Signal 3";
			  this.led3_User.Enabled = false;
			  this.led4_User.Text = "User Signal 4";
			  this.led4_User.Enabled = false;
			  this.led5_User.Text = "User Signal 5";
			  this.led5_User.Enabled = false;
			  // A slot is connected only when its Enabled value is exactly "TRUE". Otherwise its
			  // lamp keeps the default caption and stays disabled.
			  if (this._stDIEnabled[0] == "TRUE")
			  {
			    // The current field is passed in, and the signal object that is returned replaces
			    // it. The later change events and Dispose_Digital_Signals then use this object.
			    this._diUserSignal1 = this._controllerTools.ConnectDigSigWithEvent(this._diUserSignal1, this._stDIName[0], new ABB.Robotics.Controllers.IOSystemDomain.SignalChangedEventHandler(this._diSignal_Changed));
			    this.led1_User.Text = this._stDISignal[0];
			    this.led1_User.Enabled = true;
			  }

			  if (this._stDIEnabled[1] == "TRUE")
			  {
			    this._diUserSignal2 = this._controllerTools.ConnectDigSigWithEvent(this._diUserSignal2, this._stDIName[1], new ABB.Robotics.Controllers.IOSystemDomain.SignalChangedEventHandler(this._diSignal_Changed));
			    this.led2_User.Text = this._stDISignal[1];
			    this.led2_User.Enabled = true;
			  }

			  if (this._stDIEnabled[2] == "TRUE")
			  {
			    this._diUserSignal3 = this._controllerTools.ConnectDigSigWithEvent(this._diUserSignal3, this._stDIName[2], new ABB.Robotics.Controllers.IOSystemDomain.SignalChangedEventHandler(this._diSignal_Changed));
			    this.led3_User.Text = this._stDISignal[2];
			    this.led3_User.Enabled = true;
			  }

			  if (this._stDIEnabled[3] == "TRUE")
			  {
			    this._diUserSignal4 = this._controllerTools.ConnectDigSigWithEvent(this._diUserSignal4, this._stDIName[3], new ABB.Robotics.Controllers.IOSystemDomain.SignalChangedEventHandler(this._diSignal_Changed));
			    this.led4_User.Text = this._stDISignal[3];
			    this.led4_User.Enabled = true;
			  }

			  if (this._stDIEnabled[4] == "TRUE")
			  {
			    this._diUserSignal5 = this._controllerTools.ConnectDigSigWithEvent(this._diUserSignal5, this._stDIName[4], new ABB.Robotics.Controllers.IOSystemDomain.SignalChangedEventHandler(this._diSignal_Changed));
			    this.led5_User.Text = this._stDISignal[4];
			    this.led5_User.Enabled = true;
			  }
			  // The flag is set even when no slot is enabled, so a repeat call does nothing until
			  // a task change clears it.
			  this._bIOConfigured = true;
			}
		}
		
/*
 * ***********************************************************
 * PROCEDURE: ConfigureButtons 
 * ***********************************************************
 */ 
		private void ConfigureButtons()
		{
			// Each pass through this body adds one more MouseDown and MouseUp handler per button.
			// The guard, together with Deactivate_Button_Events on a task change, keeps one press
			// from writing an output twice.
			if (!this._bBtnConfigured)
			{
			  // Without the WriteIO grant the buttons stay disabled whatever the configuration says,
			  // also when a task change configures them again.
			  bool bWriteIO = this._controller.AuthorizationSystem.CheckDemandGrant(Grant.WriteIO);
			  // Button captions come straight from Button_Name. A missing value gives a null
			  // caption.
			  this.btnUser1.Text = this._stBtnLabel[0];
			  this.btnUser2.Text = this._stBtnLabel[1];
			  this.btnUser3.Text = this._stBtnLabel[2];
			  this.btnUser4.Text = this._stBtnLabel[3];
			  this.btnUser5.Text = this._stBtnLabel[4];
			  // Convert.ToBoolean throws a FormatException for text other than true or false, for
			  // example "1". Such a value in a slot's Enabled setting stops the configuration.
			  this.btnUser1.Enabled = bWriteIO && Convert.ToBoolean(this._stBtnEnabled[0]);
			  this.btnUser2.Enabled = bWriteIO && Convert.ToBoolean(this._stBtnEnabled[1]);
			  this.btnUser3.Enabled = bWriteIO && Convert.ToBoolean(this._stBtnEnabled[2]);
			  this.btnUser4.Enabled = bWriteIO && Convert.ToBoolean(this._stBtnEnabled[3]);
			  this.btnUser5.Enabled = bWriteIO && Convert.ToBoolean(this._stBtnEnabled[4]);
			  // Handlers are attached to disabled buttons as well, so enabling a button later
			  // needs no further subscription.
			  this.btnUser1.MouseDown += new MouseEventHandler(this.btnUser1_MouseDown);
			  this.btnUser1.MouseUp += new MouseEventHandler(this.btnUser1_MouseUp);
			  this.btnUser2.MouseDown += new MouseEventHandler(this.btnUser2_MouseDown);
			  this.btnUser2.MouseUp += new MouseEventHandler(this.btnUser2_MouseUp);
			  this.btnUser3.MouseDown += new MouseEventHandler(this.btnUser3_MouseDown);
			  this.btnUser3.MouseUp += new MouseEventHandler(this.btnUser3_MouseUp);
			  this.btnUser4.MouseDown += new MouseEventHandler(this.btnUser4_MouseDown);
			  this.btnUser4.MouseUp += new MouseEventHandler(this.btnUser4_MouseUp);
			  this.btnUser5.MouseDown += new MouseEventHandler(this.btnUser5_MouseDown);
			  this.btnUser5.MouseUp += new MouseEventHandler(this.btnUser5_MouseUp);
			}
			// This is set outside the guard, so it ends up true whether or not the body ran.
			this._bBtnConfigured = true;
		}

/*
 * ***********************************************************
 * PROCEDURE: AddTaskSel 
 * ***********************************************************
 */ 
		private void AddTaskSelection()
		{
			// This stays null until GetTasks returns, so the finally block disposes tasks only
			// when there are some.
			Task[] AllTasks = null;
			TaskType stType;
			try {
				//Get All Tasks
				AllTasks = this._controller.Rapid.GetTasks();
				//iterate over Task
				foreach (Task curTask in AllTasks) {
					//Get Task type
					stType = curTask.TaskType;
					//Only Normal TASKs
					if (((stType == TaskType.Normal) && ((curTask.Name).StartsWith("T_ROB"))))
					{
						// Only normal tasks whose name begins with T_ROB are listed, so other
						// tasks never select a configuration. For example, "T_ROB1" is listed but
						// "T_MAIN" is not.
						cbTaskSelection.Items.Add(curTask.Name);
					}
				}
			} catch (Exception ex) {
				// Any error while listing tasks is shown in full in a message box, and execution
				// then continues to the selection below.
				GTPUMessageBox.Show(this, null, ex.ToString(), "Unexpected Error while adding Taskselection", MessageBoxIcon.Hand, MessageBoxButtons.OK);
			} 
			finally 
			{
				// Every Task object from GetTasks is disposed, also after an exception. Only the
				// names stay in the combo box.
				if (AllTasks != null) {
					foreach (Task disposeTask in AllTasks) {
						disposeTask.Dispose();
					}
					AllTasks = null;				
				}
			}
			// This needs at least one listed task. The change handler is attached only later in
			// the constructor, so this selection does not fire it, and the constructor loads the
			// first task itself.
			cbTaskSelection.SelectedIndex = 0;
			// _stTask must be set here because ReadCfgData runs next in the constructor and builds
			// its instance names from it.
			this._stTask = cbTaskSelection.SelectedItem.ToString();
		}
		
/* 
 * ***********************************************************
 * Deactivate Button Eventhandler 
 * ***********************************************************
 */
		 public void Deactivate_Button_Events()
		 {
			 // A new delegate with the same target and method is equal to the one that was
			 // attached, so removing it this way detaches the handler. Removing a handler that is
			 // not attached does nothing.
			 this.btnUser1.MouseDown -= new MouseEventHandler(this.btnUser1_MouseDown);
			 this.btnUser1.MouseUp -= new MouseEventHandler(this.btnUser1_MouseUp);
			 this.btnUser2.MouseDown -= new MouseEventHandler(this.btnUser2_MouseDown);
			 this.btnUser2.MouseUp -= new MouseEventHandler(this.btnUser2_MouseUp);
			 this.btnUser3.MouseDown -= new MouseEventHandler(this.btnUser3_MouseDown);
			 this.btnUser3.MouseUp -= new MouseEventHandler(this.btnUser3_MouseUp);
			 this.btnUser4.MouseDown -= new MouseEventHandler(this.btnUser4_MouseDown);
			 this.btnUser4.MouseUp -= new MouseEventHandler(this.btnUser4_MouseUp);
			 this.btnUser5.MouseDown -= new MouseEventHandler(this.btnUser5_MouseDown);
			 this.btnUser5.MouseUp -= new MouseEventHandler(this.btnUser5_MouseUp);
		 }
		 
/* 
 * ***********************************************************
 * Dispose Leds 
 * ***********************************************************
 */
		 public void DisposeLed()
		 {
			 // Hands each of the five lamps to cControllerTools. Nothing in this form calls it.
			 this._controllerTools.DisposeLed(this.led1_User);
			 this._controllerTools.DisposeLed(this.led2_User);
			 this._controllerTools.DisposeLed(this.led3_User);
			 this._controllerTools.DisposeLed(this.led4_User);
			 this._controllerTools.DisposeLed(this.led5_User);
		 }
		 
/* 
 * ***********************************************************
 * Signal subscription
 * ***********************************************************
 */         
		 public void Activate_Signal_Supscription()
		 {
			// Connects the same enabled slots as Configure_Led_Controls, but leaves the captions
			// and the enabled state of the lamps unchanged.
			if (this._stDIEnabled[0] == "TRUE")
			{
				this._diUserSignal1 = this._controllerTools.ConnectDigSigWithEvent(this._diUserSignal1, this._stDIName[0], new SignalChangedEventHandler(this._diSignal_Changed));
			}
			if (this._stDIEnabled[1] == "TRUE")
			{
				this._diUserSignal2 = this._controllerTools.ConnectDigSigWithEvent(this._diUserSignal2, this._stDIName[1], new SignalChangedEventHandler(this._diSignal_Changed));
			}
			if (this._stDIEnabled[2] == "TRUE")
			{
				this._diUserSignal3 = this._controllerTools.ConnectDigSigWithEvent(this._diUserSignal3, this._stDIName[2], new SignalChangedEventHandler(this._diSignal_Changed));
			}
			if (this._stDIEnabled[3] == "TRUE")
			{
				this._diUserSignal4 = this._controllerTools.ConnectDigSigWithEvent(this._diUserSignal4, this._stDIName[3], new SignalChangedEventHandler(this._diSignal_Changed));
			}
			if (this._stDIEnabled[4] == "TRUE")
			{
				this._diUserSignal5 = this._controllerTools.ConnectDigSigWithEvent(this._diUserSignal5, this._stDIName[4], new SignalChangedEventHandler(this._diSignal_Changed));
			}
		 }
		 
		 /// <summary>
		 /// All five fields are passed whatever each slot's Enabled value is, including fields for
		 /// slots that were never connected.
		 /// </summary>
		 public void Deactivate_Signal_Supscription()
		 {
		 	this._controllerTools.DisconnectDigSigFromEvent(this._diUserSignal1, new SignalChangedEventHandler(this._diSignal_Changed));
		 	this._controllerTools.DisconnectDigSigFromEvent(this._diUserSignal2, new SignalChangedEventHandler(this._diSignal_Changed));
		 	this._controllerTools.DisconnectDigSigFromEvent(this._diUserSignal3, new SignalChangedEventHandler(this._diSignal_Changed));
		 	this._controllerTools.DisconnectDigSigFromEvent(this._diUserSignal4, new SignalChangedEventHandler(this._diSignal_Changed));
		 	this._controllerTools.DisconnectDigSigFromEvent(this._diUserSignal5, new SignalChangedEventHandler(this._diSignal_Changed));
		 }
		 
		 /// <summary>
		 /// Called on a task change before the new configuration is read. The fields keep their
		 /// references afterwards and are passed again to ConnectDigSigWithEvent.
		 /// </summary>
		 public void Dispose_Digital_Signals()
		 {
		 	this._controllerTools.DisposeDigSignal(this._diUserSignal1, new SignalChangedEventHandler(this._diSignal_Changed));
		 	this._controllerTools.DisposeDigSignal(this._diUserSignal2, new SignalChangedEventHandler(this._diSignal_Changed));
		 	this._controllerTools.DisposeDigSignal(this._diUserSignal3, new SignalChangedEventHandler(this._diSignal_Changed));
		 	this._controllerTools.DisposeDigSignal(this._diUserSignal4, new SignalChangedEventHandler(this._diSignal_Changed));
		 	this._controllerTools.DisposeDigSignal(this._diUserSignal5, new SignalChangedEventHandler(this._diSignal_Changed));
		 }
		 
#region Windows.Forms Designer generated code
		
		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
		  // The IsDisposed check makes a second call return without doing anything.
		  if (! this.IsDisposed)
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
		      // The base form is disposed in the finally block, so it runs even if disposing the
		      // components throws.
		      base.Dispose(disposing);
		    }
		  }
		}
		
		//Windows Form Designer creates instance variable reference
		private ABB.Robotics.Tps.Windows.Forms.CommandBar commandBar1;
		/// <summary>
		/// Groups the five input lamps. The designer adds them in reverse order, from led5 to led1.
		/// </summary>
		private ABB.Robotics.Tps.Windows.Forms.GroupBox gbUserSignals;
		/// <summary>
		/// The lamps start disabled with their default captions until Configure_Led_Controls
		/// connects their slots.
		/// </summary>
		private ABB.Robotics.Tps.Windows.Forms.Led led5_User;
		private ABB.Robotics.Tps.Windows.Forms.Led led4_User;
		private ABB.Robotics.Tps.Windows.Forms.Led led3_User;
		private ABB.Robotics.Tps.Windows.Forms.Led led2_User;
		private ABB.Robotics.Tps.Windows.Forms.Led led1_User;
		/// <summary>
		/// Groups the five output buttons. Their captions and enabled state are replaced by
		/// ConfigureButtons.
		/// </summary>
		private ABB.Robotics.Tps.Windows.Forms.GroupBox gbUserButtons;
		/// <summary>
		/// Slot 5 uses index 4 in every array, and the same pattern holds down to btnUser1 at index
		/// 0.
		/// </summary>
		private ABB.Robotics.Tps.Windows.Forms.Button btnUser5;
		private ABB.Robotics.Tps.Windows.Forms.Button btnUser4;
		private ABB.Robotics.Tps.Windows.Forms.Button btnUser3;
		private ABB.Robotics.Tps.Windows.Forms.Button btnUser2;
		private ABB.Robotics.Tps.Windows.Forms.Button btnUser1;
		/// <summary>
		/// Exit item on the command bar, wired to mnuExitUser_Click in InitializeComponent.
		/// </summary>
		private ABB.Robotics.Tps.Windows.Forms.MenuItem mnuExitUser;

		/// <summary>
		/// Builds the fixed 640 by 390 layout. The title set here is replaced in the constructor by
		/// the application title from cControllerTools.
		/// </summary>
		private void InitializeComponent()
		{
		  System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TpsViewUserFunctions));
		  this.commandBar1 = new ABB.Robotics.Tps.Windows.Forms.CommandBar();
		  this.mnuExitUser = new ABB.Robotics.Tps.Windows.Forms.MenuItem();
		  this.gbUserSignals = new ABB.Robotics.Tps.Windows.Forms.GroupBox();
		  this.led5_User = new ABB.Robotics.Tps.Windows.Forms.Led();
		  this.led4_User = new ABB.Robotics.Tps.Windows.Forms.Led();
		  this.led3_User = new ABB.Robotics.Tps.Windows.Forms.Led();
		  this.led2_User = new ABB.Robotics.Tps.Windows.Forms.Led();
		  this.led1_User = new ABB.Robotics.Tps.Windows.Forms.Led();
		  this.gbUserButtons = new ABB.Robotics.Tps.Windows.Forms.GroupBox();
		  this.btnUser5 = new ABB.Robotics.Tps.Windows.Forms.Button();
		  this.btnUser4 = new ABB.Robotics.Tps.Windows.Forms.Button();
		  this.btnUser3 = new ABB.Robotics.Tps.Windows.Forms.Button();
		  this.btnUser2 = new ABB.Robotics.Tps.Windows.Forms.Button();
		  this.btnUser1 = new ABB.Robotics.Tps.Windows.Forms.Button();
		  this.cbTaskSelection = new ABB.Robotics.Tps.Windows.Forms.ComboBox();
		  this.gbUserSignals.SuspendLayout();
		  this.gbUserButtons.SuspendLayout();
		  this.SuspendLayout();
		  //
		  // commandBar1
		  //
		  this.commandBar1.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
		  this.commandBar1.Location = new System.Drawing.Point(0, 347);
		  this.commandBar1.MenuItems.Add(this.mnuExitUser);
		  this.commandBar1.Size = new System.Drawing.Size(640, 43);
		  this.commandBar1.TabIndex = 2;
		  //
		  // mnuExitUser
		  //
		  this.mnuExitUser.Checked = false;
		  this.mnuExitUser.DockToRight = true;
		  this.mnuExitUser.Enabled = true;
		  this.mnuExitUser.Image = ((System.Drawing.Image) (resources.GetObject("mnuExitUser.Image")));
		  this.mnuExitUser.ImageSelected = null;
		  this.mnuExitUser.Index = 0;
		  this.mnuExitUser.Pressed = false;
		  this.mnuExitUser.Width = 128;
		  this.mnuExitUser.Click += new System.EventHandler(this.mnuExitUser_Click);
		  //
		  // gbUserSignals
		  //
		  this.gbUserSignals.Controls.Add(this.led5_User);
		  this.gbUserSignals.Controls.Add(this.led4_User);
		  this.gbUserSignals.Controls.Add(this.led3_User);
		  this.gbUserSignals.Controls.Add(this.led2_User);
		  this.gbUserSignals.Controls.Add(this.led1_User);
		  this.gbUserSignals.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font9b;
		  this.gbUserSignals.HorizontalAlign = ABB.Robotics.Tps.Windows.Forms.HorAlign.Left;
		  this.gbUserSignals.LineStyle = ABB.Robotics.Tps.Windows.Forms.LineStyle.Etched;
		  this.gbUserSignals.Location = new System.Drawing.Point(350, 69);
		  this.gbUserSignals.Name = "gbUserSignals";
		  this.gbUserSignals.Size = new System.Drawing.Size(267, 227);
		  this.gbUserSignals.Title = "User Signals";
		  this.gbUserSignals.VerticalAlign = ABB.Robotics.Tps.Windows.Forms.VerAlign.Middle;
		  //
		  // led5_User
		  //
		  this.led5_User.Enabled = false;
		  this.led5_User.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font10b;
		  this.led5_User.IndeterminateImage = null;
		  this.led5_User.Location = new System.Drawing.Point(24, 175);
		  this.led5_User.OffImage = null;
		  this.led5_User.OnImage = null;
		  this.led5_User.Size = new System.Drawing.Size(229, 36);
		  this.led5_User.TabIndex = 4;
		  this.led5_User.Text = "User Signal 5";
		  //
		  // led4_User
		  //
		  this.led4_User.Enabled = false;
		  this.led4_User.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font10b;
		  this.led4_User.IndeterminateImage = null;
		  this.led4_User.Location = new System.Drawing.Point(24, 139);
		  this.led4_User.OffImage = null;
		  this.led4_User.OnImage = null;
		  this.led4_User.Size = new System.Drawing.Size(229, 36);
		  this.led4_User.TabIndex = 3;
		  this.led4_User.Text = "User Signal 4";
		  //
		  // led3_User
		  //
		  this.led3_User.Enabled = false;
		  this.led3_User.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font10b;
		  this.led3_User.IndeterminateImage = null;
		  this.led3_User.Location = new System.Drawing.Point(24, 103);
		  this.led3_User.OffImage = null;
		  this.led3_User.OnImage = null;
		  this.led3_User.Size = new System.Drawing.Size(229, 36);
		  this.led3_User.TabIndex = 2;
		  this.led3_User.Text = "User Signal 3";
		  //
		  // led2_User
		  //
		  this.led2_User.Enabled = false;
		  this.led2_User.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font10b;
		  this.led2_User.IndeterminateImage = null;
		  this.led2_User.Location = new System.Drawing.Point(24, 67);
		  this.led2_User.OffImage = null;
		  this.led2_User.OnImage = null;
		  this.led2_User.Size = new System.Drawing.Size(229, 36);
		  this.led2_User.TabIndex = 1;
		  this.led2_User.Text = "User Signal 2";
		  //
		  // led1_User
		  //
		  this.led1_User.Enabled = false;
		  this.led1_User.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font10b;
		  this.led1_User.IndeterminateImage = null;
		  this.led1_User.Location = new System.Drawing.Point(24, 31);
		  this.led1_User.OffImage = null;
		  this.led1_User.OnImage = null;
		  this.led1_User.Size = new System.Drawing.Size(229, 36);
		  this.led1_User.TabIndex = 0;
		  this.led1_User.Text = "User Signal 1";
		  //
		  // gbUserButtons
		  //
		  this.gbUserButtons.Controls.Add(this.btnUser5);
		  this.gbUserButtons.Controls.Add(this.btnUser4);
		  this.gbUserButtons.Controls.Add(this.btnUser3);
		  this.gbUserButtons.Controls.Add(this.btnUser2);
		  this.gbUserButtons.Controls.Add(this.btnUser1);
		  this.gbUserButtons.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font9b;
		  this.gbUserButtons.HorizontalAlign = ABB.Robotics.Tps.Windows.Forms.HorAlign.Left;
		  this.gbUserButtons.LineStyle = ABB.Robotics.Tps.Windows.Forms.LineStyle.Etched;
		  this.gbUserButtons.Location = new System.Drawing.Point(16, 69);
		  this.gbUserButtons.Name = "gbUserButtons";
		  this.gbUserButtons.Size = new System.Drawing.Size(270, 227);
		  this.gbUserButtons.Title = "User Buttons";
		  this.gbUserButtons.VerticalAlign = ABB.Robotics.Tps.Windows.Forms.VerAlign.Middle;
		  //
		  // btnUser5
		  //
		  this.btnUser5.BackColor = System.Drawing.SystemColors.Control;
		  this.btnUser5.BackgroundImage = null;
		  this.btnUser5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		  this.btnUser5.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font10b;
		  this.btnUser5.Image = null;
		  this.btnUser5.Location = new System.Drawing.Point(147, 87);
		  this.btnUser5.Size = new System.Drawing.Size(97, 36);
		  this.btnUser5.TabIndex = 4;
		  this.btnUser5.Text = "User Btn5";
		  this.btnUser5.TextAlign = ABB.Robotics.Tps.Windows.Forms.ContentAlignmentABB.Left;
		  //
		  // btnUser4
		  //
		  this.btnUser4.BackColor = System.Drawing.SystemColors.Control;
		  this.btnUser4.BackgroundImage = null;
		  this.btnUser4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		  this.btnUser4.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font10b;
		  this.btnUser4.Image = null;
		  this.btnUser4.Location = new System.Drawing.Point(147, 31);
		  this.btnUser4.Size = new System.Drawing.Size(97, 36);
		  this.btnUser4.TabIndex = 3;
		  this.btnUser4.Text = "User Btn4";
		  this.btnUser4.TextAlign = ABB.Robotics.Tps.Windows.Forms.ContentAlignmentABB.Left;
		  //
		  // btnUser3
		  //
		  this.btnUser3.BackColor = System.Drawing.SystemColors.Control;
		  this.btnUser3.BackgroundImage = null;
		  this.btnUser3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		  this.btnUser3.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font10b;
		  this.btnUser3.Image = null;
		  this.btnUser3.Location = new System.Drawing.Point(15, 139);
		  this.btnUser3.Size = new System.Drawing.Size(97, 36);
		  this.btnUser3.TabIndex = 2;
		  this.btnUser3.Text = "User Btn3";
		  this.btnUser3.TextAlign = ABB.Robotics.Tps.Windows.Forms.ContentAlignmentABB.Left;
		  //
		  // btnUser2
		  //
		  this.btnUser2.BackColor = System.Drawing.SystemColors.Control;
		  this.btnUser2.BackgroundImage = null;
		  this.btnUser2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		  this.btnUser2.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font10b;
		  this.btnUser2.Image = null;
		  this.btnUser2.Location = new System.Drawing.Point(15, 87);
		  this.btnUser2.Size = new System.Drawing.Size(97, 36);
		  this.btnUser2.TabIndex = 1;
		  this.btnUser2.Text = "User Btn2";
		  this.btnUser2.TextAlign = ABB.Robotics.Tps.Windows.Forms.ContentAlignmentABB.Left;
		  //
		  // btnUser1
		  //
		  this.btnUser1.BackColor = System.Drawing.SystemColors.Control;
		  this.btnUser1.BackgroundImage = null;
		  this.btnUser1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		  this.btnUser1.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font10b;
		  this.btnUser1.Image = null;
		  this.btnUser1.Location = new System.Drawing.Point(15, 31);
		  this.btnUser1.Size = new System.Drawing.Size(97, 36);
		  this.btnUser1.TabIndex = 0;
		  this.btnUser1.Text = "User Btn1";
		  this.btnUser1.TextAlign = ABB.Robotics.Tps.Windows.Forms.ContentAlignmentABB.Left;
		  //
		  // cbTaskSelection
		  //
		  this.cbTaskSelection.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
		  this.cbTaskSelection.Location = new System.Drawing.Point(487, 0);
		  this.cbTaskSelection.Size = new System.Drawing.Size(150, 23);
		  this.cbTaskSelection.TabIndex = 8;
		  this.cbTaskSelection.Text = "comboBox1";
		  //
		  // TpsViewUserFunctions
		  //
		  this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
		  this.Controls.Add(this.cbTaskSelection);
		  this.Controls.Add(this.commandBar1);
		  this.Controls.Add(this.gbUserSignals);
		  this.Controls.Add(this.gbUserButtons);
		  this.Size = new System.Drawing.Size(640, 390);
		  this.Text = "SyncroWeld 0.1";
		  this.Controls.SetChildIndex(this.gbUserButtons, 0);
		  this.Controls.SetChildIndex(this.gbUserSignals, 0);
		  this.Controls.SetChildIndex(this.commandBar1, 0);
		  this.Controls.SetChildIndex(this.cbTaskSelection, 0);
		  this.gbUserSignals.ResumeLayout(false);
		  this.gbUserButtons.ResumeLayout(false);
		  this.ResumeLayout(false);

		}
		
		#endregion
		
		#region Declaration
		/// <summary>
		/// The same controller instance that the caller passed in. The mode and grant checks read
		/// it directly.
		/// </summary>
		private Controller _controller;
		 private cControllerTools _controllerTools;
		 
		 //
		 //TaskSelection
		 //
		 private string _stTask = string.Empty;
		 /// <summary>
		 /// The shared out target for ReadCfgData. It only holds the most recently read value.
		 /// </summary>
		 private string _result = string.Empty;
		 /// <summary>
		 /// Set once the cControllerTools instance exists. It is checked only in the constructor.
		 /// </summary>
		 private bool _bCreated;
		 /// <summary>
		 /// Guards ConfigureButtons against attaching the button handlers twice.
		 /// </summary>
		 private bool _bBtnConfigured;
		 /// <summary>
		 /// Guards Configure_Led_Controls against subscribing to the signals twice.
		 /// </summary>
		 private bool _bIOConfigured;
		 
		 //
		 //Button properties
		 //
		 private string[] _stBtnLabel = new string[5];
		 /// <summary>
		 /// Text that must parse with Convert.ToBoolean, for example "TRUE" or "false".
		 /// </summary>
		 private string[] _stBtnEnabled = new string[5];
		 /// <summary>
		 /// Compared with the exact text "FALSE" when a button is pressed.
		 /// </summary>
		 private string[] _stAllowInAuto = new string[5];
		 /// <summary>
		 /// Passed unchanged to SetDo on press. Press_Release and Reset also trigger a Reset on
		 /// release.
		 /// </summary>
		 private string[] _stMode = new string[5];
		 /// <summary>
		 /// The digital output names that the buttons write to.
		 /// </summary>
		 private string[] _stDOSignal = new string[5];

		 //
		 //IO Properties
		 //
		 private string[] _stDISignal = new string[5];
		 /// <summary>
		 /// A slot's input is subscribed only when the value is exactly "TRUE".
		 /// </summary>
		 private string[] _stDIEnabled = new string[5];
		 /// <summary>
		 /// The digital input names, used both for subscription and for reading the start value of
		 /// each lamp.
		 /// </summary>
		 private string[] _stDIName = new string[5];
		 /// <summary>
		 /// These five fields are replaced by ConnectDigSigWithEvent, and the objects they hold are
		 /// the ones that get disconnected or disposed.
		 /// </summary>
		 private ABB.Robotics.Controllers.IOSystemDomain.DigitalSignal _diUserSignal1;
		 private ABB.Robotics.Controllers.IOSystemDomain.DigitalSignal _diUserSignal2;
		 private ABB.Robotics.Controllers.IOSystemDomain.DigitalSignal _diUserSignal3;
		 private ABB.Robotics.Controllers.IOSystemDomain.DigitalSignal _diUserSignal4;
		 private ABB.Robotics.Controllers.IOSystemDomain.DigitalSignal _diUserSignal5;
	  	/// <summary>
	  	/// Listing of the T_ROB tasks. Its selection change reloads the whole configuration.
	  	/// </summary>
	  	private ABB.Robotics.Tps.Windows.Forms.ComboBox cbTaskSelection;
		/// <summary>
		/// Component container that Dispose releases when disposing is true and it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#endregion Declaration
		
		
	 }
}
