// Stand-in for the pendant SDK's non-blocking message box, written from the project's callers.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ABB.Robotics.Tps.Windows.Forms
{
    /// <summary>Called when a <see cref="GTPUMessageBox"/> button is pressed; the sender is the box.</summary>
    public delegate void MessageBoxEventHandler(object sender, MessageBoxEventArgs e);

    /// <summary>Carries the button a <see cref="GTPUMessageBox"/> was closed with.</summary>
    public class MessageBoxEventArgs : EventArgs
    {
        public MessageBoxEventArgs(DialogResult result) => this.DialogResult = result;

        public DialogResult DialogResult { get; }
    }

    /// <summary>
    /// A message box that does not block: Show puts a box on the owner's form and returns at once;
    /// a button press removes the box and calls the callback. The instances are the visible boxes,
    /// child controls of that form while open.
    /// </summary>
    public class GTPUMessageBox : Panel
    {
        private const int CaptionHeight = 30;
        private const int ButtonBarHeight = 46;
        private const int Gap = 10;

        private readonly DialogResult[] _results;
        private readonly MessageBoxEventHandler _callback;
        private readonly Panel _textPanel = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
        private Form _ownedHost;
        private bool _closed;

        private GTPUMessageBox(string text, string caption, MessageBoxIcon icon, MessageBoxButtons buttons,
            MessageBoxEventHandler callback, int width, int maxHeight)
        {
            this.Caption = caption ?? string.Empty;
            this._results = ResultsOf(buttons);
            this._callback = callback;
            this.Text = text;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.BackColor = SystemColors.Window;
            this.Anchor = AnchorStyles.None;
            this.Width = width;

            // The text scrolls inside its panel, so long texts (stack traces) stay readable.
            Label textLabel = new Label { Font = TpsFont.Font11b, Text = text, Location = new Point(Gap, Gap) };
            int textWidth = width - 2 * Gap - SystemInformation.VerticalScrollBarWidth;
            int textHeight = TextRenderer.MeasureText(text, textLabel.Font, new Size(textWidth, 0), TextFormatFlags.WordBreak).Height + 4;
            textLabel.Size = new Size(textWidth, textHeight);
            this._textPanel.Controls.Add(textLabel);

            Label captionBar = new Label
            {
                Dock = DockStyle.Top, Height = CaptionHeight, Font = TpsFont.Font12b, Text = this.Caption,
                TextAlign = ContentAlignment.MiddleLeft, ForeColor = Color.White,
                BackColor = icon == MessageBoxIcon.Hand ? Color.Firebrick : icon == MessageBoxIcon.Exclamation ? Color.DarkOrange : Color.SteelBlue
            };

            Panel buttonBar = new Panel { Dock = DockStyle.Bottom, Height = ButtonBarHeight };
            int x = (width - (this._results.Length * 100 - 10)) / 2;
            foreach (DialogResult result in this._results)
            {
                DialogResult pressed = result;
                System.Windows.Forms.Button button = new System.Windows.Forms.Button
                {
                    Text = result.ToString(), Font = TpsFont.Font11b, Bounds = new Rectangle(x, 7, 90, 32)
                };
                button.Click += (sender, e) => this.Press(pressed);
                buttonBar.Controls.Add(button);
                x += 100;
            }

            // Docking starts from the last added control, so the fill panel goes in first.
            this.Controls.Add(this._textPanel);
            this.Controls.Add(captionBar);
            this.Controls.Add(buttonBar);
            this.Height = Math.Max(CaptionHeight + ButtonBarHeight + 40,
                Math.Min(maxHeight, CaptionHeight + ButtonBarHeight + textHeight + 2 * Gap + 2));
        }

        public string Caption { get; }

        /// <summary>
        /// Shows a box with the text (formatted with <paramref name="args"/> when given), no
        /// caption and an OK button. Returns DialogResult.None at once.
        /// </summary>
        public static DialogResult Show(Control owner, MessageBoxEventHandler callback, string text, params object[] args)
        {
            return Show(owner, callback, text, string.Empty, MessageBoxIcon.None, MessageBoxButtons.OK, args);
        }

        /// <summary>
        /// Shows a box centred over the owner's form (with no owner: the active form, else the
        /// first open one, else a new small window) and returns DialogResult.None at once; the
        /// pressed button is reported to <paramref name="callback"/>.
        /// </summary>
        public static DialogResult Show(Control owner, MessageBoxEventHandler callback, string text, string caption,
            MessageBoxIcon icon, MessageBoxButtons buttons = MessageBoxButtons.OK, params object[] args)
        {
            string message = text ?? string.Empty;
            if (args != null && args.Length > 0)
            {
                try
                {
                    message = string.Format(message, args);
                }
                catch (FormatException)
                {
                    // Callers pass exception texts that may hold braces; those are shown as they are.
                }
            }
            Control host = owner != null ? (owner.FindForm() ?? owner)
                : Form.ActiveForm ?? (Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null);
            Open(host, message, caption, icon, buttons, callback);
            return DialogResult.None;
        }

        /// <summary>
        /// Does what pressing the button for <paramref name="result"/> does: removes the box and
        /// calls the callback. Throws ArgumentException if the box has no such button.
        /// </summary>
        public void Press(DialogResult result)
        {
            if (Array.IndexOf(this._results, result) < 0)
            {
                throw new ArgumentException("This box has no " + result + " button.", "result");
            }
            if (this._closed)
            {
                return;
            }
            this._closed = true;
            if (this.Parent != null)
            {
                this.Parent.Controls.Remove(this);
            }
            if (this._ownedHost != null)
            {
                this._ownedHost.Dispose();
            }
            if (this._callback != null)
            {
                this._callback(this, new MessageBoxEventArgs(result));
            }
        }

        private static void Open(Control host, string text, string caption, MessageBoxIcon icon,
            MessageBoxButtons buttons, MessageBoxEventHandler callback)
        {
            Form ownedHost = null;
            if (host == null)
            {
                ownedHost = new Form { Text = caption, ClientSize = new Size(440, 300) };
                host = ownedHost;
            }
            Size area = host.ClientSize;
            int width = Math.Max(200, Math.Min(420, area.Width - 2 * Gap));
            GTPUMessageBox box = new GTPUMessageBox(text, caption, icon, buttons, callback, width, area.Height - 2 * Gap);
            box._ownedHost = ownedHost;

            // Each box already open on the host moves the new one down and right, so all stay visible.
            int offset = 0;
            foreach (Control child in host.Controls)
            {
                offset += child is GTPUMessageBox ? 12 : 0;
            }
            box.Location = new Point(Math.Max(0, (area.Width - box.Width) / 2) + offset,
                Math.Max(0, (area.Height - box.Height) / 2) + offset);
            host.Controls.Add(box);
            box.BringToFront();
            // Mono shows the text's scroll bar only if the panel is laid out again once on the host.
            box._textPanel.PerformLayout();
            if (ownedHost != null)
            {
                box.Location = new Point(Gap, Gap);
                ownedHost.ClientSize = new Size(box.Width + 2 * Gap, box.Height + 2 * Gap);
                ownedHost.Show();
            }
        }

        private static DialogResult[] ResultsOf(MessageBoxButtons buttons)
        {
            return buttons == MessageBoxButtons.OKCancel ? new[] { DialogResult.OK, DialogResult.Cancel } : new[] { DialogResult.OK };
        }
    }
}
