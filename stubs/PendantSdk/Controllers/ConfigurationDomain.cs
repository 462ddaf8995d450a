// Stand-in for the pendant SDK's configuration database, written from the project's callers:
// reads the cfg lines of the virtual controller file.
using System;
using System.Collections.Generic;

namespace ABB.Robotics.Controllers.ConfigurationDomain
{
    /// <summary>
    /// Read access to the controller's configuration (PROC and the other domains).
    /// </summary>
    public class ConfigurationDatabase : IDisposable
    {
        private readonly VirtualController _state;

        internal ConfigurationDatabase(VirtualController state)
        {
            this._state = state;
        }

        /// <summary>
        /// The attribute's value; throws when the domain, type, instance or attribute is absent.
        /// </summary>
        public string Read(string domain, string type, string instance, string attribute)
        {
            string value;
            lock (this._state)
            {
                if (this._state.Config.TryGetValue(VirtualController.ConfigKey(domain, type, instance, attribute), out value))
                {
                    return value;
                }
            }
            throw new KeyNotFoundException("No configuration " + domain + "/" + type + "/" + instance + "/" + attribute);
        }

        public void Dispose()
        {
        }
    }
}
