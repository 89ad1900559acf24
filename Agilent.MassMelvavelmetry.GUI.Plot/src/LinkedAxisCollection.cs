/*
 * Holds the linked axes along one side of a PlotControl (horizontal or vertical, primary or
 * secondary) and the display settings they share. SetCount resizes the axis array, creating each
 * new axis with its index and disposing the ones it drops. SetMinValue and SetMaxValue push one
 * range onto every axis, and LinkAll uses them to align all axes to the first. When Visible,
 * TitlesVisible or TitlesFont changes, the owning control recomputes its pane sizes and repaints.
 * The nested Converter and Editor present the collection in a property grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
    /// <summary>
    /// A collection class for <see cref="LinkedAxis"/>.
    /// </summary>
    [TypeConverter(typeof(Converter))]
    [Editor(typeof(Editor), typeof(UITypeEditor))]
    public sealed class LinkedAxisCollection : IEnumerable<LinkedAxis>, IDisposable
    {
        #region Internal class Converter

        /// <summary>
        /// In a property grid the collection's summary text reads "Visible" or "Invisible", and the
        /// base expandable converter exposes its sub-properties.
        /// </summary>
        internal class Converter : ExpandableObjectConverter
        {
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (typeof(string) == destinationType)
                    return true;
                return base.CanConvertTo(context, destinationType);
            }

            /// <summary>
            /// Only converting a LinkedAxisCollection to string gets the custom text; any other
            /// value or target type goes to the base converter.
            /// </summary>
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                if (typeof(string) == destinationType)
                {
                    LinkedAxisCollection linkedAxes = value as LinkedAxisCollection;
                    if (null != linkedAxes)
                    {
                        if (!linkedAxes.Visible)
                            return "Invisible";
                        return "Visible";
                    }
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }

        #endregion

        #region Internal class Editor

        internal class Editor : CollectionEditor
        {
            public Editor(Type type)
                : base(type)
            {
            }

            /// <summary>
            /// Copies the current axes into a new array in index order; any value that is not a
            /// LinkedAxisCollection gives an empty list.
            /// </summary>
            protected override object[] GetItems(object editValue)
            {
                LinkedAxisCollection axes = editValue as LinkedAxisCollection;
                if (null != axes)
                {
                    Object[] items = new Object[axes.Count];
                    for (int i = 0; i < items.Length; i++)
                        items[i] = axes[i];
                    return items;
                }

                return new Object[0];
            }

            /// <summary>
            /// Labels an axis by its position in its parent collection, found by reference
            /// identity; for example, the third axis shows as "LinkedAxis 2". An axis that is not
            /// found there falls back to the base text.
            /// </summary>
            protected override string GetDisplayText(object value)
            {
                LinkedAxis axis = value as LinkedAxis;
                if (null != axis)
                {
                    LinkedAxisCollection collection = axis.ParentCollection;
                    for (int i = 0; i < collection.Count; i++)
                    {
                        if (Object.ReferenceEquals(value, collection[i]))
                            return "LinkedAxis " + i;
                    }
                }

                return base.GetDisplayText(value);
            }
        }

        #endregion

        /// <summary>
        /// Setters for Visible, TitlesVisible and TitlesFont call UpdatePaneSize and Invalidate on
        /// this control.
        /// </summary>
        private PlotControl m_plotCtrl;

        private bool m_horizontal;
        /// <summary>
        /// Axes in index order, each constructed with its own index; this array starts empty and is
        /// set to null by Dispose(true).
        /// </summary>
        private LinkedAxis[] m_axes;

        private bool m_visible;
        /// <summary>
        /// Setting Extent only stores it; unlike Visible, it triggers no layout or repaint.
        /// </summary>
        private int m_extent;

        private bool m_linkAll;

        private bool m_secondary;

        private bool m_titlesVisible;
        /// <summary>
        /// Null means the titles use the plot control's font.
        /// </summary>
        private Font m_titlesFont;

        internal LinkedAxisCollection(PlotControl plotCtrl, bool horizontal, bool secondary)
        {
            m_plotCtrl = plotCtrl;
            m_horizontal = horizontal;
            m_secondary = secondary;
            m_axes = new LinkedAxis[0];
        }

        /// <summary>
        /// Finalizer.
        /// </summary>
        ~LinkedAxisCollection()
        {
            Dispose(false);
        }

        /// <summary>
        /// Explicitly dispose internal resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the explicit Dispose path disposes the axes; the finalizer path touches no other
        /// objects.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (LinkedAxis axis in m_axes)
                    axis.Dispose();
                m_axes = null;
            }
        }

        #region Properties

        /// <summary>
        /// Gets the number of linked axes that this collection has.
        /// </summary>
        public int Count
        {
            get { return m_axes.Length; }
        }

        /// <summary>
        /// Gets the <see cref="LinkedAxis"/> at the specified index.
        /// </summary>
        public LinkedAxis this[int index]
        {
            get { return m_axes[index]; }
        }

        [Browsable(false)]
        public PlotControl PlotControl
        {
            get { return m_plotCtrl; }
        }

        public bool IsHorizontal
        {
            get { return m_horizontal; }
        }

        [DefaultValue(false)]
        public bool Visible
        {
            get { return m_visible; }
            set
            {
                // The equality check keeps repeated assignments of the same value from forcing
                // layout and repaint.
                if (m_visible != value)
                {
                    m_visible = value;

                    m_plotCtrl.UpdatePaneSize();
                    m_plotCtrl.Invalidate();
                }
            }
        }

        public int Extent
        {
            get { return m_extent; }
            set { m_extent = value; }
        }

        public bool LinkAll
        {
            get { return m_linkAll; }
            // Turning this on copies the first axis's internal min and max onto every axis; with
            // no axes only the flag is stored, and turning it off leaves current ranges untouched.
            set
            {
                m_linkAll = value;
                if (m_linkAll && 0 < m_axes.Length)
                {
                    SetMinValue(m_axes[0].InternalMinValue);
                    SetMaxValue(m_axes[0].InternalMaxValue);
                }
            }
        }

        public bool TitlesVisible
        {
            get { return m_titlesVisible; }
            set
            {
                if (m_titlesVisible != value)
                {
                    m_titlesVisible = value;

                    m_plotCtrl.UpdatePaneSize();
                    m_plotCtrl.Invalidate();
                }
            }
        }

        public Font TitlesFont
        {
            get
            {
                // Falling back to the control's font lets assigning null revert the titles to that
                // font.
                if (null != m_titlesFont)
                    return m_titlesFont;
                
                return m_plotCtrl.Font;
            }
            set
            {
                // Compared by reference, so assigning a distinct but equal Font still relayouts
                // and repaints.
                if (!Object.ReferenceEquals(m_titlesFont, value))
                {
                    m_titlesFont = value;

                    m_plotCtrl.UpdatePaneSize();
                    m_plotCtrl.Invalidate();
                }
            }
        }

        [Browsable(false), Obsolete("Obsolete. Please do not use.")]
        public bool Clip
        {
            // Always reports true and ignores assignments.
            get { return true; }
            set { }
        }

        public bool IsSecondary
        {
            get { return m_secondary; }
        }

        #endregion

        #region IEnumerable members

        /// <summary>
        /// Returns an enumerator that can iterate through the collection.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            // Enumerates the live array directly.
            return m_axes.GetEnumerator();
        }

        /// <summary>
        /// Returns an enumerator that can iterate through the collection.
        /// </summary>
        IEnumerator<LinkedAxis> IEnumerable<LinkedAxis>.GetEnumerator()
        {
            // Enumerates a snapshot list, so a later SetCount does not change what this enumerator
            // yields.
            List<LinkedAxis> list = new List<LinkedAxis>();
            list.AddRange(m_axes);
            return list.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Resizes while keeping existing axes: going from 3 to 1 keeps axis 0 and disposes axes 1
        /// and 2, and going from 1 to 3 keeps axis 0 and creates axes 1 and 2. An unchanged count
        /// returns without doing anything.
        /// </summary>
        internal void SetCount(int count)
        {
            if (count == m_axes.Length)
                return;

            LinkedAxis[] axes = new LinkedAxis[count];
            for (int i = 0; i < count && i < m_axes.Length; i++)
                axes[i] = m_axes[i];

            // Axes past the new count are disposed and cleared in the old array, which is then
            // replaced.
            for (int i = count; i < m_axes.Length; i++)
            {
                m_axes[i].Dispose();
                m_axes[i] = null;
            }
            for (int i = m_axes.Length; i < count; i++)
                axes[i] = new LinkedAxis(this, i);

            m_axes = axes;
        }

        /// <summary>
        /// Index must be in 0 to Count-1; the array access does no other checking.
        /// </summary>
        internal LinkedAxis GetLinkedAxis(int index)
        {
            return m_axes[index];
        }

        internal void SetMinValue(double val)
        {
            for (int i = 0; i < m_axes.Length; i++)
                m_axes[i].InternalMinValue = val;
        }

        internal void SetMaxValue(double val)
        {
            for (int i = 0; i < m_axes.Length; i++)
                m_axes[i].InternalMaxValue = val;
        }

        /// <summary>
        /// Extent plus the title band when titles are visible; for example, an Extent of 30 with a
        /// 13-pixel font gives 30 + 14 = 44.
        /// </summary>
        internal int OuterExtent
        {
            get
            {
                int extent = m_extent;
                if (m_titlesVisible)
                    extent += this.TitleExtent;
                return extent;
            }
        }

        internal int TitleExtent
        {
            get
            {
                // One pixel more than the font height.
                return this.TitlesFont.Height + 1;
            }
        }

        internal HitTestInfo HitTest(Point point, int index)
        {
            LinkedAxis linkedAxis = GetLinkedAxis(index);
            if (null == linkedAxis)
                return null;

            return linkedAxis.HitTest(point);
        }

        /// <summary>
        /// Merges the preferred limits of every pane this axis spans. A horizontal axis's index is
        /// a column and scans each row; a vertical axis's index is a row and scans each column. For
        /// example, ranges [0,5] and [2,8] merge to [0,8].
        /// </summary>
        internal PlotRange GetPreferredRangeLimit(int index)
        {
            // Starting from inverted extremes lets the first pane's range replace both bounds.
            double min = double.MaxValue;
            double max = double.MinValue;
            if (m_horizontal)
            {
                // horizontal linked axis
                int rows = m_plotCtrl.Panes.RowCount;
                for (int i = 0; i < rows; i++)
                {
                    PlotRange range = m_plotCtrl.GetPreferredXRangeLimit(i, index);
                    if (min > range.Min)
                        min = range.Min;
                    if (max < range.Max)
                        max = range.Max;
                }
            }
            else
            {
                // vertical linked axis
                int cols = m_plotCtrl.Panes.ColumnCount;
                for (int i = 0; i < cols; i++)
                {
                    PlotRange range = m_plotCtrl.GetPreferredYRangeLimit(index, i);
                    if (min > range.Min)
                        min = range.Min;
                    if (max < range.Max)
                        max = range.Max;
                }
            }

            // With no panes, min stays at double.MaxValue above max; an empty or zero-width result
            // falls back to PlotRange.Default.
            if (min < max)
                return new PlotRange(min, max);

            return PlotRange.Default;
        }
    }
}
