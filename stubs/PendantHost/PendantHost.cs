// Stand-in for the teach pendant that loads the view (the program's start): it does the pendant's
// part and no more. The pendant's own views that the project launches are not rebuilt: a launch
// opens a plain window naming the requested view.
using System;
using System.Drawing;
using System.Windows.Forms;
using ABB.Robotics.Tps.Taf;

namespace PendantHost
{
    /// <summary>
    /// Creates the TpsViewSyncroWeld view, installs and activates it, and serves its launch
    /// requests; minimizing the view's window deactivates it, restoring it activates it again,
    /// closing it uninstalls it.
    /// </summary>
    public class PendantHost : ITpsViewLaunchServices
    {
        private readonly TpsViewSyncroWeld.TpsViewSyncroWeld _view;
        private FormWindowState _windowState = FormWindowState.Normal;

        public PendantHost()
        {
            this._view = new TpsViewSyncroWeld.TpsViewSyncroWeld();
            this._view.ClientSize = new Size(640, 390);
            ((ITpsViewSetup)this._view).Install(this, null);
            ((ITpsViewActivation)this._view).Activate();
            this._view.Resize += new EventHandler(this.View_Resize);
            this._view.FormClosed += new FormClosedEventHandler(this.View_FormClosed);
        }

        /// <summary>
        /// The view's window.
        /// </summary>
        public TpsViewSyncroWeld.TpsViewSyncroWeld View
        {
            get { return this._view; }
        }

        [STAThread]
        public static void Main()
        {
            PendantHost host = new PendantHost();
            Application.Run(host.View);
        }

        public bool LaunchView(string assemblyName, string typeName, object args, bool asSingleInstance, out object cookie)
        {
            cookie = this.ShowLaunchedView(typeName + " (" + assemblyName + ")");
            return true;
        }

        public bool LaunchView(FpStandardView view, object args, bool asSingleInstance, out object cookie)
        {
            cookie = this.ShowLaunchedView("FpStandardView." + view);
            return true;
        }

        private Form ShowLaunchedView(string name)
        {
            Form window = new Form();
            window.Text = name;
            window.ClientSize = new Size(640, 390);
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Text = "Pendant view " + name;
            window.Controls.Add(label);
            window.Show();
            return window;
        }

        private void View_Resize(object sender, EventArgs e)
        {
            FormWindowState windowState = this._view.WindowState;
            if (windowState == this._windowState)
            {
                return;
            }
            if (windowState == FormWindowState.Minimized)
            {
                ((ITpsViewActivation)this._view).Deactivate();
            }
            else if (this._windowState == FormWindowState.Minimized)
            {
                ((ITpsViewActivation)this._view).Activate();
            }
            this._windowState = windowState;
        }

        private void View_FormClosed(object sender, FormClosedEventArgs e)
        {
            ((ITpsViewSetup)this._view).Uninstall();
            this._view.Dispose();
        }
    }
}
