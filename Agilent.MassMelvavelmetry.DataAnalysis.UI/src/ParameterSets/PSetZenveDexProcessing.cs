using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// How ZenveDex finds compounds in spectra: the largest number of peaks taken per spectrum, the
    /// positive and negative ion species looked for, whether positive ions are salt dominated and
    /// whether unidentified ions are taken as radicals.
    /// </summary>
    [Serializable]
    public class PSetZenveDexProcessing : ParameterSet
    {
        public const string KeyMaxPeaksPerSpectrum = "MaxPeaksPerSpectrum";
        public const string KeyPositiveSpeciesDefinitions = "PositiveSpeciesDefinitions";
        public const string KeyNegativeSpeciesDefinitions = "NegativeSpeciesDefinitions";
        public const string KeyPositiveSaltDominated = "PositiveSaltDominated";
        public const string KeyAssumeUnidentifiedIonsAreRadicals = "AssumeUnidentifiedIonsAreRadicals";

        /// <summary>Up to 1000 peaks per spectrum; +H, +Na, +NH4 and -H ions; not salt dominated; no radicals assumed.</summary>
        public PSetZenveDexProcessing()
        {
            SetParameter(KeyMaxPeaksPerSpectrum, new LongParameter("Maximum peaks per spectrum", 1000, PSetValues.AtLeast(1L)));
            SetParameter(KeyPositiveSpeciesDefinitions, new SpeciesDefinitionListParameter("Positive ions", PSetValues.ListOf<ISpeciesDefinition>(
                new SpeciesDefinition(1, -1, 1, "H", true),
                new SpeciesDefinition(1, -1, 1, "Na", true),
                new SpeciesDefinition(1, -1, 1, "NH4", true))));
            SetParameter(KeyNegativeSpeciesDefinitions, new SpeciesDefinitionListParameter("Negative ions", PSetValues.ListOf<ISpeciesDefinition>(
                new SpeciesDefinition(1, 1, -1, "H", true))));
            SetParameter(KeyPositiveSaltDominated, new BoolParameter("Salt dominated positive ions", false));
            SetParameter(KeyAssumeUnidentifiedIonsAreRadicals, new BoolParameter("Assume unidentified ions are radicals", false));
        }

        public PSetZenveDexProcessing(PSetZenveDexProcessing source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public bool PositiveSaltDominated
        {
            get { return this.Get<bool>(KeyPositiveSaltDominated); }
            set { this.Set(KeyPositiveSaltDominated, value); }
        }

        public bool AssumeUnidentifiedIonsAreRadicals
        {
            get { return this.Get<bool>(KeyAssumeUnidentifiedIonsAreRadicals); }
            set { this.Set(KeyAssumeUnidentifiedIonsAreRadicals, value); }
        }

        protected override IParameter MakeClone()
        {
            return new PSetZenveDexProcessing(this);
        }
    }
}
