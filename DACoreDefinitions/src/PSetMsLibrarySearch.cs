using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Parameters of an MS library search, as kept with its results (ILibrarySearchResults.ParamSearchUsed).
    /// </summary>
    [Serializable]
    public class PSetMsLibrarySearch : ParameterSet
    {
        public PSetMsLibrarySearch()
        {
        }

        public PSetMsLibrarySearch(IParameterSet source)
            : base(source)
        {
        }

        protected override IParameter MakeClone()
        {
            return new PSetMsLibrarySearch(this);
        }
    }
}
