using System;
using System.ComponentModel;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid
{
    /// <summary>
    /// Displays "..." in the grid cell instead of the actual data.
    /// </summary>
    public class IntegrationParametersPropertyDescriptor : PropertyDescriptor
	{        
        /// <summary>
        /// The wrapped descriptor supplies every member except the value, its type, the read-only
        /// flag, and the set and reset operations.
        /// </summary>
        private PropertyDescriptor m_descriptor;

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="baseDescriptor">The base descriptor.</param>
		public IntegrationParametersPropertyDescriptor(PropertyDescriptor baseDescriptor) : base (baseDescriptor)
		{
            m_descriptor = baseDescriptor;
		}

		/// <summary>
		/// Gets a value indicating whether reset operation can be performed.
		/// </summary>
		/// <param name="component">Object out of which property is retrieved.</param>
		/// <returns>A boolean value indicating a reset capability.</returns>
		public override bool CanResetValue(object component)
		{
			return m_descriptor.CanResetValue(component);
		}

		/// <summary>
		/// Gets the type of the component object.
		/// </summary>
		public override Type ComponentType
		{
			get
			{
				return m_descriptor.ComponentType;
			}
		}

		/// <summary>
		/// Gets the value of the property. This is to be overridden to retrieve the substituted data.
		/// </summary>
		/// <param name="component">Object out of which property is retrieved.</param>
		/// <returns>Substituted string.</returns>
		public override object GetValue(object component)
		{
            // Only the displayed value is replaced. The underlying data is not changed.
            return ConvertValue(m_descriptor.GetValue(component));
		}

		/// <summary>
		/// Gets a value indicating whether the property object is read-only.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the type of the property object.
		/// </summary>
		public override Type PropertyType
		{
			get
			{
				// Reports string because any non-empty string value is shown as "..."; other
				// values pass through unchanged.
				return typeof (string);
			}
		}

		/// <summary>
		/// Resets the value on the specified object to its default value. Throws an exception on this object.
		/// </summary>
		/// <param name="component">Unused argument.</param>
		public override void ResetValue(object component)
		{
            // The cell is display-only, so writing through this descriptor is not supported.
            throw new NotSupportedException();
		}

		/// <summary>
		/// Sets the value on the specified object to its default value. Throws an exception on this object.
		/// </summary>
        /// <param name="component">Unused argument.</param>
        /// <param name="value">Unused argument.</param>
		public override void SetValue(object component, object value)
		{
            throw new NotSupportedException();            
		}

		/// <summary>
		/// Indicates whether the value of this property needs to be persisted.
		/// </summary>
		/// <param name="component">Object out of which property is retrieved.</param>
		/// <returns>A boolean value indicating a property's value has to be persisted.</returns>
		public override bool ShouldSerializeValue(object component)
		{
			return m_descriptor.ShouldSerializeValue(component);
		}

        /// <summary>
        /// Converts the value.
        /// </summary>
        /// <param name="value">value needs to be conversion.</param>
        /// <returns>the converted value.</returns>
        public static object ConvertValue(object value)
        {
            string valueStr = value as string;

            // Null, empty strings and non-string values are returned unchanged, so empty cells
            // stay blank.
            if (!string.IsNullOrEmpty(valueStr))
            {
                return "...";
            }

            return value;
        }
    }
}
