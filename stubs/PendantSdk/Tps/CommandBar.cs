// Stand-in for the pendant SDK's command bar, written from the project's callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ABB.Robotics.Tps.Windows.Forms
{
    /// <summary>
    /// The row of command buttons at the bottom of a pendant screen: one button per item, left to
    /// right, DockToRight items at the right end. An item with sub-items opens them as a menu above
    /// its button; one without calls its PerformClick.
    /// </summary>
    public class CommandBar : Control
    {
        private readonly List<System.Windows.Forms.Button> _buttons = new List<System.Windows.Forms.Button>();
        private ContextMenuStrip _subMenu;

        public CommandBar()
        {
            this.Dock = DockStyle.Bottom;
            this.Height = 43;
            this.BackColor = Color.Gainsboro;
            this.MenuItems.Added += this.AddButton;
        }

        public MenuItem.MenuItemCollection MenuItems { get; } = new MenuItem.MenuItemCollection();

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int left = 0;
            int right = this.ClientSize.Width;
            this._buttons.ForEach(button => right -= ((MenuItem)button.Tag).DockToRight ? ((MenuItem)button.Tag).Width : 0);
            foreach (System.Windows.Forms.Button button in this._buttons)
            {
                MenuItem item = (MenuItem)button.Tag;
                button.Bounds = new Rectangle(item.DockToRight ? right : left, 0, item.Width, this.ClientSize.Height);
                if (item.DockToRight)
                {
                    right += item.Width;
                }
                else
                {
                    left += item.Width;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A Closed handler may dispose the screen inside a button's Click; the MouseUp that
                // follows must not reach this disposed bar.
                this._buttons.ForEach(button => ((MenuItem)button.Tag).Changed -= this.ItemChanged);
                this._subMenu?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void AddButton(MenuItem item)
        {
            System.Windows.Forms.Button button = new System.Windows.Forms.Button
            {
                FlatStyle = FlatStyle.Flat, TextImageRelation = TextImageRelation.ImageBeforeText, Tag = item
            };
            button.MouseDown += (sender, e) => item.Pressed = true;
            button.MouseUp += (sender, e) => item.Pressed = false;
            button.Click += (sender, e) => this.Press(item, button);
            this._buttons.Add(button);
            this.Controls.Add(button);
            item.Changed += this.ItemChanged;
            this.ItemChanged(item, EventArgs.Empty);
        }

        private void ItemChanged(object sender, EventArgs e)
        {
            MenuItem item = (MenuItem)sender;
            System.Windows.Forms.Button button = this._buttons.Find(b => b.Tag == item);
            button.Text = item.Text;
            button.Image = item.Pressed && item.ImageSelected != null ? item.ImageSelected : item.Image;
            button.Enabled = item.Enabled;
            this.PerformLayout();
        }

        private void Press(MenuItem item, System.Windows.Forms.Button button)
        {
            if (item.MenuItems.Count == 0)
            {
                item.PerformClick();
                return;
            }
            this._subMenu?.Dispose();
            this._subMenu = new ContextMenuStrip { Font = this.Font };
            for (int i = 0; i < item.MenuItems.Count; i++)
            {
                MenuItem subItem = item.MenuItems[i];
                ToolStripMenuItem entry = new ToolStripMenuItem(subItem.Text, subItem.Image)
                {
                    Enabled = subItem.Enabled, Checked = subItem.Checked
                };
                entry.Click += (sender, e) => subItem.PerformClick();
                this._subMenu.Items.Add(entry);
            }
            this._subMenu.Show(button, new Point(0, 0), ToolStripDropDownDirection.AboveRight);
        }
    }
}
