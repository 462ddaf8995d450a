using ABB.Robotics.Controllers;
using ABB.Robotics.Controllers.RapidDomain;
using ABB.Robotics.Tps.Windows.Forms;
using System.Windows.Forms;
using ABB.Robotics.Controllers.IOSystemDomain;

namespace TpsViewSyncroWeld
{
    /// <summary>
    /// Static holder for the selected weld data and its values, shared by all screens; nothing
    /// resets it, so values from an earlier selection stay until overwritten.
    /// </summary>
    static class cCurrentWeldData
    {
        private static string _ConfiguredMode;
        /// <summary>
        /// The currently configured weld mode.
        /// </summary>
        public static string ConfiguredMode
        {
            get { return _ConfiguredMode; }
            set { _ConfiguredMode = value; }
        }

        private static string _Task;
        /// <summary>
        /// The mechanical unit.
        /// </summary>
        public static string Task
        {
            get { return _Task; }
            set { _Task = value; }
        }

        private static string _WeldDataName;
        /// <summary>
        /// The name of the weld data.
        /// </summary>
        public static string WeldDataName
        {
            get { return _WeldDataName; }
            set { _WeldDataName = value; }
        }

        /// <summary>
        /// Stored as text; parsing into numbers is left to the user.
        /// </summary>
        private static string _GroupNo;
        /// <summary>
        /// The group number read from user defined signals as a string.
        /// </summary>
        public static string GroupNo
        {
            get { return _GroupNo; }
            set { _GroupNo = value; }
        }

        private static string _PartNo;
        /// <summary>
        /// The part number read from user defined signals as a string.
        /// </summary>
        public static string PartNo
        {
            get { return _PartNo; }
            set { _PartNo = value; }
        }

        private static string _ProgNo;
        /// <summary>
        /// The program number read from user defined signals as a string.
        /// </summary>
        public static string ProgNo
        {
            get { return _ProgNo; }
            set { _ProgNo = value; }
        }
        
        private static string _WeldSpeed;
        /// <summary>
        /// The weld speed.
        /// Required for Syncro-Weld.
        /// </summary>
        public static string WeldSpeed
        {
            get { return _WeldSpeed; }
            set { _WeldSpeed = value; }
        }
        
    }
}
