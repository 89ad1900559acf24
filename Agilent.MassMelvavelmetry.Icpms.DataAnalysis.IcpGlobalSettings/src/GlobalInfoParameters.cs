using System;
using System.ComponentModel;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// The global settings of the open SQ global file that the SQ basic parameters dialog binds
    /// its text boxes to (minimum peak, title).
    /// </summary>
    public class GlobalInfoParameters : Component
    {
        private int m_minimumPeak;
        private string m_title;

        public GlobalInfoParameters(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        public int MinimumPeak
        {
            get { return m_minimumPeak; }
            set { m_minimumPeak = value; }
        }

        public string Title
        {
            get { return m_title; }
            set { m_title = value; }
        }

        /// <summary>Takes the values of the file's global settings row; none without a row.</summary>
        internal void SetDilutionParameters(IcpSQGlobDataSet.SqGlobalInfoRow row)
        {
            if (row == null)
                return;
            m_minimumPeak = row.IsNull(SQSchema.SQGlobDataSet.SqGlobalInfo.MinimumPeak) ? 0 : row.MinimumPeak;
            m_title = row.IsNull(SQSchema.SQGlobDataSet.SqGlobalInfo.Title) ? null : row.Title;
        }
    }

    /// <summary>
    /// The binding list of the SQ basic parameters dialog: it holds the one bound
    /// GlobalInfoParameters object (BoundObject), or nothing.
    /// </summary>
    public class BindingGlobalInfoParameters : BindingList<GlobalInfoParameters>, IComponent
    {
        private ISite m_site;

        public BindingGlobalInfoParameters(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        public event EventHandler Disposed;

        public ISite Site
        {
            get { return m_site; }
            set { m_site = value; }
        }

        /// <summary>The object the list holds; setting it replaces the list's content.</summary>
        public GlobalInfoParameters BoundObject
        {
            get { return Count == 0 ? null : this[0]; }
            set
            {
                Clear();
                if (value != null)
                {
                    Add(value);
                }
            }
        }

        public void Dispose()
        {
            Clear();
            EventHandler handler = Disposed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
