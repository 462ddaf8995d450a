// Stand-in for the pendant SDK's controller entry point (Controller, UserAuthorizationSystem,
// Grant, ControllerOperatingMode), written from the project's callers. The controller is a device:
// it is not rebuilt; its state comes from a virtual-controller file.
using System;
using System.IO;
using ABB.Robotics.Controllers.ConfigurationDomain;
using ABB.Robotics.Controllers.IOSystemDomain;
using ABB.Robotics.Controllers.RapidDomain;

namespace ABB.Robotics.Controllers
{
    /// <summary>
    /// A client of the virtual controller named by the environment variable VIRTUAL_CONTROLLER,
    /// else of VirtualController.txt beside the running program.
    /// </summary>
    public class Controller : IDisposable
    {
        private readonly VirtualController _state;
        private readonly Rapid _rapid;
        private readonly IOSystem _ioSystem;
        private readonly UserAuthorizationSystem _authorizationSystem;

        public Controller()
        {
            string path = Environment.GetEnvironmentVariable("VIRTUAL_CONTROLLER");
            if (string.IsNullOrEmpty(path))
            {
                path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VirtualController.txt");
            }
            this._state = VirtualController.Open(path);
            this._rapid = new Rapid(this._state);
            this._ioSystem = new IOSystem(this._state);
            this._authorizationSystem = new UserAuthorizationSystem(this._state);
        }

        public Rapid Rapid
        {
            get { return this._rapid; }
        }

        public IOSystem IOSystem
        {
            get { return this._ioSystem; }
        }

        /// <summary>
        /// A new configuration database each get, since the caller disposes it.
        /// </summary>
        public ConfigurationDatabase Configuration
        {
            get { return new ConfigurationDatabase(this._state); }
        }

        public UserAuthorizationSystem AuthorizationSystem
        {
            get { return this._authorizationSystem; }
        }

        public ControllerOperatingMode OperatingMode
        {
            get { lock (this._state) { return this._state.Mode; } }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The grants of the logged-on user.
    /// </summary>
    public class UserAuthorizationSystem
    {
        private readonly VirtualController _state;

        internal UserAuthorizationSystem(VirtualController state)
        {
            this._state = state;
        }

        /// <summary>
        /// True when the controller file grants it.
        /// </summary>
        public bool CheckDemandGrant(Grant grant)
        {
            lock (this._state)
            {
                return this._state.Grants.Contains(grant);
            }
        }
    }

    /// <summary>The grants the project asks for.</summary>
    public enum Grant
    {
        ModifyRapidDataValue,
        WriteIO
    }

    /// <summary>The controller's operating mode.</summary>
    public enum ControllerOperatingMode
    {
        Auto,
        Manual
    }
}
