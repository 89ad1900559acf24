using System;
using System.EnterpriseServices;

namespace Agilent.MassMelvavelmetry
{
	/// <summary>
	/// Baseline parameters structure
	/// </summary>
	public class BaselineParamWrapper : IDisposable
	{
		/// <summary>
		/// The field initializers are the defaults for the parameterless constructor. The pointer
		/// constructor overwrites all six fields, including the three declared further down.
		/// </summary>
		public int NumZeroes = 200;
		public int ChunkSize = 4;
		public int MinChunks = 10;
		/// <summary>
		/// src is dereferenced with no null check, so it must point to a valid native baseline
		/// structure.
		/// </summary>
		unsafe public BaselineParamWrapper(S_BaselineParameters* src)
		{
			this.NumZeroes = src->NumZeroes;
			this.ChunkSize = src->ChunkSize;
			this.MinChunks = src->MinChunks;
			this.FracSkip = src->FracSkip;
			this.FracUse = src->FracUse;
			this.Tolerance = src->Tolerance;
		}
		public BaselineParamWrapper()
		{
		}
		public double FracSkip = 0.02;
		public double FracUse = 0.05;
		public double Tolerance = 0.25;
		#region IDisposable Members

		protected virtual void Dispose(bool disposing)
		{
		}
		
		 public void Dispose()
		{
		
			// Dispose() calls Dispose(true), will be called when developer
			// explicitly calls Dispose().
		
			Dispose(true);
			// take this object off the finalization queue  
			// and prevent finalization code for this object 
			// from executing a second time.

			GC.SuppressFinalize(this);
		}

		#endregion
	}

	/// <summary>
	/// Peak location parameters structure
	/// </summary>
	public class PeakLocateParamWrapper : IDisposable
	{
		/// <summary>
		/// Defaults are a spike width of 2 and a required valley of 0.4.
		/// </summary>
		public PeakLocateParamWrapper()
		{
			this.MaxSpikeWidth = 2;
			this.RequiredValley = 0.4;
		}
		public int MaxSpikeWidth;
		public double RequiredValley;
		/// <summary>
		/// src must be a valid pointer, because it is read without a null check.
		/// </summary>
		unsafe public PeakLocateParamWrapper(S_PeakLocateParameters* src)
		{
			this.MaxSpikeWidth = src->MaxSpikeWidth;
			this.RequiredValley = src->RequiredValley;
		}

		#region IDisposable Members

		protected virtual void Dispose(bool disposing)
		{
		}
		
		 public void Dispose()
		{
			// Dispose() calls Dispose(true), will be called when developer
			// explicitly calls Dispose().

			Dispose(true);

			// take this object off the finalization queue  
			// and prevent finalization code for this object 
			// from executing a second time.

			GC.SuppressFinalize(this);
		}

		#endregion
	}

	/// <summary>
	/// Peak filter parameters structure
	/// </summary>
	public class PeakFilterParamWrapper : IDisposable
	{
		// C++ version of defaults
		public PeakFilterParamWrapper()
		{
			this.MaxPeakCount = 20;
			this.SummedSpectra = 1;
			this.PkHtThresholdAbs = 100;
			this.PkHtThresholdPct = 1.0;
			this.PkSNRThreshold = 0;
			this.PkHtThresholdDisplay = 0;
		}
		public int MaxPeakCount;
		public int SummedSpectra;
		public double PkHtThresholdAbs;
		public double PkHtThresholdPct;
		public double PkSNRThreshold;
		public double PkHtThresholdDisplay;
		/// <summary>
		/// The native MaximumPeakCount maps to MaxPeakCount; the other field names match one to
		/// one.
		/// </summary>
		unsafe public PeakFilterParamWrapper(S_PeakFilterParameters* src)
		{
			this.MaxPeakCount = src->MaximumPeakCount;
			this.SummedSpectra = src->SummedSpectra;
			this.PkHtThresholdAbs = src->PkHtThresholdAbs;
			this.PkHtThresholdPct = src->PkHtThresholdPct;
			this.PkSNRThreshold = src->PkSNRThreshold;
			this.PkHtThresholdDisplay = src->PkHtThresholdDisplay;
		}
		#region IDisposable Members

		protected virtual void Dispose(bool disposing)
		{
		}
		
		 public void Dispose()
		{
		
			// Dispose() calls Dispose(true), will be called when developer
			// explicitly calls Dispose().
		
			Dispose(true);
		
			// take this object off the finalization queue  
			// and prevent finalization code for this object 
			// from executing a second time.

			GC.SuppressFinalize(this);
		}

		#endregion
	}

	/// <summary>
	/// Each parameter set starts with its own defaults, so a processor is usable before
	/// SetParameters is called.
	/// </summary>
	public class TofPfWrap : IDisposable
	{
		private BaselineParamWrapper m_baselineParameters;
		private PeakLocateParamWrapper m_locateParameters;
		private PeakFilterParamWrapper m_filterParameters;
		public TofPfWrap()
		{
			m_baselineParameters = new BaselineParamWrapper();
			m_locateParameters = new PeakLocateParamWrapper();
			m_filterParameters = new PeakFilterParamWrapper();
		}

		#region IDisposable Members

		/// <summary>
		/// Keeps the caller's objects by reference, not copies, so later edits to them show up
		/// here. Null arguments are stored without any check.
		/// </summary>
		public void SetParameters(BaselineParamWrapper baseline, PeakLocateParamWrapper locate, PeakFilterParamWrapper filter)
		{
			m_baselineParameters = baseline;
			m_locateParameters = locate;
			m_filterParameters = filter;
		}


		protected virtual void Dispose(bool disposing)
		{
		}
		
		 public void Dispose()
		{
			// Dispose() calls Dispose(true), will be called when developer
			// explicitly calls Dispose().

			Dispose(true);

			// take this object off the finalization queue  
			// and prevent finalization code for this object 
			// from executing a second time.

			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
