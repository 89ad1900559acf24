#region Using directives

using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;

#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// This class is an abstract base class for types that represent
    /// parameter sets, which consist of a list of parameters.
    /// </summary>
    [Serializable]
    public abstract class ParameterSet :
        Parameter, IParameterSet, ICloneable, IEnumerable, IConvertibleValueContainer
    {
        #region internals

        // Version accounting
        private readonly int m_version;

        // This holds key, parameter pairs.
        private Dictionary<string, IParameter> m_parameters;

        // Event delegate.
        [NonSerialized]
        private ParameterChangedEventHandler m_parameterChangedHandler;

        #endregion

        #region Constructors and destructors

        /// <summary>
        /// Constructor for parameterset, initializes map
        /// </summary>
        protected ParameterSet()
        {
            m_usageKey = String.Empty;
            m_parameters = new Dictionary<string, IParameter>();
        }

        /// <summary>
        /// Copy constructor helper.
        /// </summary>
        /// <param name="source">ParameterSet to copy</param>
        protected ParameterSet(IParameterSet source)
        {
            // This calls the virtual VCopyFrom!
            VCopyFrom(source, true);
        }

        #endregion

        #region ParameterSet creation and comparison

        /// <summary>
        /// Takes an XmlReader and returns a parameterset object.
        /// The reader should be positioned at the start ("<ParameterSet") node.
        /// </summary>
        /// <param name="reader">A valid XmlReader</param>
        /// <returns>A new ParameterSet object</returns>
        public static IParameterSet CreateParameterSet(XmlReader reader)
        {
            IParameterSet ret = null;

            // Make sure this parameter set is positioned at the beginning of the
            // XML element (<ParameterSet .../>)

            if (reader.ReadState == ReadState.Initial) 
            {
                reader.Read();
            }

            string psAssemblyName = reader.GetAttribute("assembly");
            string psClassName = reader.GetAttribute("class");
            
            ret = InstantiateParameterSet(psClassName, psAssemblyName);
            if (ret != null)
            {
                // WARNING: This call assumes that the reader has already been
                // positioned on the XML element we want to use...
                ret.ReadXml(reader.ReadSubtree());
            }

            reader.Close();
            return ret;
        }

        /// <summary>
        /// This method does the actual work of instantiating the correct
        /// parametet set object.
        /// </summary>
        /// <param name="psClass">Full type name of the class to instantiate</param>
        /// <param name="psAssembly">Path and filename of the assembly to use, in the program's folder</param>
        /// <returns>An IParameterSet object</returns>
        public static IParameterSet InstantiateParameterSet(string psClass, string psAssembly)
        {
            IParameterSet ret = null;
            System.Type psType = null;

            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                string assemblyName = a.FullName;
                psType = a.GetType(psClass);
                if (psType != null) break;
            }

            if (psType == null && psAssembly != null && psAssembly.Length > 0)
            {
                // Only an assembly in the program's own folder is loaded.
                string folder = System.IO.Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
                string path = System.IO.Path.GetFullPath(System.IO.Path.Combine(folder, psAssembly));
                if (path.StartsWith(folder, StringComparison.OrdinalIgnoreCase))
                {
                    Assembly asm = Assembly.LoadFile(path);
                    psType = asm.GetType(psClass);
                }
            }
            // Only a parameter set type is constructed.
            if (psType != null && typeof(IParameterSet).IsAssignableFrom(psType))
            {
                ret = (IParameterSet)Activator.CreateInstance(psType);
            }
            else
            {
                string fmt = Resources.Could_Not_Instantiate;
                throw (new ArgumentException(string.Format(System.Globalization.CultureInfo.CurrentUICulture, fmt, psClass)));
            }
            return ret;
        }

        /// <summary>
        /// Implementation of IParameterSet
        /// </summary>
        /// <param name="other">Other parameterset to compare with.</param>
        /// <returns>True if equal</returns>
        public virtual bool Equals(IParameterSet other)
        {
            return PSetEquals(other);
        }

        /// <summary>
        /// The actual work of the Equals method.
        /// </summary>
        /// <param name="other">Other parameterset to compare with.</param>
        /// <returns>True if equal</returns>
        private bool PSetEquals(IParameterSet other)
        {
            lock (this)
            {
                if (other == null) return false;

                if (ReferenceEquals(this, other)) return true;

                if (GetType() != other.GetType()) return false;

                if (m_usageKey != other.UsageKey) return false;

                if (m_parameters.Count != other.Count) return false;

                foreach (System.Collections.Generic.KeyValuePair<string, IParameter> pair in m_parameters)
                {
                    IParameter p1 = pair.Value;
                    IParameter p2 = other[pair.Key];
                    if (p2 == null)
                    {
                        return false;
                    }
                    else {
                        if (!p1.Equals(p2))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
        }
        /// <summary>
        /// IParameterSet method. Copies this object from source.
        /// </summary>
        /// <param name="source">ParameterSet to copy from.</param>
        protected virtual void VCopyFrom(IParameterSet source, bool fireChangedEvent)
        {
            lock (this)
            {
                base.CopyFrom(source);

                if (GetType() != source.GetType())
                {
                    throw new ArgumentException
                        (@"Cannot copy a derived ParameterSet object of a different derived type.");
                }

                if (m_parameters == null)
                    m_parameters = new Dictionary<string, IParameter>();

                // Wipe the current Hashtable
                ClearParameters();

                // Add clones of source's parameters.
                foreach (IParameter p in source)
                {
                    AddParameter(p.UsageKey, p.Clone());
                }

                m_usageKey = source.UsageKey;

                if (fireChangedEvent)
                {
                    // Send change event.
                    RaiseValueChangeEvent();
                }
            }
        }

        #endregion

        #region Parameter add/fetch/update

        /// <summary>
        /// Clears the name/value pair Hashtable.
        /// </summary>
        protected void ClearParameters()
        {
            // Must remove all event listeners from the parameters first
            foreach (System.Collections.Generic.KeyValuePair<string, IParameter> pair in m_parameters)
            {
                pair.Value.ValueChangedEvent -= OnValueChangeEvent;
            }
            m_parameters.Clear();
        }

        /// <summary>
        /// Removes the key from the name/value pair Hashtable.
        /// </summary>
        protected void RemoveParameter(string key)
        {
            if (ContainsKey(key))
            {
                // Must remove the event listener from the parameter first
                m_parameters[key].ValueChangedEvent -= OnValueChangeEvent;
            }
            m_parameters.Remove(key);
        }

        /// <summary>
        /// Tells whether or not a parameter exists for a particular usage
        /// key.
        /// </summary>
        /// <param name="key">Usage key to look for.</param>
        /// <returns>Whether or not the ParameterSet contains the usage key.</returns>
        protected bool ContainsKey(string key)
        {
            return m_parameters.ContainsKey(key);
        }

        /// <summary>
        /// Sets a parameterset into the table. See also GetParameterSet.
        /// </summary>
        /// <param name="key">Usage key for the parameter.</param>
        /// <param name="value">Parameter to use as the value.</param>
        protected void SetParameter(string key, IParameter value)
        {
            lock (this)
            {
                if (m_parameters.ContainsKey(key))
                {
                    m_parameters[key].ValueChangedEvent -= OnValueChangeEvent;
                    m_parameters[key] = value.Clone();
                    m_parameters[key].ValueChangedEvent += OnValueChangeEvent;
                }
                else
                {
                    // Set up the child parameter's usage key!
                    value.UsageKey = key;
                    AddParameter(key, value.Clone());
                }
            }
        }

        /// <summary>
        /// Creates a new parameter object from data read from an XML file.
        /// This method should be implemented by derived classes to instantiate the
        /// correct IParameter class.
        /// </summary>
        /// <param name="internalID">Internal ID, found as an attribute of the Parameter element.</param>
        /// <returns>new IParameter</returns>
        protected virtual IParameter NewParameterForID(string internalID)
        {
            return null;
        }

        /// <summary>
        /// Fire a parameter changed event, given event args.
        /// </summary>
        /// <param name="args">Args to pass to listeners as they handle the event.</param>
        protected void FireParameterChangedEvent(ParameterChangedEventArgs args)
        {
            EventHelper.FireEventSynchronously(this.m_parameterChangedHandler, this, args);
        }

        /// <summary>
        /// Returns the parameter stored under the given key, or null if there is none.
        /// </summary>
        /// <param name="internalKey">Key to look for.</param>
        /// <returns>IParameter for the key, or null.</returns>
        public IParameter GetParameter(string internalKey)
        {
            if (m_parameters.ContainsKey(internalKey))
            {
                return m_parameters[internalKey];
            }
            return null;
        }

        #endregion

        #region IParameterSet Members

        /// <summary>
        /// This event fires when one or more parameters change in the parameter set.
        /// </summary>
        public event ParameterChangedEventHandler ParameterChangedEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_parameterChangedHandler = (ParameterChangedEventHandler)Delegate.Combine(m_parameterChangedHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_parameterChangedHandler = (ParameterChangedEventHandler)Delegate.Remove(m_parameterChangedHandler, value);
            }
        }


        /// <summary>
        /// Returns the number of parameters (name/value pairs) in the parameter set.
        /// </summary>
        public int Count
        {
            get { return m_parameters.Count; }
        }

        /// <summary>
        /// Get/set a specific named parameter (use the short form key!)
        /// </summary>
        public IParameter this[string key]
        {
            get
            {
                IParameter ret;
                lock (this) {
                    ret = this.VGetParameter(key);
                }
                return ret;
            }
        }

        /// <summary>
        /// This method allows a ParameterSet derived class to override the way individual
        /// parameters are fetched out of the container.
        /// </summary>
        /// <param name="key">Usage key to look for.</param>
        /// <returns>IParameter for the usage key.</returns>
        protected virtual IParameter VGetParameter(string key)
        {
            return m_parameters[key];
        }

        /// <summary>
        /// Creates a clone of the parameterset.
        /// </summary>
        /// <returns>Clone of the parameterset as a new object instance.</returns>
        object ICloneable.Clone()
        {
            return MakeClone();
        }


        /// <summary>
        /// Returns an enumerator to iterate over the items in this parameterset.
        /// </summary>
        /// <returns>Enumerator</returns>
        public IEnumerator GetEnumerator()
        {
            return new ParameterSetIterator(this);
        }

        #endregion
        #region IConvertibleValue Members

        /// <summary>
        /// This method converts all convertible sub parameters to the same new units.  If there
        /// are no convertible sub parameters, then this is a no-op and returns false.
        /// </summary>
        /// <param name="units">Units to convert to</param>
        /// <param name="converter">Converter object to use</param>
        /// <returns>True iff successful</returns>
        public virtual bool ConvertUnits(IPSetUnits units, IUnitsConverter converter)
        {
            bool result = false;
            bool doneOne = false;

            Dictionary<string, IParameter>.KeyCollection keyList = m_parameters.Keys;
            int count = keyList.Count;
            Dictionary<string, IParameter>.KeyCollection.Enumerator keyEnum = keyList.GetEnumerator();

            for (int i = 0; i < count; i++)
            {
                keyEnum.MoveNext();
                IParameter p = m_parameters[keyEnum.Current];
                IConvertibleValueContainer child = p as IConvertibleValueContainer;
                if (child != null && p.ConversionSupport == ConversionSupport.UnitsAndPrecision)
                {
                    doneOne = child.ConvertUnits(units, converter);
                    if (doneOne) result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// This method updates the precision for all convertible sub parameters. 
        /// If there are no convertible sub parameters, this is a no-op.
        /// </summary>
        /// <returns>True iff successful</returns>
        public virtual bool UpdatePrecision()
        {
            bool result = false;
            bool doneOne = false;

            Dictionary<string, IParameter>.KeyCollection keyList = m_parameters.Keys;
            int count = keyList.Count;
            Dictionary<string, IParameter>.KeyCollection.Enumerator keyEnum = keyList.GetEnumerator();

            for (int i = 0; i < count; i++)
            {
                keyEnum.MoveNext();
                IParameter p = m_parameters[keyEnum.Current];
                if (p.ConversionSupport == ConversionSupport.PrecisionOnly)
                {
                    IConvertibleValueContainer child = p as IConvertibleValueContainer;
                    if (child != null)
                    {
                        doneOne = child.UpdatePrecision();
                        if (doneOne) result = true;
                    }
                }
            }
            return result;
        }

        #endregion
        #region Event handling.

        /// <summary>
        /// OnValueChangeEvent.
        /// Receives value changed events for our parameters. We basically relay
        /// the event with our own.
        /// We don't really care about these args.
        /// </summary>
        /// <param name="sender">IParameter that triggered the event.</param>
        /// <param name="args">Event arguments.</param>
        private void OnValueChangeEvent(object sender, ValueChangeEventArgs args)
        {
            RaiseValueChangeEvent();
        }

        #endregion

        /// <summary>
        /// Adds a parameter to the table.
        /// </summary>
        /// <param name="key">Key to use</param>
        /// <param name="value">Parameter to use as the value.</param>
        public void AddParameter(string key, IParameter value)
        {
            m_parameters.Add(key, value);
            value.ValueChangedEvent += OnValueChangeEvent;
        }

        #region ParameterSetIterator

        /// <summary>
        /// This class allows clients to treat a parameterset as an IEnumerable object.
        /// We write our own as the IEnumerable from the underlying hashtable doesn't
        /// satisfy users (we need to return clones of the parameters).
        /// </summary>
        [Serializable]
        public class ParameterSetIterator : IEnumerator
        {
            // Version accounting
            private readonly int m_version;

            private ParameterSet m_parameterSet;
            private Dictionary<string, IParameter>.Enumerator m_enumerator;

            /// <summary>
            /// Constructor given a parameterset to iterate over.
            /// </summary>
            /// <param name="parameterSet">parameterset</param>
            public ParameterSetIterator(ParameterSet parameterSet)
            {
                m_parameterSet = parameterSet;
                m_enumerator = parameterSet.m_parameters.GetEnumerator();
            }

            /// <summary>
            /// Part of the IEnumerator protocol.
            /// </summary>
            /// <returns>Whether or not there are more objects to iterate over.</returns>
            public bool MoveNext()
            {
                return m_enumerator.MoveNext();
            }

            /// <summary>
            /// Part of the IEnumerator protocol.
            /// </summary>
            public IParameter Current
            {
                get
                {
                    return m_enumerator.Current.Value.Clone();
                }
            }

            /// <summary>
            /// Part of the IEnumerator protocol.
            /// </summary>
            object IEnumerator.Current
            {
                get { return Current; }
            }

            /// <summary>
            /// Part of the IEnumerator protocol.
            /// </summary>
            public void Reset()
            {
                m_enumerator = m_parameterSet.m_parameters.GetEnumerator();
            }
        }
        #endregion

        #region Validate, XML, CopyFrom, Equals, to/fromXml

        /// <summary>
        /// Save parameterset data to XML.
        /// </summary>
        /// <param name="writer"></param>
        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("ParameterSet");

            writer.WriteAttributeString("usagekey", m_usageKey);
            writer.WriteAttributeString("displayName", m_displayName);
            writer.WriteAttributeString("assembly", "");
            writer.WriteAttributeString("class", GetType().ToString());

            writer.WriteStartElement("Parameters");

            foreach (System.Collections.Generic.KeyValuePair<string, IParameter> pair in m_parameters)
            {
                pair.Value.WriteXml(writer);
            }

            writer.WriteEndElement();

            WriteSubClassXml(writer);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Read parameterset data from XML.
        /// </summary>
        /// <param name="reader"></param>
        public override void ReadXml(XmlReader reader)
        {
            // re.Read() moves to next xml element...
            // Should start out with parameterset element.

            if (reader.ReadState == ReadState.Initial) 
            {
                reader.Read();
            }

            m_usageKey = reader.GetAttribute("usagekey");
            m_displayName = reader.GetAttribute("displayName");

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.IsStartElement())
                    {
                        if (reader.LocalName == "Parameter")
                        {
                            IParameter p = null;
                            string key = reader.GetAttribute("id");           // usage "id" for Parameter"
                            if (key != null && key.Length > 0)
                            {
                                if (m_parameters.ContainsKey(key))
                                {
                                    p = m_parameters[key];
                                }
                                else
                                {
                                    p = NewParameterForID(key);
                                    if (p == null)
                                    {
                                        string s = this.UsageKey + @" ignores parameters " + key;
                                        Trace.WriteLineIf(ts.TraceError, s);
                                    }
                                    else
                                    {
                                        AddParameter(key, p);                           // Nonexistent? Add it...
                                    }
                                }
                            }
                            if (p != null)
                            {
                                p.ReadXml(reader.ReadSubtree());                        // Read it in...
                            }
                        }
                        else if (reader.LocalName == "ParameterSet")                    // parameterset "usagekey" for nested parameterset
                        {
                            string nUsage = reader.GetAttribute("usagekey");
                            string nAssembly = reader.GetAttribute("assembly");
                            string nClass = reader.GetAttribute("class");
                            IParameterSet nested = null;
                            if (nUsage != null && nUsage.Length > 0)
                            {
                                if (!m_parameters.ContainsKey(nUsage))
                                {
                                    // Create a new one to read in data from the xml. 
                                    nested = InstantiateParameterSet(nClass, nAssembly);
                                    nested.UsageKey = nUsage;
                                    // Set this up in the table.
                                    AddParameter(nUsage, nested);
                                }
                                // Retrieve that parameterset.
                                nested = m_parameters[nUsage] as IParameterSet;
                                nested.ReadXml(reader.ReadSubtree());
                            }
                        }
                        else if (reader.LocalName == "Parameters")
                        {
                            // Ignore.
                        }
                        else
                        {
                            // Give derived classes an opportunity to read their XML...
                            ReadSubClassXml(reader);
                        }
                    }
                }
            }

            reader.Close();
        }

        /// <summary>
        /// Derived classes should implement to write their XML. Default implementation does
        /// nothing.
        /// </summary>
        /// <param name="writer">XmlWriter to write to.</param>
        protected override void WriteSubClassXml(XmlWriter writer)
        {
        }

        /// <summary>
        /// Derived classes should implement to read their XML. Default implementation does
        /// nothing.
        /// </summary>
        /// <param name="reader">XmlReader to read from.</param>
        protected override void ReadSubClassXml(XmlReader reader)
        {
        }

        /// <summary>
        /// Basically copies the source parameterset (assuming it is a ParameterSet!) into
        /// this object. Assumes that source is non-null!!
        /// Inheriting types should implement their own versions of this routine -- checking to make
        /// certain that source is in fact of the correct type (using reflection to check for a
        /// method which specifically starts with the type name? yuk)... that is, do not TRY to
        /// copy unless source is the correct type.
        /// </summary>
        /// <param name="source">Must be an IParameterSet</param>
        public override void CopyFrom(IParameter source)
        {
            base.CopyFrom(source);

            IParameterSet ps = source as IParameterSet;
            VCopyFrom(ps, true);
        }

        /// <summary>
        /// Validates this parameterset -- i.e. all contained parameters.
        /// </summary>
        /// <returns>Whether or not all the parameters are valid.</returns>
        public override bool Validate()
        {
            lock (this)
            {
                bool isok = true;

                // Validate the sub-parameters.

                foreach (System.Collections.Generic.KeyValuePair<string, IParameter> pair in m_parameters)
                {
                    if (pair.Value.Applicable)
                    {
                        if (!pair.Value.Validate())
                        {
                            isok = false;
                        }
                    }
                }

                return isok;
            }
        }

        /// <summary>
        /// Internal property (see base class) for accessing the value of the parameterset.
        /// </summary>
        protected override object ValueObject
        {
            get { return this; }
        }

        /// <summary>
        /// Internal property (see base class) for accessing the default value of the parameterset.
        /// Parameter sets do not usually have defaults...
        /// </summary>
        protected override object DefaultValueObject
        {
            get { return null; }
        }

        /// <summary>
        /// Sets the parameter set to default values.
        /// </summary>
        public override void SetToDefault()
        {
            try
            {
                Dictionary<string,IParameter>.Enumerator enumerator
                    = m_parameters.GetEnumerator();
                ((IEnumerator)enumerator).Reset();
                while (enumerator.MoveNext())
                {
                    IParameter p = enumerator.Current.Value;
                    if (p != null)
                    {
                        p.SetToDefault();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Implementation of IParameter
        /// </summary>
        /// <param name="other">Paramter to compare with.</param>
        /// <returns>True if equal.</returns>
        public override bool Equals(IParameter other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            IParameterSet ps = other as IParameterSet;
            if (ps == null)
            { 
                return false; 
            }

            return PSetEquals(ps);
        }

        /// <summary>
        /// A string representation for debugging.
        /// </summary>
        /// <returns>String representation of this parameterset</returns>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            if (m_usageKey == String.Empty)
            {
                sb.Append("ParameterSet(no UsageKey)");
            }
            else
            {
                sb.AppendFormat("ParameterSet(UsageKey:{0})", m_usageKey);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Object override. Calls concrete version.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool Equals(object other)
        {
            IParameterSet ps = other as IParameterSet;
            return Equals(ps);
        }

        /// <summary>
        /// Returns a hashcode suitable for use in hash tables.
        /// </summary>
        /// <returns>integer hashcode</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion

        #region Trace switch

        /// <summary>
        /// TraceSwitch used by this class to control tracing.
        /// </summary>
        private static readonly TraceSwitch ts = new TraceSwitch("CoreBase", "Core base classes Debugging");

        #endregion

    }
}
