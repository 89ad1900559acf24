using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// The TOF mass calibration of a spectrum as a parameter set: its ion polarity, with the
    /// calibration itself (TofCalibration's WtcCalibration) kept inside.
    /// </summary>
    [Serializable]
    public class PSetTofCalibration : ParameterSet, IPSetTofCalibration
    {
        public const string KeyIonPolarity = "IonPolarity";

        private readonly WtcCalibration m_calibration;

        public PSetTofCalibration()
            : this((WtcCalibration)null)
        {
        }

        public PSetTofCalibration(WtcCalibration calibration)
        {
            SetParameter(KeyIonPolarity, new EnumParameter<IonPolarity>("Ion polarity", IonPolarity.Positive));
            m_calibration = calibration;
        }

        public PSetTofCalibration(PSetTofCalibration source)
            : this(source == null || source.m_calibration == null ? null : new WtcCalibration(source.m_calibration))
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        /// <summary>The calibration this parameter set stands for.</summary>
        public WtcCalibration InnerCalibration
        {
            get { return m_calibration; }
        }

        /// <summary>The calibration steps are the parameters named "0", "1" ...; the calibration gives none.</summary>
        public int StepCount
        {
            get
            {
                int steps = 0;
                while (ContainsKey(steps.ToString(System.Globalization.CultureInfo.InvariantCulture)))
                {
                    steps++;
                }
                return steps;
            }
        }

        public IonPolarity IonPolarity
        {
            get { return ((EnumParameter<IonPolarity>)GetParameter(KeyIonPolarity)).Value; }
            set { ((EnumParameter<IonPolarity>)GetParameter(KeyIonPolarity)).Value = value; }
        }

        public new IPSetTofCalibration Clone()
        {
            return new PSetTofCalibration(this);
        }

        protected override IParameter MakeClone()
        {
            return new PSetTofCalibration(this);
        }
    }
}
