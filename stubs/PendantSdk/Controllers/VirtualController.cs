// Stand-in for the robot controller itself (a device): its state is read from a virtual-controller
// file (see stubs/VirtualController.txt for the line format). Every Controller of one file shares
// this state; when the file changes on disk, changed signal values, the operating mode and the
// grants are taken over and the signals' Changed events raised.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using ABB.Robotics.Controllers.IOSystemDomain;
using ABB.Robotics.Controllers.RapidDomain;

namespace ABB.Robotics.Controllers
{
    /// <summary>
    /// The shared state of one virtual controller file.
    /// </summary>
    internal sealed class VirtualController
    {
        private static readonly Dictionary<string, VirtualController> _open = new Dictionary<string, VirtualController>();

        private readonly string _path;
        private string _text;
        private Timer _watcher;

        internal ControllerOperatingMode Mode;
        internal readonly HashSet<Grant> Grants = new HashSet<Grant>();
        internal readonly List<TaskEntry> Tasks = new List<TaskEntry>();
        internal readonly Dictionary<string, string> Types = new Dictionary<string, string>();
        internal readonly Dictionary<string, SignalEntry> Signals = new Dictionary<string, SignalEntry>();
        internal readonly Dictionary<string, string> Config = new Dictionary<string, string>();

        private VirtualController(string path)
        {
            this._path = path;
        }

        /// <summary>
        /// The state of the file at path, loaded on first use.
        /// </summary>
        internal static VirtualController Open(string path)
        {
            string fullPath = Path.GetFullPath(path);
            lock (_open)
            {
                VirtualController controller;
                if (!_open.TryGetValue(fullPath, out controller))
                {
                    controller = new VirtualController(fullPath);
                    controller._text = File.ReadAllText(fullPath);
                    controller.Load(controller._text);
                    controller._watcher = new Timer(controller.CheckFile, null, 500, 500);
                    _open.Add(fullPath, controller);
                }
                return controller;
            }
        }

        internal static string ConfigKey(string domain, string type, string instance, string attribute)
        {
            return domain + "|" + type + "|" + instance + "|" + attribute;
        }

        internal TaskEntry FindTask(string name)
        {
            return this.Tasks.Find(t => t.Name == name);
        }

        private void Load(string text)
        {
            int lineNo = 0;
            foreach (string rawLine in text.Split('\n'))
            {
                lineNo++;
                string rest = StripComment(rawLine).Trim();
                if (rest.Length == 0)
                {
                    continue;
                }
                try
                {
                    this.LoadLine(NextWord(ref rest), rest);
                }
                catch (Exception ex)
                {
                    throw new FormatException(this._path + " line " + lineNo + ": " + ex.Message, ex);
                }
            }
        }

        private void LoadLine(string kind, string rest)
        {
            switch (kind)
            {
                case "mode":
                    this.Mode = (ControllerOperatingMode)Enum.Parse(typeof(ControllerOperatingMode), rest);
                    break;
                case "grant":
                    this.Grants.Add((Grant)Enum.Parse(typeof(Grant), rest));
                    break;
                case "task":
                    string taskName = NextWord(ref rest);
                    this.Tasks.Add(new TaskEntry(taskName, (TaskType)Enum.Parse(typeof(TaskType), rest)));
                    break;
                case "module":
                    TaskEntry task = this.TaskOf(NextWord(ref rest));
                    string moduleName = NextWord(ref rest);
                    task.Modules.Add(new ModuleEntry(moduleName, (ModuleAttributes)Enum.Parse(typeof(ModuleAttributes), rest)));
                    break;
                case "routine":
                    this.ModuleOf(NextWord(ref rest), NextWord(ref rest)).Routines.Add(rest);
                    break;
                case "type":
                    string typeName = NextWord(ref rest);
                    RapidLiteral.Parse(rest);
                    this.Types[typeName] = rest;
                    break;
                case "data":
                    ModuleEntry module = this.ModuleOf(NextWord(ref rest), NextWord(ref rest));
                    Scope scope = Scope.Global;
                    string storage = NextWord(ref rest);
                    if (storage == "LOCAL" || storage == "TASK")
                    {
                        scope = storage == "LOCAL" ? Scope.Local : Scope.Task;
                        storage = NextWord(ref rest);
                    }
                    string dataType = NextWord(ref rest);
                    string dataName = NextWord(ref rest);
                    module.Data.Add(new DataEntry(dataName, dataType, StorageOf(storage), scope, RapidLiteral.Parse(rest)));
                    break;
                case "signal":
                    string signalName = NextWord(ref rest);
                    string signalType = NextWord(ref rest);
                    float value = float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture);
                    this.Signals[signalName] = new SignalEntry(signalName, signalType, value);
                    break;
                case "cfg":
                    string key = ConfigKey(NextWord(ref rest), NextWord(ref rest), NextWord(ref rest), NextWord(ref rest));
                    if (rest.Length >= 2 && rest.StartsWith("\"") && rest.EndsWith("\""))
                    {
                        rest = rest.Substring(1, rest.Length - 2);
                    }
                    this.Config[key] = rest;
                    break;
                default:
                    throw new FormatException("unknown line kind '" + kind + "'");
            }
        }

        private TaskEntry TaskOf(string name)
        {
            TaskEntry task = this.FindTask(name);
            if (task == null)
            {
                throw new FormatException("task '" + name + "' is not declared");
            }
            return task;
        }

        private ModuleEntry ModuleOf(string taskName, string moduleName)
        {
            ModuleEntry module = this.TaskOf(taskName).FindModule(moduleName);
            if (module == null)
            {
                throw new FormatException("module '" + moduleName + "' is not declared in " + taskName);
            }
            return module;
        }

        private static StorageType StorageOf(string word)
        {
            switch (word)
            {
                case "PERS":
                    return StorageType.Persistent;
                case "VAR":
                    return StorageType.Variable;
                case "CONST":
                    return StorageType.Constant;
                default:
                    throw new FormatException("'" + word + "' is not PERS, VAR or CONST");
            }
        }

        private static string StripComment(string line)
        {
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                if (line[i] == '"')
                {
                    quoted = !quoted;
                }
                else if (line[i] == '#' && !quoted)
                {
                    return line.Substring(0, i);
                }
            }
            return line;
        }

        private static string NextWord(ref string rest)
        {
            rest = rest.TrimStart();
            int end = 0;
            while (end < rest.Length && !char.IsWhiteSpace(rest[end]))
            {
                end++;
            }
            if (end == 0)
            {
                throw new FormatException("a field is missing");
            }
            string word = rest.Substring(0, end);
            rest = rest.Substring(end).Trim();
            return word;
        }

        /// <summary>
        /// Polls the file; on a change takes over the device side: signal values whose line
        /// changed, the operating mode and the grants.
        /// </summary>
        private void CheckFile(object state)
        {
            VirtualController changed = new VirtualController(this._path);
            try
            {
                string text = File.ReadAllText(this._path);
                if (text == this._text)
                {
                    return;
                }
                changed.Load(text);
                this._text = text;
            }
            catch (Exception)
            {
                // Missing or half-written: looked at again on the next poll.
                return;
            }
            List<SignalEntry> raised = new List<SignalEntry>();
            lock (this)
            {
                this.Mode = changed.Mode;
                this.Grants.Clear();
                this.Grants.UnionWith(changed.Grants);
                foreach (SignalEntry entry in changed.Signals.Values)
                {
                    SignalEntry current;
                    if (this.Signals.TryGetValue(entry.Name, out current) && current.FileValue != entry.FileValue)
                    {
                        current.FileValue = entry.FileValue;
                        raised.Add(current);
                    }
                }
            }
            foreach (SignalEntry entry in raised)
            {
                try
                {
                    this.SetSignal(entry, entry.FileValue);
                }
                catch (Exception)
                {
                    // A client that fails on the event does not stop the device.
                }
            }
        }

        /// <summary>
        /// Writes a signal value and raises Changed on every live object of that signal, outside
        /// the lock, when the value changed.
        /// </summary>
        internal void SetSignal(SignalEntry entry, float value)
        {
            Signal[] live;
            lock (this)
            {
                if (entry.Value == value)
                {
                    return;
                }
                entry.Value = value;
                live = entry.Live.ToArray();
            }
            foreach (Signal signal in live)
            {
                signal.RaiseChanged(value);
            }
        }
    }

    /// <summary>A RAPID task of the virtual controller.</summary>
    internal sealed class TaskEntry
    {
        internal readonly string Name;
        internal readonly TaskType Type;
        internal readonly List<ModuleEntry> Modules = new List<ModuleEntry>();

        internal TaskEntry(string name, TaskType type)
        {
            this.Name = name;
            this.Type = type;
        }

        internal ModuleEntry FindModule(string name)
        {
            return this.Modules.Find(m => m.Name == name);
        }
    }

    /// <summary>A module of a task.</summary>
    internal sealed class ModuleEntry
    {
        internal readonly string Name;
        internal readonly ModuleAttributes Attributes;
        internal readonly List<string> Routines = new List<string>();
        internal readonly List<DataEntry> Data = new List<DataEntry>();

        internal ModuleEntry(string name, ModuleAttributes attributes)
        {
            this.Name = name;
            this.Attributes = attributes;
        }
    }

    /// <summary>A data declaration of a module.</summary>
    internal sealed class DataEntry
    {
        internal readonly string Name;
        internal readonly string TypeName;
        internal readonly StorageType Storage;
        internal readonly Scope Scope;
        internal readonly IRapidData Value;

        internal DataEntry(string name, string typeName, StorageType storage, Scope scope, IRapidData value)
        {
            this.Name = name;
            this.TypeName = typeName;
            this.Storage = storage;
            this.Scope = scope;
            this.Value = value;
        }
    }

    /// <summary>An I/O signal and the signal objects that listen on it.</summary>
    internal sealed class SignalEntry
    {
        internal readonly string Name;
        internal readonly string Type;
        internal float Value;
        internal float FileValue;
        internal readonly List<Signal> Live = new List<Signal>();

        internal SignalEntry(string name, string type, float value)
        {
            this.Name = name;
            this.Type = type;
            this.Value = value;
            this.FileValue = value;
        }
    }
}
