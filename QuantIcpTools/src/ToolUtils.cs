namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

internal sealed class ToolUtils
{
    private ToolUtils()
    {
    }
    /// <summary>
    /// Execute UIComand.
    /// </summary>
    /// <param name="uiState">UI state object.</param>
    /// <param name="type">UI comand type object.</param>
    /// <param name="parameters">UI comand's parameters.</param>
    /// <returns> true if command is executed successfully otherwise false.</returns>
    internal static bool ExecuteCommand( IUiState uiState,
                                       Type type,
                                       params object[] parameters)
    {
        // Known exceptions are shown to the user and reported as false; any other exception is
        // rethrown with its original stack.
        try
        {
            uiState.ExecuteCommand( type, parameters );
        }

        catch (Exception ex)
        {
            // Show error if the given exception is a handled exception type.
            if ( !ToolUtils.CheckException(uiState, ex ) )
            {
                // Avoid unhandled exception from tool handler.
                throw;
            }

            return false;
        }

        return true;
    }

    /// <summary>
    /// Execute UIComand at Progress Dialog mode.
    /// </summary>
    /// <param name="uiState">UI state object.</param>
    /// <param name="type">UI comand type object.</param>
    /// <param name="parameters">UI comand's parameters.</param>
    /// <returns> true if command is executed successfully otherwise false.</returns>
    internal static bool ExecuteCommandWithProgressDialog(IUiState uiState,
                                                          Type type,
                                                          params object[] parameters)
    {
        // Same error handling as ExecuteCommand, for commands run under the progress dialog.
        try
        {
            uiState.ExecuteCommandWithProgressDialog( type, parameters );
        }

        catch (Exception ex)
        {
            // Show error if the given exception is a handled exception type.
            if ( !ToolUtils.CheckException(uiState, ex ) )
            {
                // Avoid unhandled exception from tool handler.
                throw;
            }

            return false;
        }

        return true;
    }

    /// <summary>
    /// Initializes a state of the given <see base="IToolState"/> object.
    /// </summary>
    /// <param name="toolState">A <see base="IToolState"/> object to be initialized.</param>
    /// <param name="isEnabled">Active state value is set when "Enabled" property is true.</param>
    /// <param name="isChecked">Check state value is set when "Checked" property is true.</param>
    internal static void SetCheckToolState( IToolState toolState, bool isEnabled, bool isChecked )
    {
        toolState.Enabled = isEnabled;

        ICheckToolState checkToolState = toolState as ICheckToolState;
        if ( checkToolState != null )
        {
            // A disabled tool is never left checked, so the check mark cannot show a state the
            // user cannot change.
            checkToolState.Checked = ( toolState.Enabled ? isChecked : false );
        }
    }

    /// <summary>
    /// Show error for known exception types. Then pass the result to the caller.
    ///
    /// Perhaps the "known" exception types will need to be enhanced.
    /// </summary>
    /// <param name="uiState">UI state object.</param>
    /// <param name="ex">exception</param>
    /// <returns>true if the exception e is "known".</returns>
    internal static bool CheckException( IUiState uiState, Exception ex )
    {
        // A null exception counts as handled: true is returned and nothing is shown.
        if ( ex == null)
        {
            return true;
        }

        Exception[] exs = UiUtilities.FindKnownExceptions(ex,
            typeof(SecurityException),
            typeof(ApplicationCommandException));

        // The whole original exception is shown, not the matched inner one found in the chain.
        if ( exs != null && 0 < exs.Length )
        {
            uiState.ShowExceptionMessage( ex );
            return true;
        }

        return false;
    }

    /// <summary>
    /// Show error for known exception types. Then pass the result to the caller.
    /// </summary>
    /// <param name="uiState">UI state object.</param>
    /// <param name="ex">exception</param>
    /// <returns>true if the exception e is "known".</returns>
    internal static bool CheckExportException( IUiState uiState, Exception ex )
    {
        if ( ex == null)
        {
            return true;
        }

        // Export failures also accept file, duplicate name, UI and COM exceptions as known.
        Exception[] exs = UiUtilities.FindKnownExceptions(ex,
            typeof(SecurityException),
            typeof(ApplicationCommandException),
            typeof(IOException),
            typeof(DuplicateNameException),
            typeof(UIException),
            typeof(COMException));

        if ( exs != null && 0 < exs.Length )
        {
            uiState.ShowExceptionMessage( ex );
            return true;
        }

        return false;
    }

    /// <summary>
    /// Shows known report errors and returns true; besides security and command exceptions it
    /// accepts file and duplicate name errors, others return false.
    /// </summary>
    internal static bool CheckAreaPercentReportException( IUiState uiState, Exception ex )
    {
        if (ex == null)
        {
            return true;
        }

        Exception[] exs = UiUtilities.FindKnownExceptions(ex,
                                                          typeof(SecurityException),
                                                          typeof(ApplicationCommandException),
                                                          typeof(IOException),
                                                          typeof(DuplicateNameException));

        if (exs != null && 0 < exs.Length)
        {
            uiState.ShowExceptionMessage(ex);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Show error for known exception types. Then pass the result to the caller.
    /// </summary>
    /// <param name="uiState">UI state object.</param>
    /// <param name="ex">exception</param>
    /// <returns>true if the exception e is "known".</returns>
    internal static bool CheckOpenMethodException( IUiState uiState, Exception ex )
    {
        if ( ex == null)
        {
            return true;
        }

        Exception[] exs = UiUtilities.FindKnownExceptions(ex,
            typeof(SecurityException),
            typeof(ApplicationCommandException),
            typeof(UIException));

        if ( exs != null && 0 < exs.Length )
        {
            uiState.ShowExceptionMessage( ex );
            return true;
        }

        return false;
    }

    /// <summary>
    /// Get an active IGrid or return null.
    /// </summary>
    /// <param name="uiState"></param>
    internal static IGrid GetActiveGrid( IUiState uiState )
    {
        IPane pane = uiState.ActivePane;

        // Returns null when there is no active pane or the active pane is not a grid.
        return pane as IGrid;
    }

    /// <summary>
    /// Set ToolState's separator information.
    /// </summary>
    internal static void SetSeparatorToolState( IToolState toolState )
    {
        // The separator is written only when it differs from visibility, so an unchanged tool is
        // not touched.
        if ( toolState.Visible )
        {
            if ( !toolState.AddSeparator )
            {
                toolState.AddSeparator = true;
            }
        }
        else
        {
            if ( toolState.AddSeparator )
            {
                toolState.AddSeparator = false;
            }
        }
    }


    /// <summary>
    /// Returns true if the current analysis is valid.
    /// </summary>
    /// <param name="uiState"></param>
    /// <param name="mode"></param>
    internal static bool IsValidMenu(IUiState uiState, AnalysisMode mode)
    {
        string strMode = mode.ToString();

        // While a method is edited the mode of the edited method is checked instead of the loaded
        // analysis mode.
        return uiState.EditingMethod
            ? uiState.EditMethodState.CurrentAnalysisMode == strMode
            : uiState.GetAnalysisMode == strMode;
    }

    internal static string GetToolsCaption(string tooldefs)
    {
        string caption = string.Empty;
        StringBuilder strId = new StringBuilder(128);

        // The id is used as a format string, so a brace in tooldefs would make AppendFormat throw
        // a FormatException.
        strId.AppendFormat("Caption.Tool." + tooldefs);

        ResourceManager resources = new ResourceManager( @"Agilent.MassMelvavelmetry.Icpms.DataAnalysis.tools", Assembly.GetExecutingAssembly());
        // A new ResourceManager is built on every call; GetString returns null when the key is
        // missing from the resources.
        caption = resources.GetString(strId.ToString());

        return caption;
    }
} // ToolUtils
} // Agilent.MassMelvavelmetry.Icpms.DataAnalysis
