using System;
using System.Resources;
using System.Xml.Serialization;


namespace Agilent.MassMelvavelmetry.DataAnalysis
	{
  /// <summary>
  /// Specifies which elements of the .peak.xml file are loaded or saved.
  /// </summary>
  [Flags]
	public enum PeakListXmlContents
		{
		/// <summary>
		/// Flags used to pick which parts of the file to read or write; 0 selects nothing.
		/// </summary>
		Unspecified			= 0,
		Schema				= 1,
		Key					= 2,
		Header				= 3,
		Peaks				= 4,
		/// <summary>
		/// Spikes (8) is the only bit left out of PeakTable; All (15) sets every bit and so
		/// includes Spikes.
		/// </summary>
		Spikes				= 8,
    /// <summary>
    /// All elements except the spikes.
    /// </summary>
		PeakTable			= 7,
    /// <summary>
    /// All elements.
    /// </summary>
		All					= 15
		};
	}
