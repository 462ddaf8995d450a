// Stand-in for the pendant SDK's RAPID data editor screen, written from the project's callers.
using System;
using System.Drawing;
using System.Windows.Forms;
using ABB.Robotics.Controllers.RapidDomain;

namespace ABB.Robotics.Tps.Windows.Forms
{
    /// <summary>
    /// Edits the value of one RAPID data as its RAPID literal. OK writes the text back to the
    /// data and closes the screen; Cancel only closes it.
    /// </summary>
    public class FpRapidData : TpsForm
    {
        private readonly RapidData _data;
        private readonly System.Windows.Forms.TextBox _valueBox;

        public FpRapidData(RapidData data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            this._data = data;
            Size area = this.ClientSize;

            this.Controls.Add(new Label
            {
                Font = TpsFont.Font12b, Text = data.Name, Bounds = new Rectangle(20, 10, area.Width - 40, 26),
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right
            });
            this._valueBox = new System.Windows.Forms.TextBox
            {
                Font = TpsFont.Font12b, Multiline = true, ScrollBars = ScrollBars.Vertical, Text = data.Value.ToString(),
                Bounds = new Rectangle(20, 40, area.Width - 40, area.Height - 110),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            this.Controls.Add(this._valueBox);

            this.AddButton("OK", area.Width - 240, area.Height - 60).Click += this.OkClick;
            this.AddButton("Cancel", area.Width - 130, area.Height - 60).Click += (sender, e) => this.CloseMe();
        }

        private System.Windows.Forms.Button AddButton(string text, int x, int y)
        {
            System.Windows.Forms.Button button = new System.Windows.Forms.Button
            {
                Text = text, Font = TpsFont.Font12b, Bounds = new Rectangle(x, y, 110, 40),
                Anchor = AnchorStyles.Bottom | AnchorStyles.Right
            };
            this.Controls.Add(button);
            return button;
        }

        private void OkClick(object sender, EventArgs e)
        {
            try
            {
                IRapidData value = this._data.Value;
                value.FillFromString(this._valueBox.Text);
                this._data.Value = value;
            }
            catch (Exception ex)
            {
                // The box goes on the screen underneath, which stays open after this one closes.
                GTPUMessageBox.Show(this.Parent, null, ex.Message, this._data.Name, MessageBoxIcon.Hand, MessageBoxButtons.OK);
            }
            this.CloseMe();
        }
    }
}
