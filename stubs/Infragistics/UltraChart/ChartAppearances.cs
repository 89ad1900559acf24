// Stand-in for the Infragistics.UltraChart namespaces the parts use with the chart control: the style enumerations,
// the data event, and the appearance objects (axes, labels, grid lines, legend, colour model, data binding options,
// tooltips) that the stand-in line chart draws with. The other UltraChart namespaces a part imports without using
// them are declared at the end.
using System;
using System.Drawing;

namespace Infragistics.UltraChart.Shared.Styles
{
    /// <summary>Kind of chart (the stand-in draws line charts).</summary>
    public enum ChartType
    {
        LineChart = 0,
    }

    /// <summary>Direction of axis label text.</summary>
    public enum TextOrientation
    {
        Horizontal = 0,
        VerticalLeftFacing,
        VerticalRightFacing,
    }

    /// <summary>Dash pattern of a line.</summary>
    public enum LineDrawStyle
    {
        Solid = 0,
        Dash,
        Dot,
        DashDot,
    }

    /// <summary>How an axis range is found.</summary>
    public enum AxisRangeType
    {
        Automatic = 0,
        Custom,
    }

    /// <summary>How the tick marks of an axis are spaced.</summary>
    public enum AxisTickStyle
    {
        /// <summary>Round values about five to ten ticks apart.</summary>
        Smart = 0,
        DataInterval,
    }

    /// <summary>How series colours are chosen.</summary>
    public enum ColorModels
    {
        /// <summary>Colours spread evenly from ColorBegin to ColorEnd.</summary>
        CustomLinear = 0,
    }

    /// <summary>Order in which colours are spread over the series.</summary>
    public enum ColorScaling
    {
        None = 0,
        Increasing,
        Decreasing,
    }
}

namespace Infragistics.UltraChart.Shared.Events
{
    /// <summary>A data point of the chart: its row and column in the data table and its value.</summary>
    public class ChartDataEventArgs : EventArgs
    {
        public ChartDataEventArgs(int dataRow, int dataColumn, double dataValue)
        {
            DataRow = dataRow;
            DataColumn = dataColumn;
            DataValue = dataValue;
        }

        /// <summary>Index of the point's row in the data table.</summary>
        public int DataRow { get; private set; }
        /// <summary>Index of the point's column in the data table.</summary>
        public int DataColumn { get; private set; }
        public double DataValue { get; private set; }
    }

    public delegate void ChartDataClickedEventHandler(object sender, ChartDataEventArgs e);
}

namespace Infragistics.UltraChart.Resources.Appearance
{
    using Infragistics.UltraChart.Shared.Styles;

    /// <summary>Options of a line chart.</summary>
    public class LineChartAppearance
    {
        public LineChartAppearance()
        {
            Thickness = 2;
        }

        public int Thickness { get; set; }
    }

    /// <summary>Grid lines drawn across the plot at an axis' ticks.</summary>
    public class GridlinesAppearance
    {
        public GridlinesAppearance()
        {
            AlphaLevel = 255;
            Color = Color.Gainsboro;
            Thickness = 1;
        }

        public bool Visible { get; set; }
        public Color Color { get; set; }
        public byte AlphaLevel { get; set; }
        public LineDrawStyle DrawStyle { get; set; }
        public int Thickness { get; set; }
    }

    /// <summary>The labels of an axis.</summary>
    public class AxisLabelAppearance
    {
        public AxisLabelAppearance()
        {
            ItemFormatString = "<DATA_VALUE:G>";
            HorizontalAlign = StringAlignment.Center;
        }

        /// <summary>"&lt;ITEM_LABEL&gt;" for the item's label, "&lt;DATA_VALUE:format&gt;" for the value.</summary>
        public string ItemFormatString { get; set; }
        public TextOrientation Orientation { get; set; }
        public StringAlignment HorizontalAlign { get; set; }
    }

    /// <summary>One axis.</summary>
    public class AxisItem
    {
        private readonly GridlinesAppearance m_major = new GridlinesAppearance { Visible = true };
        private readonly GridlinesAppearance m_minor = new GridlinesAppearance { Color = Color.LightGray };
        private readonly AxisLabelAppearance m_labels = new AxisLabelAppearance();

        public AxisItem()
        {
            Visible = true;
        }

        public GridlinesAppearance MajorGridLines { get { return m_major; } }
        public GridlinesAppearance MinorGridLines { get { return m_minor; } }
        public AxisLabelAppearance Labels { get { return m_labels; } }
        public bool Visible { get; set; }
        public AxisRangeType RangeType { get; set; }
        public AxisTickStyle TickmarkStyle { get; set; }
    }

    /// <summary>The chart's axes.</summary>
    public class AxisAppearance
    {
        private readonly AxisItem m_x = new AxisItem { Labels = { ItemFormatString = "<ITEM_LABEL>" } };
        private readonly AxisItem m_y = new AxisItem();

        public AxisItem X { get { return m_x; } }
        public AxisItem Y { get { return m_y; } }
    }

    /// <summary>The legend listing the series.</summary>
    public class LegendAppearance
    {
        public LegendAppearance()
        {
            SpanPercentage = 20;
            BackgroundColor = Color.Transparent;
            BorderColor = Color.Gray;
        }

        public bool Visible { get; set; }
        public Color BackgroundColor { get; set; }
        public Color BorderColor { get; set; }
        /// <summary>Percent of the chart's width the legend takes.</summary>
        public int SpanPercentage { get; set; }
    }

    /// <summary>How the series are coloured.</summary>
    public class ColorAppearance
    {
        public ColorAppearance()
        {
            AlphaLevel = 255;
            ColorBegin = Color.DarkBlue;
            ColorEnd = Color.DarkRed;
        }

        public ColorModels ModelStyle { get; set; }
        public Color ColorBegin { get; set; }
        public Color ColorEnd { get; set; }
        public ColorScaling Scaling { get; set; }
        public byte AlphaLevel { get; set; }

        /// <summary>The colour of series <paramref name="index"/> of <paramref name="count"/>.</summary>
        internal Color GetColor(int index, int count)
        {
            float t = count > 1 ? index / (float)(count - 1) : 0f;
            if (Scaling == ColorScaling.Decreasing) t = 1f - t;
            int r = (int)(ColorBegin.R + (ColorEnd.R - ColorBegin.R) * t);
            int g = (int)(ColorBegin.G + (ColorEnd.G - ColorBegin.G) * t);
            int b = (int)(ColorBegin.B + (ColorEnd.B - ColorBegin.B) * t);
            return Color.FromArgb(AlphaLevel, r, g, b);
        }
    }

    /// <summary>How the data source becomes series; DataBind reads it.</summary>
    public class DataAppearance
    {
        private readonly Action m_bind;

        internal DataAppearance(Action bind) { m_bind = bind; }

        /// <summary>True: each numeric column is a series over the rows; false: each row is a series over the columns.</summary>
        public bool SwapRowsAndColumns { get; set; }
        /// <summary>Whether the value axis always includes zero.</summary>
        public bool ZeroAligned { get; set; }

        /// <summary>Reads the chart's data source again and redraws.</summary>
        public void DataBind() { m_bind(); }
    }

    /// <summary>The tooltips shown over data points.</summary>
    public class WinTooltipAppearance
    {
        public Font Font { get; set; }
        public System.Windows.Forms.Control TooltipControl { get; set; }
        public bool UseControl { get; set; }
    }
}

// Namespaces a part imports without using any of their types.
namespace Infragistics.UltraChart.Core { internal static class NamespaceAnchor { } }
namespace Infragistics.UltraChart.Core.Layers { internal static class NamespaceAnchor { } }
namespace Infragistics.UltraChart.Core.Primitives { internal static class NamespaceAnchor { } }
namespace Infragistics.UltraChart.Data { internal static class NamespaceAnchor { } }
namespace Infragistics.UltraChart.Resources { internal static class NamespaceAnchor { } }
