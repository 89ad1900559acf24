/*
 * Writes the visible part of an Infragistics UltraGrid out either as delimited text or as XML,
 * through overrides of GridTextExporterBase hooks. GridTextExporter prints, for each band, an
 * optional band caption line, an optional group caption line and a column caption line, then one
 * delimited line per row, indented by the Depth the base class reports. GridXmlExporter ignores
 * bands and writes one element per row under a single root element, which is opened in
 * OnBeginDocument and closed in OnEndDocument. Both exporters walk the columns the same way: the
 * first visible column, then each next visible one.
 */
using System;
using System.Xml;
using System.IO;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class GridTextExporter : GridTextExporterBase, IUltraGridExporter
    {
        private TextWriter m_writer;
        private string m_delimiter;

        public GridTextExporter(TextWriter writer, string delimiter)            
        {            
            m_writer = writer;
            m_delimiter = delimiter;
            SetDelimiter(delimiter);
        }

        protected override void OnBeginBand(UltraGridBand band)
        {
            if(band.HeaderVisible)
            {
                for (int i = 0; i < this.Depth; i++)
                    m_writer.Write(m_delimiter);

                m_writer.WriteLine(band.Header.Caption);
            }

            UltraGridColumn column = null;
            // Each group caption is written over the first column of its group, and every further
            // column adds one delimiter so that later captions stay aligned. For example, with
            // columns A and B in group G1, column C in G2 and a comma delimiter, the line reads
            // "G1,,G2".
            if (band.GroupHeadersVisible && 0 < band.Groups.Count)
            {
                for (int i = 0; i < this.Depth; i++)
                    m_writer.Write(m_delimiter);

                UltraGridGroup group = null;
                column = band.GetFirstVisibleCol(null, true);
                while (column != null)
                {
                    if (!object.ReferenceEquals(group, column.Group))
                    {
                        if (group != null)
                            m_writer.Write(m_delimiter);
                        m_writer.Write(column.Group.Header.Caption);
                        group = column.Group;
                    }
                    else
                    {
                        m_writer.Write(m_delimiter);
                    }
                    column = column.GetRelatedVisibleColumn(VisibleRelation.Next);
                }
                m_writer.WriteLine();
            }

            for (int i = 0; i < this.Depth; i++)
                m_writer.Write(m_delimiter);

            // get the first non-hidden, non-special column
            column = band.GetFirstVisibleCol(null, true);
            // This assumes the band has at least one visible column; the first caption has no
            // leading delimiter and every later caption is preceded by one.
            m_writer.Write(column.Header.Caption);
            column = column.GetRelatedVisibleColumn(VisibleRelation.Next);
            while (column != null)
            {
                m_writer.Write(m_delimiter);
                m_writer.Write(column.Header.Caption);
                column = column.GetRelatedVisibleColumn(VisibleRelation.Next);
            }
            m_writer.WriteLine();
        }

        protected override void OnRow(UltraGridRow row)
        {
            // Rows are indented by one delimiter fewer than their band's header lines, so with
            // Depth 2 the header lines start after two delimiters and the row cells after one.
            for (int i = 0; i < this.Depth - 1; i++)
                m_writer.Write(m_delimiter);

            UltraGridColumn column = row.Band.GetFirstVisibleCol(null, true);
            if(this.RequiredDoubleQuates(column))
            {
                m_writer.Write("\"" + row.Cells[column].Text + "\"");
            }
            else
            {
                m_writer.Write(row.Cells[column].Text);
            }

            column = column.GetRelatedVisibleColumn(VisibleRelation.Next);
            while (column != null)
            {
                m_writer.Write(m_delimiter);

                if (this.RequiredDoubleQuates(column))
                {
                    m_writer.Write("\"" + row.Cells[column].Text + "\"");
                }
                else
                {
                    m_writer.Write(row.Cells[column].Text);
                }
                column = column.GetRelatedVisibleColumn(VisibleRelation.Next);
            }

            m_writer.WriteLine();
        }

        /// <summary>
        /// Quoting applies only when the delimiter is a comma, and only to the column whose
        /// property descriptor is named "_Outlier_Summary_"; every other cell is written as its
        /// displayed text.
        /// </summary>
        private bool RequiredDoubleQuates(UltraGridColumn column)
        {
            if(m_delimiter != ",")
                return false;
            
            if (column.PropertyDescriptor.Name == "_Outlier_Summary_")
                return true;

            return false;
        }
    }

    public class GridXmlExporter : GridTextExporterBase
    {
        private XmlWriter m_writer;
        private string m_rootElement;

        public GridXmlExporter(XmlWriter writer, string rootElement)
        {
            m_writer = writer;
            m_rootElement = rootElement;
        }

        /// <summary>
        /// Uses the caption, or the key when the caption is empty, and encodes it with
        /// XmlConvert.EncodeLocalName so that characters invalid in an XML name are escaped; a
        /// space, for example, becomes _x0020_.
        /// </summary>
        private string GetElementKey(string caption, string key)
        {
            string name = caption;
            if (name.Length == 0)
                name = key;

            return XmlConvert.EncodeLocalName(name);
        }

        protected override void OnBeginDocument()
        {
            m_writer.WriteStartDocument();

            // Write the root element
            m_writer.WriteStartElement(GetElementKey(m_rootElement, string.Empty));
        }

        protected override void OnEndDocument()
        {
            m_writer.WriteEndElement();
            m_writer.WriteEndDocument();
        }

        /// <summary>
        /// The band hooks write nothing, so band structure shows up only in the names of the row
        /// elements.
        /// </summary>
        protected override void OnBeginBand(UltraGridBand band)
        {
        }

        protected override void OnEndBand(UltraGridBand band)
        {
        }

        protected override void OnRow(UltraGridRow row)
        {
            // Start a new Element for the row
            m_writer.WriteStartElement(GetElementKey(row.Band.Header.Caption, row.Band.Key));

            UltraGridGroup group = null;
            UltraGridColumn column = row.Band.GetFirstVisibleCol(null, true);
            while (column != null)
            {
                // When group headers are visible, cells are nested in one element per group, and a
                // new group element opens whenever a column's group differs from the previous
                // column's; columns of one group that are not adjacent therefore produce repeated
                // group elements.
                if (row.Band.GroupHeadersVisible && !object.ReferenceEquals(group, column.Group))
                {
                    if (group != null)
                        m_writer.WriteEndElement();

                    group = column.Group;
                    m_writer.WriteStartElement(GetElementKey(group.Header.Caption, group.Key));
                }

                // Write the element
                m_writer.WriteElementString(GetElementKey(column.Header.Caption, column.Key), row.Cells[column].Text);
                column = column.GetRelatedVisibleColumn(VisibleRelation.Next);
            }

            // Closes the last open group element before the row element itself is closed.
            if (group != null)
                m_writer.WriteEndElement();

            m_writer.WriteEndElement();
        }
    }
}
