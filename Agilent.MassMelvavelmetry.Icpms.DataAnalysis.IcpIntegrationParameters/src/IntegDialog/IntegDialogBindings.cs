// The binding sources and option lists that the integration dialog's designer code places in its
// components container: one bound parameter object each, and the choices of the integrator's enum
// parameters with their display texts.
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IntegDialog
{
    public class BindingRteIntegratorParameters : BindingObject<IPSetRTEIntegrator>
    {
        public BindingRteIntegratorParameters() { }
        public BindingRteIntegratorParameters(IContainer container) : base(container) { }
    }

    public class BindingPeakFilter : BindingObject<PeakFilterWrap>
    {
        public BindingPeakFilter() { }
        public BindingPeakFilter(IContainer container) : base(container) { }
    }

    /// <summary>One choice of an enum parameter: the value and the text a combo box shows.</summary>
    public class EnumTypeOption<T>
    {
        private readonly T m_value;

        public EnumTypeOption(T value)
        {
            m_value = value;
        }

        public T Value { get { return m_value; } }

        public string DisplayText { get { return BaseUtilities.GetEnumString((Enum)(object)m_value, true); } }
    }

    /// <summary>Every value of the enum, in declaration order, as a combo box data source.</summary>
    public class EnumTypeOptions<T> : List<EnumTypeOption<T>>, IComponent
    {
        public EnumTypeOptions()
        {
            foreach (T value in Enum.GetValues(typeof(T)))
                Add(new EnumTypeOption<T>(value));
        }

        public EnumTypeOptions(IContainer container) : this()
        {
            container.Add(this);
        }

        public ISite Site { get; set; }

        public event EventHandler Disposed;

        public void Dispose()
        {
            EventHandler disposed = Disposed;
            if (disposed != null)
                disposed(this, EventArgs.Empty);
        }
    }

    public class PeakLocationTypeOptions : EnumTypeOptions<PeakLocationType>
    {
        public PeakLocationTypeOptions() { }
        public PeakLocationTypeOptions(IContainer container) : base(container) { }
    }

    public class DetectionFilteringTypeOptions : EnumTypeOptions<DetectionFilteringType>
    {
        public DetectionFilteringTypeOptions() { }
        public DetectionFilteringTypeOptions(IContainer container) : base(container) { }
    }

    public class BaselinePreferenceTypeOptions : EnumTypeOptions<BaselinePreferenceType>
    {
        public BaselinePreferenceTypeOptions() { }
        public BaselinePreferenceTypeOptions(IContainer container) : base(container) { }
    }
}
