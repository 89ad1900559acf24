// Stand-in for the Infragistics.Win enumerations the parts use (appearance, borders, draw phases, tooltips):
// only the values the parts name, with the meaning the stand-in controls give them.
using System;

namespace Infragistics.Win
{
    /// <summary>A boolean that can also defer to the owner's setting.</summary>
    public enum DefaultableBoolean
    {
        Default = 0,
        True = 1,
        False = 2,
    }

    /// <summary>Horizontal alignment of text or image.</summary>
    public enum HAlign
    {
        Default = 0,
        Left = 1,
        Center = 2,
        Right = 3,
    }

    /// <summary>Vertical alignment of text or image.</summary>
    public enum VAlign
    {
        Default = 0,
        Top = 1,
        Middle = 2,
        Bottom = 3,
    }

    /// <summary>Border drawing style of an element.</summary>
    public enum UIElementBorderStyle
    {
        Default = 0,
        None,
        Solid,
        Dashed,
        Dotted,
        Dotted4,
        Inset,
        Raised,
        Rounded4,
        TwoColor,
    }

    /// <summary>Look of a tooltip.</summary>
    public enum ToolTipDisplayStyle
    {
        Default = 0,
        Standard,
        BalloonTip,
        Office2007,
    }

    /// <summary>Image shown in a tooltip's title.</summary>
    public enum ToolTipImage
    {
        Default = 0,
        None,
        Info,
        Custom,
    }

    /// <summary>Phases of drawing an element that a draw filter can take over.</summary>
    [Flags]
    public enum DrawPhase
    {
        None = 0,
        BeforeDrawBackColor = 0x1,
        AfterDrawBackColor = 0x2,
        BeforeDrawImageBackground = 0x4,
        BeforeDrawBorders = 0x8,
        BeforeDrawForeground = 0x10,
        BeforeDrawImage = 0x20,
        AfterDrawImage = 0x40,
        AfterDrawFocus = 0x80,
        AfterDrawElement = 0x100,
    }

    /// <summary>How text that does not fit is cut.</summary>
    public enum TextTrimming
    {
        Default = 0,
        Word,
        EllipsisCharacter,
        EllipsisWord,
    }

    /// <summary>Direction of a back color gradient (BackColor to BackColor2).</summary>
    public enum GradientStyle
    {
        Default = 0,
        None,
        Horizontal,
        Vertical,
        Elliptical,
    }

    /// <summary>What a gradient is stretched over.</summary>
    public enum GradientAlignment
    {
        Default = 0,
        Element,
    }

    /// <summary>Look of column/group headers.</summary>
    public enum HeaderStyle
    {
        Default = 0,
        Standard,
        WindowsXPCommand,
    }

    /// <summary>Look of embedded editors.</summary>
    public enum EmbeddableElementDisplayStyle
    {
        Default = 0,
        Office2000,
    }

    /// <summary>Whether a drop-down editor accepts typed text.</summary>
    public enum DropDownStyle
    {
        Default = 0,
        DropDown,
        DropDownList,
    }

    /// <summary>Corners of a rectangle.</summary>
    [Flags]
    public enum Corners
    {
        None = 0,
        TopLeft = 1,
        TopRight = 2,
        BottomLeft = 4,
        BottomRight = 8,
        Right = TopRight | BottomRight,
    }

    /// <summary>Order of the items of a value list.</summary>
    public enum ValueListSortStyle
    {
        None = 0,
        Ascending,
        Descending,
    }

    /// <summary>Modifier keys of a key/action mapping.</summary>
    [Flags]
    public enum SpecialKeys
    {
        None = 0,
        Shift = 1,
        Ctrl = 2,
        Alt = 4,
    }

    /// <summary>Look of buttons.</summary>
    public enum UIElementButtonStyle
    {
        Default = 0,
        WindowsXPCommandButton,
    }
}
