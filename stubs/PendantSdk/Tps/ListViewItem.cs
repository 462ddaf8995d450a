// Stand-in for the pendant SDK's list view column and row types, written from the project's callers.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ABB.Robotics.Tps.Windows.Forms
{
    /// <summary>A column of a <see cref="ListView"/>; changes repaint the list it is in.</summary>
    public class ColumnHeader : Component
    {
        private int _width = 60;
        private string _text = string.Empty;
        private HorizontalAlignment _textAlign;

        public int Width { get => this._width; set => this.Set(ref this._width, value); }

        public string Text { get => this._text; set => this.Set(ref this._text, value ?? string.Empty); }

        /// <summary>Alignment of the header text and of the cells in this column.</summary>
        public HorizontalAlignment TextAlign { get => this._textAlign; set => this.Set(ref this._textAlign, value); }

        /// <summary>Comparer for sorting by this column (stored only).</summary>
        public object HeaderSorter { get; set; }

        internal ListView Owner { get; set; }

        private void Set<T>(ref T field, T value)
        {
            field = value;
            this.Owner?.Invalidate();
        }
    }

    /// <summary>A row of a <see cref="ListView"/>: its text (the first cell) and further cells.</summary>
    public class ListViewItem
    {
        public ListViewItem() : this(string.Empty)
        {
        }

        public ListViewItem(string text)
        {
            this.SubItems = new ListViewSubItemCollection(this);
            this.SubItems.Add(text);
        }

        /// <summary>The row text, the same as SubItems[0].Text.</summary>
        public string Text { get => this.SubItems[0].Text; set => this.SubItems[0].Text = value; }

        public object Tag { get; set; }

        /// <summary>A name for the row (stored only).</summary>
        public string ItemName { get; set; }

        /// <summary>
        /// The list the row belongs to. Setting it only records the list; the row shows once it is
        /// added to the list's Items.
        /// </summary>
        public ListView ListView { get; set; }

        /// <summary>The cells; SubItems[0] is the row text itself.</summary>
        public ListViewSubItemCollection SubItems { get; }

        /// <summary>The row's rectangle in the list's coordinates; Rectangle.Empty when not in a list.</summary>
        public Rectangle Bounds => this.ListView == null ? Rectangle.Empty : this.ListView.GetRowBounds(this);

        /// <summary>A cell of a row; setting its text repaints the list.</summary>
        public class ListViewSubItem
        {
            private readonly ListViewItem _owner;
            private string _text;

            internal ListViewSubItem(ListViewItem owner, string text)
            {
                this._owner = owner;
                this._text = text ?? string.Empty;
            }

            public string Text
            {
                get => this._text;
                set { this._text = value ?? string.Empty; this._owner.ListView?.Invalidate(); }
            }
        }

        /// <summary>The cells of a row, left to right.</summary>
        public class ListViewSubItemCollection
        {
            private readonly ListViewItem _owner;
            private readonly List<ListViewSubItem> _subItems = new List<ListViewSubItem>();

            internal ListViewSubItemCollection(ListViewItem owner)
            {
                this._owner = owner;
            }

            public int Count => this._subItems.Count;
            public ListViewSubItem this[int index] => this._subItems[index];

            /// <summary>Appends a cell showing <paramref name="text"/> and returns it.</summary>
            public ListViewSubItem Add(string text)
            {
                ListViewSubItem subItem = new ListViewSubItem(this._owner, text);
                this._subItems.Add(subItem);
                this._owner.ListView?.Invalidate();
                return subItem;
            }
        }
    }
}
