// Stand-in for the pendant SDK's basic controls (label, button, picture box, check box, group box,
// text box, combo box), written from the project's callers.
using System.Drawing;
using System.Windows.Forms;

namespace ABB.Robotics.Tps.Windows.Forms
{
    /// <summary>A label with the pendant's property names; by default long text ends in an ellipsis.</summary>
    public class TpsLabel : Label
    {
        private bool _wordWrap;

        public TpsLabel()
        {
            this.AutoEllipsis = true;
        }

        /// <summary>The label text (same as Text).</summary>
        public string Title { get => this.Text; set => this.Text = value; }

        /// <summary>Where the text sits in the label (same as TextAlign).</summary>
        public ContentAlignment TextAlignment { get => this.TextAlign; set => this.TextAlign = value; }

        /// <summary>True wraps long text onto more lines; false cuts it with an ellipsis.</summary>
        public bool WordWrap
        {
            get => this._wordWrap;
            set { this._wordWrap = value; this.AutoEllipsis = !value; }
        }
    }

    /// <summary>A push button with the pendant's border and alignment properties.</summary>
    public class Button : System.Windows.Forms.Button
    {
        private BorderStyle _borderStyle = BorderStyle.Fixed3D;
        private ContentAlignmentABB _textAlign = ContentAlignmentABB.MiddleCenter;

        /// <summary>Fixed3D draws a standard raised button, the other styles a flat one.</summary>
        public BorderStyle BorderStyle
        {
            get => this._borderStyle;
            set
            {
                this._borderStyle = value;
                this.FlatStyle = value == BorderStyle.Fixed3D ? FlatStyle.Standard : FlatStyle.Flat;
                this.FlatAppearance.BorderSize = value == BorderStyle.None ? 0 : 1;
            }
        }

        /// <summary>Placement of the text; BottomCenter shows an image above the text, the others before it.</summary>
        public new ContentAlignmentABB TextAlign
        {
            get => this._textAlign;
            set
            {
                this._textAlign = value;
                ContentAlignment alignment = value == ContentAlignmentABB.BottomCenter ? ContentAlignment.BottomCenter
                    : value == ContentAlignmentABB.MiddleCenter ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
                base.TextAlign = alignment;
                this.ImageAlign = value == ContentAlignmentABB.BottomCenter ? ContentAlignment.TopCenter : alignment;
                this.TextImageRelation = value == ContentAlignmentABB.BottomCenter
                    ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
            }
        }
    }

    /// <summary>The pendant's picture box.</summary>
    public class PictureBox : System.Windows.Forms.PictureBox
    {
    }

    /// <summary>The pendant's check box.</summary>
    public class CheckBox : System.Windows.Forms.CheckBox
    {
    }

    /// <summary>A group box with the pendant's title and frame properties (the frame ones are stored only).</summary>
    public class GroupBox : System.Windows.Forms.GroupBox
    {
        /// <summary>The title shown in the frame (same as Text).</summary>
        public string Title { get => this.Text; set => this.Text = value; }

        public HorAlign HorizontalAlign { get; set; }
        public VerAlign VerticalAlign { get; set; }
        public LineStyle LineStyle { get; set; }
    }

    /// <summary>A text box with the pendant's caret and selection flags (stored only).</summary>
    public class TextBox : System.Windows.Forms.TextBox
    {
        public bool CaretVisible { get; set; }
        public bool SelectionVisible { get; set; }
    }

    /// <summary>A combo box that only offers its items (a drop-down list, no free text).</summary>
    public class ComboBox : System.Windows.Forms.ComboBox
    {
        public ComboBox()
        {
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }
    }

    /// <summary>A combo box entry that shows its text.</summary>
    public class ComboBoxItem
    {
        private readonly string _text;

        public ComboBoxItem(string text)
        {
            this._text = text;
        }

        public override string ToString()
        {
            return this._text;
        }
    }
}
