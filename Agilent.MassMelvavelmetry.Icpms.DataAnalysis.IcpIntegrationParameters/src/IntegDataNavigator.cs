/*
 * Holds a sample ID, a compound ID and an m/z value for a PresentationState, all starting at -1;
 * only compound and m/z can be changed later.
 */
using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	internal class IntegDataNavigator : IDisposable
	{
		#region member variables
		private PresentationState m_state;
		private short m_sampleId;
		private short m_compoundId;
		private int m_MZ;
		#endregion

		#region constructors
		internal IntegDataNavigator( PresentationState state )
		{
			m_state = state;
			m_sampleId = -1;
			m_compoundId = -1;
			m_MZ = -1;
		}

		~IntegDataNavigator()
		{
		}
		#endregion

		#region IDisposable members
		public void Dispose()
		{
			// Takes this object off the finalization queue, so the empty finalizer does not run
			// after Dispose.
			GC.SuppressFinalize( this );
		}
		#endregion

		#region properties
		internal short CompoundID
		{
			set{ m_compoundId = value; }
			get{ return m_compoundId; }
		}

		internal short SampleID
		{
			get{ return m_sampleId; }
		}

		internal int MZ
		{
			set{ m_MZ = value; }
			get{ return m_MZ; }
		}

		#endregion
	}
}
