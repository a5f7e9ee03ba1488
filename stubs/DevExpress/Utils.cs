// Stand-in for DevExpress (no registry serves it): the shared settings types, skins and image
// collection that the imaging utility's form names, on top of System.Windows.Forms.
using System.Collections.Generic;
using System.ComponentModel;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }

    public enum FormatType { None, Numeric, DateTime, Custom }

    public enum WordWrap { Default, Wrap, NoWrap }

    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public WordWrap WordWrap { get; set; }
    }

    public class AppearanceObject
    {
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    /// <summary>Named SVG images; the stand-in keeps the names and paths and draws no icons.</summary>
    public class SvgImageCollection : Component, ISupportInitialize
    {
        private readonly Dictionary<string, Svg.SvgImage> _images = new Dictionary<string, Svg.SvgImage>();

        public SvgImageCollection(IContainer container)
        {
            container.Add(this);
        }

        public void Add(string name, string path)
        {
            _images[name] = new Svg.SvgImage(path);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.Utils.Svg
{
    public class SvgImage
    {
        public SvgImage(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }
}

namespace DevExpress.Skins
{
    public static class SkinSvgPalette
    {
        public static class WXI
        {
            public const string Clearness = "Clearness";
        }
    }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>The stand-in draws with the system look; the chosen skin is only remembered.</summary>
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public string SkinName { get; private set; } = "";

        public void SetSkinStyle(string skinName)
        {
            SkinName = skinName;
        }
    }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }

    public static class DataController
    {
        public const int OperationInProgress = -2147483647;
    }
}
