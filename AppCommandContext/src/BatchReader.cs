using System;
using System.Xml;
using System.IO;
using System.Data;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
  /// <summary>
  /// Reads a batch document into the dataset. Every row added while reading is stamped with the
  /// given batch id, and the batch attributes are read from the root element.
  /// </summary>
  internal class BatchReader : XmlTextReader
  {
    private DataSetBase dataset;
    private short batchId;

    private BatchAttributes attributes;

    //ctor
    internal BatchReader(Stream stream, DataSetBase batchDataSet, short batchIdToAssign, BatchAttributes batchAttributes) : base(stream)
    {
      // No external entities or DTDs are resolved.
      this.XmlResolver = null;
      dataset = batchDataSet;
      batchId = batchIdToAssign;
      attributes = batchAttributes;
      foreach (DataTable table in dataset.Tables)
        table.RowChanged += new DataRowChangeEventHandler(RowChanged);
    }

    public override void Close()
    {
      // A new delegate for the same target and method compares equal, so this removes the handlers
      // added in the constructor.
      foreach (DataTable table in dataset.Tables)
        table.RowChanged -= new DataRowChangeEventHandler(RowChanged);
    }

    //deserialize extended properties: this should not be required...
    public override void MoveToAttribute(int i)
    {
      // The root element's attributes carry the batch attributes, so they are read when its
      // attributes are visited.
      if ("QuantitationDataSet" == this.LocalName)
      {
        this.attributes.ReadXml(this, this.dataset);
      }
      base.MoveToAttribute(i);
    }

    //Property to return the DataSet associated with the BatchReader object
    internal DataSetBase DataSet
    {
      get
      {
        return this.dataset;
      }
    }

    //Assigns the batch ID to every row added while reading
    private void RowChanged(object sender, DataRowChangeEventArgs e)
    {
      if (DataRowAction.Add == e.Action)
      {
        e.Row[SchemaConsts.BatchBatchID] = batchId;
      }
    }
  }
}
