/*
 * Wraps an existing PropertyDescriptor under a new Name prefixed with the ISTD relation name.
 * Every value, type and reset call is forwarded to the wrapped descriptor unchanged. Only Name
 * differs, so the same underlying property can be bound a second time under a distinct key.
 */
using System;
using System.Data;
using System.ComponentModel;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Istdの列
    /// </summary>
    internal class QCIstdRelatedPropertyDescriptor : PropertyDescriptor
    {
        #region Fields...
        /// <summary>
        /// 名前
        /// </summary>
        private string m_name;
        /// <summary>
        /// プロパティ
        /// </summary>
        private PropertyDescriptor m_property;
        #endregion

        #region Constructor...
        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal QCIstdRelatedPropertyDescriptor(PropertyDescriptor property)
            : base(property)
        {
            // Kept so every override below can delegate to it, and so OriginalPropertyDescriptor
            // can return the unwrapped descriptor.
            m_property = property;
            // Example: a wrapped descriptor named "C" gives RelationISTDTypeQCType followed by
            // "_C". The base constructor copied the original name, but the Name override returns
            // this one.
            m_name = QCSchemaConsts.RelationISTDTypeQCType + '_' + property.Name;
        }
        #endregion

        #region PropertyDescriptor メンバ..
        /// <summary>Property Descriptorを返します。</summary>
        internal PropertyDescriptor OriginalPropertyDescriptor
        {
            get { return m_property; }
        }
        #endregion

        #region PropertyDescriptor メンバ..
        /// <summary>名前（オーバーライド）</summary>
        public override string Name
        {
            get
            {
                return m_name;
            }
        }

        /// <summary>
        /// Properties Methodsを上書きする
        /// </summary>
        public override bool CanResetValue(object component)
        {
            return m_property.CanResetValue(component);
        }
        public override Type ComponentType
        {
            get { return m_property.ComponentType; }
        }
        public override object GetValue(object component)
        {
            // Reads and writes pass the component straight through, so the wrapped descriptor
            // decides how the row and value are found.
            return m_property.GetValue(component);
        }
        public override bool IsReadOnly
        {
            get { return m_property.IsReadOnly; }
        }
        public override Type PropertyType
        {
            get { return m_property.PropertyType; }
        }
        public override void ResetValue(object component)
        {
            m_property.ResetValue(component);
        }
        public override void SetValue(object component, object value)
        {
            m_property.SetValue(component, value);
        }
        public override bool ShouldSerializeValue(object component)
        {
            return m_property.ShouldSerializeValue(component);
        }
        #endregion
    }
}
