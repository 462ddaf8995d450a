// Stand-in for the pendant SDK's RAPID domain (tasks, modules, routines, data and the symbol
// search), written from the project's callers; the program state is that of the virtual
// controller file.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ABB.Robotics.Controllers.RapidDomain
{
    /// <summary>
    /// The controller's RAPID program.
    /// </summary>
    public class Rapid
    {
        private readonly VirtualController _state;

        internal Rapid(VirtualController state)
        {
            this._state = state;
        }

        /// <summary>
        /// New task objects, in controller order.
        /// </summary>
        public Task[] GetTasks()
        {
            lock (this._state)
            {
                return this._state.Tasks.ConvertAll(t => new Task(this._state, t)).ToArray();
            }
        }

        /// <summary>
        /// The data declared in a module of a task; throws when there is none of that name.
        /// </summary>
        public RapidData GetRapidData(string task, string module, string name)
        {
            lock (this._state)
            {
                TaskEntry taskEntry = this._state.FindTask(task);
                ModuleEntry moduleEntry = taskEntry == null ? null : taskEntry.FindModule(module);
                DataEntry data = moduleEntry == null ? null : moduleEntry.Data.Find(d => d.Name == name);
                if (data == null)
                {
                    throw new ArgumentException("No RAPID data " + task + "/" + module + "/" + name);
                }
                return new RapidData(this._state, task, moduleEntry.Name, data);
            }
        }
    }

    public enum TaskType
    {
        Normal,
        Static
    }

    /// <summary>
    /// A RAPID task.
    /// </summary>
    public class Task : IDisposable
    {
        private readonly VirtualController _state;
        private readonly TaskEntry _entry;

        internal Task(VirtualController state, TaskEntry entry)
        {
            this._state = state;
            this._entry = entry;
        }

        public string Name
        {
            get { return this._entry.Name; }
        }

        public TaskType TaskType
        {
            get { return this._entry.Type; }
        }

        /// <summary>
        /// The module of that name, or null.
        /// </summary>
        public Module GetModule(string name)
        {
            lock (this._state)
            {
                ModuleEntry module = this._entry.FindModule(name);
                return module == null ? null : new Module(this._state, this._entry, module);
            }
        }

        /// <summary>
        /// The task's symbols of the wanted kind, in declaration order; an empty data type or
        /// name matches any.
        /// </summary>
        public RapidSymbol[] SearchRapidSymbol(RapidSymbolSearchProperties properties, string dataType, string name)
        {
            List<RapidSymbol> found = new List<RapidSymbol>();
            lock (this._state)
            {
                foreach (ModuleEntry module in this._entry.Modules)
                {
                    switch (properties.SymbolType)
                    {
                        case SymbolTypes.Module:
                            if (Matches(name, module.Name))
                            {
                                found.Add(new Module(this._state, this._entry, module));
                            }
                            break;
                        case SymbolTypes.Routine:
                            foreach (string routine in module.Routines)
                            {
                                if (Matches(name, routine))
                                {
                                    found.Add(new Routine(this._entry.Name, module.Name, routine));
                                }
                            }
                            break;
                        case SymbolTypes.Persistent:
                            foreach (DataEntry data in module.Data)
                            {
                                bool scopeWanted = data.Scope == Scope.Local ? properties.LocalRapidSymbol : properties.GlobalRapidSymbol;
                                if (data.Storage == StorageType.Persistent && scopeWanted && Matches(dataType, data.TypeName) && Matches(name, data.Name))
                                {
                                    found.Add(new RapidData(this._state, this._entry.Name, module.Name, data));
                                }
                            }
                            break;
                    }
                }
            }
            return found.ToArray();
        }

        private static bool Matches(string wanted, string actual)
        {
            return string.IsNullOrEmpty(wanted) || wanted == actual;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// A named RAPID symbol; Scope is its path: task, module, symbol.
    /// </summary>
    public abstract class RapidSymbol : IDisposable
    {
        private readonly string[] _scope;

        internal RapidSymbol(string task, string module, string name)
        {
            this._scope = name == null ? new string[] { task, module } : new string[] { task, module, name };
        }

        public string Name
        {
            get { return this._scope[this._scope.Length - 1]; }
        }

        public string[] Scope
        {
            get { return (string[])this._scope.Clone(); }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// A RAPID data declaration.
    /// </summary>
    public class RapidData : RapidSymbol
    {
        private readonly VirtualController _state;
        private readonly DataEntry _entry;

        internal RapidData(VirtualController state, string task, string module, DataEntry entry)
            : base(task, module, entry.Name)
        {
            this._state = state;
            this._entry = entry;
        }

        /// <summary>
        /// Get returns a fresh copy; set writes the whole value to the controller, which refuses
        /// a value that does not fit the declaration.
        /// </summary>
        public IRapidData Value
        {
            get { lock (this._state) { return RapidLiteral.Parse(this._entry.Value.ToString()); } }
            set { lock (this._state) { this._entry.Value.FillFromString(value.ToString()); } }
        }

        /// <summary>
        /// Item index (one-based) of an array value.
        /// </summary>
        public IRapidData ReadItem(int index)
        {
            return ((UserDefined)this.Value).Components[index - 1];
        }
    }

    public enum ModuleAttributes
    {
        None,
        SysModule,
        NoView
    }

    /// <summary>
    /// A RAPID module.
    /// </summary>
    public class Module : RapidSymbol
    {
        private static readonly Regex _identifier = new Regex("^[A-Za-z][A-Za-z0-9_]{0,31}$");
        private readonly VirtualController _state;
        private readonly ModuleEntry _entry;

        internal Module(VirtualController state, TaskEntry task, ModuleEntry entry)
            : base(task.Name, entry.Name, null)
        {
            this._state = state;
            this._entry = entry;
        }

        public ModuleAttributes Attributes
        {
            get { return this._entry.Attributes; }
        }

        /// <summary>
        /// Declares data of a known type with the type's initial value; throws for an empty name,
        /// one that is no RAPID identifier, or one already declared in the module.
        /// </summary>
        public RapidData CreateRapidData(string name, string dataType, Scope scope, StorageType storageType)
        {
            if (name == null || !_identifier.IsMatch(name))
            {
                throw new ArgumentException("'" + name + "' is not a valid RAPID name");
            }
            lock (this._state)
            {
                string initialValue;
                if (!this._state.Types.TryGetValue(dataType, out initialValue))
                {
                    throw new ArgumentException("Unknown data type " + dataType);
                }
                if (this._entry.Data.Exists(d => d.Name == name))
                {
                    throw new ArgumentException(name + " is already declared in " + this._entry.Name);
                }
                DataEntry data = new DataEntry(name, dataType, storageType, scope, RapidLiteral.Parse(initialValue));
                this._entry.Data.Add(data);
                return new RapidData(this._state, this.Scope[0], this._entry.Name, data);
            }
        }
    }

    /// <summary>
    /// A RAPID routine.
    /// </summary>
    public class Routine : RapidSymbol
    {
        internal Routine(string task, string module, string name)
            : base(task, module, name)
        {
        }
    }

    public enum SymbolTypes
    {
        Persistent,
        Module,
        Routine
    }

    public enum SymbolSearchMethod
    {
        Block
    }

    public enum Scope
    {
        Global,
        Local,
        Task
    }

    public enum StorageType
    {
        Persistent,
        Variable,
        Constant
    }

    /// <summary>
    /// What SearchRapidSymbol looks for.
    /// </summary>
    public class RapidSymbolSearchProperties
    {
        public SymbolTypes SymbolType { get; set; }
        public bool IsInUse { get; set; }
        public bool GlobalRapidSymbol { get; set; }
        public bool LocalRapidSymbol { get; set; }
        public SymbolSearchMethod SearchMethod { get; set; }
        public bool Recursive { get; set; }

        /// <summary>
        /// Global and local symbols, searched recursively from the block.
        /// </summary>
        public static RapidSymbolSearchProperties CreateDefault()
        {
            RapidSymbolSearchProperties properties = new RapidSymbolSearchProperties();
            properties.GlobalRapidSymbol = true;
            properties.LocalRapidSymbol = true;
            properties.Recursive = true;
            return properties;
        }
    }
}
