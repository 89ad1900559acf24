namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance;
    using Agilent.MassMelvavelmetry.CommandModel.Model;
    using System.Security;

    /// <summary>Cal curve utils with CalCurve private</summary>
    public class IcpCalCurveUtils
    {
        /// <summary>execute the command</summary>
        /// <param name="cmds">the commands created</param>
        /// <param name="dataNavigator">dataNavigator data navigator</param>
        /// <param name="exception">[out] Exception if occurred.</param>
        /// <returns>bool execute succeed or not?</returns>
        internal static bool ExecuteCommand(AppCommandBase[] cmds, DataNavigator dataNavigator, out Exception exception)
        {
            try
            {
                exception = null;
                // Null entries in the array are skipped; a null array itself throws inside the
                // try.
                foreach (ICommand item in cmds)
                {
                    if (null != item)
                    {
                        dataNavigator.PresentationState.ExecuteCommand(item);
                    }
                }
            }
            catch (Exception e)
            {
                // Unknown exceptions are rethrown with their stack; known ones are returned for
                // the caller to show.
                if (!CheckException(e))
                {
                    throw;
                }

                exception = e;
                return false;
            }

            return true;
        }

        /// <summary>Only those known exception can be handled.
        /// <remarks> No catch-exception p2p also.</remarks>
        /// <para>Catched Exceptions:</para>
        /// <para>1. <see cref="SecurityException"/></para>
        /// <para>2. <see cref="ApplicationCommandException"/></para>
        /// <para>3. <see cref="CommandPermissionException"/></para>
        /// </summary>
        /// <param name="e">The exception to be checked.</param>
        /// <returns>Whether this is a known exception?</returns>
        private static bool CheckException(Exception e)
        {
            // A null exception counts as known.
            if (e == null)
            {
                return true;
            }

            Type[] knownExceptions = new Type[]
                                     {
                                         typeof(SecurityException),
                                         typeof(ApplicationCommandException),
                                         typeof(CommandPermissionException)
                                     };
            // Known types may also be found nested within the exception, as far as
            // FindKnownExceptions searches.
            Exception[] findKnonwEx = UiUtilities.FindKnownExceptions(e, knownExceptions);
            if (null != findKnonwEx && 0 < findKnonwEx.Length)
            {
                return true;
            }

            return false;
        }
    }
}
