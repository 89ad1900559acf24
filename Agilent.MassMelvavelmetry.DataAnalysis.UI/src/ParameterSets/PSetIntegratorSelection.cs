using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Which chromatogram integrator is used.
    /// </summary>
    [Serializable]
    public class PSetIntegratorSelection : ParameterSet
    {
        public const string KeyUseRTEIntegrator = "UseRTEIntegrator";

        /// <summary>The RTE integrator.</summary>
        public PSetIntegratorSelection()
        {
            SetParameter(KeyUseRTEIntegrator, new BoolParameter("Use the RTE integrator", true));
        }

        public PSetIntegratorSelection(PSetIntegratorSelection source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public bool UseRTEIntegrator
        {
            get { return this.Get<bool>(KeyUseRTEIntegrator); }
            set { this.Set(KeyUseRTEIntegrator, value); }
        }

        protected override IParameter MakeClone()
        {
            return new PSetIntegratorSelection(this);
        }
    }
}
