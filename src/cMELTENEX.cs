/*
 * Reads a welding record from a RAPID data symbol, splits its fields into editable properties, and
 * writes user changes back into the same record. The caller sets ConfiguredMode first, then calls
 * InitClassData to fill the properties, and later calls WriteWeldData to push them back. In
 * standard mode one stored integer packs a group number and a part number, and ConvertPort does
 * the packing and unpacking. The records read are held in fields until Dispose.
 */
using System;
using ABB.Robotics.Controllers;
using ABB.Robotics.Controllers.RapidDomain;
using ABB.Robotics.Tps.Windows.Forms;
using ABB.Robotics.Controllers.IOSystemDomain;


using System.Windows.Forms;



namespace TpsViewSyncroWeld
{
    class cMELTENEX : IDisposable
    {
        /// <summary>
        /// Tells ConvertPort which value to derive; ProgNo and any other value leave the result at
        /// 0.
        /// </summary>
        enum GOValue
        {
            GroupNo,
            PartNo,
            ProgNo,
            ModePort
        }



        #region Private Members
        Controller _controller;
        UserDefined _welddata;
        UserDefined _mainarc;

        /// <summary>
        /// ConfiguredMode is compared with these values to decide what the second mainarc component
        /// holds. Any other mode, including _ManuellMode, matches neither branch and leaves that
        /// component untouched.
        /// </summary>
        private const int _StandardMode = 0;
        private const int _SeamMode = 1;
        private const int _ManuellMode = 2;
        
        private int _ConfiguredMode;
        private int _ModePort;

        private int _GroupNo;
        private int _ProgrammNo;
        private int _PartNo;
        private int _taskNo;
        private int _Seam;
        private string _WeldSpeed;
        
        private string _SelectedWeldData;
        #endregion

        #region Public Memebers

        public int ConfiguredMode
        {
            get { return _ConfiguredMode; }
            set { _ConfiguredMode = value; }
        }
        public int SeamNo
        {
            // A negative seam number reads back as 0.
            get { if (_Seam >= 0) return _Seam; else return 0; }
            set { _Seam = value; }
        }
        public int GroupNo
        {
            get { return _GroupNo; }
            set { _GroupNo = value; }
        }
        public int PartNo
        {
            get { return _PartNo; }
            set { _PartNo = value; }
        }
        public int ProgrammNo
        {
            get { return _ProgrammNo; }
            set { _ProgrammNo = value; }
        }
        private int ModePort
        {
            get { return _ModePort; }
            // The assigned value is not stored; the port is rebuilt from _GroupNo and _PartNo
            // instead.
            set { ConvertPort(GOValue.ModePort, out _ModePort); }
        }

        /// <summary>
        /// The selected welddata in combobox.
        /// </summary>
        public string SelectedWeldData
        {
            get { return _SelectedWeldData; }
            set { _SelectedWeldData = value; }
        }

        /// <summary>
        /// The weld speed if neccesary. E.g for Syncro weld.
        /// </summary>
        public string WeldSpeed
        {
            get { return _WeldSpeed; }
            set { _WeldSpeed = value; }
        }

        public int TaskNo
        {
            get { return _taskNo; }
            set { _taskNo = value; }
        }

        #endregion

        public cMELTENEX(ref Controller ctrl)
        {
            _controller = ctrl;
        }

        #region Private Methods

        /// <summary>
        /// Bits 5 and 6 of _ModePort hold the group and bits 0 to 4 hold the part. For example, 70
        /// gives group (70 &amp; 96) / 32 = 2 and part 70 &amp; 31 = 6, and packing them again
        /// gives 2 * 32 + 6 = 70. A group above 3 or a part above 31 does not survive this round
        /// trip.
        /// </summary>
        private void ConvertPort(GOValue value, out int result)
        {
            result = 0;
            switch (value)
            {   
                case GOValue.GroupNo:
                    // This also writes the field directly, so the out argument and _GroupNo agree
                    // whichever variable is passed.
                    _GroupNo = (_ModePort & 96) / 32;
                    result = _GroupNo;
                    break;
                case GOValue.PartNo:
                    _PartNo = _ModePort & 31;
                    result = _PartNo;
                    if (result == -1)
                        result = 0;
                    break;
                case GOValue.ModePort:
                    result = (_GroupNo*32) + _PartNo;
                    break;
                case GOValue.ProgNo:
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region Public Methods

      
        /// <summary>
        /// Initalize the class data from the weld data
        /// </summary>
        /// <param name="WeldData">rapid data access</param>
        public void InitClassData(RapidData WeldData)
        {
            try
            {

                // The records read here are kept in the fields, so Dispose releases them.
                _welddata = (UserDefined)WeldData.Value;
                        // Component 0 of the record is the weld speed, and component 2 is the
                        // nested mainarc record that the later steps read.
                        WeldSpeed = _welddata.Components[0].ToString();


                _mainarc = (UserDefined)_welddata.Components[2];

                if (ConfiguredMode == _StandardMode)
                {
                    // _ModePort must be loaded before the two ConvertPort calls, because both of
                    // them derive their values from it.
                    _ModePort = Int32.Parse(_mainarc.Components[1].ToString());
                    ConvertPort(GOValue.GroupNo, out _GroupNo);
                    ConvertPort(GOValue.PartNo, out _PartNo);

                }
                if (ConfiguredMode == _SeamMode)
                {
                    _Seam = Int32.Parse(_mainarc.Components[1].ToString());

                }

                // Mainarc component 0 is the program number in every mode. A text that is not an
                // integer throws, which the general handler shows to the operator.
                _ProgrammNo = Int32.Parse(_mainarc.Components[0].ToString());


                _SelectedWeldData = WeldData.Name;

               
                
            }
            catch (NullReferenceException Ex)
            {

                Ex.ToString();
                // A null record or component on the way down ends here, and the other fields keep
                // their earlier values.
                GTPUMessageBox.Show(null, null, "No Welddata found in the System !");
            }
            catch (Exception Ex)
            {
                
                GTPUMessageBox.Show(null, null, Ex.ToString());
            }
        }

        /// <summary>
        /// Writes user input back to welddata
        /// </summary>
        /// <param name="data"></param>
        public void WriteWeldData(RapidData data)
        {

            try
            {


                // The record is read again from the symbol, so only the fields this method fills
                // change. The rest keep their current controller values.
                _welddata = (UserDefined)data.Value;
                _mainarc = (UserDefined)_welddata.Components[2];

                // Any NullReferenceException raised here, including one from a null WeldSpeed,
                // goes to the first handler.
                _welddata.Components[0].FillFromString(WeldSpeed.ToString());


                _mainarc.Components[0].FillFromString(ProgrammNo.ToString());
                if (ConfiguredMode == _StandardMode)
                {
                    int result;
                    // The port is packed from the current GroupNo and PartNo, for example 1 and 5
                    // give 37.
                    ConvertPort(GOValue.ModePort, out result);
                    _mainarc.Components[1].FillFromString(result.ToString());
                }
                if (ConfiguredMode == _SeamMode)
                {
                    _mainarc.Components[1].FillFromString(_Seam.ToString());
                }


                // The nested record is put back into its parent, and the parent is then assigned
                // to data.Value, which writes the change to the symbol.
                _welddata.Components[2] = _mainarc;
                data.Value = _welddata;
            }
            catch (NullReferenceException Ex)
            {
                Ex.ToString();
                GTPUMessageBox.Show(null, null, "No Welddata found in the System !");
            }


            catch (Exception Ex)
            {
                GTPUMessageBox.Show(null, null, Ex.ToString());
            }
        }

        /// <summary>
        /// Fills RapidSymbolSearchProperties to find specific welddata
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        public static RapidSymbolSearchProperties SetSearchProperties(SymbolTypes Type)
        {
            // Searches block by block, recursively, for global symbols of the given type only.
            RapidSymbolSearchProperties Properties = RapidSymbolSearchProperties.CreateDefault();
            Properties.SymbolType = Type;
            Properties.IsInUse = false;
            Properties.GlobalRapidSymbol = true;
            Properties.LocalRapidSymbol = false;
            Properties.SearchMethod = SymbolSearchMethod.Block;
            Properties.Recursive = true;
            return Properties;
        }

        /// <summary>
        /// Converts MELTENEX presentation number to index for RapidData array.
        /// </summary>
        /// <param name="ProgNo"></param>
        /// <returns>RapidData Array index</returns>
        private int ConvertToIndex(int ProgNo)
        {
            // Maps program numbers 2 to 7 onto indexes 0 to 5, so 5 gives 3. Any other number also
            // gives 0, the same as 2.
            int index = 0;
            switch (ProgNo)
            {
                case 2: index = 0;
                    break;
                case 3: index = 1;
                    break;
                case 4: index = 2;
                    break;
                case 5: index = 3;
                    break;
                case 6: index = 4;
                    break;
                case 7: index = 5;
                    break;
                default: index = 0;
                    break;
            }
            return index;
        }
        #endregion

        #region IDisposable Implementation
        public void Dispose()
        {
            // Both fields are set by InitClassData and WriteWeldData, so they are null until the
            // first read or write.
            _welddata?.Dispose();
            _mainarc?.Dispose();
        }
        #endregion

    }
}
