using System;
using System.Drawing;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// How the selected (precursor) ions are marked in MS and MS/MS spectra: the colour of the symbol
    /// and whether it is filled.
    /// </summary>
    [Serializable]
    public class PSetMSAnnotation : ParameterSet
    {
        public const string KeyMsSelectedIonSymbolColor = "MsSelectedIonSymbolColor";
        public const string KeyMsSelectedIonSymbolFill = "MsSelectedIonSymbolFill";
        public const string KeyMsMsSelectedIonSymbolColor = "MsMsSelectedIonSymbolColor";
        public const string KeyMsMsSelectedIonSymbolFill = "MsMsSelectedIonSymbolFill";

        /// <summary>A filled blue symbol in MS spectra and a filled red one in MS/MS spectra.</summary>
        public PSetMSAnnotation()
        {
            SetParameter(KeyMsSelectedIonSymbolColor, new ColorParameter("MS selected ion colour", Color.Blue));
            SetParameter(KeyMsSelectedIonSymbolFill, new BoolParameter("Fill the MS selected ion symbol", true));
            SetParameter(KeyMsMsSelectedIonSymbolColor, new ColorParameter("MS/MS selected ion colour", Color.Red));
            SetParameter(KeyMsMsSelectedIonSymbolFill, new BoolParameter("Fill the MS/MS selected ion symbol", true));
        }

        public PSetMSAnnotation(PSetMSAnnotation source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public Color MsSelectedIonSymbolColor
        {
            get { return this.Get<Color>(KeyMsSelectedIonSymbolColor); }
            set { this.Set(KeyMsSelectedIonSymbolColor, value); }
        }

        public bool MsSelectedIonSymbolFill
        {
            get { return this.Get<bool>(KeyMsSelectedIonSymbolFill); }
            set { this.Set(KeyMsSelectedIonSymbolFill, value); }
        }

        public Color MsMsSelectedIonSymbolColor
        {
            get { return this.Get<Color>(KeyMsMsSelectedIonSymbolColor); }
            set { this.Set(KeyMsMsSelectedIonSymbolColor, value); }
        }

        public bool MsMsSelectedIonSymbolFill
        {
            get { return this.Get<bool>(KeyMsMsSelectedIonSymbolFill); }
            set { this.Set(KeyMsMsSelectedIonSymbolFill, value); }
        }

        protected override IParameter MakeClone()
        {
            return new PSetMSAnnotation(this);
        }
    }
}
