// Stand-in for the pendant SDK's command bar menu item, written from the project's callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace ABB.Robotics.Tps.Windows.Forms
{
    /// <summary>An entry of a <see cref="CommandBar"/>, or a sub-entry opened from one.</summary>
    public class MenuItem : Component
    {
        private string _text = string.Empty;
        private Image _image;
        private Image _imageSelected;
        private bool _enabled = true;
        private bool _pressed;
        private bool _dockToRight;
        private int _width = 128;

        /// <summary>Raised by <see cref="PerformClick"/> when the item is enabled.</summary>
        public event EventHandler Click;

        // Lets the command bar keep its button in step with the item.
        internal event EventHandler Changed;

        public string Text { get => this._text; set => this.Set(ref this._text, value ?? string.Empty); }
        public Image Image { get => this._image; set => this.Set(ref this._image, value); }

        /// <summary>Image shown while the item is pressed; null keeps <see cref="Image"/>.</summary>
        public Image ImageSelected { get => this._imageSelected; set => this.Set(ref this._imageSelected, value); }

        public bool Enabled { get => this._enabled; set => this.Set(ref this._enabled, value); }

        /// <summary>Whether the item's button is being held down.</summary>
        public bool Pressed { get => this._pressed; set => this.Set(ref this._pressed, value); }

        /// <summary>True places the item at the right end of the command bar.</summary>
        public bool DockToRight { get => this._dockToRight; set => this.Set(ref this._dockToRight, value); }

        /// <summary>Width of the item's button in pixels.</summary>
        public int Width { get => this._width; set => this.Set(ref this._width, value); }

        /// <summary>Whether the item is checked (shown as a check mark on sub-entries).</summary>
        public bool Checked { get; set; }

        /// <summary>Position among its siblings (stored only).</summary>
        public int Index { get; set; }

        /// <summary>Sub-entries, opened as a menu when the item is pressed.</summary>
        public MenuItemCollection MenuItems { get; } = new MenuItemCollection();

        /// <summary>Raises Click if the item is enabled.</summary>
        public void PerformClick()
        {
            if (this._enabled)
            {
                this.Click?.Invoke(this, EventArgs.Empty);
            }
        }

        private void Set<T>(ref T field, T value)
        {
            field = value;
            this.Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>An ordered list of menu items.</summary>
        public class MenuItemCollection
        {
            private readonly List<MenuItem> _items = new List<MenuItem>();

            internal event Action<MenuItem> Added;

            public int Count => this._items.Count;
            public MenuItem this[int index] => this._items[index];

            /// <summary>Appends an item and returns its index.</summary>
            public int Add(MenuItem item)
            {
                this._items.Add(item);
                this.Added?.Invoke(item);
                return this._items.Count - 1;
            }
        }
    }
}
