// Stands in for DevExpress XtraBars and its Ribbon (DevExpress.XtraBars, DevExpress.XtraBars.Ribbon): bar items, the
// ribbon with pages, groups and buttons, the ribbon status bar and the ribbon form, built on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarItemLinkAlignment { Default, Left, Right }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>One appearance of an item in a ribbon group or a status bar.</summary>
    public class BarItemLink
    {
        internal BarItemLink(BarItem item, Action itemChanged) { Item = item; Changed = itemChanged; }
        public BarItem Item { get; }
        internal readonly Action Changed;
    }

    public class BarItemLinkCollection : List<BarItemLink>
    {
        readonly Action structureChanged, itemChanged;
        internal BarItemLinkCollection(Action structureChanged, Action itemChanged)
        { this.structureChanged = structureChanged; this.itemChanged = itemChanged; }
        public BarItemLink Add(BarItem item)
        {
            var link = new BarItemLink(item, itemChanged);
            Add(link); item.links.Add(link); structureChanged();
            return link;
        }
    }

    public class BarItemImageOptions
    {
        internal BarItem Owner;
        Image image, largeImage; int imageIndex = -1, largeImageIndex = -1;
        public Image Image { get => image; set { image = value; Owner?.OnChanged(); } }
        public Image LargeImage { get => largeImage; set { largeImage = value; Owner?.OnChanged(); } }
        public int ImageIndex { get => imageIndex; set { imageIndex = value; Owner?.OnChanged(); } }
        public int LargeImageIndex { get => largeImageIndex; set { largeImageIndex = value; Owner?.OnChanged(); } }
        /// <summary>
        /// Only stored. Images are drawn unchanged in this stub, whereas DevExpress tints glyphs
        /// with the skin colors when this is true.
        /// </summary>
        public DefaultBoolean AllowGlyphSkinning { get; set; }
    }

    /// <summary>A ribbon or status bar item. Changing Caption, Enabled or Visibility updates every place it is shown.</summary>
    public class BarItem : Component
    {
        internal readonly List<BarItemLink> links = new List<BarItemLink>();
        string caption = ""; bool enabled = true; BarItemVisibility visibility = BarItemVisibility.Always;

        public BarItem() { ImageOptions = new BarItemImageOptions { Owner = this }; }
        public string Caption { get => caption; set { caption = value ?? ""; OnChanged(); } }
        public bool Enabled { get => enabled; set { enabled = value; OnChanged(); } }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; OnChanged(); } }
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Hint and SuperTip are only stored. No tooltip appears on hover in this stub, unlike
        /// DevExpress, which shows them as the item's tooltip.
        /// </summary>
        public string Hint { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public RibbonItemStyles RibbonStyle { get; set; }
        public BarItemImageOptions ImageOptions { get; }
        public event ItemClickEventHandler ItemClick;

        /// <summary>Raises ItemClick when the item is enabled, whether or not it is shown.</summary>
        public void PerformClick() => PerformClick(links.FirstOrDefault());
        internal void PerformClick(BarItemLink link)
        {
            if (enabled) ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));
        }
        internal void OnChanged() { foreach (var l in links) l.Changed(); }
    }

    public class BarButtonItem : BarItem { }
    public class BarStaticItem : BarItem { }
}

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonItemStyles { Default, Large, SmallWithText, SmallWithoutText, All }

    /// <summary>
    /// A plain XtraForm in this stub, without the DevExpress RibbonForm's merging of the ribbon
    /// into the window's title bar.
    /// </summary>
    public class RibbonForm : DevExpress.XtraEditors.XtraForm { }

    public class RibbonPageGroup : Component
    {
        string text = ""; bool visible = true;
        internal RibbonPage Page;
        public RibbonPageGroup() { ItemLinks = new BarItemLinkCollection(() => Page?.Ribbon?.OnStructureChanged(), () => Page?.Ribbon?.UpdateStates()); }
        public string Text { get => text; set { text = value ?? ""; Page?.Ribbon?.OnStructureChanged(); } }
        public bool Visible { get => visible; set { visible = value; Page?.Ribbon?.OnStructureChanged(); } }
        public string Name { get; set; }
        public BarItemLinkCollection ItemLinks { get; }
    }

    public class RibbonPageGroupCollection : List<RibbonPageGroup>
    {
        readonly RibbonPage page;
        internal RibbonPageGroupCollection(RibbonPage page) { this.page = page; }
        public new void Add(RibbonPageGroup g) { base.Add(g); g.Page = page; page.Ribbon?.OnStructureChanged(); }
        public new void AddRange(IEnumerable<RibbonPageGroup> groups) { foreach (var g in groups) Add(g); }
    }

    public class RibbonPage : Component
    {
        string text = "";
        internal RibbonControl Ribbon;
        public RibbonPage() { Groups = new RibbonPageGroupCollection(this); }
        public string Text { get => text; set { text = value ?? ""; Ribbon?.OnStructureChanged(); } }
        public string Name { get; set; }
        public RibbonPageGroupCollection Groups { get; }
    }

    public class RibbonPageCollection : List<RibbonPage>
    {
        readonly RibbonControl ribbon;
        internal RibbonPageCollection(RibbonControl ribbon) { this.ribbon = ribbon; }
        public new void Add(RibbonPage p) { base.Add(p); p.Ribbon = ribbon; ribbon.OnStructureChanged(); }
        public new void AddRange(IEnumerable<RibbonPage> pages) { foreach (var p in pages) Add(p); }
    }

    public class RibbonItemCollection : List<BarItem> { }
    public class RibbonSearchEditItem
    {
        public BarItemLinkAlignment Alignment { get; set; }
        public int EditWidth { get; set; }
        public int Id { get; set; }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
    }
    public class RibbonExpandCollapseItem { public int Id { get; set; } }
    public class RibbonQuickAccessToolbar { public bool ShowCustomizeItem { get; set; } }
    public class RibbonApplicationButtonImageOptions { public Image Image { get; set; } }

    /// <summary>
    /// The ribbon, docked at the top: a row of page tabs, then the selected page's groups, each a row of buttons with
    /// the group's caption under them. A button is shown when its Visibility is Always or OnlyInRuntime and its group
    /// is Visible; Enabled greys it; a click raises ItemClick. Images come from ImageOptions or by index from
    /// LargeImages / Images (ImageCollection); a missing image leaves the caption alone.
    /// </summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        readonly FlowLayoutPanel tabs = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 26, WrapContents = false };
        readonly Panel body = new Panel { Dock = DockStyle.Fill };
        readonly List<(RibbonPageGroup group, Panel panel, List<(BarItemLink link, Button button)> buttons)> shown =
            new List<(RibbonPageGroup, Panel, List<(BarItemLink, Button)>)>();
        bool initializing, rebuildPending;
        RibbonPage selectedPage;

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Height = 141;
            BackColor = SystemColors.Control;
            Pages = new RibbonPageCollection(this);
            Controls.Add(body);
            Controls.Add(tabs);
        }

        public RibbonItemCollection Items { get; } = new RibbonItemCollection();
        public RibbonPageCollection Pages { get; }
        /// <summary>An ImageCollection giving large button images by LargeImageIndex.</summary>
        public object LargeImages { get; set; }
        /// <summary>An ImageCollection giving small button images by ImageIndex.</summary>
        public object Images { get; set; }
        public int MaxItemId { get; set; }
        /// <summary>
        /// The expand/collapse button, search box, quick access toolbar and application button are
        /// never drawn in this stub. Their settings are only held, whereas DevExpress shows them on
        /// the ribbon.
        /// </summary>
        public RibbonExpandCollapseItem ExpandCollapseItem { get; } = new RibbonExpandCollapseItem();
        public RibbonSearchEditItem SearchEditItem { get; } = new RibbonSearchEditItem();
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
        public RibbonApplicationButtonImageOptions ApplicationButtonImageOptions { get; } = new RibbonApplicationButtonImageOptions();
        public RibbonStatusBar StatusBar { get; set; }

        /// <summary>The page whose groups are shown (the first page until changed).</summary>
        public RibbonPage SelectedPage
        {
            get => selectedPage != null && Pages.Contains(selectedPage) ? selectedPage : Pages.FirstOrDefault();
            set { selectedPage = value; OnStructureChanged(); }
        }

        /// <summary>Stand-in addition: whether the item shows as a button (Visibility and its group's Visible).</summary>
        public bool IsItemShown(BarItem item) =>
            Pages.SelectMany(p => p.Groups).Any(g => g.Visible && g.ItemLinks.Any(l => l.Item == item)) && IsVisible(item);

        /// <summary>Stand-in addition: the button showing the item on the selected page, or null.</summary>
        public Button GetItemButton(BarItem item)
        {
            Flush();
            return shown.SelectMany(g => g.buttons).Where(b => b.link.Item == item).Select(b => b.button).FirstOrDefault();
        }

        static bool IsVisible(BarItem item) =>
            item.Visibility == BarItemVisibility.Always || item.Visibility == BarItemVisibility.OnlyInRuntime;

        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; Rebuild(); }

        internal void OnStructureChanged()
        {
            if (initializing) return;
            if (IsHandleCreated)
            {
                if (!rebuildPending) { rebuildPending = true; BeginInvoke((Action)Flush); }
            }
            else Rebuild();
        }

        void Flush() { if (rebuildPending) Rebuild(); }

        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); Rebuild(); }

        void Rebuild()
        {
            rebuildPending = false;
            foreach (Control c in tabs.Controls.Cast<Control>().Concat(body.Controls.Cast<Control>()).ToList()) c.Dispose();
            shown.Clear();
            var selected = SelectedPage;
            foreach (var page in Pages)
            {
                var tab = new RadioButton
                {
                    Text = page.Text, Appearance = Appearance.Button, AutoSize = true, Checked = page == selected,
                    FlatStyle = FlatStyle.Flat, Margin = new Padding(2, 2, 0, 0)
                };
                var p = page;
                tab.Click += (s, e) => SelectedPage = p;
                tabs.Controls.Add(tab);
            }
            if (selected == null) return;
            foreach (var group in selected.Groups)
            {
                var panel = new Panel { BorderStyle = BorderStyle.FixedSingle };
                panel.Controls.Add(new Label { Text = group.Text, Dock = DockStyle.Bottom, Height = 16, TextAlign = ContentAlignment.MiddleCenter, ForeColor = SystemColors.GrayText });
                var list = new List<(BarItemLink, Button)>();
                foreach (var link in group.ItemLinks)
                {
                    var item = link.Item;
                    // Every item is drawn as a button with its image above the caption, and
                    // RibbonStyle only chooses the 32 or 16 pixel image size. DevExpress stacks
                    // small items in rows with the image beside the text.
                    var b = new Button
                    {
                        TextImageRelation = TextImageRelation.ImageAboveText, ImageAlign = ContentAlignment.TopCenter,
                        TextAlign = ContentAlignment.BottomCenter, FlatStyle = FlatStyle.Flat
                    };
                    b.FlatAppearance.BorderSize = 0;
                    b.Click += (s, e) => item.PerformClick(link);
                    panel.Controls.Add(b);
                    list.Add((link, b));
                }
                shown.Add((group, panel, list));
                body.Controls.Add(panel);
            }
            UpdateStates();
        }

        Image ItemImage(BarItem item, out bool large)
        {
            var o = item.ImageOptions;
            var img = o.LargeImage ?? (LargeImages as ImageCollection)?[o.LargeImageIndex];
            large = img != null || item.RibbonStyle == RibbonItemStyles.Large;
            if (img == null) img = o.Image ?? (Images as ImageCollection)?[o.ImageIndex];
            if (img == null) return null;
            int size = large ? 32 : 16;
            return img.Width == size && img.Height == size ? img : new Bitmap(img, size, size);
        }

        internal void UpdateStates()
        {
            int x = 4;
            foreach (var (group, panel, list) in shown)
            {
                int bx = 3;
                foreach (var (link, b) in list)
                {
                    var item = link.Item;
                    bool show = IsVisible(item);
                    b.Visible = show;
                    b.Enabled = item.Enabled;
                    b.Text = item.Caption;
                    var src = item.ImageOptions.LargeImage ?? item.ImageOptions.Image;
                    if (b.Tag == null || !Equals(b.Tag, Tuple.Create(src, item.ImageOptions.LargeImageIndex, item.ImageOptions.ImageIndex)))
                    {
                        b.Image = ItemImage(item, out _);
                        b.Tag = Tuple.Create(src, item.ImageOptions.LargeImageIndex, item.ImageOptions.ImageIndex);
                    }
                    if (!show) continue;
                    int w = Math.Max(56, TextRenderer.MeasureText(item.Caption, b.Font).Width + 12);
                    b.SetBounds(bx, 2, w, 66);
                    bx += w + 2;
                }
                bool any = bx > 3;
                panel.Visible = group.Visible && any;
                if (!panel.Visible) continue;
                int gw = Math.Max(bx + 2, TextRenderer.MeasureText(group.Text, Font).Width + 12);
                panel.SetBounds(x, 2, gw, 88);
                x += gw + 4;
            }
        }
    }

    /// <summary>The status bar docked at the bottom, showing each linked item's Caption.</summary>
    public class RibbonStatusBar : Control
    {
        readonly FlowLayoutPanel flow = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
        public RibbonStatusBar()
        {
            Dock = DockStyle.Bottom;
            Height = 24;
            Controls.Add(flow);
            // Items are plain labels here, so clicking one raises no ItemClick, unlike a
            // DevExpress status bar, whose button items respond to clicks. Enabled and images are
            // ignored.
            ItemLinks = new BarItemLinkCollection(UpdateLabels, UpdateLabels);
        }
        public RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; }

        void UpdateLabels()
        {
            while (flow.Controls.Count < ItemLinks.Count)
                flow.Controls.Add(new Label { AutoSize = true, Margin = new Padding(6, 5, 6, 0) });
            for (int i = 0; i < ItemLinks.Count; i++)
            {
                var item = ItemLinks[i].Item;
                flow.Controls[i].Text = item.Caption;
                flow.Controls[i].Visible = item.Visibility != BarItemVisibility.Never && item.Visibility != BarItemVisibility.OnlyInCustomizing;
            }
        }
    }
}
