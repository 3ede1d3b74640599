// Stands in for the DevExpress XtraLayout (DevExpress.XtraLayout, DevExpress.XtraLayout.Utils): a layout control that
// places each item's control at the item's Location and Size, with the item's text as a label on its left.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }
}

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }

    public class LayoutItemPrintOptions
    {
        public AppearanceObject AppearanceItem { get; } = new AppearanceObject();
        public AppearanceObject AppearanceItemControl { get; } = new AppearanceObject();
        public AppearanceObject AppearanceItemText { get; } = new AppearanceObject();
    }

    public class BaseLayoutItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public string Text { get; set; } = "";
        public bool TextVisible { get; set; } = true;
        public Size TextSize { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Utils.Padding Padding { get; set; } = new Utils.Padding(2, 2, 2, 2);
        public bool AllowHotTrack { get; set; } = true;
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        internal Rectangle LabelBounds { get; set; }
        public Control Control { get; set; }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        /// <summary>False disables the item's control and greys its label.</summary>
        public bool Enabled { get; set; } = true;
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public LayoutItemPrintOptions OptionsPrint { get; } = new LayoutItemPrintOptions();
    }

    public class EmptySpaceItem : BaseLayoutItem { }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public List<BaseLayoutItem> Items { get; } = new List<BaseLayoutItem>();
        public bool GroupBordersVisible { get; set; } = true;
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
    }

    /// <summary>
    /// Places Root's items at their Location and Size (plus a 10-pixel indent), each control inside its item's
    /// Padding, after its label when TextVisible. When the control is resized, the item with the largest area grows
    /// or shrinks by the difference from Root.Size; items right of or below it move along.
    /// </summary>
    public class LayoutControl : Control, ISupportInitialize
    {
        LayoutControlGroup root;
        bool initializing;
        public LayoutControl() { DoubleBuffered = true; }
        public LayoutControlGroup Root { get => root; set { root = value; PerformLayout(); } }
        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; Arrange(); }

        protected override void OnLayout(LayoutEventArgs e) { base.OnLayout(e); Arrange(); }

        void Arrange()
        {
            if (root == null || initializing) return;
            // This stub only offsets items by 10 pixels when GroupBordersVisible is set and never
            // draws a group border or caption, unlike the DevExpress LayoutControl, which paints
            // the root group's frame when its borders are visible.
            int indent = root.GroupBordersVisible || root.EnableIndentsWithoutBorders == DefaultBoolean.True ? 10 : 0;
            var design = root.Size;
            int dx = design.Width > 0 ? Width - design.Width : 0, dy = design.Height > 0 ? Height - design.Height : 0;
            var big = root.Items.OfType<LayoutControlItem>().OrderByDescending(i => i.Size.Width * i.Size.Height).FirstOrDefault();
            var bigRect = big == null ? Rectangle.Empty : new Rectangle(big.Location, big.Size);
            // Only LayoutControlItems directly in Root.Items are placed; nested
            // LayoutControlGroups and their items are skipped here, unlike the DevExpress
            // LayoutControl, which lays out nested groups.
            foreach (var ci in root.Items.OfType<LayoutControlItem>())
            {
                var r = new Rectangle(ci.Location, ci.Size);
                if (ci == big) r.Size = new Size(Math.Max(r.Width + dx, ci.MinSize.Width), Math.Max(r.Height + dy, ci.MinSize.Height));
                else
                {
                    if (big != null && r.X >= bigRect.Right) r.X += dx;
                    if (big != null && r.Y >= bigRect.Bottom) r.Y += dy;
                }
                r.Offset(indent, indent);
                var p = ci.Padding;
                var inner = new Rectangle(r.X + p.Left, r.Y + p.Top, r.Width - p.Left - p.Right, r.Height - p.Top - p.Bottom);
                ci.LabelBounds = Rectangle.Empty;
                if (ci.TextVisible && !string.IsNullOrEmpty(ci.Text))
                {
                    int tw = Math.Max(ci.TextSize.Width, TextRenderer.MeasureText(ci.Text, Font).Width);
                    ci.LabelBounds = new Rectangle(inner.X, inner.Y, tw, inner.Height);
                    inner.X += tw + 3; inner.Width -= tw + 3;
                }
                if (ci.Control == null) continue;
                if (ci.Control.Parent != this) Controls.Add(ci.Control);
                ci.Control.Bounds = inner;
                ci.Control.Enabled = ci.Enabled;
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (root == null) return;
            foreach (var ci in root.Items.OfType<LayoutControlItem>().Where(i => !i.LabelBounds.IsEmpty))
                TextRenderer.DrawText(e.Graphics, ci.Text, Font, ci.LabelBounds, ci.Enabled ? ForeColor : SystemColors.GrayText,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
    }
}
