using System;
using System.ComponentModel;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
    /// Works in similar way to QuantPropertyDescriptors
	/// </summary>
	public abstract class WorktablePropertyDescriptor :
		PropertyDescriptor
	{
		public WorktablePropertyDescriptor(string name, Attribute[] attrs) :
		    base(name, attrs)
		{

        }

        /// <summary>A column with no attributes of its own (the worktables' columns).</summary>
        protected WorktablePropertyDescriptor(string name) :
            base(name, null)
        {
        }

        #region Abstract

        public abstract string BandName
        {
            get;
        }

        public abstract string ColumnName
        {
            get;
        }

        public abstract string GroupName
        {
            get;
        }
        public abstract string GroupCaption
        {
            get;
        }

        #endregion

    }
}
