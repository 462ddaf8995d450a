using System;
using ABB.Robotics.Controllers;
using ABB.Robotics.Controllers.IOSystemDomain;

using ABB.Robotics.Controllers.ConfigurationDomain;
using ABB.Robotics.Tps.Windows.Forms;
using System.Windows.Forms;

namespace ABB.Robotics.ControllerTools
{
    /// <summary>
    /// Wraps controller I/O, LED and configuration access for the pendant screen; errors are shown
    /// to the operator in a message box instead of being thrown to the caller.
    /// </summary>
    class cControllerTools
    {
        private Controller _controller;
        private ConfigurationDatabase _cfgBrowser;



        private string _ApplicationTitle = "MELTENEX Interface 1.0.1";

        /// <summary>
        /// Constructor of the class

        /// </summary>
        /// <param name="Ctrl">The controller object</param>
        public cControllerTools( ref Controller Ctrl)
        {
            // Holds the caller's controller object; this class never disposes it.
            _controller = Ctrl;
           
        }

        /// <summary>
        /// Application title
        /// </summary>
        public string ApplicationTitle
        {
            get { return _ApplicationTitle; }
            set { _ApplicationTitle = value; }
        }

      

        /// <summary>
        /// Get current digital I/O signal value
        /// </summary>
        /// <param name="SignalName">Name of the signal</param>
        /// <returns>Signal value</returns>
        public int GetDigSigValue(string SignalName)
        {
            // Declared outside the try so the finally block can dispose it and the catch can
            // report its name.
            DigitalSignal _mySignal = null;
            try
            {
                // The cast throws if the named signal is not digital; that case ends in the catch
                // and returns 0, so 0 cannot be told apart from a failed read.
                _mySignal = (DigitalSignal)_controller.IOSystem.GetSignal(SignalName);
                if (_mySignal != null)
                    return _mySignal.Get();
                else
                    return 0;


            }
            catch (Exception ex)
            {
                ExceptionMessage(_mySignal, ex);
                return 0;
            }
            finally
            {
                // The signal object is disposed after every read, so each call fetches a fresh one
                // from the I/O system.
                if (_mySignal != null)
                {
                    _mySignal.Dispose();
                    _mySignal = null;
                }
            }
        }

        /// <summary>
        /// Get current analog I/O signal value
        /// </summary>
        /// <param name="SignalName">Name of the signal</param>
        /// <returns>Signal value</returns>
        public float GetAnalogSigValue(string SignalName)
        {
            AnalogSignal _mySignal = null;
            try
            {
                // A non-analog signal makes the cast throw, which shows the error and returns 0.
                _mySignal = (AnalogSignal)_controller.IOSystem.GetSignal(SignalName);
                if (_mySignal != null)
                    return _mySignal.Value;
                else
                    return 0;
            }
            catch (Exception ex)
            {
                ExceptionMessage(_mySignal, ex);
                return 0;
            }
            finally
            {
                if (_mySignal != null)
                {
                    _mySignal.Dispose();
                    _mySignal = null;
                }
            }
        }

        /// <summary>
        /// Get current group I/O signal value
        /// </summary>
        /// <param name="SignalName">Name of the signal</param>
        /// <returns>Signal value</returns>
        public uint GetGroupSigValue(string SignalName)
        {
            GroupSignal _mySignal = null;
            try
            {
                // A non-group signal makes the cast throw; callers get 0 on any failure, the same
                // as a real group value of 0.
                _mySignal = (GroupSignal)_controller.IOSystem.GetSignal(SignalName);
                if (_mySignal != null)
                    return _mySignal.GroupValue;
                else
                    return 0;
            }
            catch (Exception ex)
            {
                ExceptionMessage(_mySignal, ex);
                return 0;
            }
            finally
            {
                if (_mySignal != null)
                {
                    _mySignal.Dispose();
                    _mySignal = null;
                }
            }
        }

        

       

        /// <summary>
        /// Settup connection between digital I/O change event of a signal and a handler
        /// </summary>
        /// <param name="_Signal">Signal object</param>
        /// <param name="RealSignal">Signal name</param>
        /// <param name="SigEventHandler">Event handler of the signal change event</param>
        /// <returns>The digital signal connected with the change event handler</returns>
        public DigitalSignal ConnectDigSigWithEvent(DigitalSignal _Signal, string RealSignal, SignalChangedEventHandler SigEventHandler)
        {
            try
            {
                // The incoming signal argument is replaced by the looked-up one; only the returned
                // object carries the handler, so the caller must keep it for later disconnecting
                // and disposing.
                _Signal = (DigitalSignal)_controller.IOSystem.GetSignal(RealSignal);
                if (_Signal != null)
                {
                    // Each call adds another subscription, so calling twice for the same handler
                    // runs it twice per change.
                    _Signal.Changed += SigEventHandler;
                    return _Signal;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                // On failure the caller gets null and no handler is attached.
                ExceptionMessage(_Signal, ex);
                return null;
            }
        }
        /// <summary>
        /// Settup connection between group I/O change event of a signal and a handler
        /// </summary>
        /// <param name="_Signal">Signal object</param>
        /// <param name="_RealSignal">Signal name</param>
        /// <param name="SigEventHandler">Event handler of the signal change event</param>
        /// <returns>The group signal connected with the change event handler</returns>
        public GroupSignal ConnectGroupSigWithEvent(GroupSignal _Signal, string _RealSignal, SignalChangedEventHandler SigEventHandler)
        {
            try
            {
                _Signal = (GroupSignal)_controller.IOSystem.GetSignal(_RealSignal);
                if (_Signal != null)
                {
                    _Signal.Changed += SigEventHandler;
                }
                // Unlike the digital variant, this returns the signal from one exit whether or not
                // it was found; null means not found.
                return _Signal;
            }
            catch (Exception ex)
            {
                ExceptionMessage(_Signal, ex);
                return null;
            }
        }
        /// <summary>
        /// Settup connection between analog I/O change event of a signal and a handler
        /// </summary>
        /// <param name="_Signal">Signal object</param>
        /// <param name="_RealSignal">Signal name</param>
        /// <param name="SigEventHandler">Event handler of the signal change event</param>
        /// <returns>The analog signal connected with the change event handler</returns>
        public AnalogSignal ConnectAnalogSigWithEvent(AnalogSignal _Signal, string _RealSignal, SignalChangedEventHandler SigEventHandler)
        {
            try
            {
                _Signal = (AnalogSignal)_controller.IOSystem.GetSignal(_RealSignal);
                if (_Signal != null)
                {
                    _Signal.Changed += SigEventHandler;
                }
                return _Signal;
            }
            catch (Exception ex)
            {
                ExceptionMessage(_Signal, ex);
                return null;
            }
        }


        /// <summary>
        /// Disconnect the signal from the event
        /// </summary>
        /// <param name="_Signal">Signal to be disconnected</param>
        /// <param name="sigEvHandler">Event handler</param>
        public void DisconnectDigSigFromEvent(DigitalSignal _Signal, SignalChangedEventHandler sigEvHandler)
        {
            try
            {

                // A null signal throws here and is reported through the message box instead of
                // being rethrown.
                _Signal.Changed -= sigEvHandler;
            }
            catch (Exception ex)
            {
                ExceptionMessage(_Signal, ex);
            }
        }

        /// <summary>
        /// Disconnect the signal from the event
        /// </summary>
        /// <param name="_Signal">Signal to be disconnected</param>
        /// <param name="sigEvHandler">Event handler</param>
        public void DisconnectGroupSigFromEvent(GroupSignal _Signal, SignalChangedEventHandler sigEvHandler)
        {
            try
            {

                _Signal.Changed -= sigEvHandler;
            }
            catch (Exception ex)
            {
                ExceptionMessage(_Signal, ex);
            }
        }
        /// <summary>
        /// Disconnect the signal from the event
        /// </summary>
        /// <param name="_Signal">Signal to be disconnected</param>
        /// <param name="sigEvHandler">Event handler</param>
        public void DisconnectAnalogSigFromEvent(AnalogSignal _Signal, SignalChangedEventHandler sigEvHandler)
        {
            try
            {

                _Signal.Changed -= sigEvHandler;
            }
            catch (Exception ex)
            {
                ExceptionMessage(_Signal, ex);
            }
        }


        /// <summary>
        /// Disconnect the signal from the event and dispose the signal object
        /// </summary>
        /// <param name="_Signal">Signal to be disconnected</param>
        /// <param name="sigEvHandler">Event handler</param>
        public void DisposeDigSignal(DigitalSignal _Signal, SignalChangedEventHandler sigEvHandler)
        {
            try
            {
                // The handler is removed before the signal is disposed, so no change event reaches
                // a disposed object; a null signal throws here, skips disposal and shows an error.
                _Signal.Changed -= sigEvHandler;

                if (_Signal != null)
                {
                    _Signal.Dispose();
                    // Clears only the local parameter; the caller's reference still points at the
                    // disposed signal.
                    _Signal = null;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage(_Signal, ex);
            }
        }

        /// <summary>
        /// Disconnect the signal from the event and dispose the signal object
        /// </summary>
        /// <param name="_Signal">Signal to be disconnected</param>
        /// <param name="sigEvHandler">Event handler</param>
        public void DisposeGroupSignal(GroupSignal _Signal, SignalChangedEventHandler sigEvHandler)
        {
            try
            {
                // Removing the handler first stops change events reaching the signal after
                // disposal.
                _Signal.Changed -= sigEvHandler;

                if (_Signal != null)
                {
                    _Signal.Dispose();
                    _Signal = null;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage(_Signal, ex);
            }
        }

        /// <summary>
        /// Disconnect the signal from the event and dispose the signal object
        /// </summary>
        /// <param name="_Signal">Signal to be disconnected</param>
        /// <param name="sigEvHandler">Event handler</param>
        public void DisposeAnalogSignal(AnalogSignal _Signal, SignalChangedEventHandler sigEvHandler)
        {
            try
            {
                // Removing the handler first stops change events reaching the signal after
                // disposal.
                _Signal.Changed -= sigEvHandler;

                if (_Signal != null)
                {
                    _Signal.Dispose();
                    _Signal = null;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage(_Signal, ex);
            }
        }




        /// <summary>
        /// Set the led value
        /// </summary>
        /// <param name="LedName">Object of the led</param>
        /// <param name="_Value">0 or 1</param>
        public void SetLedState(Led LedName, int _Value)
        {
            // The value is written straight to the LED with no range check; the summary expects 0
            // or 1.
            LedName.Value = _Value;
        }

        /// <summary>
        /// Set the led state
        /// </summary>
        /// <param name="_LedName"></param>
        /// <param name="_Signal"></param>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SetLedState(Led _LedName, DigitalSignal _Signal, object sender, EventArgs e)
        {
            // Meant for use inside a signal change handler: sender must be a Signal and e must be
            // SignalChangedEventArgs, or this throws.
            Signal _MySender = sender as Signal;
            SignalChangedEventArgs _MyEv = (SignalChangedEventArgs)e;

            // Several signals can share one handler, so the LED only follows the change from the
            // signal it is paired with.
            if (_MySender.Name == _Signal.Name)
            {
                _LedName.Value = _MyEv.NewSignalState.Value;
            }
        }

        /// <summary>
        /// Dispose the led object
        /// </summary>
        /// <param name="LedName"></param>
        public void DisposeLed(Led LedName)
        {
            if (LedName != null)
            {
                LedName.Dispose();
                // Clears only the local parameter; the caller must drop its own reference.
                LedName = null;
            }
        }




        /// <summary>
        /// Set or reset a digital output
        /// </summary>
        /// <param name="stDigitalOutput">Signal name</param>
        /// <param name="bSetOutput">True to set, false to reset</param>
        private void HandleDigitalOutputs(string stDigitalOutput, bool bSetOutput)
        {
            try
            {

                // The signal is disposed only when Set or Reset succeeds; if either throws, the
                // error box is shown and the object is left for the garbage collector.
                DigitalSignal mySignal = (DigitalSignal)_controller.IOSystem.GetSignal(stDigitalOutput);

                if (bSetOutput)
                {
                    mySignal.Set();
                }
                else
                {
                    mySignal.Reset();
                }


                if (mySignal != null)
                {
                    mySignal.Dispose();
                    mySignal = null;
                }
            }
            catch (Exception Ex)
            {
                GTPUMessageBox.Show(null, null, Ex.ToString(), "Unexpected Error for Signal " + stDigitalOutput, MessageBoxIcon.Error, MessageBoxButtons.OK);
            }


        }
       
      
        /// <summary>
        /// Maps a RAPID task name to a zero-based task index; unknown names fall back to 0, the
        /// same as T_ROB1.
        /// </summary>
        public int GetTaskNo(string Task)
        {
            switch (Task)
            {


                case "T_ROB1":
                    return 0;


                case "T_ROB2":
                    return 1;


                case "T_ROB3":
                    return 2;

                case "T_ROB4":
                    return 3;

                default:
                    return 0;


            }
        }

        


        /// <summary>
        /// Sets variable on True
        /// </summary>
        /// <param name="_stSignal">target variable</param>
        public void SetDo(String _stSignal)
        {

            // Throws to the caller if the signal does not exist or is not digital; this overload
            // has no error handling.
            using (DigitalSignal _signalIn = (DigitalSignal)_controller.IOSystem.GetSignal(_stSignal))
            {
                _signalIn.Set();
            }
        }

        /// <summary>
        /// Sets variable
        /// </summary>
        /// <param name="_stSignal">target variable</param>
        /// <param name="_stAction">Possible variables:
        /// Set
        /// Reset
        /// Toggle
        /// Pulse
        /// Press_Release</param>
        public void SetDo(String _stSignal, String _stAction)
        {

            // The lookup and cast sit outside the try, so a missing or non-digital signal throws
            // to the caller, while a failure of the action itself is shown to the operator.
            using (DigitalSignal _signalOut = (DigitalSignal)_controller.IOSystem.GetSignal(_stSignal))
            {
                try
                {
                    switch (_stAction)
                    {
                        case "Set":
                            _signalOut.Set();
                            break;

                        case "Reset":
                            _signalOut.Reset();
                            break;

                        case "Toggle":
                            _signalOut.Invert();
                            break;

                        case "Pulse":
                            // Pulse length in milliseconds as taken by the SDK call.
                            _signalOut.Pulse(1000);
                            break;


                        // Only sets the output; releasing it is left to a later Reset.
                        case "Press_Release":
                            _signalOut.Set();
                            break;


                        // Unknown action names are ignored without an error.
                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    ExceptionMessage(_signalOut, ex);
                }
            } // using



        }// setDo
         

        /// <summary>
        /// Read value from the system configuration database
        /// </summary>
        /// <param name="Domain">Name of the Domain</param>
        /// <param name="Type">Name of the Type</param>
        /// <param name="Parameter">Name of the parameter</param>
        /// <param name="Attribute">Name of the Attribute</param>
        /// <param name="CfgData">Configuration data to read</param>
        /// <returns>Success or Fail</returns>
        public bool ReadCfgData(string Domain, string Type, string Parameter, string Attribute, out string CfgData)
        {
            // A new configuration database object is taken on each call and disposed in the
            // finally block, so the field never holds a live object between calls.
            _cfgBrowser = _controller.Configuration;
            
            bool returnValue = false;
            // Callers get an empty string when the read fails, together with a false return value.
            CfgData = string.Empty;
            try
            {
               CfgData = _cfgBrowser.Read(Domain, Type, Parameter, Attribute);
                returnValue = true;
            }
            catch
            {
                // CfgData is still empty at this point, so the message ends with the four lookup
                // names only.
                GTPUMessageBox.Show(null, null, "Unable to read .cfg data "+Domain+" "+Type+" "+Parameter+" "+Attribute+" "+CfgData, System.Windows.Forms.MessageBoxButtons.OK);
            }
            finally
            {
                _cfgBrowser.Dispose();
                _cfgBrowser = null;
            }
            return returnValue;
        }
     

        /// <summary>
        /// Shared error reporter; a null signal shows an empty name in the title.
        /// </summary>
        private static void ExceptionMessage(Signal _signal, Exception ex)
        {
            string signalName = (_signal != null) ? _signal.Name : string.Empty;
            GTPUMessageBox.Show(null, null, ex.ToString(), "Unexpected Error from Signal " + signalName, MessageBoxIcon.Error, MessageBoxButtons.OK);
        }

       
     
       
    }// class ControllerTools
   

}// namespace ControllerTools
