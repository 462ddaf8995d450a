using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ABB.Robotics.Tps.Windows.Forms;

namespace TpsViewSyncroWeld.Tests
{
    /// <summary>
    /// Starts the program as the pendant host does, on a fresh copy of the sample virtual
    /// controller (optionally edited), and reaches into its screens as an operator would.
    /// </summary>
    internal sealed class Pendant : IDisposable
    {
        private readonly string _controllerFile;

        private Pendant(string controllerFile)
        {
            this._controllerFile = controllerFile;
            this.Host = new PendantHost.PendantHost();
            this.Host.View.Show();
            Pump();
        }

        public PendantHost.PendantHost Host { get; private set; }

        public TpsViewSyncroWeld Desktop
        {
            get { return this.Host.View; }
        }

        /// <summary>
        /// The sample controller, with each (old, new) pair of text replaced.
        /// </summary>
        public static Pendant Start(params string[] replacements)
        {
            string text = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VirtualController.txt"));
            for (int i = 0; i < replacements.Length; i += 2)
            {
                if (!text.Contains(replacements[i]))
                {
                    throw new ArgumentException("The sample controller has no '" + replacements[i] + "'");
                }
                text = text.Replace(replacements[i], replacements[i + 1]);
            }
            string path = Path.Combine(Path.GetTempPath(), "VirtualController-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(path, text);
            Environment.SetEnvironmentVariable("VIRTUAL_CONTROLLER", path);
            return new Pendant(path);
        }

        /// <summary>
        /// Another client of the same controller, to read back what the program wrote.
        /// </summary>
        public ABB.Robotics.Controllers.Controller Controller()
        {
            return new ABB.Robotics.Controllers.Controller();
        }

        /// <summary>
        /// Opens a desktop screen by pressing its button and returns it.
        /// </summary>
        public T Open<T>(string button, string screen) where T : Control
        {
            Field<ABB.Robotics.Tps.Windows.Forms.Button>(this.Desktop, button).PerformClick();
            Pump();
            return Field<T>(this.Desktop, screen);
        }

        public static T Field<T>(object owner, string name)
        {
            FieldInfo field = owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return (T)field.GetValue(owner);
        }

        /// <summary>
        /// Raises a control's protected event method, e.g. OnMouseDown, as the input would.
        /// </summary>
        public static void Raise(Control control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
            Pump();
        }

        /// <summary>
        /// The message boxes open in the program's windows, oldest first.
        /// </summary>
        public List<GTPUMessageBox> MessageBoxes()
        {
            List<GTPUMessageBox> boxes = new List<GTPUMessageBox>();
            foreach (Form form in Application.OpenForms)
            {
                if (form.TopLevel)
                {
                    Collect(form, boxes);
                }
            }
            return boxes;
        }

        private static void Collect(Control control, List<GTPUMessageBox> boxes)
        {
            foreach (Control child in control.Controls)
            {
                if (child is GTPUMessageBox)
                {
                    boxes.Add((GTPUMessageBox)child);
                }
                Collect(child, boxes);
            }
        }

        /// <summary>
        /// Lets the UI thread handle what is queued (events marshalled from the controller,
        /// timers) for the given time.
        /// </summary>
        public static void Pump(int milliseconds = 50)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
            while (DateTime.Now < end);
        }

        /// <summary>
        /// Closes every window the program opened, then drops the controller file.
        /// </summary>
        public void Dispose()
        {
            List<Form> forms = new List<Form>();
            foreach (Form form in Application.OpenForms)
            {
                forms.Add(form);
            }
            foreach (Form form in forms)
            {
                form.Close();
            }
            Pump();
            File.Delete(this._controllerFile);
        }
    }
}
