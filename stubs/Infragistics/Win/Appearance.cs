// Stand-in for the Infragistics.Win appearance objects (Appearance, AppearanceData, FontData): the colours, font,
// alignment and image settings the parts put on grid cells, headers, labels and tools, merged by the stand-in
// controls into the values they draw with.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>Font settings of an appearance; Default values defer to the control's font.</summary>
    public class FontData
    {
        public DefaultableBoolean Bold { get; set; }
        public DefaultableBoolean Italic { get; set; }
        public DefaultableBoolean Strikeout { get; set; }
        public DefaultableBoolean Underline { get; set; }
        /// <summary>Font family name; null for the control's own.</summary>
        public string Name { get; set; }
        /// <summary>Size in points; 0 for the control's own.</summary>
        public float SizeInPoints { get; set; }

        internal bool IsDefault
        {
            get
            {
                return Bold == DefaultableBoolean.Default && Italic == DefaultableBoolean.Default &&
                    Strikeout == DefaultableBoolean.Default && Underline == DefaultableBoolean.Default &&
                    Name == null && SizeInPoints == 0f;
            }
        }

        /// <summary>Takes every value still at its default from <paramref name="source"/>.</summary>
        internal void MergeFrom(FontData source)
        {
            if (source == null) return;
            if (Bold == DefaultableBoolean.Default) Bold = source.Bold;
            if (Italic == DefaultableBoolean.Default) Italic = source.Italic;
            if (Strikeout == DefaultableBoolean.Default) Strikeout = source.Strikeout;
            if (Underline == DefaultableBoolean.Default) Underline = source.Underline;
            if (Name == null) Name = source.Name;
            if (SizeInPoints == 0f) SizeInPoints = source.SizeInPoints;
        }

        /// <summary>The font to draw with: <paramref name="baseFont"/> changed by the values set here.</summary>
        internal Font CreateFont(Font baseFont)
        {
            if (IsDefault || baseFont == null) return baseFont;
            FontStyle style = baseFont.Style;
            style = Apply(style, FontStyle.Bold, Bold);
            style = Apply(style, FontStyle.Italic, Italic);
            style = Apply(style, FontStyle.Strikeout, Strikeout);
            style = Apply(style, FontStyle.Underline, Underline);
            float size = SizeInPoints > 0f ? SizeInPoints : baseFont.SizeInPoints;
            try
            {
                return new Font(Name ?? baseFont.FontFamily.Name, size, style, GraphicsUnit.Point);
            }
            catch (ArgumentException)
            {
                return new Font(baseFont.FontFamily, size, style, GraphicsUnit.Point);
            }
        }

        private static FontStyle Apply(FontStyle style, FontStyle flag, DefaultableBoolean value)
        {
            if (value == DefaultableBoolean.True) return style | flag;
            if (value == DefaultableBoolean.False) return style & ~flag;
            return style;
        }
    }

    /// <summary>
    /// The resolved values an element is drawn with. A draw filter changes them before the stand-in control
    /// paints; <c>ResolveAppearance(ref ...)</c> fills one in.
    /// </summary>
    public class AppearanceData
    {
        private FontData m_fontData;

        public AppearanceData()
        {
            BackColor = Color.Empty;
            BackColor2 = Color.Empty;
            ForeColor = Color.Empty;
            BorderColor = Color.Empty;
        }

        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public FontData FontData { get { return m_fontData ?? (m_fontData = new FontData()); } }
        public HAlign TextHAlign { get; set; }
        public VAlign TextVAlign { get; set; }

        internal Color BackColor2 { get; set; }
        internal GradientStyle BackGradientStyle { get; set; }
        internal object Image { get; set; }
        internal HAlign ImageHAlign { get; set; }
        internal TextTrimming TextTrimming { get; set; }
        internal Cursor Cursor { get; set; }

        /// <summary>Takes every value not yet set here from <paramref name="appearance"/> (earlier merges win).</summary>
        internal void MergeFrom(Appearance appearance)
        {
            if (appearance == null) return;
            if (BackColor.IsEmpty) BackColor = appearance.BackColor;
            if (BackColor2.IsEmpty) BackColor2 = appearance.BackColor2;
            if (BackGradientStyle == GradientStyle.Default) BackGradientStyle = appearance.BackGradientStyle;
            if (ForeColor.IsEmpty) ForeColor = appearance.ForeColor;
            if (BorderColor.IsEmpty) BorderColor = appearance.BorderColor;
            if (TextHAlign == HAlign.Default) TextHAlign = appearance.TextHAlign;
            if (TextVAlign == VAlign.Default) TextVAlign = appearance.TextVAlign;
            if (Image == null) Image = appearance.Image;
            if (ImageHAlign == HAlign.Default) ImageHAlign = appearance.ImageHAlign;
            if (TextTrimming == TextTrimming.Default) TextTrimming = appearance.TextTrimming;
            if (Cursor == null) Cursor = appearance.Cursor;
            if (appearance.HasFontData) FontData.MergeFrom(appearance.FontData);
        }

        internal AppearanceData Clone()
        {
            AppearanceData copy = (AppearanceData)MemberwiseClone();
            copy.m_fontData = null;
            copy.FontData.MergeFrom(m_fontData);
            return copy;
        }
    }

    /// <summary>A set of appearance settings assigned to grid parts, labels, tools and value list items.</summary>
    public class Appearance
    {
        private FontData m_fontData;

        public Appearance()
        {
            BackColor = Color.Empty;
            BackColor2 = Color.Empty;
            ForeColor = Color.Empty;
            BorderColor = Color.Empty;
        }

        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public FontData FontData { get { return m_fontData ?? (m_fontData = new FontData()); } }
        /// <summary>An <see cref="System.Drawing.Image"/>, or an index/key into the owning control's image list.</summary>
        public object Image { get; set; }
        public HAlign ImageHAlign { get; set; }
        public HAlign TextHAlign { get; set; }
        public VAlign TextVAlign { get; set; }
        public TextTrimming TextTrimming { get; set; }
        public Cursor Cursor { get; set; }

        /// <summary>TextHAlign by name ("Left", "Center", "Right"), as designer resources set it.</summary>
        public string TextHAlignAsString
        {
            get { return TextHAlign.ToString(); }
            set { TextHAlign = string.IsNullOrEmpty(value) ? HAlign.Default : (HAlign)Enum.Parse(typeof(HAlign), value, true); }
        }

        /// <summary>Designer marker that makes resources be read for this appearance; it has no effect here.</summary>
        public string ForceApplyResources { get; set; }

        internal bool HasFontData { get { return m_fontData != null && !m_fontData.IsDefault; } }

        /// <summary>The image to draw, looking an index or key up in <paramref name="images"/>.</summary>
        internal static Image ResolveImage(object image, ImageList images)
        {
            Image img = image as Image;
            if (img != null || image == null || images == null) return img;
            if (image is int)
            {
                int index = (int)image;
                return index >= 0 && index < images.Images.Count ? images.Images[index] : null;
            }
            string key = image as string;
            return key != null && images.Images.ContainsKey(key) ? images.Images[key] : null;
        }
    }
}
