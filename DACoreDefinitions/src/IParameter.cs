using System;
using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// A single named, validated value; parameter sets are themselves parameters, so these members
    /// apply to whole sets too.
    /// </summary>
    public interface IParameter : ICloneable
    {
        #region Public Properties
        // Used as a label for IParameter controls.
        string DisplayName { get; set; }
        // Used as a unique lookup key in IParameterSet.
        string UsageKey { get; set; }
        /// <summary>
        /// Minimum and maximum limit kinds are set separately, so a parameter can be bounded on one
        /// side only.
        /// </summary>
        LimitType MinimumLimitType { get; set; }
        LimitType MaximumLimitType { get; set; }
        // Recommended actions: "DisplayError", "ApplyRecommended", "DoNothing"
        string RecommendedFormat { get; set; }
        /// <summary>
        /// IsValid is settable so validation code can record its outcome together with
        /// ValidationMessage.
        /// </summary>
        bool IsValid { get; set; }
        // controls whether an item should be reported in peak tables, etc.
        bool IsReportable { get; set; }
        // Returns a string that describes why a property is marked not valid, when applicable.
        string ValidationMessage { get; set; }
        /// <summary>
        /// Applicable marks whether the parameter counts in the current context.
        /// </summary>
        bool Applicable { get; set; }
        // Returns a string suitable for displaying the parameter value.
        string ValueString { get; }
        string ExtendedValueString { get; }
        string GetUnitString(bool abbreviate);
        string DefaultValueString { get; }
        void SetToDefault();
        ConversionSupport ConversionSupport { get; set; }
        #endregion Public Properties
        // All IParameter objects should have the Clone method.
        new IParameter Clone();
        #region Event Delegates
        event ValidationSetEventHandler ValidationSetEvent;
        event ValueChangeEventHandler ValueChangedEvent;
        #endregion Event Delegates
        #region Public Methods
        /// <summary>
        /// Returns the validity result; ValidationSetEvent lets listeners follow the outcome.
        /// </summary>
        bool Validate();
        bool Equals(IParameter other);
        /// <summary>
        /// Copies the value from another parameter into this instance, as opposed to Clone, which
        /// makes a new one.
        /// </summary>
        void CopyFrom(IParameter source);
        // returns a string suitable for display of the allowable limits
        string LimitString(bool withType);
        // serialization
        void WriteXml(XmlWriter writer);
        /// <summary>
        /// Must read back exactly what WriteXml writes, or saved settings will not round-trip.
        /// </summary>
        void ReadXml(XmlReader reader);
        #endregion Public Methods
    }
}
