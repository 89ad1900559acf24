using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// How spectrum peaks are labelled: the primary and secondary peak attributes shown and how the
    /// labels are placed.
    /// </summary>
    [Serializable]
    public class PSetMsPeakLabel : ParameterSet
    {
        public const string KeyPrimaryPeakLabel = "PrimaryPeakLabel";
        public const string KeySecondaryPeakLabel = "SecondaryPeakLabel";
        public const string KeyVerticalLabels = "VerticalLabels";
        public const string KeyAllowLabelCollisions = "AllowLabelCollisions";
        public const string KeyLabelTopPlotOnly = "LabelTopPlotOnly";

        // The attributes a spectrum peak can be labelled with.
        private static readonly ResultAttribute[] s_labelChoices =
        {
            ResultAttribute.None, ResultAttribute.Mz, ResultAttribute.Mass, ResultAttribute.Height,
            ResultAttribute.HeightPercent, ResultAttribute.ChargeState, ResultAttribute.Resolution,
            ResultAttribute.SignalToNoise, ResultAttribute.IonSpecies
        };

        /// <summary>m/z as label, no secondary label, horizontal labels on every plot without collisions.</summary>
        public PSetMsPeakLabel()
        {
            SetParameter(KeyPrimaryPeakLabel, new EnumParameter<ResultAttribute>("Primary peak label", ResultAttribute.Mz, s_labelChoices));
            SetParameter(KeySecondaryPeakLabel, new EnumParameter<ResultAttribute>("Secondary peak label", ResultAttribute.None, s_labelChoices));
            SetParameter(KeyVerticalLabels, new BoolParameter("Vertical labels", false));
            SetParameter(KeyAllowLabelCollisions, new BoolParameter("Allow labels to overlap", false));
            SetParameter(KeyLabelTopPlotOnly, new BoolParameter("Label the top plot only", false));
        }

        public PSetMsPeakLabel(PSetMsPeakLabel source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public ResultAttribute PrimaryPeakLabel
        {
            get { return this.Get<ResultAttribute>(KeyPrimaryPeakLabel); }
            set { this.Set(KeyPrimaryPeakLabel, value); }
        }

        public ResultAttribute SecondaryPeakLabel
        {
            get { return this.Get<ResultAttribute>(KeySecondaryPeakLabel); }
            set { this.Set(KeySecondaryPeakLabel, value); }
        }

        public bool VerticalLabels
        {
            get { return this.Get<bool>(KeyVerticalLabels); }
            set { this.Set(KeyVerticalLabels, value); }
        }

        public bool AllowLabelCollisions
        {
            get { return this.Get<bool>(KeyAllowLabelCollisions); }
            set { this.Set(KeyAllowLabelCollisions, value); }
        }

        public bool LabelTopPlotOnly
        {
            get { return this.Get<bool>(KeyLabelTopPlotOnly); }
            set { this.Set(KeyLabelTopPlotOnly, value); }
        }

        protected override IParameter MakeClone()
        {
            return new PSetMsPeakLabel(this);
        }
    }
}
