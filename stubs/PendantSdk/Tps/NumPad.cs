// Stand-in for the pendant SDK's number pad, written from the project's callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ABB.Robotics.Tps.Windows.Forms
{
    /// <summary>
    /// Keys 7 8 9 / 4 5 6 / 1 2 3 / 0 . backspace (and +/- when <see cref="EnableSign"/> is set)
    /// that type into <see cref="Target"/>.
    /// </summary>
    public class NumPad : UserControl
    {
        private readonly List<System.Windows.Forms.Button> _keys = new List<System.Windows.Forms.Button>();
        private readonly System.Windows.Forms.Button _backspaceKey;
        private readonly System.Windows.Forms.Button _signKey;
        private bool _enableSign;

        public NumPad()
        {
            foreach (string key in new[] { "7", "8", "9", "4", "5", "6", "1", "2", "3", "0", ".", "\u2190" })
            {
                this._keys.Add(this.CreateKey(key));
            }
            this._backspaceKey = this._keys[this._keys.Count - 1];
            this._signKey = this.CreateKey("+/-");
            this._signKey.Visible = false;
            this.Controls.AddRange(this._keys.ToArray());
            this.Controls.Add(this._signKey);
            this.Size = new Size(191, 191);
        }

        /// <summary>Whether the +/- key is shown.</summary>
        public bool EnableSign
        {
            get => this._enableSign;
            set { this._enableSign = value; this._signKey.Visible = value; this.PerformLayout(); }
        }

        /// <summary>
        /// The text box the keys type into: a key replaces its selected text, backspace deletes the
        /// selection or the character before the caret, +/- toggles a leading minus. Null ignores keys.
        /// </summary>
        public System.Windows.Forms.TextBox Target { get; set; }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int width = this.ClientSize.Width / 3;
            int height = this.ClientSize.Height / (this._enableSign ? 5 : 4);
            for (int i = 0; i < this._keys.Count; i++)
            {
                this._keys[i].Bounds = new Rectangle(i % 3 * width, i / 3 * height, width - 2, height - 2);
            }
            this._signKey.Bounds = new Rectangle(0, 4 * height, 3 * width - 2, height - 2);
        }

        private System.Windows.Forms.Button CreateKey(string text)
        {
            System.Windows.Forms.Button key = new System.Windows.Forms.Button { Text = text };
            key.Click += this.KeyClick;
            return key;
        }

        private void KeyClick(object sender, EventArgs e)
        {
            System.Windows.Forms.TextBox target = this.Target;
            if (target == null)
            {
                return;
            }
            if (sender == this._signKey)
            {
                int start = target.SelectionStart;
                int length = target.SelectionLength;
                bool negative = target.Text.StartsWith("-", StringComparison.Ordinal);
                target.Text = negative ? target.Text.Substring(1) : "-" + target.Text;
                target.Select(Math.Max(0, start + (negative ? -1 : 1)), length);
            }
            else if (sender == this._backspaceKey)
            {
                if (target.SelectionLength == 0 && target.SelectionStart > 0)
                {
                    target.Select(target.SelectionStart - 1, 1);
                }
                target.SelectedText = string.Empty;
            }
            else
            {
                target.SelectedText = ((Control)sender).Text;
            }
        }
    }
}
