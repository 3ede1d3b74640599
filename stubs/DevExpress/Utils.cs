// Stands in for DevExpress Utils and Data (DevExpress.Utils, DevExpress.Utils.Behaviors, DevExpress.Data): the enums,
// formats, appearances, tool tips, image collections and summary types that the screens and the framework use.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum FormatType { None, Numeric, DateTime, Custom }

    /// <summary>A value format: applied when FormatType is not None. FormatString is "C2" or "{0:C2}" style.</summary>
    public class FormatInfo
    {
        FormatType type; string format = "";
        internal Action Changed;
        public FormatType FormatType { get => type; set { type = value; Changed?.Invoke(); } }
        public string FormatString { get => format; set { format = value ?? ""; Changed?.Invoke(); } }

        internal string Format(object value)
        {
            if (value == null || value is DBNull) return "";
            if (type == FormatType.None || format.Length == 0) return value is DateTime d ? d.ToString("d") : Convert.ToString(value);
            try
            {
                if (format.Contains("{")) return string.Format(format, value);
                return value is IFormattable f ? f.ToString(format, null) : value.ToString();
            }
            catch (FormatException) { return Convert.ToString(value); }
        }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
    }

    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    public class OptionsLayoutBase
    {
        public static OptionsLayoutBase FullLayout { get; } = new OptionsLayoutBase();
    }

    public abstract class BaseToolTipItem { }
    public class ToolTipItem : BaseToolTipItem { public string Text { get; set; } public int LeftIndent { get; set; } }
    public class ToolTipTitleItem : ToolTipItem { }
    public class ToolTipSeparatorItem : BaseToolTipItem { }
    public class SuperToolTip
    {
        public List<BaseToolTipItem> Items { get; } = new List<BaseToolTipItem>();
    }

    /// <summary>Images stored in a form's resources; this stand-in cannot read them, so it only keeps the reference.</summary>
    [Serializable]
    public class ImageCollectionStreamer { }

    /// <summary>The collection's image list: index i may hold null (an image whose stream could not be read).</summary>
    public class ImageCollectionImages : List<Image>
    {
        readonly Dictionary<int, string> keys = new Dictionary<int, string>();
        public void SetKeyName(int index, string name) => keys[index] = name;
    }

    /// <summary>Images by index for ribbon buttons. The indexer gives null for an index that holds no image.</summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection() { }
        public ImageCollection(IContainer container) { container?.Add(this); }
        public ImageCollectionImages Images { get; } = new ImageCollectionImages();
        public Size ImageSize { get; set; } = new Size(16, 16);
        public ImageCollectionStreamer ImageStream { get; set; }
        public Image this[int index] => index >= 0 && index < Images.Count ? Images[index] : null;

        public void InsertImage(Image image, string name, Type resourceType, int index)
        {
            while (Images.Count < index) Images.Add(null);
            Images.Insert(Math.Min(index, Images.Count), image);
            Images.SetKeyName(index, name);
        }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.Utils.Behaviors
{
    public class BehaviorManager : Component, ISupportInitialize
    {
        public BehaviorManager() { }
        public BehaviorManager(IContainer container) { container?.Add(this); }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
    public enum ColumnSortOrder { None, Ascending, Descending }
    public class CustomSummaryEventArgs : EventArgs { }
    public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);
}
