/*
 * Checks that an Excel Application object can be created through Office interop, using the static
 * Do method, which wraps a short-lived checker in a using block. The constructor, Dispose and
 * finalizer each report the instance's lifetime to ObjectTrack. Dispose suppresses finalization,
 * so a disposed checker never reaches the finalizer's Finalized call.
 */
using System;

using Microsoft.Win32;

using Microsoft.Office.Interop.Excel;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.GUI;
using p = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	#region ExcelExistChecker Class
	internal sealed class ExcelExistChecker : IDisposable
	{
		#region Static Methods
        public static bool Do()
        {
            using (ExcelExistChecker excelCh = new ExcelExistChecker())
            {
                return excelCh.Check();
            }
        }

		#endregion

		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
        private ExcelExistChecker()
        {
            ObjectTrack.Created(this);
        }

		#endregion

        #region Destructor
        ~ExcelExistChecker()
        {
            ObjectTrack.Finalized(this);
        }
	
        #endregion
        #region IDisposable Members

        public void Dispose()
        {
            ObjectTrack.Disposed(this);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Private Methods

        private bool Check()
        {
            // Reaching the return means the interop constructor did not throw; any exception it
            // raises passes out through Do after Dispose has run.
            Application app = new Application();
            return true;
        }
		#endregion

	}

	#endregion
}
