// Stand-in for the pendant SDK's view form, written from the project's callers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ABB.Robotics.Tps.Windows.Forms
{
    /// <summary>
    /// A pendant screen: a 640x390 form that is shown inside its parent view with
    /// <see cref="ShowMe"/>, or run as an ordinary top-level window.
    /// </summary>
    public class TpsForm : Form
    {
        public TpsForm()
        {
            this.Size = new Size(640, 390);
        }

        /// <summary>
        /// Shows this screen over <paramref name="parent"/>, filling its client area; with no
        /// parent, as a top-level window.
        /// </summary>
        public void ShowMe(Control parent)
        {
            if (parent == null)
            {
                this.Show();
                return;
            }
            this.TopLevel = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Location = Point.Empty;
            this.Size = parent.ClientSize;
            this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            parent.Controls.Add(this);
            this.BringToFront();
            this.Show();
        }

        /// <summary>
        /// Raises Closing; unless a handler cancels, takes the screen off its parent, hides it and
        /// raises Closed. The form is not disposed (Closed handlers do that).
        /// </summary>
        public void CloseMe()
        {
            CancelEventArgs closing = new CancelEventArgs();
            this.OnClosing(closing);
            if (closing.Cancel)
            {
                return;
            }
            if (this.Parent != null)
            {
                this.Parent.Controls.Remove(this);
            }
            this.Hide();
            this.OnClosed(EventArgs.Empty);
        }
    }
}
