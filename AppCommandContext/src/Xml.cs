/*
 * Provides an XML reader and writer that carry batch attributes alongside dataset XML.
 * MethodReader, while a MethodDataSet is read through it, stamps every newly added row in any of
 * the dataset's tables with fixed batch and sample ids, and loads BatchAttributes when moving to
 * attributes of the QuantitationDataSet element. MethodWriter writes indented XML and emits the
 * BatchAttributes right after that element's start tag.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.IO;
using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    #region Method Reader

    internal sealed class MethodReader : XmlTextReader
    {
        private MethodDataSet m_dataset;
        private short m_batchId;
        private short m_sampleId;

        internal MethodReader(Stream stream, MethodDataSet dataset, short batchIdToAssign, short sampleIdToAssign)
            : base(stream)
        {
            m_dataset = dataset;
            m_batchId = batchIdToAssign;
            m_sampleId = sampleIdToAssign;
            foreach (DataTable dTable in m_dataset.Tables)
            {
                // The handlers stay attached until Dispose(true), so the reader must be disposed
                // once reading ends or later additions to the dataset would still be restamped.
                dTable.RowChanged += new DataRowChangeEventHandler(RowChanged);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (DataTable dTable in m_dataset.Tables)
                {
                    // A new delegate with the same target and method equals the subscribed one, so
                    // this removes it.
                    dTable.RowChanged -= new DataRowChangeEventHandler(RowChanged);
                }
            }

            base.Dispose(disposing);
        }

        private void RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (DataRowAction.Add == e.Action)
            {
                // Writes the Batch column names into rows of every table, which works because each
                // table's key columns are also named BatchID and SampleID.
                e.Row[SchemaConsts.BatchBatchID] = m_batchId;
                e.Row[SchemaConsts.BatchSampleID] = m_sampleId;
            }
        }

        public override void MoveToAttribute(int i)
        {
            // Runs before the base move, so the batch attributes are read while positioned on the
            // QuantitationDataSet element.
            if ("QuantitationDataSet" == LocalName)
            {
                //read in the BatchAttributes
                m_dataset.BatchAttributes.ReadXml(this, m_dataset);
            }

            base.MoveToAttribute(i);
        }
    }

    #endregion

    #region Method Writer

    internal sealed class MethodWriter : XmlTextWriter
    {
        private QuantitationDataSet m_dataset;
        private BatchAttributes m_attributes;

        internal MethodWriter(Stream stream, QuantitationDataSet dataset, BatchAttributes attributes)
            : base(stream, BatchWriter.DefaultEncoding)
        {
            Formatting = Formatting.Indented;
            m_dataset = dataset;
            m_attributes = attributes;
        }

        public override void WriteStartElement(string prefix, string localName, string ns)
        {
            base.WriteStartElement(prefix, localName, ns);
            // The attributes are written immediately after the start tag, so they come before any
            // child content.
            if ("QuantitationDataSet" == localName)
            {
                //write out the BatchAttributes
                m_attributes.WriteXml(this);
            }
        }
    }

    #endregion
}
