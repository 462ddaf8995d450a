// Stand-in for the pendant SDK's I/O system (IOSystem, Signal and its kinds, the Changed event),
// written from the project's callers. A change made through any signal object, or in the
// virtual controller file, raises Changed on every live object of that signal.
using System;

namespace ABB.Robotics.Controllers.IOSystemDomain
{
    /// <summary>
    /// The controller's I/O signals.
    /// </summary>
    public class IOSystem
    {
        private readonly VirtualController _state;

        internal IOSystem(VirtualController state)
        {
            this._state = state;
        }

        /// <summary>
        /// A new signal object of the signal's kind each call; null for an unknown name.
        /// </summary>
        public Signal GetSignal(string name)
        {
            lock (this._state)
            {
                SignalEntry entry;
                if (name == null || !this._state.Signals.TryGetValue(name, out entry))
                {
                    return null;
                }
                Signal signal;
                switch (entry.Type)
                {
                    case "DI":
                    case "DO":
                        signal = new DigitalSignal(this._state, entry);
                        break;
                    case "AI":
                    case "AO":
                        signal = new AnalogSignal(this._state, entry);
                        break;
                    default:
                        signal = new GroupSignal(this._state, entry);
                        break;
                }
                entry.Live.Add(signal);
                return signal;
            }
        }
    }

    public delegate void SignalChangedEventHandler(object sender, SignalChangedEventArgs e);

    /// <summary>
    /// The value a signal changed to.
    /// </summary>
    public class SignalChangedEventArgs : EventArgs
    {
        private readonly SignalState _newSignalState;

        internal SignalChangedEventArgs(SignalState newSignalState)
        {
            this._newSignalState = newSignalState;
        }

        public SignalState NewSignalState
        {
            get { return this._newSignalState; }
        }
    }

    /// <summary>
    /// A signal's value at one moment.
    /// </summary>
    public class SignalState
    {
        private readonly float _value;

        internal SignalState(float value)
        {
            this._value = value;
        }

        public float Value
        {
            get { return this._value; }
        }
    }

    /// <summary>
    /// One client object of an I/O signal; a disposed object gets no more events.
    /// </summary>
    public abstract class Signal : IDisposable
    {
        private readonly VirtualController _state;
        private readonly SignalEntry _entry;

        internal Signal(VirtualController state, SignalEntry entry)
        {
            this._state = state;
            this._entry = entry;
        }

        public event SignalChangedEventHandler Changed;

        public string Name
        {
            get { return this._entry.Name; }
        }

        internal float RawValue
        {
            get { lock (this._state) { return this._entry.Value; } }
            set
            {
                // Like the controller, a client's write is refused without the WriteIO grant.
                lock (this._state)
                {
                    if (!this._state.Grants.Contains(Grant.WriteIO))
                    {
                        throw new UnauthorizedAccessException("Writing " + this.Name + " needs the WriteIO grant.");
                    }
                }
                this._state.SetSignal(this._entry, value);
            }
        }

        internal void RaiseChanged(float value)
        {
            SignalChangedEventHandler handler = this.Changed;
            if (handler != null)
            {
                handler(this, new SignalChangedEventArgs(new SignalState(value)));
            }
        }

        public void Dispose()
        {
            lock (this._state)
            {
                this._entry.Live.Remove(this);
            }
        }
    }

    /// <summary>
    /// A digital input or output (DI/DO).
    /// </summary>
    public class DigitalSignal : Signal
    {
        internal DigitalSignal(VirtualController state, SignalEntry entry)
            : base(state, entry)
        {
        }

        public int Get()
        {
            return this.RawValue != 0 ? 1 : 0;
        }

        public void Set()
        {
            this.RawValue = 1;
        }

        public void Reset()
        {
            this.RawValue = 0;
        }

        public void Invert()
        {
            this.RawValue = 1 - this.Get();
        }

        /// <summary>
        /// Sets the signal, and resets it after the given milliseconds.
        /// </summary>
        public void Pulse(int milliseconds)
        {
            this.Set();
            System.Threading.Tasks.Task.Delay(milliseconds).ContinueWith(delay =>
            {
                try
                {
                    this.Reset();
                }
                catch (Exception)
                {
                    // A client that fails on the event does not stop the device.
                }
            });
        }
    }

    /// <summary>
    /// An analog input or output (AI/AO).
    /// </summary>
    public class AnalogSignal : Signal
    {
        internal AnalogSignal(VirtualController state, SignalEntry entry)
            : base(state, entry)
        {
        }

        public float Value
        {
            get { return this.RawValue; }
            set { this.RawValue = value; }
        }
    }

    /// <summary>
    /// A group input or output (GI/GO): several bits read as one number.
    /// </summary>
    public class GroupSignal : Signal
    {
        internal GroupSignal(VirtualController state, SignalEntry entry)
            : base(state, entry)
        {
        }

        public uint GroupValue
        {
            get { return (uint)this.RawValue; }
            set { this.RawValue = value; }
        }
    }
}
