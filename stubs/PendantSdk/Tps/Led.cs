// Stand-in for the pendant SDK's signal lamp, written from the project's callers.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ABB.Robotics.Tps.Windows.Forms
{
    /// <summary>
    /// A lamp with its Text to the right. Without images it is drawn as a circle: green on,
    /// dark grey off, yellow indeterminate.
    /// </summary>
    public class Led : Control
    {
        private float _value;
        private Image _onImage;
        private Image _offImage;
        private Image _indeterminateImage;

        public Led()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>0 = off, 1 = on, anything else = indeterminate.</summary>
        public float Value { get => this._value; set => this.Set(ref this._value, value); }

        public Image OnImage { get => this._onImage; set => this.Set(ref this._onImage, value); }
        public Image OffImage { get => this._offImage; set => this.Set(ref this._offImage, value); }
        public Image IndeterminateImage
        {
            get => this._indeterminateImage;
            set => this.Set(ref this._indeterminateImage, value);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int size = Math.Max(4, Math.Min(this.ClientSize.Height - 4, 20));
            Rectangle lamp = new Rectangle(2, (this.ClientSize.Height - size) / 2, size, size);
            Image image = this._value == 0f ? this._offImage : this._value == 1f ? this._onImage : this._indeterminateImage;
            if (image != null)
            {
                g.DrawImage(image, lamp);
            }
            else
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                using (SolidBrush brush = new SolidBrush(this._value == 0f ? Color.DimGray : this._value == 1f ? Color.LimeGreen : Color.Gold))
                {
                    g.FillEllipse(brush, lamp);
                }
                g.DrawEllipse(Pens.Black, lamp);
            }
            Rectangle textArea = new Rectangle(lamp.Right + 6, 0, Math.Max(0, this.ClientSize.Width - lamp.Right - 6), this.ClientSize.Height);
            TextRenderer.DrawText(g, this.Text, this.Font, textArea, this.Enabled ? this.ForeColor : SystemColors.GrayText,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }

        private void Set<T>(ref T field, T value)
        {
            field = value;
            this.Invalidate();
        }
    }
}
