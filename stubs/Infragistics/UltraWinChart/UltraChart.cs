// Stand-in for Infragistics.Win.UltraWinChart.UltraChart as the parts use it: a GDI+ line chart of a DataTable
// (each numeric column a series over the rows, or each row a series over the columns), with value axis range and
// ticks, grid lines, axis labels, a legend, a linear colour model, tooltips over the points, an empty-chart text and
// ChartDataDoubleClicked for the point double-clicked.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.Win.UltraWinChart
{
    /// <summary>A line chart of a data table.</summary>
    public class UltraChart : Control, ISupportInitialize
    {
        private const int HitDistance = 6;

        private readonly AxisAppearance m_axis = new AxisAppearance();
        private readonly LegendAppearance m_legend = new LegendAppearance();
        private readonly ColorAppearance m_colorModel = new ColorAppearance();
        private readonly WinTooltipAppearance m_tooltips = new WinTooltipAppearance();
        private readonly DataAppearance m_data;
        private readonly System.Windows.Forms.ToolTip m_tip = new System.Windows.Forms.ToolTip();
        private readonly List<Series> m_series = new List<Series>();
        private readonly List<string> m_categories = new List<string>();
        private ChartPoint m_tipPoint;

        /// <summary>A line: its name and its points, one per category.</summary>
        private sealed class Series
        {
            internal string Name;
            internal readonly List<ChartPoint> Points = new List<ChartPoint>();
        }

        /// <summary>A value with the table row and column it came from.</summary>
        private sealed class ChartPoint
        {
            internal int Category, Row, Column;
            internal double Value;
            internal Series Series;
            internal PointF Location;
        }

        public UltraChart()
        {
            m_data = new DataAppearance(DataBind);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            BackColor = Color.White;
        }

        public ChartType ChartType { get; set; }
        /// <summary>A DataTable or DataView; read by Data.DataBind().</summary>
        public object DataSource { get; set; }
        public DataAppearance Data { get { return m_data; } }
        public AxisAppearance Axis { get { return m_axis; } }
        public LegendAppearance Legend { get { return m_legend; } }
        public ColorAppearance ColorModel { get { return m_colorModel; } }
        public WinTooltipAppearance Tooltips { get { return m_tooltips; } }
        /// <summary>Text shown when there is nothing to draw.</summary>
        public string EmptyChartText { get; set; }

        public event ChartDataClickedEventHandler ChartDataDoubleClicked;

        protected virtual void OnChartDataDoubleClicked(ChartDataEventArgs e)
        {
            if (ChartDataDoubleClicked != null) ChartDataDoubleClicked(this, e);
        }

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }

        /// <summary>Reads the series from the data source.</summary>
        private void DataBind()
        {
            m_series.Clear();
            m_categories.Clear();
            m_tipPoint = null;
            DataView view = DataSource as DataView;
            DataTable table = view != null ? view.Table : DataSource as DataTable;
            if (table != null)
            {
                List<DataRow> rows = new List<DataRow>();
                if (view != null) foreach (DataRowView rowView in view) rows.Add(rowView.Row);
                else foreach (DataRow row in table.Rows) if (row.RowState != DataRowState.Deleted) rows.Add(row);
                DataColumn labelColumn = null;
                List<DataColumn> valueColumns = new List<DataColumn>();
                foreach (DataColumn column in table.Columns)
                {
                    if (IsNumeric(column.DataType)) valueColumns.Add(column);
                    else if (labelColumn == null) labelColumn = column;
                }
                if (m_data.SwapRowsAndColumns)
                {
                    for (int r = 0; r < rows.Count; r++) m_categories.Add(RowLabel(rows[r], labelColumn, r));
                    foreach (DataColumn column in valueColumns)
                    {
                        Series series = new Series { Name = column.Caption };
                        for (int r = 0; r < rows.Count; r++) AddPoint(series, r, table.Rows.IndexOf(rows[r]), column.Ordinal, rows[r][column]);
                        m_series.Add(series);
                    }
                }
                else
                {
                    foreach (DataColumn column in valueColumns) m_categories.Add(column.Caption);
                    for (int r = 0; r < rows.Count; r++)
                    {
                        Series series = new Series { Name = RowLabel(rows[r], labelColumn, r) };
                        for (int c = 0; c < valueColumns.Count; c++) AddPoint(series, c, table.Rows.IndexOf(rows[r]), valueColumns[c].Ordinal, rows[r][valueColumns[c]]);
                        m_series.Add(series);
                    }
                }
            }
            Invalidate();
        }

        private static void AddPoint(Series series, int category, int row, int column, object value)
        {
            if (value == null || value is DBNull) return;
            double v = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            if (double.IsNaN(v) || double.IsInfinity(v)) return;
            series.Points.Add(new ChartPoint { Category = category, Row = row, Column = column, Value = v, Series = series });
        }

        private static string RowLabel(DataRow row, DataColumn labelColumn, int index)
        {
            return labelColumn != null && !(row[labelColumn] is DBNull) ? Convert.ToString(row[labelColumn], CultureInfo.CurrentCulture) : (index + 1).ToString(CultureInfo.CurrentCulture);
        }

        private static bool IsNumeric(Type type)
        {
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16: case TypeCode.Int32:
                case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64: case TypeCode.Single: case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
            }
            return false;
        }

        private bool HasData { get { return m_series.Exists(s => s.Points.Count > 0); } }

        /// <summary>A round tick distance about a sixth of <paramref name="span"/>.</summary>
        private static double NiceStep(double span)
        {
            double raw = span / 6;
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double norm = raw / magnitude;
            return (norm < 1.5 ? 1 : norm < 3 ? 2 : norm < 7 ? 5 : 10) * magnitude;
        }

        private static string Format(string itemFormat, string label, double value)
        {
            if (string.IsNullOrEmpty(itemFormat)) return value.ToString("G", CultureInfo.CurrentCulture);
            string text = itemFormat.Replace("<ITEM_LABEL>", label ?? string.Empty);
            int start = text.IndexOf("<DATA_VALUE", StringComparison.Ordinal);
            if (start >= 0)
            {
                int end = text.IndexOf('>', start);
                string spec = text.Substring(start, end - start + 1);
                string format = spec.Length > 12 ? spec.Substring(12, spec.Length - 13) : "G";
                text = text.Replace(spec, value.ToString(format, CultureInfo.CurrentCulture));
            }
            return text;
        }

        private static Pen GridPen(GridlinesAppearance grid)
        {
            Pen pen = new Pen(Color.FromArgb(grid.AlphaLevel, grid.Color), Math.Max(1, grid.Thickness));
            switch (grid.DrawStyle)
            {
                case LineDrawStyle.Dash: pen.DashStyle = DashStyle.Dash; break;
                case LineDrawStyle.Dot: pen.DashStyle = DashStyle.Dot; break;
                case LineDrawStyle.DashDot: pen.DashStyle = DashStyle.DashDot; break;
            }
            return pen;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            if (!HasData)
            {
                TextRenderer.DrawText(g, EmptyChartText ?? string.Empty, Font, ClientRectangle, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
                base.OnPaint(e);
                return;
            }
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int legendWidth = m_legend.Visible ? Width * Math.Max(0, Math.Min(90, m_legend.SpanPercentage)) / 100 : 0;
            Rectangle plot = new Rectangle(60, 12, Math.Max(10, Width - legendWidth - 72), Math.Max(10, Height - 56));

            double min = double.MaxValue, max = double.MinValue;
            foreach (Series s in m_series)
                foreach (ChartPoint p in s.Points) { min = Math.Min(min, p.Value); max = Math.Max(max, p.Value); }
            if (m_data.ZeroAligned) { min = Math.Min(min, 0); max = Math.Max(max, 0); }
            if (max - min < 1e-12) { double pad = Math.Abs(max) > 0 ? Math.Abs(max) * 0.1 : 1; min -= pad; max += pad; }
            double step = NiceStep(max - min);
            min = Math.Floor(min / step) * step;
            max = Math.Ceiling(max / step) * step;
            int categories = Math.Max(1, m_categories.Count);
            Func<double, float> yOf = v => (float)(plot.Bottom - (v - min) / (max - min) * plot.Height);
            Func<int, float> xOf = c => plot.Left + (c + 0.5f) * plot.Width / categories;

            // Grid lines and value labels.
            AxisItem xAxis = m_axis.X, yAxis = m_axis.Y;
            using (Pen major = GridPen(yAxis.MajorGridLines))
            using (Pen minor = GridPen(yAxis.MinorGridLines))
            using (Brush text = new SolidBrush(ForeColor))
            {
                for (double v = min; v <= max + step / 2; v += step)
                {
                    float y = yOf(v);
                    if (yAxis.MinorGridLines.Visible && v + step / 2 < max) g.DrawLine(minor, plot.Left, yOf(v + step / 2), plot.Right, yOf(v + step / 2));
                    if (yAxis.MajorGridLines.Visible) g.DrawLine(major, plot.Left, y, plot.Right, y);
                    if (yAxis.Visible)
                    {
                        string label = Format(yAxis.Labels.ItemFormatString, null, v);
                        SizeF size = g.MeasureString(label, Font);
                        if (yAxis.Labels.Orientation == TextOrientation.Horizontal)
                            g.DrawString(label, Font, text, plot.Left - size.Width - 4, y - size.Height / 2);
                        else
                        {
                            GraphicsState state = g.Save();
                            g.TranslateTransform(plot.Left - size.Height - 4, y + size.Width / 2);
                            g.RotateTransform(-90);
                            g.DrawString(label, Font, text, 0, 0);
                            g.Restore(state);
                        }
                    }
                }
            }
            using (Pen major = GridPen(xAxis.MajorGridLines))
            using (Pen minor = GridPen(xAxis.MinorGridLines))
            using (Brush text = new SolidBrush(ForeColor))
            {
                float lastLabelRight = float.MinValue;
                for (int c = 0; c < m_categories.Count; c++)
                {
                    float x = xOf(c);
                    if (xAxis.MinorGridLines.Visible) g.DrawLine(minor, x - plot.Width / (2f * categories), plot.Top, x - plot.Width / (2f * categories), plot.Bottom);
                    if (xAxis.MajorGridLines.Visible) g.DrawLine(major, x, plot.Top, x, plot.Bottom);
                    if (!xAxis.Visible) continue;
                    string label = Format(xAxis.Labels.ItemFormatString, m_categories[c], 0);
                    SizeF size = g.MeasureString(label, Font);
                    if (x - size.Width / 2 <= lastLabelRight + 4) continue;     // skip labels that would overlap
                    g.DrawString(label, Font, text, x - size.Width / 2, plot.Bottom + 4);
                    lastLabelRight = x + size.Width / 2;
                }
            }
            g.DrawRectangle(SystemPens.ControlDark, plot);

            // Series.
            for (int i = 0; i < m_series.Count; i++)
            {
                Series s = m_series[i];
                Color color = m_colorModel.GetColor(i, m_series.Count);
                foreach (ChartPoint p in s.Points) p.Location = new PointF(xOf(p.Category), yOf(p.Value));
                using (Pen pen = new Pen(color, 2))
                using (Brush brush = new SolidBrush(color))
                {
                    for (int k = 1; k < s.Points.Count; k++) g.DrawLine(pen, s.Points[k - 1].Location, s.Points[k].Location);
                    foreach (ChartPoint p in s.Points) g.FillEllipse(brush, p.Location.X - 3, p.Location.Y - 3, 6, 6);
                }
            }

            // Legend.
            if (legendWidth > 0)
            {
                Rectangle legend = new Rectangle(Width - legendWidth - 4, plot.Top, legendWidth, Math.Min(plot.Height, m_series.Count * (Font.Height + 4) + 8));
                if (m_legend.BackgroundColor.A > 0) using (Brush brush = new SolidBrush(m_legend.BackgroundColor)) g.FillRectangle(brush, legend);
                if (m_legend.BorderColor.A > 0) using (Pen pen = new Pen(m_legend.BorderColor)) g.DrawRectangle(pen, legend);
                int y = legend.Top + 4;
                for (int i = 0; i < m_series.Count && y + Font.Height <= legend.Bottom; i++)
                {
                    using (Brush brush = new SolidBrush(m_colorModel.GetColor(i, m_series.Count)))
                        g.FillRectangle(brush, legend.Left + 4, y + 2, 10, Font.Height - 4);
                    TextRenderer.DrawText(g, m_series[i].Name, Font, new Rectangle(legend.Left + 18, y, legend.Width - 22, Font.Height), ForeColor, TextFormatFlags.EndEllipsis);
                    y += Font.Height + 4;
                }
            }
            base.OnPaint(e);
        }

        /// <summary>The drawn point nearest <paramref name="location"/> within a few pixels, or null.</summary>
        private ChartPoint PointAt(Point location)
        {
            ChartPoint best = null;
            double bestDistance = HitDistance;
            foreach (Series s in m_series)
            {
                foreach (ChartPoint p in s.Points)
                {
                    double d = Math.Sqrt(Math.Pow(p.Location.X - location.X, 2) + Math.Pow(p.Location.Y - location.Y, 2));
                    if (d <= bestDistance) { best = p; bestDistance = d; }
                }
            }
            return best;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            ChartPoint point = PointAt(e.Location);
            if (point == m_tipPoint) return;
            m_tipPoint = point;
            m_tip.SetToolTip(this, point == null ? null :
                point.Series.Name + ": " + m_categories[point.Category] + " = " + point.Value.ToString("G", CultureInfo.CurrentCulture));
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            ChartPoint point = PointAt(e.Location);
            if (point != null) OnChartDataDoubleClicked(new ChartDataEventArgs(point.Row, point.Column, point.Value));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) m_tip.Dispose();
            base.Dispose(disposing);
        }
    }
}
