/*
 * Shows live welding status for one robot task picked in the combo box: LEDs for digital signals,
 * labels for schedule numbers and process values, a status line read from a RAPID string, and a
 * computed energy per millimetre. Setup order matters: the task list sets _stTask, ReadCfgDataBase
 * turns it into signal names, GetCurrentMode reads the mode that decides which group signals are
 * used, InitTpsViewStatus fills the display once, and Activate_Signal_Supscription subscribes.
 * Signal changes then arrive through _diSignal_Changed, move onto the UI thread and reach
 * UpdateIOEvent. A one-second timer recomputes energy while the process-active input reads 1, and
 * a task change tears down the subscriptions and repeats the setup sequence.
 */
using System;
using System.Windows.Forms;
using ABB.Robotics.Controllers;
using ABB.Robotics.Controllers.IOSystemDomain;
using ABB.Robotics.Controllers.RapidDomain;
using ABB.Robotics.ControllerTools;
using ABB.Robotics.Tps.Taf;

using ABB.Robotics.Tps.Windows.Forms;

namespace TpsViewSyncroWeld
{
    public partial class TpsViewStatus : TpsForm
    {
        /// <summary>
        /// The controller is stored in _controller and passed on by reference to the tools object
        /// and the cMELTENEX object, so all of them work on the same controller.
        /// </summary>
        public TpsViewStatus(ref Controller Ctrl)
        {
            InitializeComponent();

            _controller = Ctrl;

            // The tools object is built once; every later step in the constructor calls through
            // it, so it must exist before AddTaskSelection and the configuration reads.
            if (!bCreated)
            {
                _controllerTools = new cControllerTools(ref _controller);
                bCreated = true;
            }

            // Add the tasks
            AddTaskSelection();
            
            // Needs _stTask, which AddTaskSelection has just set from the first matching task;
            // without it the configuration instance names would end in an empty task name.
            ReadCfgDataBase();
            // Must run before InitTpsViewStatus and the subscription, because _stMode decides
            // whether the part label reads PartPort or SeamPort and which group signals get
            // connected.
            GetCurrentMode();
            InitTpsViewStatus();

            // Activate I/O Signal Supscription and Events
            Activate_Signal_Supscription();

            // The handler is attached only after the first setup, so setting SelectedIndex to 0
            // inside AddTaskSelection does not start the teardown path against signals that are
            // not yet connected.
            this.comboBox1.SelectedIndexChanged += new EventHandler(comboBox1_SelectedIndexChanged);

            // The form title comes from the tools object and replaces the text set in
            // InitializeComponent.
            Text = _controllerTools.ApplicationTitle;
            // The energy label starts at "0" and changes only when timer1_Tick computes a value
            // while the process is active.
            lbl_Energie.Text = "0";
        }

        //---------------------------------------------------------------------------------------------
        // TpxViewStatus Dispose the form.
        //---------------------------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // A second Dispose call returns at once, so components and the base form are released
            // only once.
            if (IsDisposed)
            {
                return;
            }

            try
            {
                // components is released only on an explicit dispose; the base dispose in finally
                // runs even if that throws.
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        //---------------------------------------------------------------------------------------------
        // ReadCfgDataBase. Read the signal names of the selected task
        //---------------------------------------------------------------------------------------------
        private void ReadCfgDataBase()
        {
            // Each value names an I/O signal in the "MELTENEX_<task>" instance of the PROC
            // configuration. The later subscribe, read and dispose calls all use these names.
            _controllerTools.ReadCfgData("PROC", "MELTENEX_EQUIP_IO", "MELTENEX_" + _stTask, "ArcEst", out _stMELTENEXArcStable);
            _controllerTools.ReadCfgData("PROC", "MELTENEX_EQUIP_IO", "MELTENEX_" + _stTask, "ProcessActiveDI", out _stMELTENEXProcessActv);
            _controllerTools.ReadCfgData("PROC", "MELTENEX_EQUIP_IO", "MELTENEX_" + _stTask, "TouchSenseDI", out _stMELTENEXTouchSense);
            _controllerTools.ReadCfgData("PROC", "MELTENEX_EQUIP_IO", "MELTENEX_" + _stTask, "AlarmDI", out _stMELTENEXAlarm);
            _controllerTools.ReadCfgData("PROC", "MELTENEX_EQUIP_IO", "MELTENEX_" + _stTask, "WireStickDI", out _stMELTENEXWireStickOn);
            _controllerTools.ReadCfgData("PROC", "MELTENEX_EQUIP_IO", "MELTENEX_" + _stTask, "WelderCommOk", out _stMELTENEXCommunicRdy);
            _controllerTools.ReadCfgData("PROC", "MELTENEX_EQUIP_IO", "MELTENEX_" + _stTask, "WelderReady", out _stMELTENEXWelderReady);
            _controllerTools.ReadCfgData("PROC", "MELTENEX_EQUIP_IO", "MELTENEX_" + _stTask, "VoltageMeas", out _stVoltage);
            _controllerTools.ReadCfgData("PROC", "MELTENEX_EQUIP_IO", "MELTENEX_" + _stTask, "CurrentMeas", out _stCurrent);
            _controllerTools.ReadCfgData("PROC", "MELTENEX_EQUIP_IO", "MELTENEX_" + _stTask, "SynWireFeed", out _stWirefeedSpeed);
            _controllerTools.ReadCfgData("PROC", "MELTENEX_EQUIP_IO", "MELTENEX_" + _stTask, "WeldSpeedRef", out _stReferenceSpeed);
            // Both PartPort and SeamPort names are read whatever the mode; GetCurrentMode and the
            // mode tests later decide which of the two is displayed and subscribed.
            _controllerTools.ReadCfgData("PROC", "MELTENEX_EQUIP_IO", "MELTENEX_" + _stTask, "GroupPort", out _stGroupNo);
            _controllerTools.ReadCfgData("PROC", "MELTENEX_EQUIP_IO", "MELTENEX_" + _stTask, "PartPort", out _stPartNo);
            _controllerTools.ReadCfgData("PROC", "MELTENEX_EQUIP_IO", "MELTENEX_" + _stTask, "ProgrammPort", out _stPrgNo);
            _controllerTools.ReadCfgData("PROC", "MELTENEX_EQUIP_IO", "MELTENEX_" + _stTask, "SeamPort", out _stSeamNo);
            _controllerTools.ReadCfgData("PROC", "MELTENEX_EQUIP_IO", "MELTENEX_" + _stTask, "WelderErrCodes", out _stErrorCode);
            _controllerTools.ReadCfgData("PROC", "MELTENEX_EQUIP_IO", "MELTENEX_" + _stTask, "SyncroWeldDI", out _stMELTENEXSyncroWeldOn);

            // Per-task signal names use the one-based task number. For example, task number 0
            // gives "diMELTENEX1InAuto", "aoTCPSpeed1" and "soSyncroWeldAct1".
            _stMELTENEXInAuto = "diMELTENEX" + (_controllerTools.GetTaskNo(_stTask) + 1) + "InAuto";
            _stWeldspeed = "aoTCPSpeed" + (_controllerTools.GetTaskNo(_stTask) + 1);
            _stSyncroWeldAct = "soSyncroWeldAct" + (_controllerTools.GetTaskNo(_stTask) + 1);
        }

        //---------------------------------------------------------------------------------------------
        // Init_TpsViewStatus_Dialog
        //---------------------------------------------------------------------------------------------
        private void InitTpsViewStatus()
        {
            // Reads every value once by signal name so the display is correct before any change
            // event arrives; after this, updates come only from UpdateIOEvent and the timer.
            _controllerTools.SetLedState(led_WelderReady, _controllerTools.GetDigSigValue(_stMELTENEXWelderReady));
            _controllerTools.SetLedState(led_ProcessActive, _controllerTools.GetDigSigValue(_stMELTENEXProcessActv));
            _controllerTools.SetLedState(led_ArcOK, _controllerTools.GetDigSigValue(_stMELTENEXArcStable));
            _controllerTools.SetLedState(led_TouchSense, _controllerTools.GetDigSigValue(_stMELTENEXTouchSense));
            _controllerTools.SetLedState(led_Alarm, _controllerTools.GetDigSigValue(_stMELTENEXAlarm));
            _controllerTools.SetLedState(led_WireStickErr, _controllerTools.GetDigSigValue(_stMELTENEXWireStickOn));
            _controllerTools.SetLedState(led_CommOK, _controllerTools.GetDigSigValue(_stMELTENEXCommunicRdy));
            _controllerTools.SetLedState(led_Automatic, _controllerTools.GetDigSigValue(_stMELTENEXInAuto));
            _controllerTools.SetLedState(led_SyncroWeldActive, _controllerTools.GetDigSigValue(_stMELTENEXSyncroWeldOn));

            // The first display rounds wirefeed, voltage and current to one decimal; for example
            // 12.46 shows as "12.5".
            lbl_WirefeedSpeedVlalue.Text = Math.Round((double)_controllerTools.GetAnalogSigValue(_stWirefeedSpeed), 1).ToString();
            lbl_VoltageValue.Text = Math.Round((double)_controllerTools.GetAnalogSigValue(_stVoltage), 1).ToString();
            lbl_CurrentValue.Text = Math.Round((double)_controllerTools.GetAnalogSigValue(_stCurrent), 1).ToString();
            // Rounds to two decimals, then scales by 1000/60 and rounds again. For example a
            // reading of 0.6 gives 0.6 * 1000 / 60 = 10, shown as "10" next to the mm/s unit
            // label.
            lbl_RefSpeedValue.Text = Math.Round(Math.Round((double)_controllerTools.GetAnalogSigValue(_stReferenceSpeed), 2) * 1000 / 60, 2).ToString();
            // The TCP speed value is multiplied by 1000 before rounding; for example 0.0125 gives
            // 12.5.
            lbl_WeldSpeedValue.Text = Math.Round((double)(_controllerTools.GetAnalogSigValue(_stWeldspeed) * 1000), 2).ToString();

            lbl_GroupNoValue.Text = (_controllerTools.GetGroupSigValue(_stGroupNo)).ToString();
            // In Standard and Manual mode the second schedule line shows the part number; in any
            // other mode the same label shows the seam number, and GetCurrentMode has already
            // renamed its caption to "SeamNo".
            if ((_stMode == "Standard") || (_stMode == "Manual"))
            {
                lbl_PartNoValue.Text = (_controllerTools.GetGroupSigValue(_stPartNo)).ToString();
            }
            else
            {
                lbl_PartNoValue.Text = (_controllerTools.GetGroupSigValue(_stSeamNo)).ToString();
            }
            
            lbl_ProgNo_Value.Text = (_controllerTools.GetGroupSigValue(_stPrgNo)).ToString();

            // Fills the status line from the RAPID error string of the selected task.
            Read_MELTENEX_ErrorMessage();
        }

        //---------------------------------------------------------------------------------------------
        // Protected Method : AddTaskSelection. Fill the Task Combox
        //---------------------------------------------------------------------------------------------       
        private void AddTaskSelection()
        {
            Task[] tasks = null;
            try
            {
                // Every RAPID task on the controller is fetched; only normal tasks whose names
                // start with "T_ROB" are offered for selection.
                tasks = _controller.Rapid.GetTasks();
                foreach (Task task in tasks)
                {
                    if (task.TaskType == TaskType.Normal && task.Name.StartsWith("T_ROB"))
                    {
                        comboBox1.Items.Add(task.Name);
                    }
                }
            }
            catch (Exception exception)
            {
                // An error while listing tasks is shown in a message box and listing stops; the
                // names already added stay in the combo box.
                GTPUMessageBox.Show(this, null, exception.ToString(), "Unexpected Error while adding Taskselection", MessageBoxIcon.Hand, MessageBoxButtons.OK);
            }
            finally
            {
                // Each Task object returned is disposed, also after an error, since only the names
                // are kept in the combo box.
                if (tasks != null)
                {
                    foreach (Task task in tasks)
                    {
                        task.Dispose();
                    }
                    tasks = null;
                }
            }

            // Needs at least one matching task in the list; the first one becomes the active task
            // and drives every configuration read that follows.
            comboBox1.SelectedIndex = 0;
            _stTask = comboBox1.SelectedItem.ToString();
        }

        //---------------------------------------------------------------------------------------------
        // Function      : Activate_Signal_Supscription
        // Description   : Activate I/O Signal Supscription
        //---------------------------------------------------------------------------------------------
        public void Activate_Signal_Supscription()
        {
            // cMELTENEX is created once per form. Later calls after a task change only reconnect the
            // signals.
            if (!bMELTENEXCreated)
            {
                // The cMELTENEX object is created once per form; after a task change, only the
                // signal connections below are redone.
                _meltenex = new cMELTENEX(ref _controller);
                bMELTENEXCreated = true;
            }
            // Each connect call gets the current field value and the signal name and returns the
            // object to store, so the fields always hold the signals subscribed for the current
            // task.
            _diMELTENEXWelderReady = _controllerTools.ConnectDigSigWithEvent(_diMELTENEXWelderReady, _stMELTENEXWelderReady, _diSignal_Changed);
            _diMELTENEXProcessActv = _controllerTools.ConnectDigSigWithEvent(_diMELTENEXProcessActv, _stMELTENEXProcessActv, _diSignal_Changed);
            _diMELTENEXArcStable = _controllerTools.ConnectDigSigWithEvent(_diMELTENEXArcStable, _stMELTENEXArcStable, _diSignal_Changed);
            _diMELTENEXAlarm = _controllerTools.ConnectDigSigWithEvent(_diMELTENEXAlarm, _stMELTENEXAlarm, _diSignal_Changed);
            _diMELTENEXWireStickOn = _controllerTools.ConnectDigSigWithEvent(_diMELTENEXWireStickOn, _stMELTENEXWireStickOn, _diSignal_Changed);
            _diMELTENEXCommunicRdy = _controllerTools.ConnectDigSigWithEvent(_diMELTENEXCommunicRdy, _stMELTENEXCommunicRdy, _diSignal_Changed);
            _diMELTENEXTouchSense = _controllerTools.ConnectDigSigWithEvent(_diMELTENEXTouchSense, _stMELTENEXTouchSense, _diSignal_Changed);
            _diMELTENEXInAuto = _controllerTools.ConnectDigSigWithEvent(_diMELTENEXInAuto, _stMELTENEXInAuto, _diSignal_Changed);
            _diMELTENEXSyncroWeldOn = _controllerTools.ConnectDigSigWithEvent(_diMELTENEXSyncroWeldOn, _stMELTENEXSyncroWeldOn, _diSignal_Changed);
            _soSyncroWeldAct = _controllerTools.ConnectDigSigWithEvent(_soSyncroWeldAct, _stSyncroWeldAct, _diSignal_Changed);

            // Group and part signals are connected only in Standard or Manual mode, and the seam
            // signal only in the other modes; the deactivate and dispose methods repeat this test
            // to release the same set.
            if ((_stMode == "Standard") || (_stMode == "Manual"))
            {
                _goGroupNo = _controllerTools.ConnectGroupSigWithEvent(_goGroupNo, _stGroupNo, _diSignal_Changed);
                _goPartNo = _controllerTools.ConnectGroupSigWithEvent(_goPartNo, _stPartNo, _diSignal_Changed);
            }
            else
            {
                _goSeamNo = _controllerTools.ConnectGroupSigWithEvent(_goSeamNo, _stSeamNo, _diSignal_Changed);
            }

            // Program number and error code are connected in every mode.
            _goPrgNo = _controllerTools.ConnectGroupSigWithEvent(_goPrgNo, _stPrgNo, _diSignal_Changed);
            _giErrorCode = _controllerTools.ConnectGroupSigWithEvent(_giErrorCode, _stErrorCode, _diSignal_Changed);

            _aiCurrent = _controllerTools.ConnectAnalogSigWithEvent(_aiCurrent, _stCurrent, _diSignal_Changed);
            _aiVoltage = _controllerTools.ConnectAnalogSigWithEvent(_aiVoltage, _stVoltage, _diSignal_Changed);
            _aiWirefeedSpeed = _controllerTools.ConnectAnalogSigWithEvent(_aiWirefeedSpeed, _stWirefeedSpeed, _diSignal_Changed);
            _aiReferenceSpeed = _controllerTools.ConnectAnalogSigWithEvent(_aiReferenceSpeed, _stReferenceSpeed, _diSignal_Changed);
            _aoWeldspeed = _controllerTools.ConnectAnalogSigWithEvent(_aoWeldspeed, _stWeldspeed, _diSignal_Changed);
        }

        //---------------------------------------------------------------------------------------------
        // Function      : Deactivate_Signal_Supscription
        // Description   : Deactivate I/O Signal Supscription
        //---------------------------------------------------------------------------------------------
        public void Deactivate_Signal_Supscription()
        {
            // Removes the handler from each signal connected in Activate_Signal_Supscription, so
            // no change events reach the form during a task switch.
            _controllerTools.DisconnectDigSigFromEvent(_diMELTENEXWelderReady, _diSignal_Changed);
            _controllerTools.DisconnectDigSigFromEvent(_diMELTENEXProcessActv, _diSignal_Changed);
            _controllerTools.DisconnectDigSigFromEvent(_diMELTENEXArcStable, _diSignal_Changed);
            _controllerTools.DisconnectDigSigFromEvent(_diMELTENEXAlarm, _diSignal_Changed);
            _controllerTools.DisconnectDigSigFromEvent(_diMELTENEXCommunicRdy, _diSignal_Changed);
            _controllerTools.DisconnectDigSigFromEvent(_diMELTENEXWireStickOn, _diSignal_Changed);
            _controllerTools.DisconnectDigSigFromEvent(_diMELTENEXInAuto, _diSignal_Changed);
            _controllerTools.DisconnectDigSigFromEvent(_diMELTENEXTouchSense, _diSignal_Changed);
            _controllerTools.DisconnectDigSigFromEvent(_diMELTENEXSyncroWeldOn, _diSignal_Changed);
            _controllerTools.DisconnectDigSigFromEvent(_soSyncroWeldAct, _diSignal_Changed);

            // This test must see the same _stMode as when the signals were connected; the
            // task-change handler therefore calls this before GetCurrentMode reads the new mode.
            if ((_stMode == "Standard") || (_stMode=="Manual"))
            {
                _controllerTools.DisconnectGroupSigFromEvent(_goGroupNo, _diSignal_Changed);
                _controllerTools.DisconnectGroupSigFromEvent(_goPartNo, _diSignal_Changed);
            }
            else
            {
                _controllerTools.DisconnectGroupSigFromEvent(_goSeamNo, _diSignal_Changed);
            }

            _controllerTools.DisconnectGroupSigFromEvent(_goPrgNo, _diSignal_Changed);
            _controllerTools.DisconnectGroupSigFromEvent(_giErrorCode, _diSignal_Changed);

            _controllerTools.DisconnectAnalogSigFromEvent(_aiCurrent, _diSignal_Changed);
            _controllerTools.DisconnectAnalogSigFromEvent(_aiVoltage, _diSignal_Changed);
            _controllerTools.DisconnectAnalogSigFromEvent(_aiWirefeedSpeed, _diSignal_Changed);
            _controllerTools.DisconnectAnalogSigFromEvent(_aiReferenceSpeed, _diSignal_Changed);
            _controllerTools.DisconnectAnalogSigFromEvent(_aoWeldspeed, _diSignal_Changed);
        }

        //---------------------------------------------------------------------------------------------
        // Function      : Dispose_Signals
        // Description   : Dispose I/O Signales 
        //---------------------------------------------------------------------------------------------
        public void Dispose_Signals()
        {
            // Releases the signal objects after their handlers are removed, using the same mode
            // split as the connect and disconnect methods.
            _controllerTools.DisposeDigSignal(_diMELTENEXWelderReady, _diSignal_Changed);
            _controllerTools.DisposeDigSignal(_diMELTENEXProcessActv, _diSignal_Changed);
            _controllerTools.DisposeDigSignal(_diMELTENEXArcStable, _diSignal_Changed);
            _controllerTools.DisposeDigSignal(_diMELTENEXAlarm, _diSignal_Changed);
            _controllerTools.DisposeDigSignal(_diMELTENEXCommunicRdy, _diSignal_Changed);
            _controllerTools.DisposeDigSignal(_diMELTENEXWireStickOn, _diSignal_Changed);
            _controllerTools.DisposeDigSignal(_diMELTENEXInAuto, _diSignal_Changed);
            _controllerTools.DisposeDigSignal(_diMELTENEXTouchSense, _diSignal_Changed);
            _controllerTools.DisposeDigSignal(_diMELTENEXSyncroWeldOn, _diSignal_Changed);
            _controllerTools.DisposeDigSignal(_soSyncroWeldAct, _diSignal_Changed);

            if ((_stMode == "Standard") || (_stMode == "Manual"))
            {
                _controllerTools.DisposeGroupSignal(_goGroupNo, _diSignal_Changed);
                _controllerTools.DisposeGroupSignal(_goPartNo, _diSignal_Changed);
            }
            else
            {
                _controllerTools.DisposeGroupSignal(_goSeamNo, _diSignal_Changed);
            }

            _controllerTools.DisposeGroupSignal(_goPrgNo, _diSignal_Changed);
            _controllerTools.DisposeGroupSignal(_giErrorCode, _diSignal_Changed);

            _controllerTools.DisposeAnalogSignal(_aiCurrent, _diSignal_Changed);
            _controllerTools.DisposeAnalogSignal(_aiVoltage, _diSignal_Changed);
            _controllerTools.DisposeAnalogSignal(_aiWirefeedSpeed, _diSignal_Changed);
            _controllerTools.DisposeAnalogSignal(_aiReferenceSpeed, _diSignal_Changed);
            _controllerTools.DisposeAnalogSignal(_aoWeldspeed, _diSignal_Changed);
        }

        //---------------------------------------------------------------------------------------------
        // Function      : Dispose_Object
        // Description   : Release the controller tools object
        //---------------------------------------------------------------------------------------------
        public void Dispose_Object()
        {
            // Only drops the form's reference to the tools object; nothing is disposed here.
            if (_controllerTools != null)
            {
                _controllerTools = null;
            }
        }

        //---------------------------------------------------------------------------------------------
        // Function      : Dispose_LEDs
        // Description   : Dispose Led Objects
        //---------------------------------------------------------------------------------------------
        public void Dispose_Leds()
        {
            // Hands each of the nine status LEDs to the tools object for disposal.
            _controllerTools.DisposeLed(led_WelderReady);
            _controllerTools.DisposeLed(led_ProcessActive);
            _controllerTools.DisposeLed(led_ArcOK);
            _controllerTools.DisposeLed(led_TouchSense);
            _controllerTools.DisposeLed(led_Alarm);
            _controllerTools.DisposeLed(led_WireStickErr);
            _controllerTools.DisposeLed(led_CommOK);
            _controllerTools.DisposeLed(led_Automatic);
            _controllerTools.DisposeLed(led_SyncroWeldActive);
        }


        //---------------------------------------------------------------------------------------------
        // Function      : UpdateIOEvent
        // Description   : UpdateIOEvent - handler update changed signal.
        //---------------------------------------------------------------------------------------------
        private void UpdateIOEvent(object sender, EventArgs e)
        {
            // Every change event passes through all nine LED updates, each given its own signal
            // together with the sender and event data.
            _controllerTools.SetLedState(led_WelderReady, _diMELTENEXWelderReady, sender, e);
            _controllerTools.SetLedState(led_ProcessActive, _diMELTENEXProcessActv, sender, e);
            _controllerTools.SetLedState(led_ArcOK, _diMELTENEXArcStable, sender, e);
            _controllerTools.SetLedState(led_TouchSense, _diMELTENEXTouchSense, sender, e);
            _controllerTools.SetLedState(led_Alarm, _diMELTENEXAlarm, sender, e);
            _controllerTools.SetLedState(led_WireStickErr, _diMELTENEXWireStickOn, sender, e);
            _controllerTools.SetLedState(led_CommOK, _diMELTENEXCommunicRdy, sender, e);
            _controllerTools.SetLedState(led_Automatic, _diMELTENEXInAuto, sender, e);
            _controllerTools.SetLedState(led_SyncroWeldActive, _diMELTENEXSyncroWeldOn, sender, e);

            // The status line is re-read on every signal change, whatever signal changed.
            Read_MELTENEX_ErrorMessage();

            try
            {
                // The sender is treated as a Signal, and its Name is what selects the label to
                // update below.
                Signal signal = (Signal)sender;
                SignalChangedEventArgs eargs = (SignalChangedEventArgs)e;
                // The energy timer runs only while the process-active input reads 1; any other
                // value stops it.
                int nProcessState = _controllerTools.GetDigSigValue(_stMELTENEXProcessActv);
                if (nProcessState == 1)
                {
                    timer1.Enabled = true;
                }
                else
                {
                    timer1.Enabled = false;
                }
                // A change of the SyncroWeld active signal reads the RAPID status text again.
                if (_soSyncroWeldAct.Name == signal.Name)
                {
                    Read_MELTENEX_ErrorMessage();
                }
                if (_aiCurrent != null && signal.Name == _aiCurrent.Name)
                {
                    // Change events round voltage, current and wirefeed to two decimals.
                    double current = Math.Round((double)_aiCurrent.Value, 2);
                    lbl_CurrentValue.Text = current.ToString();
                }
                if (_aiVoltage != null && signal.Name == _aiVoltage.Name)
                {
                    double voltage = Math.Round((double)_aiVoltage.Value, 2);
                    lbl_VoltageValue.Text = voltage.ToString();
                }
                if (_aiWirefeedSpeed != null && signal.Name == _aiWirefeedSpeed.Name)
                {
                    double wirefeedSpeed= Math.Round((double)_aiWirefeedSpeed.Value, 2);
                    lbl_WirefeedSpeedVlalue.Text = wirefeedSpeed.ToString();
                }
                if (_aiReferenceSpeed != null && signal.Name == _aiReferenceSpeed.Name)
                {
                    double referenceSpeed = Math.Round((double)_aiReferenceSpeed.Value, 2);
                    // Same conversion as the first display: for example 1.2 becomes 1.2 * 1000 /
                    // 60 = 20.
                    referenceSpeed = Math.Round((referenceSpeed * 1000/60), 2);
                    lbl_RefSpeedValue.Text = referenceSpeed.ToString();
                }
                if (_aoWeldspeed != null && signal.Name == _aoWeldspeed.Name)
                {
                    // The TCP speed is scaled by 1000 before rounding, as in InitTpsViewStatus.
                    double weldspeed = Math.Round((double)(_aoWeldspeed.Value * 1000), 2);
                    lbl_WeldSpeedValue.Text = weldspeed.ToString();
                }
                // The null checks skip signals that were not connected for the current mode.
                if (_goGroupNo != null && signal.Name == _goGroupNo.Name)
                {
                    string groupNo = (_goGroupNo.GroupValue).ToString();
                    lbl_GroupNoValue.Text = groupNo;
                }
                if (_goPartNo != null && signal.Name == _goPartNo.Name)
                {
                    string partNo = (_goPartNo.GroupValue).ToString();
                    lbl_PartNoValue.Text = partNo;
                }
                if (_goPrgNo != null && signal.Name == _goPrgNo.Name)
                {
                    string prgNo = (_goPrgNo.GroupValue).ToString();
                    lbl_ProgNo_Value.Text = prgNo;
                }
                // The seam number writes to the same label as the part number, because only one of
                // the two is subscribed in a given mode.
                if (_goSeamNo != null && signal.Name == _goSeamNo.Name)
                {
                    string seamNo = (_goSeamNo.GroupValue).ToString();
                    lbl_PartNoValue.Text = seamNo;
                }
                // An alarm change reads the RAPID status text again.
                if ((_diMELTENEXAlarm!=null) && (signal.Name == _diMELTENEXAlarm.Name))
                {
                    Read_MELTENEX_ErrorMessage();
                }
            }
            catch (Exception exception)
            {
                // Any failure in the update, such as an unexpected sender type, is shown as a
                // message box instead of escaping the event handler.
                GTPUMessageBox.Show(this, null, exception.Message, "Exception",MessageBoxIcon.Asterisk);
            }
        }

        private void Read_MELTENEX_ErrorMessage()
        {
            // The zero-based task number picks both the RAPID task to read from and the array
            // element to read.
            int taskNo = _controllerTools.GetTaskNo(_stTask);

            RapidData rdErrorMessage = null;
            try
            {
                // Task numbers 0 to 3 map to tAwSys_1 to tAwSys_4; for example task number 2 reads
                // stMELTENEXErrorMessage in tAwSys_3.
                switch (taskNo)
                {
                    case 0:
                        rdErrorMessage = _controller.Rapid.GetRapidData("tAwSys_1", "awEqMELTENEX", "stMELTENEXErrorMessage");
                        break;
                    case 1:
                        rdErrorMessage = _controller.Rapid.GetRapidData("tAwSys_2", "awEqMELTENEX", "stMELTENEXErrorMessage");
                        break;
                    case 2:
                        rdErrorMessage = _controller.Rapid.GetRapidData("tAwSys_3", "awEqMELTENEX", "stMELTENEXErrorMessage");
                        break;
                    case 3:
                        rdErrorMessage = _controller.Rapid.GetRapidData("tAwSys_4", "awEqMELTENEX", "stMELTENEXErrorMessage");
                        break;
                    // Any other task number falls back to tAwSys_1.
                    default:
                        rdErrorMessage = _controller.Rapid.GetRapidData("tAwSys_1", "awEqMELTENEX", "stMELTENEXErrorMessage");
                        break;
                }

                // Reads element taskNo + 1 of the RAPID data, so task number 0 reads element 1.
                string strMessage = rdErrorMessage.ReadItem(taskNo + 1).ToString();
                int nSize = strMessage.Length;
                // Drops the first three characters and the last one. For example a 10-character
                // value keeps the 6 characters from index 3 to 8. A value shorter than four
                // characters makes the length negative and throws ArgumentOutOfRangeException.
                strMessage = strMessage.Substring(3, nSize - 4);
                lbl_StatusText.Text = strMessage;
            }
            catch (ArgumentOutOfRangeException exception)
            {
                // Out-of-range errors, such as a too-short string, produce a fixed message telling
                // the operator to check the power source, not the exception text.
                exception.ToString();
                GTPUMessageBox.Show(this, null, "PowerSource not connected or not ON", "Failed to Read Data from t_AwSys", MessageBoxIcon.Hand, MessageBoxButtons.OK);
            }
            catch (Exception exception)
            {
                GTPUMessageBox.Show(this, null, exception.ToString(), "Unexpected Error from Read_MELTENEX_ErrorMessage ", MessageBoxIcon.Hand, MessageBoxButtons.OK);
            }
            finally
            {
                // The RapidData object is disposed on every path, success or error.
                if (rdErrorMessage != null)
                {
                    rdErrorMessage.Dispose();
                    rdErrorMessage = null;
                }
            }
        }

        private void GetCurrentMode()
        {
            // The ARC index is fixed at 1, so the key for task T_ROB1 is "ARC1_MELTENEX_T_ROB1".
            const int nTaskIndex = 1;

            // Mode decides which schedule signals and captions are used; SpeedReference decides
            // the text of the speed reference label.
            _controllerTools.ReadCfgData("PROC", "MELTENEX_EQUIP_PROP", "ARC" + nTaskIndex + "_MELTENEX_" + _stTask, "Mode", out _stMode);
            _controllerTools.ReadCfgData("PROC", "MELTENEX_EQUIP_PROP", "ARC" + nTaskIndex + "_MELTENEX_" + _stTask, "SpeedReference", out _stRefSpeedMaster);

            // In Standard or Manual mode the group number is shown and the second line is
            // captioned PartNo; otherwise the group row is hidden and the same row is captioned
            // SeamNo.
            if ((_stMode == "Standard") || (_stMode == "Manual"))
            {
                lbl_GroupNo.Visible = true;
                lbl_GroupNoValue.Visible = true;
                lbl_PartNo.Text = "PartNo";
            }
            else
            {
                lbl_GroupNo.Visible = false;
                lbl_GroupNoValue.Visible = false;
                lbl_PartNo.Text = "SeamNo";
            }

            // The label shows "Robot" only when the configured SpeedReference equals that text
            // exactly. Any other value, including an empty one, shows "MELTENEX".
            if (_stRefSpeedMaster == _stRobot)
            {
                lbl_SyncoWeldValue.Text = _stRobot;
            }
            else
            {
                lbl_SyncoWeldValue.Text = "MELTENEX";
            }
        }
        //---------------------------------------------------------------------------------------------
        // Handler for running Status Message event.
        //---------------------------------------------------------------------------------------------
        private void _diSignal_Changed(object sender, SignalChangedEventArgs e)
        {
            // Signal events may arrive off the UI thread; Invoke runs UpdateIOEvent on the thread
            // that owns the form's controls, so the labels and LEDs are updated there.
            Invoke(new EventHandler(UpdateIOEvent), new object[] { sender, e });
        }

        //---------------------------------------------------------------------------------------------
        // Protected Method : mnuExit_Click. Close Status Application
        //---------------------------------------------------------------------------------------------
        private void mnuExit_Click(object sender, EventArgs e)
        {
            // Closes the view when the exit menu item is pressed.
            CloseMe();
        }

        //---------------------------------------------------------------------------------------------
        // Procted Method : Task Combox Select Index Changed. 
        //---------------------------------------------------------------------------------------------
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The new task name must be stored first, because every later step builds its signal
            // and configuration names from it.
            _stTask = comboBox1.SelectedItem.ToString();
            // Old subscriptions are removed and disposed while _stMode still holds the old mode,
            // so the same group signals that were connected are released.
            Deactivate_Signal_Supscription();
            Dispose_Signals();
            // Then the names, the mode, the initial display and the subscriptions are rebuilt for
            // the new task, in the same order as in the constructor.
            ReadCfgDataBase();
            GetCurrentMode();
            InitTpsViewStatus();
            Activate_Signal_Supscription();
        }

        //---------------------------------------------------------------------------------------------
        // Calculated Energie When Process is Active
        //---------------------------------------------------------------------------------------------
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // The process state is checked again on each tick; when it is no longer 1 the
                // timer switches itself off.
                int nProcessState = _controllerTools.GetDigSigValue(_stMELTENEXProcessActv);
                if (nProcessState == 1)
                {
                    double voltage = Math.Round((double)_controllerTools.GetAnalogSigValue(_stVoltage), 2);
                    double current = Math.Round((double)_controllerTools.GetAnalogSigValue(_stCurrent), 2);
                    // Voltage and current are rounded to two decimals, the TCP speed to four and
                    // then multiplied by 1000. For example 20 V, 200 A and a speed of 0.01 give 20
                    // * 200 / 10 = 400.
                    double weldspeed = (Math.Round((double)_controllerTools.GetAnalogSigValue(_stWeldspeed), 4) * 1000);
                    // At standstill (no TCP speed) there is no heat input per millimetre to show.
                    double energy = weldspeed != 0 ? Math.Round(((voltage * current) / weldspeed)) : 0;
                    lbl_Energie.Text = energy.ToString();
                }
                else
                {
                    // Stops the timer until UpdateIOEvent sees the process-active input at 1
                    // again.
                    timer1.Enabled = false;
                }
            } 
            catch (Exception)
            {
                // Any read error resets the energy display to "0" instead of leaving an old value.
                lbl_Energie.Text = "0";
            }
        }
    }
}
