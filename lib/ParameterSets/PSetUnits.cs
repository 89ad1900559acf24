using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// The units data are shown in: chromatogram x values (minutes), MS x values (m/z) and ion
    /// abundances (counts).
    /// </summary>
    [Serializable]
    public class PSetUnits : ParameterSet, IPSetUnits
    {
        public const string KeyChromXUnits = "ChromXUnits";
        public const string KeyMsXUnits = "MsXUnits";
        public const string KeyIonAbundanceUnits = "IonAbundanceUnits";

        public PSetUnits()
        {
            SetParameter(KeyChromXUnits, new EnumParameter<DataUnit>("Chromatogram x units", DataUnit.Minutes));
            SetParameter(KeyMsXUnits, new EnumParameter<DataUnit>("Spectrum x units", DataUnit.Mz));
            SetParameter(KeyIonAbundanceUnits, new EnumParameter<DataUnit>("Abundance units", DataUnit.Counts));
        }

        public PSetUnits(PSetUnits source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public DataUnit ChromXValueUnitType
        {
            get { return this.Get<DataUnit>(KeyChromXUnits); }
            set { this.Set(KeyChromXUnits, value); }
        }

        public DataUnit MsXValueUnitType
        {
            get { return this.Get<DataUnit>(KeyMsXUnits); }
            set { this.Set(KeyMsXUnits, value); }
        }

        public DataUnit IonAbundanceUnitType
        {
            get { return this.Get<DataUnit>(KeyIonAbundanceUnits); }
            set { this.Set(KeyIonAbundanceUnits, value); }
        }

        /// <summary>
        /// The unit chosen for values of a kind: retention times take the chromatogram x unit, m/z
        /// values the MS x unit and abundances the abundance unit. Masses are in daltons and scan
        /// numbers stay scan numbers; any other kind has no chosen unit (Unspecified).
        /// </summary>
        public DataUnit GetUnits(DataValueType dvType)
        {
            switch (dvType)
            {
                case DataValueType.RetentionTime:
                    return ChromXValueUnitType;
                case DataValueType.MassToCharge:
                    return MsXValueUnitType;
                case DataValueType.IonAbundance:
                    return IonAbundanceUnitType;
                case DataValueType.Mass:
                    return DataUnit.Mass;
                case DataValueType.ScanNumber:
                    return DataUnit.ScanNumber;
                default:
                    return DataUnit.Unspecified;
            }
        }

        public new IPSetUnits Clone()
        {
            return new PSetUnits(this);
        }

        protected override IParameter MakeClone()
        {
            return new PSetUnits(this);
        }
    }
}
