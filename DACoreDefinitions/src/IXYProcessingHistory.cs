using System;

using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis
	{
	/// <summary>
	/// Provides access to info about a vector that describes the processing steps that have been
	/// applied since the original acquisition.
  /// Some info may not be persisted for some kinds of buckets.  For example, chromatograms in MSD bucket
  /// store no processing history at all (read-only history is restored from .m folders).
	/// </summary>
	public interface IXYProcessingHistory : IConsistency, IConvertibleValueContainer
		{
    /// <summary>
    /// Text describing the processing step.
    /// </summary>
    IDescription Description { get; }
    /// <summary>
    /// Complete specification of the operation performed.
    /// </summary>
    IAlgorithmInfo AlgorithmInfo { get; }
    /// <summary>
    /// User who performed the operation.
    /// </summary>
    String UserName { get; }
    /// <summary>
    /// Time at which operation was performed.
    /// </summary>
    DateTime OperationTime { get; }
    /// <summary>
    /// Processing history of first operand for difference curves, summed curves, etc.
    /// </summary>
    IXYProcessingHistory FirstOperandProcessingHistory { get; }
    /// <summary>
    /// Processing history of second operand for difference curves, summed curves, etc.
    /// </summary>
    IXYProcessingHistory SecondOperandProcessingHistory { get; }
    /// <summary>
    /// Writes an XML element to the specified XML writer, containing this object's load/store information.
    /// </summary>
    void WriteXML(XmlWriter writer);
    /// <summary>
    /// Returns a full summary and a shorter one of this history node through the two out
    /// parameters; both are produced together in one call.
    /// </summary>
    void GetHistorySummary(out string histSummary, out string shortHistSummary);

    /// <summary>
    /// If set non-zero, this point history object and its children will not be used to transform any
    /// underlying data; rather, this processing history node is "informational only"
    /// It is left to BDA to interpret this flag.
    /// Originally added to satisfy the MSD Chromstation request that compound chromatogram history nodes
    /// not actually modify the underlying data, but that they remain for informational purposes only.
    /// </summary>
    Boolean InfoOnly { get; set; }
    /// <summary>
    /// Copies an informational node onto a destination node, so InfoOnly nodes can be carried
    /// between histories without touching the data they describe.
    /// </summary>
    void CopyInfoNode(IXYProcessingHistory infoNode, IXYProcessingHistory destinationNode);
		}
	}
