// Stand-in for the pendant SDK's text entry screen, written from the project's callers.
using System.Drawing;
using System.Windows.Forms;

namespace ABB.Robotics.Tps.Windows.Forms
{
    /// <summary>
    /// A screen for editing a line of text. OK and Cancel set DialogResult and close the screen
    /// with <see cref="TpsForm.CloseMe"/>; callers read the result in their Closed handler.
    /// </summary>
    public class AlphaPad : TpsForm
    {
        private readonly System.Windows.Forms.TextBox _textBox = new System.Windows.Forms.TextBox { Font = TpsFont.Font12b };

        public AlphaPad()
        {
            Size area = this.ClientSize;
            this._textBox.Bounds = new Rectangle(20, 40, area.Width - 40, 30);
            this._textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.Add(this._textBox);
            this.AddButton("OK", DialogResult.OK, area.Width - 240, area.Height - 60);
            this.AddButton("Cancel", DialogResult.Cancel, area.Width - 130, area.Height - 60);
        }

        /// <summary>The text being edited.</summary>
        public string SelectedText { get => this._textBox.Text; set => this._textBox.Text = value; }

        private void AddButton(string text, DialogResult result, int x, int y)
        {
            System.Windows.Forms.Button button = new System.Windows.Forms.Button
            {
                Text = text, Font = TpsFont.Font12b, Bounds = new Rectangle(x, y, 110, 40),
                Anchor = AnchorStyles.Bottom | AnchorStyles.Right
            };
            button.Click += (sender, e) =>
            {
                this.DialogResult = result;
                this.CloseMe();
            };
            this.Controls.Add(button);
        }
    }
}
