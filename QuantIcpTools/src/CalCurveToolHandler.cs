/*
 * Drives the toolbar and menu tools of the calibration-curve screen for the tool framework:
 * SetState refreshes each tool's enabled, visible, checked, tooltip and text-color state, and
 * Execute performs the action for the tool the user picked. Both methods cast the untyped UI state
 * to IUiState and switch on the tool's string Id, so any Id not listed is ignored. SetState and
 * Execute share the persistent settings in CalCurveConfiguration (the "apply to current cal" flag
 * and the ISTD change scope string); Execute writes them and a later SetState reads them back to
 * draw check marks. The label tools are colored by the private helpers, which expect Visible to
 * have been set first in the same case.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// CalCurve画面のツールを制御するクラス
    /// </summary>
    public class CalCurveToolHandler : IToolHandler
    {
        #region constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CalCurveToolHandler()
        {
        }

        #endregion constructor


        #region constant

        private const string CatEnter = "[ENTER] CalCurveToolHandler";
        private const string CatFinish = "[FINISH] CalCurveToolHandler";

        #endregion constant


        #region private field

        /// <summary>
        /// アプライド時の色
        /// </summary>
        /// <remarks>TURBOチューニングで環境は変わらないので起動時に取得してstaticで持っておく</remarks>
        [SuppressMessage("Microsoft.Usage", "CA2211")]
        private static Color s_appliedCalColor = UIConfiguration.AppliedCalForeColor;
        /// <summary>
        /// Like the cal color above, this is copied from UIConfiguration once, when the type is
        /// first initialized, so later changes to that setting are not seen. SetIstdForeColor uses
        /// it only when the stored ISTD scope is Sample.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211")]
        private static Color s_appliedSmplColor = UIConfiguration.AppliedSmplForeColor;

        #endregion


        #region IToolHandler メンバ

        #region SetState

        /// <summary>
        /// ツールの状態をセットする
        /// </summary>
        /// <param name="toolState">制御ツール</param>
        /// <param name="objUiState">UIState</param>
        public void SetState(IToolState toolState, object objUiState)
        {
            // The `as` cast gives null when the argument is not an IUiState, and every case below
            // dereferences uiState, so a matching tool Id would then throw NullReferenceException.
            IUiState uiState = objUiState as IUiState;

            // Tool Ids that match no case fall through the switch and leave toolState untouched.
            switch (toolState.Id)
            {
                #region 2軸自動調整 [CalCurve.AutoScale]

                // 2軸自動調整 [CalCurve.AutoScale]
                case "CalCurve.AutoScale":
                    // Passes two flags to ToolUtils.SetCheckToolState: whether the pane can
                    // auto-scale and its current AutoScale value, which Execute sets to true.
                    ToolUtils.SetCheckToolState(toolState, uiState.CalCurvePane.CanAutoScale, uiState.CalCurvePane.AutoScale);
                    break;

                #endregion 2軸自動調整 [CalCurve.AutoScale]

                #region X軸自動調整 [CalCurve.AutoScaleX]

                // X軸自動調整 [CalCurve.AutoScaleX]
                case "CalCurve.AutoScaleX":
                    // The X and Y auto-scale tools are one-shot commands rather than toggles, so
                    // only Enabled is set here; Execute calls AutoScaleX or AutoScaleY on the
                    // pane.
                    toolState.Enabled = uiState.CalCurvePane.CanAutoScale;
                    break;

                #endregion X軸自動調整 [CalCurve.AutoScaleX]

                #region Y軸自動調整 [CalCurve.AutoScaleY]

                // Y軸自動調整 [CalCurve.AutoScaleY]
                case "CalCurve.AutoScaleY":
                    toolState.Enabled = uiState.CalCurvePane.CanAutoScale;
                    break;

                #endregion Y軸自動調整 [CalCurve.AutoScaleY]

                #region ラベルレイアウト [CalCurve.Label.Layout]

                // ラベルレイアウト [CalCurve.Label.Layout]
                case "CalCurve.Label.Layout":
                    // Only disabled while a method is being edited; Execute has no case for this
                    // Id, so picking it does nothing in this handler.
                    toolState.Enabled = !uiState.EditingMethod;
                    break;

                #endregion ラベルレイアウト [CalCurve.Label.Layout]

                #region TWELVEモード [CalCurve.TwelveDisplayMode]

                // TWELVEモード [CalCurve.TwelveDisplayMode]
                case "CalCurve.TwelveDisplayMode":
                    // Twelve-compound display mode can only be switched on the FullQuant worktable
                    // tab; the pane's current TwelveDisplayMode flag drives the check mark.
                    ToolUtils.SetCheckToolState(toolState, uiState.CurrentWorktableTabKey == WorktableTabKey.FullQuant,
                                                uiState.CalCurvePane.TwelveDisplayMode);
                    break;

                #endregion TWELVEモード [CalCurve.TwelveDisplayMode]

                #region キャリブレーションテーブル表示 [CalCurve.ShowCalTable]

                // キャリブレーションテーブル表示 [CalCurve.ShowCalTable]
                case "CalCurve.ShowCalTable":
                    // The calibration table toggle is usable only with twelve mode off on the
                    // FullQuant tab, so turning twelve mode on greys it out even while
                    // ShowCalibrationTable stays true.
                    ToolUtils.SetCheckToolState(toolState,
                                                !uiState.CalCurvePane.TwelveDisplayMode &&
                                                uiState.CurrentWorktableTabKey == WorktableTabKey.FullQuant,
                                                uiState.CalCurvePane.ShowCalibrationTable);
                    break;

                #endregion キャリブレーションテーブル表示 [CalCurve.ShowCalTable]

                #region 前のエレメント [CalCurve.PrevCompound]

                // 前のエレメント [CalCurve.PrevCompound]
                case "CalCurve.PrevCompound":
                    // This condition must match the one in Execute, or the tooltip and enabled
                    // state would describe page navigation while Execute steps one compound, or
                    // the reverse. For example, twelve mode on but a tab other than FullQuant
                    // takes the else branch and uses HasPrevCompound.
                    if (uiState.CalCurvePane.TwelveDisplayMode
                            && uiState.CurrentWorktableTabKey == WorktableTabKey.FullQuant)
                    {
                        // In twelve mode the button moves by page, so it is enabled only when an
                        // earlier twelve-compound page exists, and never while a command runs or a
                        // method is being edited.
                        toolState.Enabled = !uiState.IsCommandRunning
                                            && !uiState.EditingMethod
                                            && uiState.HasPrevTwelveCompound;

                        toolState.TooltipText = Resources.TooltipCaption_CalPrevPage;
                    }
                    else
                    {
                        toolState.Enabled = !uiState.IsCommandRunning
                                            && !uiState.EditingMethod
                                            && uiState.HasPrevCompound;

                        toolState.TooltipText = Resources.TooltipCaption_CalPrevElement;
                    }
                    break;

                #endregion 前のエレメント [CalCurve.PrevCompound]

                #region 次のエレメント [CalCurve.NextCompound]

                // 次のエレメント [CalCurve.NextCompound]
                case "CalCurve.NextCompound":
                    // Mirror of the previous-compound case, using the next-page and next-compound
                    // flags and tooltips; its condition must also stay in step with Execute.
                    if (uiState.CalCurvePane.TwelveDisplayMode
                            && uiState.CurrentWorktableTabKey == WorktableTabKey.FullQuant)
                    {
                        toolState.Enabled = !uiState.IsCommandRunning
                                            && !uiState.EditingMethod
                                            && uiState.HasNextTwelveCompound;

                        toolState.TooltipText = Resources.TooltipCaption_CalNextPage;
                    }
                    else
                    {
                        toolState.Enabled = !uiState.IsCommandRunning
                                            && !uiState.EditingMethod
                                            && uiState.HasNextCompound;

                        toolState.TooltipText = Resources.TooltipCaption_CalNextElement;
                    }
                    break;

                #endregion 次のエレメント [CalCurve.NextCompound]

                #region ラベル表示(信号値/検量線)[CalCurve.Label.Fit]

                // ラベル表示(信号値/検量線)[CalCurve.Label.Fit]
                case "CalCurve.Label.Fit":
                    // The Fit, Origin, Weight and ISTD label tools share this base rule: disabled
                    // while editing a method, when the target compound is invalid, in twelve mode,
                    // or when the compound is an internal standard.
                    toolState.Enabled = !uiState.EditingMethod
                                        && uiState.IsCurrentTargetCompoundValid
                                        && !uiState.CalCurvePane.TwelveDisplayMode
                                        && !uiState.CalCurvePane.IsISTDCompound;

                    // Visible must be set before SetCFForeColor runs, because that helper returns
                    // early for invisible tools and would otherwise act on a stale value.
                    toolState.Visible = uiState.CurrentWorktableTabKey == WorktableTabKey.FullQuant;
                    // Called for the Fit and ISTD labels but not for Origin or Weight.
                    ToolUtils.SetSeparatorToolState(toolState);
                    // Colors the label with the applied-cal color when the master curve-fit
                    // setting for the current batch, sample and compound is dirty.
                    SetCFForeColor(toolState, uiState);
                    break;

                #endregion ラベル表示(信号値/検量線)[CalCurve.Label.Fit]

                #region ラベル表示(原点強制)[CalCurve.Label.Origin]

                // ラベル表示(原点強制補正)[CalCurve.Label.Origin]
                case "CalCurve.Label.Origin":
                    // Same enable and visibility rule as the Fit label; SetCFForeColor maps this
                    // Id to the CurveFitOrigin factor.
                    toolState.Enabled = !uiState.EditingMethod
                                        && uiState.IsCurrentTargetCompoundValid
                                        && !uiState.CalCurvePane.TwelveDisplayMode
                                        && !uiState.CalCurvePane.IsISTDCompound;

                    toolState.Visible = uiState.CurrentWorktableTabKey == WorktableTabKey.FullQuant;
                    SetCFForeColor(toolState, uiState);
                    break;

                #endregion ラベル表示(原点強制)[CalCurve.Label.Origin]

                #region ラベル表示(重みづけ)[CalCurve.Label.Weight]

                // ラベル表示(重みづけ)[CalCurve.Label.Weight]
                case "CalCurve.Label.Weight":
                    // Same enable and visibility rule as the Fit label; SetCFForeColor maps this
                    // Id to the CurveFitWeight factor.
                    toolState.Enabled = !uiState.EditingMethod
                                        && uiState.IsCurrentTargetCompoundValid
                                        && !uiState.CalCurvePane.TwelveDisplayMode
                                        && !uiState.CalCurvePane.IsISTDCompound;

                    toolState.Visible = uiState.CurrentWorktableTabKey == WorktableTabKey.FullQuant;
                    SetCFForeColor(toolState, uiState);
                    break;

                #endregion ラベル表示(重みづけ)[CalCurve.Label.Weight]

                #region ラベル表示(内標準)[CalCurve.Label.ISTD]

                // ラベル表示(内標準)[CalCurve.Label.ISTD]
                case "CalCurve.Label.ISTD":
                    // Adds the extra rule from CanAppliedCustomISTD, which rejects some pairings
                    // of the stored ISTD scope with the current sample's state.
                    toolState.Enabled = !uiState.EditingMethod
                                        && uiState.IsCurrentTargetCompoundValid
                                        && !uiState.CalCurvePane.TwelveDisplayMode
                                        && !uiState.CalCurvePane.IsISTDCompound
                                        && CanAppliedCustomISTD(toolState, uiState);      // 裏ルールを反映

                    // Shown only on the FullQuant tab and hidden when ToolUtils.IsValidMenu
                    // reports the Special_OtherThanQuant analysis mode.
                    toolState.Visible = uiState.CurrentWorktableTabKey == WorktableTabKey.FullQuant && !ToolUtils.IsValidMenu(uiState, AnalysisMode.Special_OtherThanQuant);
                    ToolUtils.SetSeparatorToolState(toolState);
                    // Runs after Visible is set; the helper returns without recoloring when the
                    // label is hidden.
                    SetIstdForeColor(toolState, uiState);
                    break;

                #endregion ラベル表示(内標準)[CalCurve.Label.ISTD]

                #region 計算式情報([CalCurve.CurveFitInfo])

                // 計算式情報[CalCurve.CurveFitInfo]
                case "CalCurve.CurveFitInfo":
                    // The fit-info toggle needs the FullQuant tab and no method editing; Execute
                    // flips CurveFitInfo on the pane.
                    ToolUtils.SetCheckToolState(toolState,
                                                !uiState.EditingMethod && uiState.CurrentWorktableTabKey == WorktableTabKey.FullQuant,
                                                uiState.CalCurvePane.CurveFitInfo);
                    break;

                #endregion 計算式情報([CalCurve.CurveFitInfo])

                #region LogScaleX [CalCurve.LogScaleX]

                // LogScaleX [CalCurve.LogScaleX]
                case "CalCurve.LogScaleX":
                    // Passing true keeps log-scale X usable in every state; only the check mark
                    // follows the pane flag.
                    ToolUtils.SetCheckToolState(toolState, true, uiState.CalCurvePane.IsLogScaleX);
                    break;

                #endregion LogScaleX [CalCurve.LogScaleX]

                #region LogScaleY [CalCurve.LogScaleY]

                // LogScaleY [CalCurve.LogScaleY]
                case "CalCurve.LogScaleY":
                    // Same as log-scale X: always usable, checked from the pane's IsLogScaleY
                    // flag.
                    ToolUtils.SetCheckToolState(toolState, true, uiState.CalCurvePane.IsLogScaleY);
                    break;

                #endregion LogScaleY [CalCurve.LogScaleY]

                #region 変更(CalCurve Only)[CalCurve.ApplyChangeToCurretnCal]

                // 変更(CalCurve Only)[CalCurve.ApplyChangeToCurretnCal]
                case "CalCurve.ApplyChangeToCurretnCal":
                    // The checked value comes from the static CalCurveConfiguration setting rather
                    // than from the pane, and the tool is locked during method editing and
                    // acquisition.
                    ToolUtils.SetCheckToolState(toolState, !uiState.EditingMethod && !uiState.IsAcquisition,
                                                CalCurveConfiguration.ApplyChangeToCurretnCal);
                    break;

                #endregion 変更(CalCurve Only)[CalCurve.ApplyChangeToCurretnCal]

                #region ISTD変更時の内部標準物質の反映元スコープ

                // ISTD変更時の内部標準物質の反映元
                case "CalCurve.ApplyISTDChangeTo":
                    // Parent entry for the three scope choices below; it is only enabled or hidden
                    // here, and Execute has no case for it.
                    toolState.Enabled = !uiState.EditingMethod && !uiState.IsAcquisition;
                    // Hidden in the same Special_OtherThanQuant mode that hides the ISTD label, so
                    // the scope choices are not offered there.
                    toolState.Visible = !ToolUtils.IsValidMenu(uiState, AnalysisMode.Special_OtherThanQuant); // TCA Menu can not select Current Sample
                    break;

                // すべての試料
                case "CalCurve.ApplyISTDChangeToAll":
                    // Each of the three scope tools is checked when the stored scope string equals
                    // one ISTDScope name, so at most one is checked; a stored value matching none
                    // leaves all three unchecked.
                    ToolUtils.SetCheckToolState(toolState, !uiState.EditingMethod && !uiState.IsAcquisition,
                                                CalCurveConfiguration.ApplyISTDChangeScope == ISTDScope.All.ToString());
                    break;

                // 現在の試料群
                case "CalCurve.ApplyISTDChangeToCurrentCal":
                    // Checked when the stored scope equals the name of ISTDScope.Cal, the value
                    // Execute writes for this Id.
                    ToolUtils.SetCheckToolState(toolState, !uiState.EditingMethod && !uiState.IsAcquisition,
                                                CalCurveConfiguration.ApplyISTDChangeScope == ISTDScope.Cal.ToString());
                    break;

                // 現在の試料
                case "CalCurve.ApplyISTDChangeToCurrentSample":
                    // Checked when the stored scope equals the name of ISTDScope.Sample, the value
                    // Execute writes for this Id.
                    ToolUtils.SetCheckToolState(toolState, !uiState.EditingMethod && !uiState.IsAcquisition,
                                                CalCurveConfiguration.ApplyISTDChangeScope == ISTDScope.Sample.ToString());
                    break;

                #endregion ISTD変更時の内部標準物質の反映元スコープ

                #region サマリー出力[CalCurve.ExportSummary]

                // サマリー出力[CalCurve.ExportSummary]
                case "CalCurve.ExportSummary":
                    // Summary export needs a loaded batch that holds more than the dummy row, and
                    // no running command.
                    toolState.Enabled = uiState.HasBatch && !uiState.HasOnlyDummyRow
                                    && !uiState.IsCommandRunning;
                    break;

                #endregion サマリー出力[CalCurve.ExportSummary]

                #region 印刷[CalCurve.PrintCalibrationInfo]

                // 印刷[CalCurve.PrintCalibrationInfo]
                case "CalCurve.PrintCalibrationInfo":
                    // Printing uses the same enable rule as the summary export.
                    toolState.Enabled = uiState.HasBatch && !uiState.HasOnlyDummyRow
                                    && !uiState.IsCommandRunning;
                    break;

                #endregion 印刷[CalCurve.PrintCalibrationInfo]
            }
        }
        // SetState

        #endregion SetState

        #region Execute

        /// <summary>
        /// 実行
        /// </summary>
        /// <param name="tool">制御ツール</param>
        /// <param name="objUiState">UIState</param>
        public void Execute(IToolState tool, object objUiState)
        {
            // Same cast as in SetState; a non-IUiState argument leaves uiState null and the
            // matching case throws.
            IUiState uiState = objUiState as IUiState;

            switch (tool.Id)
            {
                #region 2軸自動調整 [CalCurve.AutoScale]

                // 2軸自動調整 [CalCurve.AutoScale]
                case "CalCurve.AutoScale":
                    // Unlike the other check tools, this one sets AutoScale to true instead of
                    // toggling it, so picking it again while checked does not switch it off.
                    uiState.CalCurvePane.AutoScale = true;
                    break;

                #endregion 2軸自動調整 [CalCurve.AutoScale]

                #region X軸自動調整 [CalCurve.AutoScaleX]

                // X軸自動調整 [CalCurve.AutoScaleX]
                case "CalCurve.AutoScaleX":
                    // Rescales only the X axis; SetState enables this command only when
                    // CanAutoScale is true.
                    uiState.CalCurvePane.AutoScaleX();
                    break;

                #endregion X軸自動調整 [CalCurve.AutoScaleX]

                #region Y軸自動調整 [CalCurve.AutoScaleY]

                // Y軸自動調整 [CalCurve.AutoScaleY]
                case "CalCurve.AutoScaleY":
                    uiState.CalCurvePane.AutoScaleY();
                    break;

                #endregion Y軸自動調整 [CalCurve.AutoScaleY]

                #region TWELVEモード [CalCurve.TwelveDisplayMode]

                // TWELVEモード [CalCurve.TwelveDisplayMode]
                case "CalCurve.TwelveDisplayMode":
                    // Flips twelve-compound mode; the next SetState then changes the enable rules
                    // of the navigation, label and calibration-table tools.
                    uiState.CalCurvePane.TwelveDisplayMode = !uiState.CalCurvePane.TwelveDisplayMode;
                    break;

                #endregion TWELVEモード [CalCurve.TwelveDisplayMode]

                #region キャリブレーションテーブル表示 [CalCurve.ShowCalTable]

                // キャリブレーションテーブル表示 [CalCurve.ShowCalTable]
                case "CalCurve.ShowCalTable":
                    // Flips the table flag; SetState allows this only outside twelve mode on the
                    // FullQuant tab.
                    uiState.CalCurvePane.ShowCalibrationTable = !uiState.CalCurvePane.ShowCalibrationTable;
                    break;

                #endregion キャリブレーションテーブル表示 [CalCurve.ShowCalTable]

                #region 前のエレメント [CalCurve.PrevCompound]

                // 前のエレメント [CalCurve.PrevCompound]
                case "CalCurve.PrevCompound":
                    {
                        // The wait cursor object is disposed when the using block ends, even if
                        // navigation throws.
                        using (new ShowWaitCursor())
                        {
                            // Same condition as in SetState for this Id, so the action matches the
                            // tooltip shown: page navigation in twelve mode on the FullQuant tab,
                            // compound navigation otherwise.
                            if (uiState.CalCurvePane.TwelveDisplayMode && uiState.CurrentWorktableTabKey == WorktableTabKey.FullQuant)
                            {
                                uiState.PrevTwelveCompound();
                            }
                            else
                            {
                                uiState.PrevCompound();
                            }
                            // Scrolls after navigation so the worktable shows the element that has
                            // just become current.
                            uiState.WorktablePane.ScrollToCurrentElement();
                        }
                    }
                    break;

                #endregion 前のエレメント [CalCurve.PrevCompound]

                #region 次のエレメント [CalCurve.NextCompound]

                // 次のエレメント [CalCurve.NextCompound]
                case "CalCurve.NextCompound":
                    {
                        using (new ShowWaitCursor())
                        {
                            // Mirror of the previous-compound branch, moving forward by page or by
                            // compound.
                            if (uiState.CalCurvePane.TwelveDisplayMode && uiState.CurrentWorktableTabKey == WorktableTabKey.FullQuant)
                            {
                                uiState.NextTwelveCompound();
                            }
                            else
                            {
                                uiState.NextCompound();
                            }
                            // Keeps the worktable in step with the compound just selected.
                            uiState.WorktablePane.ScrollToCurrentElement();
                        }
                    }
                    break;

                #endregion 次のエレメント [CalCurve.NextCompound]

                #region 計算式情報[CalCurve.CurveFitInfo]

                // 計算式情報[CalCurve.CurveFitInfo]
                case "CalCurve.CurveFitInfo":
                    // Flips the fit-info flag; SetState reads it back as the check mark.
                    uiState.CalCurvePane.CurveFitInfo = !uiState.CalCurvePane.CurveFitInfo;
                    break;

                #endregion 計算式情報[CalCurve.CurveFitInfo]

                #region LogScaleX [CalCurve.LogScaleX]

                // LogScaleX [CalCurve.LogScaleX]
                case "CalCurve.LogScaleX":
                    // Toggles the X axis between log and linear scale; SetState shows the new
                    // value as the check mark.
                    uiState.CalCurvePane.IsLogScaleX = !uiState.CalCurvePane.IsLogScaleX;
                    break;

                #endregion LogScaleX [CalCurve.LogScaleX]

                #region LogScaleY [CalCurve.LogScaleY]

                // LogScaleY [CalCurve.LogScaleY]
                case "CalCurve.LogScaleY":
                    // Toggles the Y axis between log and linear scale; SetState shows the new
                    // value as the check mark.
                    uiState.CalCurvePane.IsLogScaleY = !uiState.CalCurvePane.IsLogScaleY;
                    break;

                #endregion LogScaleY [CalCurve.LogScaleY]

                #region 変更(CalCurve Only)[CalCurve.ApplyChangeToCurretnCal]

                // 変更(CalCurve Only)[CalCurve.ApplyChangeToCurretnCal]
                case "CalCurve.ApplyChangeToCurretnCal":
                    // Toggles the static setting, which the next SetState reads back as the check
                    // mark.
                    CalCurveConfiguration.ApplyChangeToCurretnCal = !CalCurveConfiguration.ApplyChangeToCurretnCal;
                    break;

                #endregion 変更(CalCurve Only)[CalCurve.ApplyChangeToCurretnCal]

                #region ISTD変更時の内部標準物質の反映元スコープ

                // ISTD変更時の反映元スコープを[すべての試料]に
                case "CalCurve.ApplyISTDChangeToAll":
                    // The scope is stored as the enum member's name string; SetState, both scope
                    // checks and SetIstdForeColor compare against the same ToString values, so all
                    // of them must keep using names.
                    CalCurveConfiguration.ApplyISTDChangeScope = ISTDScope.All.ToString();
                    break;

                // ISTD変更時検の反映元スコープを[現在の試料群]に
                case "CalCurve.ApplyISTDChangeToCurrentCal":
                    // Stores the Cal scope name; while it is stored and the current sample has a
                    // custom ISTD, the ISTD label is disabled.
                    CalCurveConfiguration.ApplyISTDChangeScope = ISTDScope.Cal.ToString();
                    break;

                // ISTD変更時の検の反映元スコープを[現在の試料]に
                case "CalCurve.ApplyISTDChangeToCurrentSample":
                    // Stores the Sample scope name; while it is stored and the current sample is
                    // in the calibration category, the ISTD label is disabled.
                    CalCurveConfiguration.ApplyISTDChangeScope = ISTDScope.Sample.ToString();
                    break;

                #endregion ISTD変更時の内部標準物質の反映元スコープ

                #region サマリー出力[CalCurve.ExportSummary]

                // サマリー出力[CalCurve.ExportSummary]
                case "CalCurve.ExportSummary":
                    // Only export failures that ToolUtils.CheckExportException accepts are
                    // absorbed here.
                    try
                    {
                        ExportSummaryHelper.Do(uiState);
                    }
                    catch (Exception ex)
                    {
                        if (!ToolUtils.CheckExportException(uiState, ex))
                        {
                            // A bare throw rethrows the original exception with its stack trace
                            // when the check returns false.
                            throw;
                        }
                    }
                    break;

                #endregion サマリー出力[CalCurve.ExportSummary]

                #region 印刷[CalCurve.PrintCalibrationInfo]

                // 印刷[CalCurve.PrintCalibrationInfo]
                case "CalCurve.PrintCalibrationInfo":
                    // Printing is delegated to the pane; SetState enables it only with a real
                    // batch loaded and no command running.
                    uiState.CalCurvePane.PrintCalibrationInfo();
                    break;

                #endregion 印刷[CalCurve.PrintCalibrationInfo]
            }
        }
        // Execute

        #endregion Execute

        #endregion IToolHandler メンバ


        #region private method

        /// <summary>
        /// カスタムISTDを適用できるかどうか
        /// </summary>
        /// <param name="toolState">制御ツール</param>
        /// <param name="uiState">UIState</param>
        /// <returns>適用できる場合true</returns>
        private bool CanAppliedCustomISTD(IToolState toolState, IUiState uiState)
        {
            // Both checks are computed and both must pass.
            bool canCurrentSample = _CanAppliedScopeCrntSmpl(toolState, uiState);
            bool canCurrentCalib = _CanAppliedScopeCrntCalib(toolState, uiState);

            // For example, with scope Cal and a custom ISTD on the current sample the second check
            // fails, so the result is false and the ISTD label is disabled.
            return canCurrentSample && canCurrentCalib;
        }

        /// <summary>
        /// 反映元スコープ[現在の試料]で適用できるかどうか
        /// </summary>
        /// <param name="toolState">制御ツール</param>
        /// <param name="uiState">UIState</param>
        /// <returns>適用できる場合true</returns>
        private bool _CanAppliedScopeCrntSmpl(IToolState toolState, IUiState uiState)
        {
            string scope = CalCurveConfiguration.ApplyISTDChangeScope;

            // Fails only when the current sample is in the calibration category and the stored
            // scope is Sample; any other combination passes.
            return !uiState.IsCurrentSampleCalibCategory || scope != ISTDScope.Sample.ToString();
        }

        /// <summary>
        /// 反映元スコープ[現在の試料群]で適用できるかどうか
        /// </summary>
        /// <param name="toolState">制御ツール</param>
        /// <param name="uiState">UIState</param>
        /// <returns>適用できる場合true</returns>
        private bool _CanAppliedScopeCrntCalib(IToolState toolState, IUiState uiState)
        {
            string scope = CalCurveConfiguration.ApplyISTDChangeScope;

            // Fails only when the current sample has a custom ISTD and the stored scope is Cal;
            // any other combination passes.
            return !uiState.IsExistCustomISTDCrntSample || scope != ISTDScope.Cal.ToString();
        }

        /// <summary>
        /// 検量線設定ラベルの文字色をセットする
        /// </summary>
        /// <param name="toolState">制御ツール</param>
        /// <param name="uiState">UIState</param>
        private void SetCFForeColor(IToolState toolState, IUiState uiState)
        {
            // A hidden tool keeps whatever TextColor it had before.
            if (!toolState.Visible)
            {
                return;
            }

            // The default factor is overwritten for each handled Id; isTarget stops other Ids from
            // being colored with it.
            MasterCurveFitFactor factor = MasterCurveFitFactor.CurveFit;
            bool isTarget = false;

            switch (toolState.Id)
            {
                case "CalCurve.Label.Fit":
                    factor = MasterCurveFitFactor.CurveFit;
                    isTarget = true;
                    break;

                case "CalCurve.Label.Origin":
                    factor = MasterCurveFitFactor.CurveFitOrigin;
                    isTarget = true;
                    break;

                case "CalCurve.Label.Weight":
                    factor = MasterCurveFitFactor.CurveFitWeight;
                    isTarget = true;
                    break;
            }

            // Ids other than the Fit, Origin and Weight labels leave the color unchanged.
            if (!isTarget)
            {
                return;
            }

            // The dirty flag is looked up for the current batch, sample and compound under the
            // factor chosen above, for example CurveFitWeight for the Weight label.
            if (uiState.GetMasterCFDirty(uiState.CurrentBatchId, uiState.CurrentSampleId, uiState.CurrentCompoundId, factor))
            {
                // Dirty settings use the applied-cal color read at startup; the else branch
                // restores the system's normal text color so an earlier highlight is cleared.
                toolState.TextColor = s_appliedCalColor;
            }
            else
            {
                toolState.TextColor = SystemColors.ControlText;
            }
        }

        /// <summary>
        /// 内標準ラベルの文字色をセットする
        /// </summary>
        /// <param name="toolState">制御ツール</param>
        /// <param name="uiState">UIState</param>
        private void SetIstdForeColor(IToolState toolState, IUiState uiState)
        {
            // A hidden ISTD label keeps its previous TextColor.
            if (!toolState.Visible)
            {
                return;
            }

            string scope;
            // Stays the normal system text color when nothing is dirty or when the reported scope
            // is neither Cal nor Sample, for example All.
            Color color = SystemColors.ControlText;

            // The lookup returns whether the master ISTD setting is dirty and reports through
            // scope the name of the scope it was applied with.
            if (uiState.GetMasterIstdDirty(uiState.CurrentBatchId, uiState.CurrentSampleId, uiState.CurrentCompoundId, out scope))
            {
                if (scope == ISTDScope.Cal.ToString())
                {
                    color = s_appliedCalColor;
                }
                else if (scope == ISTDScope.Sample.ToString())
                {
                    color = s_appliedSmplColor;
                }
            }

            // The color is always assigned here, so a label that is no longer dirty loses its
            // earlier highlight.
            toolState.TextColor = color;
        }

        #endregion private method

    }
    // CalCurveToolHandler
}
