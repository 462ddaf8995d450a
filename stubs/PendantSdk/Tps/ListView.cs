// Stand-in for the pendant SDK's list view, written from the project's callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ABB.Robotics.Tps.Windows.Forms
{
    /// <summary>
    /// An owner-drawn list of rows in columns: a header row, one selected row, and a scroll bar
    /// at the right that appears when the rows do not fit.
    /// </summary>
    public class ListView : Control
    {
        private const int WheelRows = 3;

        private readonly VScrollBar _scrollBar = new VScrollBar { Dock = DockStyle.Right, Visible = false };
        private ColumnHeaderStyle _headerStyle = ColumnHeaderStyle.Nonclickable;
        private bool _showSelection = true;
        private int _selectedIndex = -1;
        private int _topItemIndex;
        private bool _syncingScrollBar;

        public ListView()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.StandardClick | ControlStyles.StandardDoubleClick | ControlStyles.ResizeRedraw
                | ControlStyles.Selectable, true);
            this.BackColor = SystemColors.Window;
            this.Columns = new ColumnHeaderCollection(this);
            this.Items = new ListViewItemCollection(this);
            this._scrollBar.ValueChanged += (sender, e) =>
            {
                if (!this._syncingScrollBar)
                {
                    this.TopItemIndex = this._scrollBar.Value;
                }
            };
            this.Controls.Add(this._scrollBar);
        }

        /// <summary>Raised each time <see cref="SelectedIndex"/> is set.</summary>
        public event EventHandler SelectedIndexChanged;

        /// <summary>Raised when the first visible row changes (the list scrolled).</summary>
        public event EventHandler ScopeChange;

        public ColumnHeaderCollection Columns { get; }
        public ListViewItemCollection Items { get; }

        /// <summary>None hides the header row.</summary>
        public ColumnHeaderStyle HeaderStyle
        {
            get => this._headerStyle;
            set { this._headerStyle = value; this.UpdateRows(); }
        }

        /// <summary>Whether the selected row is highlighted.</summary>
        public bool ShowSelection
        {
            get => this._showSelection;
            set { this._showSelection = value; this.Invalidate(); }
        }

        /// <summary>Sort order that <see cref="Sort"/> applies; None leaves the rows as they are.</summary>
        public SortOrder Sorting { get; set; }

        /// <summary>View mode (stored only; the list always shows details).</summary>
        public View View { get; set; }

        /// <summary>
        /// Index of the selected row, -1 for none. Setting it selects the row
        /// and raises SelectedIndexChanged once, also when the index is unchanged.
        /// </summary>
        public int SelectedIndex
        {
            get => this._selectedIndex;
            set
            {
                if (value < -1 || value >= this.Items.Count)
                {
                    throw new ArgumentOutOfRangeException("value", value, "No such row.");
                }
                this._selectedIndex = value;
                this.Invalidate();
                this.SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The selected row, null for none.</summary>
        public ListViewItem SelectedItem => this._selectedIndex >= 0 ? this.Items[this._selectedIndex] : null;

        /// <summary>Index of the first visible row; setting it scrolls the list and raises ScopeChange.</summary>
        public int TopItemIndex
        {
            get => this._topItemIndex;
            set
            {
                value = Math.Max(0, Math.Min(value, this.MaxTopIndex));
                if (value != this._topItemIndex)
                {
                    this._topItemIndex = value;
                    this.UpdateRows();
                    this.ScopeChange?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        private int HeaderHeight => this._headerStyle == ColumnHeaderStyle.None ? 0 : this.Font.Height + 8;
        private int RowHeight => this.Font.Height + 18;
        private int VisibleRows => Math.Max(1, (this.ClientSize.Height - this.HeaderHeight) / this.RowHeight);
        private int MaxTopIndex => Math.Max(0, this.Items.Count - this.VisibleRows);
        private int ContentWidth => this.ClientSize.Width - (this._scrollBar.Visible ? this._scrollBar.Width : 0);

        /// <summary>
        /// Orders the rows by their text, culture-sensitive like string.Compare, unless
        /// <see cref="Sorting"/> is None; the selected index stays as it is.
        /// </summary>
        public void Sort()
        {
            if (this.Sorting == SortOrder.None)
            {
                return;
            }
            List<ListViewItem> sorted = this.Items.List.OrderBy(item => item.Text, StringComparer.CurrentCulture).ToList();
            this.Items.List.Clear();
            this.Items.List.AddRange(sorted);
            this.Invalidate();
        }

        internal Rectangle GetRowBounds(ListViewItem item)
        {
            int index = this.Items.List.IndexOf(item);
            return index < 0 ? Rectangle.Empty
                : new Rectangle(0, this.HeaderHeight + (index - this._topItemIndex) * this.RowHeight, this.ContentWidth, this.RowHeight);
        }

        // Removing rows moves the selection along but raises no events, so handlers that read
        // SelectedItem never run on a half-changed list.
        internal void OnItemRemoved(int index)
        {
            if (index < 0 || this._selectedIndex == index)
            {
                this._selectedIndex = -1;
            }
            else if (this._selectedIndex > index)
            {
                this._selectedIndex--;
            }
            this.UpdateRows();
        }

        // Inserting a row moves the selection along with the rows after it, raising no events.
        internal void OnItemInserted(int index)
        {
            if (this._selectedIndex >= index)
            {
                this._selectedIndex++;
            }
            this.UpdateRows();
        }

        // Brings the scroll bar in line with the rows and repaints. Clamping the first visible row
        // here (rows removed, list resized) is not scrolling, so it raises no ScopeChange.
        internal void UpdateRows()
        {
            this._topItemIndex = Math.Min(this._topItemIndex, this.MaxTopIndex);
            this._syncingScrollBar = true;
            try
            {
                this._scrollBar.Visible = this.Items.Count > this.VisibleRows;
                this._scrollBar.Maximum = Math.Max(0, this.Items.Count - 1);
                this._scrollBar.LargeChange = this.VisibleRows;
                this._scrollBar.Value = this._topItemIndex;
            }
            finally
            {
                this._syncingScrollBar = false;
            }
            this.Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.UpdateRows();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            this.UpdateRows();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                this.Focus();
                int index = this._topItemIndex + (e.Y - this.HeaderHeight) / this.RowHeight;
                if (e.Y >= this.HeaderHeight && e.X < this.ContentWidth && index < this.Items.Count)
                {
                    this.SelectedIndex = index;
                }
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            this.TopItemIndex -= Math.Sign(e.Delta) * WheelRows;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int width = this.ContentWidth;
            int y = this.HeaderHeight;
            if (y > 0)
            {
                g.FillRectangle(SystemBrushes.Control, 0, 0, width, y);
                this.DrawCells(g, column => this.Columns[column].Text, 0, y, SystemColors.ControlText);
                g.DrawLine(SystemPens.ControlDark, 0, y - 1, width, y - 1);
            }
            for (int i = this._topItemIndex; i < this.Items.Count && y < this.ClientSize.Height; i++, y += this.RowHeight)
            {
                ListViewItem item = this.Items[i];
                bool highlight = this._showSelection && i == this._selectedIndex;
                if (highlight)
                {
                    g.FillRectangle(SystemBrushes.Highlight, 0, y, width, this.RowHeight);
                }
                this.DrawCells(g, column => column < item.SubItems.Count ? item.SubItems[column].Text : string.Empty,
                    y, this.RowHeight, highlight ? SystemColors.HighlightText : this.ForeColor);
                g.DrawLine(Pens.LightGray, 0, y + this.RowHeight - 1, width, y + this.RowHeight - 1);
            }
        }

        private void DrawCells(Graphics g, Func<int, string> textOf, int y, int height, Color color)
        {
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
            using (SolidBrush brush = new SolidBrush(color))
            {
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;
                int x = 0;
                for (int c = 0; c < this.Columns.Count; c++)
                {
                    ColumnHeader column = this.Columns[c];
                    format.Alignment = column.TextAlign == HorizontalAlignment.Left ? StringAlignment.Near
                        : column.TextAlign == HorizontalAlignment.Center ? StringAlignment.Center : StringAlignment.Far;
                    g.DrawString(textOf(c), this.Font, brush, new RectangleF(x + 4, y, column.Width - 8, height), format);
                    x += column.Width;
                }
            }
        }

        /// <summary>The columns of a <see cref="ListView"/>, left to right; changes repaint the list.</summary>
        public class ColumnHeaderCollection
        {
            private readonly ListView _owner;
            private readonly List<ColumnHeader> _columns = new List<ColumnHeader>();

            internal ColumnHeaderCollection(ListView owner)
            {
                this._owner = owner;
            }

            public int Count => this._columns.Count;
            public ColumnHeader this[int index] => this._columns[index];

            /// <summary>Appends a column and returns its index.</summary>
            public int Add(ColumnHeader column)
            {
                column.Owner = this._owner;
                this._columns.Add(column);
                this._owner.Invalidate();
                return this._columns.Count - 1;
            }

            public void Remove(ColumnHeader column)
            {
                if (this._columns.Remove(column))
                {
                    column.Owner = null;
                    this._owner.Invalidate();
                }
            }

            public bool Contains(ColumnHeader column) => this._columns.Contains(column);
        }

        /// <summary>The rows of a <see cref="ListView"/>, top to bottom; changes repaint the list.</summary>
        public class ListViewItemCollection
        {
            private readonly ListView _owner;

            internal ListViewItemCollection(ListView owner)
            {
                this._owner = owner;
            }

            public int Count => this.List.Count;
            public ListViewItem this[int index] => this.List[index];
            internal List<ListViewItem> List { get; } = new List<ListViewItem>();

            /// <summary>Appends a row, makes this list its ListView, and returns it.</summary>
            public ListViewItem Add(ListViewItem item)
            {
                item.ListView = this._owner;
                this.List.Add(item);
                this._owner.UpdateRows();
                return item;
            }

            /// <summary>Inserts a row at the index, makes this list its ListView, and returns it.</summary>
            public ListViewItem Insert(int index, ListViewItem item)
            {
                item.ListView = this._owner;
                this.List.Insert(index, item);
                this._owner.OnItemInserted(index);
                return item;
            }

            public void RemoveAt(int index)
            {
                this.List[index].ListView = null;
                this.List.RemoveAt(index);
                this._owner.OnItemRemoved(index);
            }

            public void Clear()
            {
                this.List.ForEach(item => item.ListView = null);
                this.List.Clear();
                this._owner.OnItemRemoved(-1);
            }
        }
    }
}
