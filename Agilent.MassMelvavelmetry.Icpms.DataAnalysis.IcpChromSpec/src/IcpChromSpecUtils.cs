/*
 * Runs an application command through the presentation state and turns the two command-failure
 * exceptions into a message box plus a return value: a permission refusal returns the exception
 * object itself, and any other command failure returns null. All other exceptions propagate
 * unchanged.
 */
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance;
using System;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class IcpChromSpecUtils
    {
        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <param name="cmd">The CMD.</param>
        /// <returns>System.Object.</returns>
        public static object ExecuteCommand(PresentationState state, AppCommandBase cmd)
        {
            object value;
            try
            {
                value = state.ExecuteCommand(cmd);
            }
            catch (CommandPermissionException _permissionEx)
            {
                UiUtilities.ShowExceptionMessage(null, _permissionEx);
                // Returning the exception instead of null lets callers test the result with "is
                // CommandPermissionException" and skip follow-up commands.
                return _permissionEx;
            }
            catch (ApplicationCommandException ex)
            {
                UiUtilities.ShowExceptionMessage(null, ex);
                return null;
            }
            catch (System.Exception)
            {
                throw;
            }

            return value;
        }
    }
}
