using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Settings panel contract; the button flags tell which buttons the host shows.
    /// </summary>
    public interface IUISettingsDisplay
    {
        IDataItem DataItem { get; }
        bool RunButton { get; }  // true if async
        string RunButtonTooltip { get; }
        bool SaveButton { get; }  // is this available for the item?
        bool ResetButton { get; }  // is this available for the item?
        bool DefaultButton { get; }  // is this available for the item?
        event UISettingsButtonPressEventHandler ButtonPressedEvent;
        // Used when calling operation on PSetPeakList from UI_BDA.DAIntegrate UIFormulaResult control.
        void FlushUserData();
        /// <summary>
        /// Hosts call these handlers directly to run the button actions, the same as a click.
        /// </summary>
        void OnSaveButton_Click(object sender, EventArgs e);
        void OnRunButton_Click(object sender, EventArgs e);
        void OnResetButton_Click(object sender, EventArgs e);
        void OnDefaultButton_Click(object sender, EventArgs e);
    }
}
