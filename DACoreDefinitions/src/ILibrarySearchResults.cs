/*
 * Declares library search results holding the matched peak hits and the search parameter set used,
 * with Clone typed to this interface.
 */
using System; using Agilent.MassMelvavelmetry.DataAnalysis;
using System.Collections;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	public interface ILibrarySearchResults : IResult, ICloneable, IConvertibleValueContainer
	{
        IList<IMsPeakInfo> Hits { get; set; }
        PSetMsLibrarySearch ParamSearchUsed { get; set; }
        new ILibrarySearchResults Clone();
    }
}
