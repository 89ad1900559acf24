using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  /// <summary>
  /// Base class for all parameter types.
  /// </summary>
  /// <remarks>
  /// <para>This class should serve as the base class for the specification
  /// of all parameter types.  It defines the aspects of a parameter that are
  /// are needed to define the parameter as well as RTTI to help in clonning.
  /// It serves as a
  /// general base class for all Analysis parameter classes.  It contains the fields that
  /// are required for all parameters in an analysis.</para>
  /// </remarks>
  [Serializable]
  public abstract class Parameter
    : IParameter, ICloneable
  {
    readonly int m_version;
    protected string m_displayName;
    protected string m_usageKey;
    protected string m_recommendedFormat;
    protected string m_validationMessage;
    protected LimitType m_minimumLimitType;
    protected LimitType m_maximumLimitType;
    private bool m_isValid;
    private bool m_isReportable;
    protected bool m_applicable;
    protected ConversionSupport m_conversionSupport;
    protected LimitTypeChangedEvent LimitTypeChanged;

    /// <summary>
    /// Event fields are left out of serialization, so a deserialized parameter starts with no
    /// listeners and callers must subscribe again.
    /// </summary>
    [NonSerialized]
    private ValidationSetEventHandler _validationSetEvent;

    [NonSerialized]
    private ValueChangeEventHandler _valueChangedEvent;

    /// <summary>
    /// Delegate for limit type change event.
    /// </summary>
    protected delegate void LimitTypeChangedEvent();

    /// <summary>
    /// Public event raised when this object has a new validation value.
    /// </summary>
    public event ValidationSetEventHandler ValidationSetEvent 
    { 
      // Synchronized adds and removes lock the whole instance, so subscribing from several threads
      // cannot lose a handler.
      [MethodImpl(MethodImplOptions.Synchronized)] 
      add {_validationSetEvent += value;} 
      [MethodImpl(MethodImplOptions.Synchronized)] 
      remove {_validationSetEvent -= value;} 
    }

    /// <summary>
    /// Public event raised when the parameter has changed its value.
    /// </summary>
    public event ValueChangeEventHandler ValueChangedEvent 
    { 
      [MethodImpl(MethodImplOptions.Synchronized)] 
      add {_valueChangedEvent += value;} 
      [MethodImpl(MethodImplOptions.Synchronized)] 
      remove {_valueChangedEvent -= value;} 
    }

    protected void RaiseValueChangeEvent()
    {
      // Copied to a local for the same reason as in IsValid: the field can change after this read
      // without affecting this notification.
      ValueChangeEventHandler hander = _valueChangedEvent;
      // The arguments carry the usage key, so listeners shared among several parameters can tell
      // which one changed.
      EventHelper.FireEventSynchronously(hander, this, new ValueChangeEventArgs(m_usageKey));
    }

    /// <summary>
    /// Default constructor.
    /// </summary>
    protected Parameter()
    {
      Initialize();
    }

    /// <summary>
    /// Typical constructor to initialize all of the necessary fields.
    /// </summary>
    /// <param name="minimumLimitType">Indicates the type of limit on the minimum value.</param>
    /// <param name="maximumLimitType">Indicates the type of limit on the maximum value.</param>
    /// <param name="format">Indicates the recommended format for use when printing values.</param>
    protected Parameter(LimitType minimumLimitType, LimitType maximumLimitType, string format)
    {
      // The fields below overwrite what Initialize just set, except m_applicable, which keeps the
      // true that Initialize gave it.
      Initialize();

      // Fill in the fields with the new values
      m_isValid = true;
      m_isReportable = true;
      m_displayName = String.Empty;
      m_usageKey = String.Empty;
      m_validationMessage = String.Empty;
      // Overrides the "{0}" default; a null format is stored as given.
      m_recommendedFormat = format;
      m_minimumLimitType = minimumLimitType;
      m_maximumLimitType = maximumLimitType;
      m_conversionSupport = ConversionSupport.None;
    }

    /// <summary>
    /// Typical constructor for use when have no recommended format.
    /// </summary>
    /// <param name="minimumLimitType">Indicates the type of limit on the minimum value.</param>
    /// <param name="maximumLimitType">Indicates the type of limit on the maximum value.</param>
    protected Parameter(LimitType minimumLimitType, LimitType maximumLimitType)
    {
      // With no format argument, the recommended format stays at the "{0}" set by Initialize.
      Initialize();

      // Fill in the fields with the new values
      m_isValid = true;
      m_isReportable = true;
      m_displayName = String.Empty;
      m_usageKey = String.Empty;
      m_validationMessage = String.Empty;
      m_minimumLimitType = minimumLimitType;
      m_maximumLimitType = maximumLimitType;
      m_conversionSupport = ConversionSupport.None;
    }

    /// <summary>
    /// Constructor that takes the parameter source and duplictes the object.
    /// </summary>
    /// <param name="source">The source paramter to use in its construction.</param>
    protected Parameter(Parameter source)
    {
      // Initialize is not called here, so every field comes from the source. A null source throws
      // when CopyFrom reads it.
      CopyFrom(source);
    }

    /// <summary>
    /// Shared by the first three constructors to set the defaults: valid, reportable, applicable,
    /// empty strings, no limits on either side, and a "{0}" format that prints the bare value.
    /// </summary>
    private void Initialize()
    {
      // Initialize the fields with the new values
      m_isValid = true;
      m_isReportable = true;
      m_displayName = String.Empty;
      m_usageKey = String.Empty;
      m_validationMessage = String.Empty;
      m_recommendedFormat = "{0}";
      m_minimumLimitType = LimitType.NoLimit;
      m_maximumLimitType = LimitType.NoLimit;
      m_applicable = true;
      m_conversionSupport = ConversionSupport.None;
    }

    #region IParameter Members

    /// <summary>
    /// Property giving a string version of the value.
    /// </summary>
    public virtual string ValueString
    {
      get { return ToString(); }
    }

    /// <summary>
    /// Property giving extended accessiblity to the value.  Useful when
    /// the value is a collection and need to see it all.  Defaults to just
    /// showing the value nothing extended.
    /// </summary>
    public virtual string ExtendedValueString
    {
      get { return ValueString; }
    }

    /// <summary>
    /// Property to access the default value as a string.
    /// </summary>
    public virtual string DefaultValueString
    {
      get 
      { 
        // DefaultValueObject is called twice; a subclass that builds a new object on each call
        // pays for it twice.
        if (DefaultValueObject != null)
          return DefaultValueObject.ToString();
        // A null default gives an empty string, not null, so callers can display it directly.
        return String.Empty;
      }
    }

    /// <summary>
    /// Method to write the parameter to XML.
    /// </summary>
    /// <param name="writer">Instance of the XmlWriter class to be written to.</param>
    public virtual void WriteXml(XmlWriter writer)
    {
      writer.WriteStartElement("Parameter");
      // An empty or null usage key writes no id attribute, so ReadXml will then leave the reader's
      // target key untouched.
      if (m_usageKey != null && m_usageKey.Length > 0)
        writer.WriteAttributeString("id", m_usageKey);
      if (m_displayName != null && m_displayName.Length > 0)
        writer.WriteElementString("DisplayName", m_displayName);

      // write subclass stuff
      WriteSubClassXml(writer);

      writer.WriteEndElement();
    }

    /// <summary>
    /// Virtual method to have subclasses write their data to XML.
    /// </summary>
    /// <param name="writer">The doucument to write to.</param>
    protected virtual void WriteSubClassXml(XmlWriter writer)
    {

    }

    /// <summary>
    /// Abstract method to have subclasses read XML for values.
    /// </summary>
    /// <param name="reader">A reader to read the values from.</param>
    protected abstract void ReadSubClassXml(XmlReader reader);

    /// <summary>
    /// Method to handle read parameter xml the base fields.
    /// </summary>
    /// <param name="reader">Instance of the XmlReader class positioned at an element to define the parameter.</param>
    public virtual void ReadXml(XmlReader reader)
    {
      // Reading always marks the parameter reportable again, whatever it was before.
      m_isReportable = true;
      // A new reader has not been moved onto any node yet; MoveToContent puts it on the first
      // element, past any declaration, so its attributes can be read.
      if (reader.ReadState == ReadState.Initial)
        reader.MoveToContent();

      // Read attributes
      string val = reader.GetAttribute("id");
      // A missing or empty id attribute keeps the usage key already held instead of clearing it.
      if (val != null && val.Length > 0)
        m_usageKey = val;

      // The display name is not read back here even though WriteXml writes it; subclasses receive
      // the reader still on the element.
      ReadSubClassXml(reader);
    }

    /// <summary>
    /// Returns a string version of the min/max.
    /// </summary>
    /// <param name="withType">Indicate wheter to have the limit type in the name.</param>
    /// <remarks>Should be overridden by any subclass the has limits.</remarks>
    public virtual string LimitString(bool withType)
    {
      return String.Empty;
    }

    /// <summary>
    /// Property for access to the name of the parameter to be displayed.
    /// </summary>
    public string DisplayName
    {
      get { return m_displayName; }
      set { m_displayName = value; }
    }

    /// <summary>
    /// Property for access to the string the parameter will use when allowing
    /// the analysis to request the value.  Typically this key should not have
    /// any interesting characters as user should not need to access this by
    /// trying to remember the name of the key in a string.
    /// </summary>
    /// <remarks>This key should generally never be localzied.</remarks>
    public string UsageKey
    {
      get { return m_usageKey; }
      set { m_usageKey = value; }
    }

    /// <summary>
    /// Property to access the type of limit the minimum holds.
    /// </summary>
    public LimitType MinimumLimitType
    {
      get { return m_minimumLimitType; }
      set
      {
        // The lock also covers the LimitTypeChanged callback, so a handler runs while this
        // instance is locked and must not wait on another thread that needs the same lock.
        lock (this)
        {
          m_minimumLimitType = value;
          // Raised on every assignment, even when the new type equals the old one.
          if (LimitTypeChanged != null) LimitTypeChanged();
        }
      }
    }

    /// <summary>
    /// Returns if string converstion is supported.
    /// </summary>
    public ConversionSupport ConversionSupport
    {
      get { return m_conversionSupport; }
      set { m_conversionSupport = value; }
    }

    /// <summary>
    /// Property to access the type of limit the maximum holds.
    /// </summary>
    public LimitType MaximumLimitType
    {
      get { return m_maximumLimitType; }
      set
      {
        lock (this)
        {
          m_maximumLimitType = value;
          if (LimitTypeChanged != null) LimitTypeChanged();
        }
      }
    }

    /// <summary>
    /// Property to access the string giving the format to use in
    /// string conversion when the value is a numeric type.
    /// </summary>
    public string RecommendedFormat
    {
      get { return m_recommendedFormat; }
      set { m_recommendedFormat = value; }
    }

    /// <summary>
    /// Property to access the string giving the unit for the value.
    /// </summary>
    /// <param name="abbreviate">Indicates if the abbreviation should be used.</param>
    /// <returns>The corresponding unit string.</returns>
    public virtual string GetUnitString(bool abbreviate)
    {
      // Subclasses with units must override this; calling the base version always throws.
      throw new NotImplementedException();
    }
    
    /// <summary>
    /// Property to access the object value (the type varies with the subclass).
    /// </summary>
    protected abstract object ValueObject { get; }

    /// <summary>
    /// Property to access the default valaue object (type varies with the subclass).
    /// </summary>
    protected abstract object DefaultValueObject { get; }

    /// <summary>
    /// Indicates if the limits are valid, true if no limits or have limits and fits them.
    /// Clears messages while doing validation.
    /// </summary>
    public abstract bool Validate();

    /// <summary>
    /// Sets the object to the default value.
    /// </summary>
    public abstract void SetToDefault();

    /// <summary>
    /// Determines if the two object instances contain the same value.
    /// </summary>
    /// <remarks>Stays away from checking validation status or is reportable.</remarks>
    public virtual bool Equals(IParameter other)
    {
      // Compares only the descriptive fields named below. Value, validity, reportability,
      // applicability and validation message are ignored, so two parameters with different values
      // can still compare equal here unless a subclass adds to it.
      lock (this)
      {
        // A null other, including an object that is not an IParameter passed through
        // Equals(object), is never equal.
        if (other == null) return false;
        if (object.ReferenceEquals(this,other)) return true;
        if (m_minimumLimitType != other.MinimumLimitType || m_maximumLimitType != other.MaximumLimitType) return false;
        if (m_displayName != other.DisplayName || m_usageKey != other.UsageKey) return false;
        if (m_recommendedFormat != other.RecommendedFormat || m_conversionSupport != other.ConversionSupport) return false;
      }
      return true;
    }

    /// <summary>
    /// Method to have the parameter copy the values of the parameter into itself.
    /// </summary>
    /// <param name="source">The parameter to copy.</param>
    public virtual void CopyFrom(IParameter source)
    {
      // Only this instance is locked; the source is read without its lock, so a source being
      // changed at the same moment can give a mixed copy.
      lock(this)
      {
        m_displayName = source.DisplayName;
        m_usageKey = source.UsageKey;
        m_recommendedFormat = source.RecommendedFormat;
        m_validationMessage = source.ValidationMessage;
        m_minimumLimitType = source.MinimumLimitType;
        m_maximumLimitType = source.MaximumLimitType;
        // The validity flag is assigned straight to the field, so copying raises no
        // ValidationSetEvent.
        m_isValid = source.IsValid;
        m_isReportable = source.IsReportable;
        m_applicable = source.Applicable;
        m_conversionSupport = source.ConversionSupport;
      }
    }

    /// <summary>
    /// Method to create a new instance of the subclass and call copyfrom.
    /// </summary>
    public IParameter Clone()
    {
      // The public Clone and the ICloneable one both go through MakeClone, so a subclass overrides
      // only that.
      return MakeClone();
    }

    /// <summary>
    /// Method to create the new instance of the subclass, gets called from Clone.
    /// </summary>
    protected abstract IParameter MakeClone();

    /// <summary>
    /// Method to set the parameter to valid or not.  Triggers the event.
    /// </summary>
    /// <remarks>No reference to isReportable.</remarks>
    public bool IsValid
    {
      get { return m_isValid; }
      // The event fires on every assignment, even when the value is unchanged, so listeners may
      // see repeated notifications.
      set
      {
        m_isValid = value;
        // The delegate is copied to a local first, so a handler removed on another thread during
        // this call cannot turn the field null between the read and the call.
        ValidationSetEventHandler hander = _validationSetEvent;
        EventHelper.FireEventSynchronously(hander, this, new ValidationSetEventArgs(m_usageKey));
      }
    }

    /// <summary>
    /// Indicates if the parameter is even something a user would care to look at.
    /// </summary>
    public bool IsReportable
    {
      get { return m_isReportable; }
      set { m_isReportable = value; }
    }

    /// <summary>
    /// Indicates the the message to be displayed when the object is not valid.
    /// </summary>
    public string ValidationMessage
    {
      get { return m_validationMessage; }
      set { m_validationMessage = value; }
    }

    /// <summary>
    /// Indicates if the parameter is applicable based upon the mode the user is in.
    /// </summary>
    public bool Applicable
    {
      get { return m_applicable; }
      set { m_applicable = value; }
    }

    #endregion

    /// <summary>
    /// Indicates if this object is equal to the supplied instance.
    /// </summary>
    public override bool Equals(object other)
    {
      // The "as" cast turns any object that is not an IParameter into null, which
      // Equals(IParameter) treats as not equal.
      return this.Equals(other as IParameter);
    }

    /// <summary>
    /// Calculates the hash code of this instance.
    /// </summary>
    public override int GetHashCode()
    {
      // Reads m_displayName directly, so it throws if DisplayName has been set to null.
      return m_displayName.GetHashCode();
    }

    #region ICloneable Members

    /// <summary>
    /// Method to clone the instance.  Removes the necessity for casting.
    /// </summary>
    object ICloneable.Clone()
    {
      return MakeClone();
    }
    #endregion
  }

  /// <summary>
  /// Provides a means to describe limits on a long float or integer parameter.
  /// </summary>
  [Serializable]
  public class LongParameterLimit
    : ICloneable
  {
    readonly int m_version;
    long m_minimum;
    long m_maximum;
    LimitType m_minimumLimitType;
    LimitType m_maximumLimitType;

    /// <summary>
    /// Default constructor, sets all values to extremes and no limiting.
    /// </summary>
    public LongParameterLimit()
    {
      // With the types at NoLimit these extremes are never written to XML; they only matter if a
      // type is later changed without setting the value.
      m_minimum = long.MinValue;
      m_maximum = long.MaxValue;
      m_minimumLimitType = LimitType.NoLimit;
      m_maximumLimitType = LimitType.NoLimit;
    }

    /// <summary>
    /// Constructor that initializes all values.
    /// </summary>
    /// <param name="minimum">The minimum value limit.</param>
    /// <param name="maximum">The maximum value limit.</param>
    /// <param name="minimumLimitType">The type of limit on the minimum value.</param>
    /// <param name="maximumLimitType">The type of limit on the maximum value.</param>
    public LongParameterLimit(long minimum, long maximum, 
      LimitType minimumLimitType, LimitType maximumLimitType)
    {
      m_minimum = minimum;
      m_maximum = maximum;
      m_minimumLimitType = minimumLimitType;
      m_maximumLimitType = maximumLimitType;
    }

    /// <summary>
    /// Method to write these limit values to XML.
    /// </summary>
    /// <param name="id">What to use as the id for the limits, can be null or empty.</param>
    /// <param name="writer">The write to write to.</param>
    public void WriteXml(string id, XmlWriter writer)
    {
      writer.WriteStartElement("Limits");
      if (id != null && id.Length > 0)
        writer.WriteAttributeString("id", id);

      // A bound whose type is NoLimit is left out entirely; its stored value, such as
      // long.MinValue from the default constructor, never reaches the XML.
      if (m_minimumLimitType != LimitType.NoLimit)
      {
        writer.WriteStartElement("Minimum");
        writer.WriteAttributeString("type", m_minimumLimitType.ToString());
        // The minimum is formatted with the current UI culture, so the written text follows that
        // thread's settings, unlike the double limits, which always use invariant formatting.
        writer.WriteString(m_minimum.ToString(System.Threading.Thread.CurrentThread.CurrentUICulture));
        writer.WriteEndElement();
      }
      if (m_maximumLimitType != LimitType.NoLimit)
      {
        writer.WriteStartElement("Maximum");
        writer.WriteAttributeString("type", m_maximumLimitType.ToString());
        writer.WriteString(m_maximum.ToString(System.Threading.Thread.CurrentThread.CurrentUICulture));
        writer.WriteEndElement();
      }

      writer.WriteEndElement();
    }

    /// <summary>
    /// Property to access the minimum value of the limits.
    /// </summary>
    public long Minimum
    {
      get { return m_minimum; }
      set { m_minimum = value; }
    }

    /// <summary>
    /// Property to access the maximum value of the limits.
    /// </summary>
    public long Maximum
    {
      get { return m_maximum; }
      set { m_maximum = value; }
    }

    /// <summary>
    /// Property to access the type of limit the minimum value holds.
    /// </summary>
    public LimitType MinimumLimitType
    {
      get { return m_minimumLimitType; }
      set { m_minimumLimitType = value; }
    }

    /// <summary>
    /// Property to access the type of limit the maximum value holds.
    /// </summary>
    public LimitType MaximumLimitType
    {
      get { return m_maximumLimitType; }
      set { m_maximumLimitType = value; }
    }

    #region ICloneable Members

    /// <summary>
    /// Method to clone the instance, removes the necessity for casting.
    /// </summary>
    object ICloneable.Clone()
    {
      return Clone();
    }

    /// <summary>
    /// Method to clone the instance. 
    /// </summary>
    public LongParameterLimit Clone()
    {
      // A shallow copy is enough because every field is a value type.
      return MemberwiseClone() as LongParameterLimit;
    }
    #endregion

    /// <summary>
    /// Indicates if this object is equal to the supplied instance.
    /// </summary>
    public override bool Equals(object other)
    {
      if (other == null) return false;
      return this.Equals(other as LongParameterLimit);
    }

    /// <summary>
    /// Method to determine the equality of 2 instances.
    /// </summary>
    /// <param name="other">The other instance to check for equality.</param>
    /// <returns>True if equal, false otherwise.</returns>
    public bool Equals(LongParameterLimit other)
    {
      if (other == null) return false;
      if (m_minimum != other.m_minimum || m_maximum != other.m_maximum ||
        m_minimumLimitType != other.m_minimumLimitType ||
        m_maximumLimitType != other.m_maximumLimitType)
        return false;
      return true;
    }

    /// <summary>
    /// Calculates the hash code of this instance.
    /// </summary>
    public override int GetHashCode()
    {
      return base.GetHashCode ();
    }

  }

  /// <summary>
  /// Provides a means to describe limits on a float or double parameter.
  /// </summary>
  [Serializable]
  public class DoubleParameterLimit
    : ICloneable
  {
    readonly int m_version;
    double m_minimum;
    double m_maximum;
    LimitType m_minimumLimitType;
    LimitType m_maximumLimitType;

    /// <summary>
    /// Default constructor, sets all values to extremes and no limiting.
    /// </summary>
    public DoubleParameterLimit()
    {
      // As with the long limits, these extremes apply only if a limit type is changed without
      // setting the value.
      m_minimum = double.MinValue;
      m_maximum = double.MaxValue;
      m_minimumLimitType = LimitType.NoLimit;
      m_maximumLimitType = LimitType.NoLimit;
    }

    /// <summary>
    /// Constructor that initializes all values.
    /// </summary>
    /// <param name="minimum">The minimum value limit.</param>
    /// <param name="maximum">The maximum value limit.</param>
    /// <param name="minimumLimitType">The type of limit on the minimum value.</param>
    /// <param name="maximumLimitType">The type of limit on the maximum value.</param>
    public DoubleParameterLimit(double minimum, double maximum, 
      LimitType minimumLimitType, LimitType maximumLimitType)
    {
      m_minimum = minimum;
      m_maximum = maximum;
      m_minimumLimitType = minimumLimitType;
      m_maximumLimitType = maximumLimitType;
    }

    /// <summary>
    /// Method to write these limit values to XML.
    /// </summary>
    /// <param name="id">What to use as the id for the limits, can be null or empty.</param>
    /// <param name="writer">The write to write to.</param>
    public void WriteXml(string id, XmlWriter writer)
    {
      writer.WriteStartElement("Limits");
      if (id != null && id.Length > 0)
        writer.WriteAttributeString("id", id);

      // we can not localize these values
      System.Globalization.NumberFormatInfo nf = System.Globalization.NumberFormatInfo.InvariantInfo;
      // A bound whose type is NoLimit writes no element at all, so a reader must treat a missing
      // Minimum or Maximum as unlimited rather than as zero.
      if (m_minimumLimitType != LimitType.NoLimit)
      {
        writer.WriteStartElement("Minimum");
        writer.WriteAttributeString("type", m_minimumLimitType.ToString());
        writer.WriteString(m_minimum.ToString(nf));
        writer.WriteEndElement();
      }
      if (m_maximumLimitType != LimitType.NoLimit)
      {
        writer.WriteStartElement("Maximum");
        writer.WriteAttributeString("type", m_maximumLimitType.ToString());
        writer.WriteString(m_maximum.ToString(nf));
        writer.WriteEndElement();
      }

      writer.WriteEndElement();
    }

    /// <summary>
    /// Property to access the minimum value of the limits.
    /// </summary>
    public double Minimum
    {
      get { return m_minimum; }
      set { m_minimum = value; }
    }

    /// <summary>
    /// Property to access the maximum value of the limits.
    /// </summary>
    public double Maximum
    {
      get { return m_maximum; }
      set { m_maximum = value; }
    }

    /// <summary>
    /// Property to access the type of limit the minimum value holds.
    /// </summary>
    public LimitType MinimumLimitType
    {
      get { return m_minimumLimitType; }
      set { m_minimumLimitType = value; }
    }

    /// <summary>
    /// Property to access the type of limit the maximum value holds.
    /// </summary>
    public LimitType MaximumLimitType
    {
      get { return m_maximumLimitType; }
      set { m_maximumLimitType = value; }
    }

    #region ICloneable Members

    /// <summary>
    /// Method to clone the instance, removes the necessity for casting.
    /// </summary>
    object ICloneable.Clone()
    {
      return Clone();
    }

    /// <summary>
    /// Method to clone the instance. 
    /// </summary>
    public DoubleParameterLimit Clone()
    {
      // A shallow copy is enough because every field is a value type or an enum.
      return MemberwiseClone() as DoubleParameterLimit;
    }
    #endregion

    /// <summary>
    /// Indicates if this object is equal to the supplied instance.
    /// </summary>
    public override bool Equals(object other)
    {
      if (other == null) return false;
      return this.Equals (other as DoubleParameterLimit);
    }

    /// <summary>
    /// Method to determine the equality of 2 instances.
    /// </summary>
    /// <param name="other">The other instance to check for equality.</param>
    /// <returns>True if equal, false otherwise.</returns>
    public bool Equals(DoubleParameterLimit other)
    {
      if (other == null) return false;
      // Compares with !=, so a NaN bound makes two otherwise identical limits unequal, even an
      // instance compared with itself.
      if (m_minimum != other.m_minimum || m_maximum != other.m_maximum ||
        m_minimumLimitType != other.m_minimumLimitType ||
        m_maximumLimitType != other.m_maximumLimitType)
        return false;
      return true;
    }

    /// <summary>
    /// Calculates the hash code of this instance.
    /// </summary>
    public override int GetHashCode()
    {
      return base.GetHashCode ();
    }
  }

  /// <summary>
  /// Provides a means to describe a paired limits on a float or double parameter.
  /// </summary>
  [Serializable]
  public class RangeParameterLimit
    : ICloneable
  {
    readonly int m_version;
    DoubleParameterLimit m_firstLimit;
    DoubleParameterLimit m_secondLimit;

    /// <summary>
    /// Default constructor, sets all values to extremes and no limiting.
    /// </summary>
    public RangeParameterLimit()
    {
      m_firstLimit = new DoubleParameterLimit();
      m_secondLimit = new DoubleParameterLimit();
    }

    /// <summary>
    /// Constructor that initializes all values.
    /// </summary>
    /// <param name="minimum">The minimum value limit.</param>
    /// <param name="maximum">The maximum value limit.</param>
    /// <param name="minimumLimitType">The type of limit on the minimum value.</param>
    /// <param name="maximumLimitType">The type of limit on the maximum value.</param>
    public RangeParameterLimit(double minimum, double maximum, 
      LimitType minimumLimitType, LimitType maximumLimitType)
    {
      // Both halves start as separate instances with the same bounds, so later changes to one do
      // not affect the other.
      m_firstLimit = new DoubleParameterLimit(minimum, maximum, minimumLimitType, maximumLimitType);
      m_secondLimit = new DoubleParameterLimit(minimum, maximum, minimumLimitType, maximumLimitType);
    }

    public RangeParameterLimit(DoubleParameterLimit first, DoubleParameterLimit second)
    {
      // Cloning the inputs means the caller keeps its own instances; a null argument throws here.
      m_firstLimit = first.Clone();
      m_secondLimit = second.Clone();
    }

    /// <summary>
    /// Method to write these limit values to XML.
    /// </summary>
    /// <param name="id">What to use as the id for the limits, can be null or empty.</param>
    /// <param name="writer">The write to write to.</param>
    public void WriteXml(string id, XmlWriter writer)
    {
      writer.WriteStartElement("Limits");
      if (id != null && id.Length > 0)
        writer.WriteAttributeString("id", id);

      // The ids "first" and "second" tell the two nested Limits elements apart inside the outer
      // one.
      m_firstLimit.WriteXml("first", writer);
      m_secondLimit.WriteXml("second", writer);

      writer.WriteEndElement();
    }

    /// <summary>
    /// Property to access first range parameter limits.
    /// </summary>
    public DoubleParameterLimit First
    {
      // Returns the stored instance, not a copy, so changes made through it change this range too.
      // The setter also stores the caller's instance as is.
      get { return m_firstLimit; }
      set { m_firstLimit = value; }
    }

    /// <summary>
    /// Property to access second range parameter limits.
    /// </summary>
    public DoubleParameterLimit Second
    {
      get { return m_secondLimit; }
      set { m_secondLimit = value; }
    }

    #region ICloneable Members

    /// <summary>
    /// Method to clone the instance, removes the necessity for casting.
    /// </summary>
    object ICloneable.Clone()
    {
      return Clone();
    }

    /// <summary>
    /// Method to clone the instance. 
    /// </summary>
    public RangeParameterLimit Clone()
    {
      // Going through the copying constructor makes the clone's two limits independent of this
      // instance's.
      return new RangeParameterLimit(m_firstLimit, m_secondLimit);
    }
    #endregion

    /// <summary>
    /// Indicates if this object is equal to the supplied instance.
    /// </summary>
    public override bool Equals(object other)
    {
      if (other == null) return false;
      return this.Equals(other as RangeParameterLimit);
    }

    /// <summary>
    /// Method to determine the equality of 2 instances.
    /// </summary>
    /// <param name="other">The other instance to check for equality.</param>
    /// <returns>True if equal, false otherwise.</returns>
    public bool Equals(RangeParameterLimit other)
    {
      if (other == null) return false;
      // Throws if either limit was set to null through First or Second.
      if (!m_firstLimit.Equals(other.m_firstLimit) || !m_secondLimit.Equals(other.m_secondLimit))
        return false;
      return true;
    }

    /// <summary>
    /// Calculates the hash code of this instance.
    /// </summary>
    public override int GetHashCode()
    {
      return base.GetHashCode ();
    }
  }

  /// <summary>
  /// Provides a means to describe a paired collection of limits on a float or double parameter.
  /// </summary>
  [Serializable]
  public class RangeCollectionParameterLimit
    : ICloneable
  {
    readonly int m_version;
    DoubleParameterLimit m_overallLimit;
    DoubleParameterLimit m_widthLimit;

    /// <summary>
    /// Default constructor, sets all values to extremes and no limiting.
    /// </summary>
    public RangeCollectionParameterLimit()
    {
      m_overallLimit = new DoubleParameterLimit();
      m_widthLimit = new DoubleParameterLimit();
    }

    public RangeCollectionParameterLimit(DoubleParameterLimit first, DoubleParameterLimit second)
    {
      // Cloning the inputs keeps this instance independent of the caller's objects.
      m_overallLimit = first.Clone();
      m_widthLimit = second.Clone();
    }

    /// <summary>
    /// Method to write these limit values to XML.
    /// </summary>
    /// <param name="id">What to use as the id for the limits, can be null or empty.</param>
    /// <param name="writer">The write to write to.</param>
    public void WriteXml(string id, XmlWriter writer)
    {
      writer.WriteStartElement("Limits");
      if (id != null && id.Length > 0)
        writer.WriteAttributeString("id", id);

      // The ids "overall" and "width" tell the two nested Limits elements apart inside the outer
      // one.
      m_overallLimit.WriteXml("overall", writer);
      m_widthLimit.WriteXml("width", writer);

      writer.WriteEndElement();
    }

    /// <summary>
    /// Property to access first collection parameter limits.
    /// </summary>
    public DoubleParameterLimit Overall
    {
      // Returns the stored instance, not a copy, so changes made through it change this collection
      // limit too.
      get { return m_overallLimit; }
      set { m_overallLimit = value; }
    }

    /// <summary>
    /// Property to access second collection parameter limits.
    /// </summary>
    public DoubleParameterLimit Width
    {
      get { return m_widthLimit; }
      set { m_widthLimit = value; }
    }

    #region ICloneable Members

    /// <summary>
    /// Method to clone the instance, removes the necessity for casting.
    /// </summary>
    object ICloneable.Clone()
    {
      return Clone();
    }

    /// <summary>
    /// Method to clone the instance. 
    /// </summary>
    public RangeCollectionParameterLimit Clone()
    {
      // Going through the copying constructor gives the clone its own copies of both limits.
      return new RangeCollectionParameterLimit(m_overallLimit, m_widthLimit);
    }
    #endregion

    /// <summary>
    /// Indicates if this object is equal to the supplied instance.
    /// </summary>
    public override bool Equals(object other)
    {
      if (other == null) return false;
      return this.Equals (other as RangeCollectionParameterLimit);
    }

    /// <summary>
    /// Method to determine the equality of 2 instances.
    /// </summary>
    /// <param name="other">The other instance to check for equality.</param>
    /// <returns>True if equal, false otherwise.</returns>
    public bool Equals(RangeCollectionParameterLimit other)
    {
      if (other == null) return false;
      // Throws if either limit was set to null through Overall or Width.
      if (!m_overallLimit.Equals(other.m_overallLimit) || !m_widthLimit.Equals(other.m_widthLimit))
        return false;
      return true;
    }

    /// <summary>
    /// Calculates the hash code of this instance.
    /// </summary>
    public override int GetHashCode()
    {
      return base.GetHashCode ();
    }
  }
}
