/*
 * Keeps four calibration toolbar combo boxes (curve fit type, origin, weighting and ISTD) in step
 * with the current target compound, and turns a user's pick into a sequence of batch commands. The
 * constructor subscribes to navigator and presentation-state events. Those handlers set mode flags
 * (isSuspend, isOpneing, isMethodApplied, isCompoundKeyChanging, m_changing) and call
 * SetComboStates, which rebuilds item lists and selections from the current rows. The toolbar
 * manager calls SetState to enable, show and colour each combo, and Execute to act on a selection.
 * Execute returns early while m_changing is set, so selections made by code issue no commands.
 * Otherwise it builds master-data, attribute, ISTD, calibrate and quantitate commands and runs
 * them in order through ExecuteCommand.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Provides calibration related tools handler.
	/// </summary>
	internal class CalibrationSystemToolHandler : IToolHandler
	{
		#region Consts
		private const string CatBase = "CalibrationSystemToolHandler";
		private const string CatEnter = "[Enter]CalibrationSystemToolHandler";
		private const string CatFinish = "[FInish]CalibrationSystemToolHandler";
		/// <summary>
		/// Category passed to Trace.WriteLineIf when a stored value cannot be turned into a combo
		/// selection.
		/// </summary>
		private const string CatError = "[ERROR] CalibrationSystemToolHandler";
		#endregion

		#region Private fields
		/// <summary>
		/// Supplies the current batch, sample, compound and ISTD rows and raises the events handled
		/// below; Dispose sets it to null after unsubscribing.
		/// </summary>
		DataNavigator m_dataNavigator;
	    /// <summary>
	    /// Owns the combo tools: they are registered in Initialize and looked up by id in
	    /// SetComboStates and Execute.
	    /// </summary>
	    private ToolbarsManagerBase m_toolbarsManager;

		// 우선적으로 Calibration탭에서 해당 Curve fit type combo를 Master와 동기화 시키기 위한 변수
		// 이 변수가 true이면 combo세팅이 바꼈다고 Scopy에서 알려주는 Event가 발생하더라도 RUN command가 발생되지 않도록 한다.
		private bool m_changing;

		/// <summary>
		/// Set by OnTargetCompoundRowChanged and consumed by OnCommandEnd, so any number of row
		/// changes during one command lead to a single combo refresh when the command ends.
		/// </summary>
		private bool m_dataChanged;
		/// <summary>
		/// True between BatchFileOpening and BatchOpenAccomplished; the navigate, compound key,
		/// command end and row change handlers return at once while it is set, and their events are
		/// dropped rather than queued.
		/// </summary>
		private bool isSuspend;
		/// <summary>
		/// True only while OnBatchOpenAccomplished runs SetComboStates; it forces every combo's
		/// items to be cleared and rebuilt and the ISTD tune step dictionary to be recomputed.
		/// </summary>
		private bool isOpneing = false;
		/// <summary>
		/// True only while OnApplyMethodAccomplished runs SetComboStates, with the same rebuild
		/// effect as isOpneing.
		/// </summary>
		private bool isMethodApplied = false;
		/// <summary>
		/// False until the first SetComboStates pass ends; while false each combo is Reset before
		/// being filled. Nothing in this class sets it back to false.
		/// </summary>
		private bool m_register;
		/// <summary>
		/// True only during OnCompoundKeyChange; lets the ISTD combo rebuild its items for the new
		/// compound's tune step when ISTDs span more than one tune step.
		/// </summary>
		private bool isCompoundKeyChanging;

		/// <summary>
		/// Static, so every instance shares these colors and each new instance overwrites them from
		/// UIConfiguration in its constructor.
		/// </summary>
		private static Color s_appliedCalColor;
		private static Color s_appliedSmplColor;

		/// <summary>
		/// ISTD compound keys grouped by tune step, plus a VIS key for each VIS-checked ISTD. It is
		/// rebuilt only on batch open or method apply, but read on every refresh to fill the ISTD
		/// combo for the current compound's tune step.
		/// </summary>
		private Dictionary<int, List<CompoundKey>> m_tuneCompoundKeyDict;
		#endregion

		#region constructor
		/// <summary>
		/// Subscribes seven handlers; Dispose removes the same seven, so any subscription added
		/// here needs a matching removal there.
		/// </summary>
		internal CalibrationSystemToolHandler(DataNavigator navigator, ToolbarsManagerBase toolbarsManager)
		{
			m_dataNavigator = navigator;
		    m_toolbarsManager = toolbarsManager;

			s_appliedCalColor = UIConfiguration.AppliedCalForeColor;
			s_appliedSmplColor = UIConfiguration.AppliedSmplForeColor;
			m_tuneCompoundKeyDict = new Dictionary<int, List<CompoundKey>>();

			m_dataNavigator.NavigateChange += OnNavigateChange;
			m_dataNavigator.CompoundKeyChange += OnCompoundKeyChange;
			m_dataNavigator.PresentationState.Context.CommandEnd += OnCommandEnd;
			m_dataNavigator.PresentationState.Context.QuantitationDataSet.TargetCompound.RowChanged += OnTargetCompoundRowChanged;
			m_dataNavigator.PresentationState.BatchFileOpening += this.OnBatchFileOpening;
			m_dataNavigator.PresentationState.BatchOpenAccomplished += this.OnBatchOpenAccomplished;
			m_dataNavigator.PresentationState.ApplyMethodAccomplished += this.OnApplyMethodAccomplished;
		}

		~CalibrationSystemToolHandler()
		{
		}

		/// <summary>
		/// Release handler and unregister event handers.
		/// </summary>
		internal void Dispose()
		{
			// The null check makes Dispose repeatable: a second call finds no navigator and skips
			// the unsubscribing.
			if (m_dataNavigator != null)
			{
				m_dataNavigator.NavigateChange -= OnNavigateChange;
				m_dataNavigator.CompoundKeyChange -= OnCompoundKeyChange;
				m_dataNavigator.PresentationState.Context.CommandEnd -= OnCommandEnd;
				m_dataNavigator.PresentationState.Context.QuantitationDataSet.TargetCompound.RowChanged -= OnTargetCompoundRowChanged;
				m_dataNavigator.PresentationState.BatchFileOpening -= this.OnBatchFileOpening;
				m_dataNavigator.PresentationState.BatchOpenAccomplished -= this.OnBatchOpenAccomplished;
				m_dataNavigator.PresentationState.ApplyMethodAccomplished -= this.OnApplyMethodAccomplished;

				m_dataNavigator = null;
			}

			// Takes the object off the finalization queue, so the empty finalizer is not run for a
			// disposed instance.
			GC.SuppressFinalize(this);
		}

		#endregion

		#region Initialize
		/// <summary>
		/// Registers the four combo tools; SetComboStates and SetState act only on tools that
		/// GetTool can find, so this must run first. One ComboBoxDefinition is reused, so the
		/// Category set once below is the value in place for all four AddTool calls.
		/// </summary>
		internal void Initialize()
		{
			ComboBoxDefinition comboDef = new ComboBoxDefinition();

			comboDef.Id = "SystemTool.Fit";
			comboDef.Category = "SystemTool.Calibration";
			// Caption and tooltip are simply the tool id.
			comboDef.Caption = comboDef.Id;
			comboDef.Tooltip = comboDef.Id;
			m_toolbarsManager.AddTool(comboDef);

			comboDef.Id = "SystemTool.Origin";
			comboDef.Caption = comboDef.Id;
			comboDef.Tooltip = comboDef.Id;
			m_toolbarsManager.AddTool(comboDef);

			comboDef.Id = "SystemTool.Weight";
			comboDef.Caption = comboDef.Id;
			comboDef.Tooltip = comboDef.Id;
			m_toolbarsManager.AddTool(comboDef);

			comboDef.Id = "SystemTool.ISTD";
			comboDef.Caption = comboDef.Id;
			comboDef.Tooltip = comboDef.Id;
			m_toolbarsManager.AddTool(comboDef);
		}

		#endregion

		#region private methods
		/// <summary>
		/// Set combo box states
		/// </summary>
		private void SetComboStates()
		{
			// May be null when no compound is current; each section then leaves its combo with no
			// valid selection (index -1, or the ISTD none item).
			QuantitationDataSet.TargetCompoundRow targetCompoundRow = m_dataNavigator.CurrentCompoundRow;

			// curve fit type
			IComboBoxToolState crvCombo = m_toolbarsManager.GetTool("SystemTool.Fit") as IComboBoxToolState;
			if (crvCombo != null)
			{
				// Before the first full pass each combo is Reset; once m_register is true, resets
				// are skipped and the existing items are kept.
				if (!m_register)
				{
					crvCombo.Reset();
				}

				// On batch open or method apply the list is emptied so the block below rebuilds
				// it, since standard addition mode may have changed.
				if (isOpneing || isMethodApplied)
				{
					crvCombo.ClearItems();
				}

				// Items are added only to an empty combo, so on ordinary navigation the existing
				// list is reused and only the selection changes.
				if (crvCombo.ItemCount == 0)
				{
					foreach (IcpCurveFitType curveFitType in CalCurveConfiguration.GetAvailableCurveFitTypes())
					{
						// Quadratic is left out in standard addition mode; every other available
						// fit type is always listed.
						if ((curveFitType != IcpCurveFitType.fitQuadratic) || (!m_dataNavigator.IsStandardAdditionMode))
						{
							crvCombo.AddItem(curveFitType, curveFitType.LocalizeEnumString());
						}
					}
				}

				bool exist = false;
				if (targetCompoundRow != null && !targetCompoundRow.IsCurveFitNull())
				{
					try
					{
						// The row stores the enum name as a string; an unknown name makes
						// Enum.Parse throw, which is logged and leaves exist false.
						IcpCurveFitType curveFitType = (IcpCurveFitType)Enum.Parse(typeof(IcpCurveFitType), targetCompoundRow.CurveFit);
						crvCombo.SelectedItem = curveFitType;
						exist = true;
					}
					catch (Exception ex)
					{
						Trace.WriteLineIf(ts.TraceError, "Failed to set curve fit type to combo box tool:" + targetCompoundRow.CurveFit + ".\r\n" + ex, CatError);
					}
				}

				if (!exist)
				{
					// With no row, a null column or a parse failure, the selection is cleared
					// instead of keeping the previous compound's value.
					crvCombo.SelectedIndex = -1;
				}
			}

			// curve fit origin
			crvCombo = m_toolbarsManager.GetTool("SystemTool.Origin") as IComboBoxToolState;
			if (crvCombo != null)
			{
				if (!m_register)
				{
					crvCombo.Reset();
				}

				if (isOpneing || isMethodApplied)
				{
					crvCombo.ClearItems();
				}

				if (crvCombo.ItemCount == 0)
				{
					foreach (IcpCurveFitOrigin curveFitOrigin in CalCurveConfiguration.GetAvailableCurveFitOrigins())
					{
						// originIgnore is left out in standard addition mode, mirroring the
						// Quadratic rule for fit types.
						if ((curveFitOrigin != IcpCurveFitOrigin.originIgnore) || (!m_dataNavigator.IsStandardAdditionMode))
						{
							crvCombo.AddItem(curveFitOrigin, curveFitOrigin.LocalizeEnumString());
						}
					}
				}

				bool exist = false;
				if (targetCompoundRow != null && !targetCompoundRow.IsCurveFitOriginNull())
				{
					try
					{
						IcpCurveFitOrigin curveFitOrigin = (IcpCurveFitOrigin)Enum.Parse(typeof(IcpCurveFitOrigin), targetCompoundRow.CurveFitOrigin);
						crvCombo.SelectedItem = curveFitOrigin;
						exist = true;
					}
					catch (Exception ex)
					{
						Trace.WriteLineIf(ts.TraceError, "Failed to set curve fit origin to combo box tool:" + targetCompoundRow.CurveFitOrigin + "\r\n" + ex, CatError);
					}
				}

				if (!exist)
				{
					crvCombo.SelectedIndex = -1;
				}
			}

			// weighting
			crvCombo = m_toolbarsManager.GetTool("SystemTool.Weight") as IComboBoxToolState;
			if (crvCombo != null)
			{
				if (!m_register)
				{
					crvCombo.Reset();
				}

				if (isMethodApplied || isOpneing)
				{
					crvCombo.ClearItems();
				}

				if (crvCombo.ItemCount == 0)
				{
					// Relative weighting is offered only when the batch analysis mode is
					// Spectrum.
					bool exceptRelative = (m_dataNavigator.GetBatchAnalysisMode != AnalysisMode.Spectrum.ToString());
					// Example: in any batch mode other than Spectrum, exceptRelative is true and
					// weightOneOverSDSquared is skipped; in Spectrum mode every available
					// weighting is listed.
					foreach (IcpCurveFitWeighting curveFitWeighting in CalCurveConfiguration.GetAvailableCurveFitWeightings())
					{
						if ((curveFitWeighting != IcpCurveFitWeighting.weightOneOverSDSquared) || (!exceptRelative))
						{
							crvCombo.AddItem(curveFitWeighting, curveFitWeighting.LocalizeEnumString());
						}
					}
				}

				bool exist = false;
				if (targetCompoundRow != null && !targetCompoundRow.IsCurveFitWeightNull())
				{
					try
					{
						IcpCurveFitWeighting curveFitWeighting = (IcpCurveFitWeighting)Enum.Parse(typeof(IcpCurveFitWeighting), targetCompoundRow.CurveFitWeight);
						crvCombo.SelectedItem = curveFitWeighting;
						exist = true;
					}
					catch (Exception ex)
					{
						Trace.WriteLineIf(ts.TraceError, "Failed to set curve fit weighting to combo box tool:" + targetCompoundRow.CurveFitWeight + "\r\n" + ex, CatError);
					}
				}

				if (!exist)
				{
					// Same fallback as the other combos: no matching value clears the weighting
					// selection.
					crvCombo.SelectedIndex = -1;
				}
			}

			// ISTD
			crvCombo = m_toolbarsManager.GetTool("SystemTool.ISTD") as IComboBoxToolState;
			if (crvCombo != null)
			{
				if (!m_register)
				{
					crvCombo.Reset();
				}

				if (isOpneing || isMethodApplied)
				{
					// The dictionary is rebuilt from the filtered compounds only here; for other
					// refreshes the grouping from the last batch open or method apply is reused.
					m_tuneCompoundKeyDict.Clear();

					//adding tune step dictionary.
					foreach (CompoundKey compoundKey in this.m_dataNavigator.GetFilteredCompounds())
					{
						if (compoundKey.IsISTDCompoundKey)
						{
							// The list for a tune step is created when the first ISTD of that step
							// is met.
							if (!m_tuneCompoundKeyDict.ContainsKey(compoundKey.TuneStep))
							{
								m_tuneCompoundKeyDict.Add(compoundKey.TuneStep, new List<CompoundKey>());
							}

							m_tuneCompoundKeyDict[compoundKey.TuneStep].Add(compoundKey);

							if (compoundKey.VISChecked)
							{
								CompoundKey visCompoundKey = compoundKey.CreateVISCompoundKey();
								// Several VIS-checked ISTDs on one tune step would each produce a
								// VIS key; the Contains check, which uses CompoundKey equality,
								// keeps one per step.
								if (!m_tuneCompoundKeyDict[compoundKey.TuneStep].Contains(visCompoundKey))
								{
									m_tuneCompoundKeyDict[compoundKey.TuneStep].Add(visCompoundKey);
								}
							}
						}
					}
				}

				// True when ISTDs span more than one tune step. Example: ISTDs on steps 0 and 1
				// give Count 2, so true; with a single step the ISTD list is the same for every
				// compound.
				bool isVisSapport = m_tuneCompoundKeyDict.Count > 1;

				// add items if combo box is empty.
				if ((isOpneing || isMethodApplied || (isCompoundKeyChanging && isVisSapport == true)))
				{
					crvCombo.ClearItems();
				}

				if (crvCombo.ItemCount == 0)
				{
					// The none entry is always first, and index 0 is the fallback selection at the
					// end of this section.
					crvCombo.AddItem(new CompoundKey(), Resources.ISTD_None);

					// Only ISTDs of the current compound's tune step are offered; if that step has
					// no ISTD entry, the combo holds just the none item.
					int tune_step = m_dataNavigator.CompoundKey.TuneStep;

					if (m_tuneCompoundKeyDict.ContainsKey(tune_step))
					{
						// Sorts the stored list in place, so the order also persists in the
						// dictionary.
						m_tuneCompoundKeyDict[tune_step].Sort();

						foreach (CompoundKey compoundKey in m_tuneCompoundKeyDict[tune_step])
						{
							if (compoundKey.IsVISCompoundKey)
							{
								crvCombo.AddItem(compoundKey, compoundKey.ToString());
							}
							else
							{
								// Real ISTDs are labelled by mass with no decimals, e.g. 114.9 and
								// 115.0 both show as "115"; VIS keys use their own ToString text.
								crvCombo.AddItem(compoundKey, compoundKey.MZ.ToString("F0"));
							}
						}
					}
				}

				QuantitationDataSet.TargetCompoundRow istdRow = m_dataNavigator.CurrentIstdRow;
				bool exist = false;
				if (istdRow != null)
				{
					try
					{
						// A key built from the current ISTD row selects the matching item; if
						// building or selecting throws, the error is logged and the none item is
						// chosen below.
						CompoundKey key = new CompoundKey(istdRow);
						crvCombo.SelectedItem = key;
						exist = true;
					}
					catch (Exception ex)
					{
						Trace.WriteLineIf(ts.TraceError, "Failed to set ISTD to combo box tool:" + istdRow.CompoundName + "\r\n" + ex, CatError);
					}
				}
				else
				{
					//VIS. use current compound as VIS.
					QuantitationDataSet.TargetCompoundRow currentCompoundRow = m_dataNavigator.CurrentCompoundRow;

					// Without an ISTD row, the current compound may hold the VIS marker in ISTDMZ;
					// the VIS key built from that row is then selected.
					if (currentCompoundRow != null && currentCompoundRow.IsISTDMZNull() == false && currentCompoundRow.ISTDMZ == VirtualISTD.VIS.ToString())
					{
						crvCombo.SelectedItem = CompoundKey.CreateVISCompoundKey(currentCompoundRow);
						exist = true;
					}
				}

				if (!exist)
				{
					// Falls back to the none item at index 0.
					crvCombo.SelectedIndex = 0;
				}
			}

			// Marks the first pass complete, so later passes skip the per-combo Reset.
			m_register = true;
		}

		#endregion

		#region event handler

		/// <summary>
		/// Suspends combo box updates while a batch file is opening.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void OnBatchFileOpening(object sender, EventArgs e)
		{
			// Cleared in OnBatchOpenAccomplished, whose full rebuild must cover whatever events
			// were ignored in between.
			this.isSuspend = true;
		}

		/// <summary>
		/// Resumes updates and reloads the combo boxes when a batch has been opened.
		/// </summary>
		void OnBatchOpenAccomplished(object sender, EventArgs e)
		{
			this.isSuspend = false;

            try
            {
                // The try/finally clears isOpneing even if SetComboStates throws; otherwise later
                // refreshes would keep clearing items and recomputing the ISTD dictionary.
                this.isOpneing = true;
                this.SetComboStates();
            }
            finally
            {
                this.isOpneing = false;
            }
		}

		/// <summary>
		/// Refreshes the combo boxes when the navigated row changes.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void OnNavigateChange(object sender, EventArgs e)
		{
			if (isSuspend == true)
			{
				return;
			}

		    try
		    {
		        // While true, Execute returns at once for every combo, so the selections
		        // SetComboStates makes here issue no commands.
		        m_changing = true;
		        SetComboStates();
		    }
		    finally
		    {
		        m_changing = false;
		    }
		}

		/// <summary>
		/// Refreshes the combo boxes when the compound key changes.
		/// </summary>
		void OnCompoundKeyChange(object sender, EventArgs e)
		{
			if (isSuspend == true)
			{
				return;
			}

			 try
			{
				// Both flags are cleared in finally so a failed refresh cannot leave Execute
				// blocked or the ISTD list rebuilding on every later call.
				this.isCompoundKeyChanging = true;
				m_changing = true;
				SetComboStates();
			}
			finally
			{
				m_changing = false;
				this.isCompoundKeyChanging = false;
			}
		}

		/// <summary>
		/// Refreshes the combo boxes after a command when target compound data has changed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void OnCommandEnd(object sender, CommandEventArgs e)
		{
			if (isSuspend == true)
			{
				return;
			}

			// Refreshes only if a TargetCompound row changed since the last command end; if
			// SetComboStates throws, the flag stays set and the next command end tries again.
			if (m_dataChanged == true)
			{
				SetComboStates();
				m_dataChanged = false;
			}
		}

		/// <summary>
		/// Reloads every combo's items and the ISTD dictionary after a method is applied; unlike
		/// the other handlers it does not check isSuspend.
		/// </summary>
		void OnApplyMethodAccomplished(object sender, EventArgs e)
		{
			try
			{
				this.isMethodApplied = true;
				SetComboStates();
			}
			finally
			{
				this.isMethodApplied = false;
			}
		}

		/// <summary>
		/// Called when RowChanged TargetCompound table.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void OnTargetCompoundRowChanged(object sender, DataRowChangeEventArgs e)
		{
			if (isSuspend == true)
			{
				return;
			}

			// Only records the change; the refresh waits for OnCommandEnd so a multi-row command
			// causes one refresh.
			m_dataChanged = true;
		}

		#endregion

		#region IToolHandler 멤버
		/// <summary>
		/// Called by the toolbar manager per tool. The three curve-fit combos share one rule: they
		/// are enabled when no method is being edited, the current compound is valid, the pane is
		/// not in twelve display mode and the compound is not itself an ISTD. They are visible only
		/// on the FullQuant tab.
		/// </summary>
		void IToolHandler.SetState(IToolState toolState, object objUiState)
		{
			IUiState uiState = objUiState as IUiState;

            switch (toolState.Id)
            {								
                case "SystemTool.Fit":
                case "SystemTool.Origin":
                case "SystemTool.Weight":
					toolState.Enabled = !uiState.EditingMethod && uiState.IsCurrentTargetCompoundValid && !uiState.CalCurvePane.TwelveDisplayMode && !uiState.CalCurvePane.IsISTDCompound;
					toolState.Visible = uiState.CurrentWorktableTabKey == WorktableTabKey.FullQuant;
					// Runs after Visible is set, because SetCFForeColor leaves hidden tools
					// unchanged.
					SetCFForeColor(toolState, uiState);
					break;
				case "SystemTool.ISTD":
					SetStateISTDCombo(toolState, uiState);
                    break;
            }
        }

		void IToolHandler.Execute(IToolState toolState, object objUiState)
		{
			IUiState uiState = objUiState as IUiState;
					
			// Each case returns while m_changing is set; otherwise the work runs under a wait
			// cursor, which the using block removes even if the work throws.
			switch (toolState.Id)
			{
				case "SystemTool.Fit":
					if (m_changing == true)
					{
						return;
					}

					using (new ShowWaitCursor())
					{
						this.ExecuteCurveFitFactor(toolState, uiState, TargetCompound.CurveFit);
					}
					break;
				case "SystemTool.Origin":
					if (m_changing == true)
					{
						return;
					}

					using (new ShowWaitCursor())
					{
                    this.ExecuteCurveFitFactor(toolState, uiState, TargetCompound.CurveFitOrigin);
					}
					break;
				case "SystemTool.Weight":
					if (m_changing == true)
					{
						return;
					}

					using (new ShowWaitCursor())
					{
						this.ExecuteCurveFitFactor(toolState, uiState, TargetCompound.CurveFitWeight);
					}
					break;
				case "SystemTool.ISTD":
					if (m_changing == true)
					{
						return;
					}

					using (new ShowWaitCursor())
					{
						this.ExecuteISTD(toolState, uiState);
					}
					break;
			}
		}

		private void SetStateISTDCombo(IToolState toolState, IUiState uiState)
		{
			// Same enable rule as the curve-fit combos plus the scope checks in
			// CanAppliedCustomISTD, which also set the tooltip explaining a disabled state.
			toolState.Enabled = !uiState.EditingMethod
			                    && uiState.IsCurrentTargetCompoundValid
			                    && !uiState.CalCurvePane.TwelveDisplayMode
			                    && !uiState.CalCurvePane.IsISTDCompound
			                    && CanAppliedCustomISTD(toolState, uiState)
				;

			// IsValidMenu returns true in Isotopic mode, so the ISTD combo is hidden then even on
			// the FullQuant tab.
			toolState.Visible = (uiState.CurrentWorktableTabKey == WorktableTabKey.FullQuant
			                     && !IsValidMenu(uiState, AnalysisMode.Isotopic));

			SetIstdForeColor(toolState, uiState);
		}

		/// <summary>
		/// Both scope checks are evaluated; the tooltip gives the reason for the first failing one,
		/// with the current-sample check taking priority, and is emptied when both pass.
		/// </summary>
		private bool CanAppliedCustomISTD(IToolState toolState, IUiState uiState)
		{
			bool canApply_currentSample = this._CanAppliedScopeCrntSmpl(toolState, uiState);
			bool canApply_currentCalib = this._CanAppliedScopeCrntCalib(toolState, uiState);

			if (!canApply_currentSample)
			{
				toolState.TooltipText = Resources.TooltipMsg_CanNotISTDChangeCrntSmpl;
			}
			else if (!canApply_currentCalib)
			{
				toolState.TooltipText = Resources.TooltipMsg_CanNotISTDChangeCrntCalib;
			}
			else
			{
				toolState.TooltipText = string.Empty;
			}

			return canApply_currentSample && canApply_currentCalib;
		}

		private bool _CanAppliedScopeCrntSmpl(IToolState toolState, IUiState uiState)
		{
			// Returns false only when the current sample is a calibration category sample and the
			// configured scope is Sample.
			string applyScope = CalCurveConfiguration.ApplyISTDChangeScope;

			if ((uiState.IsCurrentSampleCalibCategory == true)
				&& (applyScope == ISTDScope.Sample.ToString())
				)
			{
				return false;	//Calibration Sample은 current sample scope를 적용할 수 없다.
			}

			return true;
		}

		private bool _CanAppliedScopeCrntCalib(IToolState toolState, IUiState uiState)
		{
			// Returns false only when the current sample already has a custom ISTD and the
			// configured scope is Cal.
			string applyScope = CalCurveConfiguration.ApplyISTDChangeScope;
		
			if ((uiState.IsExistCustomISTDCrntSample == true)
				&& (applyScope == ISTDScope.Cal.ToString())
				)
			{
				return false;	//현재 Sample에 custom ISTD가 존재하는 상태에서는 Current Calib scope를 적용할 수 없다.
			}

			return true;
		}

		private void SetCFForeColor(IToolState toolState, IUiState uiState)
		{
			// Hidden tools, non-combo tools and combos that are dropped down or executing keep
			// their current color, so the color does not change while the user is interacting.
			if (toolState.Visible == false)
			{
				return;
			}

			IComboBoxToolState comboBoxToolState = toolState as IComboBoxToolState;

			if (comboBoxToolState == null)
			{
				return;
			}

			if (comboBoxToolState.IsDroppedDown || comboBoxToolState.Executing == true)
			{
				return;
			}

			// Placeholder value; the switch overwrites it for the three curve-fit ids, and any
			// other id leaves isValidToolId false and returns.
			MasterCurveFitFactor masterCurveFitFactor = MasterCurveFitFactor.CurveFit;
			bool isValidToolId = false;

			switch (toolState.Id)
			{
				case "SystemTool.Fit":
					masterCurveFitFactor = MasterCurveFitFactor.CurveFit;
					isValidToolId = true;
					break;
				case "SystemTool.Origin":
					masterCurveFitFactor = MasterCurveFitFactor.CurveFitOrigin;
					isValidToolId = true;
					break;
				case "SystemTool.Weight":
					masterCurveFitFactor = MasterCurveFitFactor.CurveFitWeight;
					isValidToolId = true;
					break;
			}

			if (isValidToolId == false)
			{
				return;
			}

		    // Asks whether the master copy of this factor is dirty for the current batch, sample
		    // and compound; dirty shows the applied-calibration color, clean shows ControlText.
		    bool isDirty = uiState.GetMasterCFDirty(uiState.CurrentBatchId
                                                       , uiState.CurrentSampleId
                                                       , uiState.CurrentCompoundId
                                                       , masterCurveFitFactor);

            if (isDirty == true)
			{
				comboBoxToolState.TextColor = s_appliedCalColor;
			}
			else
			{
			    comboBoxToolState.TextColor = SystemColors.ControlText;
			}
		}

		private void SetIstdForeColor(IToolState toolState, IUiState uiState)
		{
			if (toolState.Visible == false)
			{
				return;
			}

			IComboBoxToolState comboBoxToolState = toolState as IComboBoxToolState;

			if (comboBoxToolState == null)
			{
				return;
			}

			if (comboBoxToolState.IsDroppedDown || comboBoxToolState.Executing == true)
			{
				return;
			}

			string istdScope;
			// Default used when the master ISTD is not dirty, or is dirty with a scope other than
			// Cal or Sample.
			Color appliedColor = SystemColors.ControlText;

			if (uiState.GetMasterIstdDirty(uiState.CurrentBatchId
			                               , uiState.CurrentSampleId
			                               , uiState.CurrentCompoundId
			                               , out istdScope) == true)
			{
				// Cal scope and Sample scope each get their own color, so the user can tell which
				// scope a custom ISTD came from.
				if (istdScope == ISTDScope.Cal.ToString())
				{
					appliedColor = s_appliedCalColor;
				}
				else if (istdScope == ISTDScope.Sample.ToString())
				{
					appliedColor = s_appliedSmplColor;
				}
			}

			comboBoxToolState.TextColor = appliedColor;
		}

		/// <summary>
		/// Applies the selected curve fit factor and recalibrates.
		/// </summary>
		/// <param name="toolState"></param>
		/// <param name="uiState"></param>
		/// <param name="typeName"></param>
		private void ExecuteCurveFitFactor(IToolState toolState, IUiState uiState, string typeName)
		{
			// The default is the inverse of the ApplyChangeToCurretnCal setting; AskApplyAll may
			// still force it to true, which is why it is passed by ref.
			bool applyAll = !CalCurveConfiguration.ApplyChangeToCurretnCal;
			if (AskApplyAll(uiState, ref applyAll) != DialogResult.Yes)
			{
				return;
			}

			IComboBoxToolState comboBoxToolState = toolState as IComboBoxToolState;
			if ((comboBoxToolState == null) || (comboBoxToolState.SelectedItem == null))
			{
				return;
			}

			// SelectedItem is an enum value, so ToString gives the enum name in the same form the
			// row stores; OldValue is read from the column named by typeName before any command
			// changes it.
			string newValue = comboBoxToolState.SelectedItem.ToString();
			string OldValue = m_dataNavigator.CurrentCompoundRow[typeName].ToString();

			// Check Cf fit type and origin
			if (!CheckFitAndOrigin(uiState, newValue, typeName, applyAll))
			{
				// On a fit/origin conflict or a parse failure, the combos are reloaded from the
				// unchanged row, so the UI shows the stored value again.
				SetComboStates();
				return;
			}

			short[] sampleIDs;
            List<AppCommandBase> commands = new List<AppCommandBase>();
            if (applyAll)
			{
				// Apply-all path: samples come from GetSampleIDsWithSameCal(-1). Master data for
				// this factor is removed for them first; then the attribute is set through the
				// current sample and compound, with flag arguments that differ from the
				// per-calibration branch.
				sampleIDs = m_dataNavigator.GetSampleIDsWithSameCal(-1);
				commands.Add(new CmdIcpRemoveMasterData(m_dataNavigator.PresentationState.Context
                                                        , m_dataNavigator.BatchId
                                                        , sampleIDs
                                                        , m_dataNavigator.CompoundId
                                                        , -1
                                                        , typeName));
                commands.Add(new CmdIcpSetTargetCompoundAttributes(m_dataNavigator.PresentationState.Context
                                                                   , m_dataNavigator.BatchId
                                                                   , new short[] { m_dataNavigator.SampleId }
                                                                   , new short[] { m_dataNavigator.CompoundId }
                                                                   , false
                                                                   , new NameValue[] { new NameValue(typeName, newValue) }
                                                                   , true));
            }
			else
			{
				// Per-calibration path: samples sharing the current calibration. The old value is
				// saved as a master attribute first, then the new value is written to all of them,
				// so the master keeps the value from before the change.
				short calibrationID = m_dataNavigator.CalibrationID;

				sampleIDs = m_dataNavigator.GetSampleIDsWithSameCal(calibrationID);
                commands.Add(new CmdIcpSetMasterAttribute(m_dataNavigator.PresentationState.Context
                                                          , m_dataNavigator.BatchId
                                                          , sampleIDs
                                                          , m_dataNavigator.CompoundId
                                                          , -1
                                                          , new NameValue[] { new NameValue(typeName, OldValue) }));
                commands.Add(new CmdIcpSetTargetCompoundAttributes(m_dataNavigator.PresentationState.Context
                                                                   , m_dataNavigator.BatchId
                                                                   , sampleIDs
                                                                   , new short[] { m_dataNavigator.CompoundId }
                                                                   , true
                                                                   , new NameValue[] { new NameValue(typeName, newValue) }));
            }

            // Calibrate runs for the chosen samples; quantitate is added only for the current
            // sample, and only when it is not a calibration category sample.
            commands.Add(new CmdIcpCalibrate(m_dataNavigator.PresentationState.Context
                                             , m_dataNavigator.BatchId
                                             , sampleIDs
                                             , m_dataNavigator.CompoundId
                                             , uiState.WorktablePane.SpecifyProcessOrder));
            if (!m_dataNavigator.IsCalibCategorySample(m_dataNavigator.SampleId))
            {
                commands.Add(new CmdIcpQuantitate(m_dataNavigator.PresentationState.Context
                                                  , m_dataNavigator.BatchId
                                                  , m_dataNavigator.SampleId
                                                  , m_dataNavigator.CompoundId));
            }

            Exception exception;
            // A known failure is shown and the combos are resynced to the rows; unknown exceptions
            // are rethrown inside ExecuteCommand and reach the caller instead.
            if (!ExecuteCommand(commands.ToArray(), m_dataNavigator, out exception) && exception != null)
            {
                uiState.ShowExceptionMessage(exception);
                SetComboStates();
            }
		}

		private void ExecuteISTD(IToolState toolState, IUiState uiState)
		{
			// Defaults to applying to all when the configured ISTD scope is All.
			bool applyAll = CalCurveConfiguration.ApplyISTDChangeScope == ISTDScope.All.ToString();

			if (AskApplyAll(uiState, ref applyAll) != DialogResult.Yes)
			{
				return;
			}

			IComboBoxToolState comboBoxToolState = toolState as IComboBoxToolState;

			if ((comboBoxToolState == null) || (comboBoxToolState.SelectedItem == null))
			{
				return;
			}

			// Every item added to the ISTD combo is a CompoundKey, so the cast holds for any
			// selection.
			CompoundKey key = (CompoundKey)comboBoxToolState.SelectedItem;

			// The empty none key maps to ISTD id -1; any other key is resolved to its compound id.
			short istdCompoundID = key.IsEmpty ? (short)-1 : m_dataNavigator.GetISTDCompoundID(key);
			string istdMZ;

			if (key.IsVISCompoundKey)
			{
				// A VIS key stores the VIS marker in place of a mass; otherwise the mass is looked
				// up from the chosen id.
				istdMZ = VirtualISTD.VIS.ToString();
			}
			else
			{
				istdMZ = m_dataNavigator.GetISTDMZ(istdCompoundID);
			}			

			//ISTD change scope
			bool isCurrentCalibration = CalCurveConfiguration.ApplyISTDChangeScope == ISTDScope.Cal.ToString();
			string istdScope = string.Empty;

            // Save Istd information to MASTER.
            List<AppCommandBase> commands = new List<AppCommandBase>();
            short[] sampleIDs;
			// Apply-all removes the stored master ISTD data for the samples and saves no previous
			// value.
			if (applyAll)
			{
				sampleIDs = m_dataNavigator.GetSampleIDsWithSameCal(-1);
				commands.Add(new CmdIcpRemoveMasterData(m_dataNavigator.PresentationState.Context
                                                        , m_dataNavigator.BatchId
                                                        , sampleIDs
                                                        , m_dataNavigator.CompoundId
                                                        , -1
                                                        , TargetCompound.ISTDCompoundID));
            }
			else
			{
				// Scope Cal covers every sample sharing the current calibration; any other scope
				// covers the current sample only.
				if (!isCurrentCalibration)
				{
					sampleIDs = new short[] { m_dataNavigator.SampleId };
				}
				else
				{
					sampleIDs = m_dataNavigator.GetSampleIDsWithSameCal(m_dataNavigator.CalibrationID);
				}

				istdScope = CalCurveConfiguration.ApplyISTDChangeScope;

                List<NameValue> param = new List<NameValue>();
                param.Add(new NameValue("ISTDScope", istdScope));

                // For a scope other than Cal, a calibration category sample is refused: a message
                // is shown, the combos are resynced and no command runs.
                if (istdScope != ISTDScope.Cal.ToString())
                {
                    QuantitationDataSet.BatchRow batchRow = m_dataNavigator.CurrentBatchRow;

                    //A calibration sample can't take a scope other than current calibration.
                    if (m_dataNavigator.IsCalibCaregorySample(batchRow.SampleType))
                    {
                        uiState.ShowMessage(Resources.ErrMsg_IstdScope, null, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        SetComboStates();
                        return;
                    }
                }

                QuantitationDataSet.TargetCompoundRow istdRow = m_dataNavigator.CurrentIstdRow;

                // The previous ISTD is saved to master: the current ISTD row's id, or -1 when
                // there is none.
                short istdCompoundIndex = istdRow == null ? (short)-1 : istdRow.CompoundID;
                string istdMassIndex = string.Empty;
                // Without an ISTD row the previous mass is the compound's stored ISTDMZ text,
                // which may be the VIS marker, or empty if null; with a row it is the row's mass
                // in the mass number format.
                if (istdRow == null)
                {
                    QuantitationDataSet.TargetCompoundRow targetCompoundRow = m_dataNavigator.CurrentCompoundRow;

                    if (targetCompoundRow.IsISTDMZNull() == false)
                    {
                        istdMassIndex = targetCompoundRow.ISTDMZ;
                    }
                }
                else
                {
                    istdMassIndex = istdRow.MZ.ToString(NumberFormats.GetMassFormat());
                }

                // A previous VIS setting is saved with a null compound id rather than -1.
                if (istdMassIndex == VirtualISTD.VIS.ToString())
                {
                    param.Add(new NameValue(TargetCompound.ISTDCompoundID, null));
                }
                else
                {
                    param.Add(new NameValue(TargetCompound.ISTDCompoundID, istdCompoundIndex));
                }
                param.Add(new NameValue(TargetCompound.ISTDMZ, istdMassIndex));

				commands.Add(new CmdIcpSetMasterAttribute(m_dataNavigator.PresentationState.Context
				                                          , m_dataNavigator.BatchId
				                                          , sampleIDs
				                                          , m_dataNavigator.CompoundId
				                                          , -1
                                                          , param.ToArray()));
			}

            // The new ISTD is written for the same samples the master step used, then calibration
            // and quantitation follow as in ExecuteCurveFitFactor.
            commands.Add(new CmdIcpSetISTD(m_dataNavigator.PresentationState.Context
                                           , m_dataNavigator.BatchId
                                           , sampleIDs
                                           , m_dataNavigator.CompoundId
                                           , istdCompoundID
                                           , istdMZ));

            commands.Add(new CmdIcpCalibrate(m_dataNavigator.PresentationState.Context
                                             , m_dataNavigator.BatchId
                                             , sampleIDs
                                             , m_dataNavigator.CompoundId
                                             , uiState.WorktablePane.SpecifyProcessOrder));
            if (!m_dataNavigator.IsCalibCategorySample(m_dataNavigator.SampleId))
            {
                commands.Add(new CmdIcpQuantitate(m_dataNavigator.PresentationState.Context
                                                  , m_dataNavigator.BatchId
                                                  , m_dataNavigator.SampleId
                                                  , m_dataNavigator.CompoundId));
            }

            Exception exception;
            if (!ExecuteCommand(commands.ToArray(), m_dataNavigator, out exception) && exception != null)
            {
                uiState.ShowExceptionMessage(exception);
                SetComboStates();
            }
        }

        /// <summary>
        /// Prompts only when applyAll is false and IsCalibrationIDFilled is false. Yes forces
        /// applyAll to true; No resyncs the combos and returns Cancel. Example:
        /// ApplyChangeToCurretnCal true gives applyAll false, so a batch without filled calibration
        /// IDs asks the user. In every other case Yes is returned with no prompt.
        /// </summary>
        private DialogResult AskApplyAll(IUiState uiState, ref bool applyAll)
        {
            DialogResult result = DialogResult.Yes;

            if (!applyAll && !m_dataNavigator.IsCalibrationIDFilled)
            {
                result = uiState.ShowMessage(Resources.Prompt_ApplyAllSamples, null, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result != DialogResult.Yes)
                {
                    SetComboStates();
                    return DialogResult.Cancel;
                }
                applyAll = true;
            }

            return result;
        }

        /// <summary>
        /// Check CF fit curve type and origin are matched.
        /// </summary>
        /// <param name="newValue">New value.</param>
        /// <param name="applyAll">apply all sample between sample has same cal.</param>
        /// <returns>True indicates check has been completed successfully. It is not mean the two types are matched. </returns>
        private bool CheckFitAndOrigin(IUiState uiState, string newValue, string typeName, bool applyAll)
        {
            // Only fit type and origin changes are checked; weighting returns true at once. A
            // parse failure returns false with no message, and the caller resyncs the combos.
            QuantitationDataSet.TargetCompoundRow curRow = m_dataNavigator.CurrentCompoundRow;

            IcpCurveFitType curveFit;
            IcpCurveFitOrigin origin;
            bool isFit = false;
            if (typeName == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CurveFit)
            {
                try
                {
                    curveFit = (IcpCurveFitType)Enum.Parse(typeof(IcpCurveFitType), newValue);
                    origin = (IcpCurveFitOrigin)Enum.Parse(typeof(IcpCurveFitOrigin), curRow.CurveFitOrigin);
                    isFit = true;
                }
                catch
                {
                    return false;
                }
            }
            else if (typeName == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CurveFitOrigin)
            {
                try
                {
                    // The origin branch leaves isFit false, which later picks the origin-change
                    // message layout.
                    curveFit = (IcpCurveFitType)Enum.Parse(typeof(IcpCurveFitType), curRow.CurveFit);
                    origin = (IcpCurveFitOrigin)Enum.Parse(typeof(IcpCurveFitOrigin), newValue);
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return true;
            }

            // Set results of UI tasks
            string message = string.Empty;
            // Apply-all checks one representative row per calibration, because the change will
            // reach every calibration's samples.
            if (applyAll)
            {
                // 1) Collect one target compound row per calibration.
                // 2) Loop the calibration tables between sample calibration.
                // 3) Check the enum item and origin pairs are matched. If not, show message.
                Dictionary<short, QuantitationDataSet.TargetCompoundRow> targetCompoundRowDic = new Dictionary<short, QuantitationDataSet.TargetCompoundRow>();

                //1
                foreach (QuantitationDataSet.TargetCompoundRow targetCompoundRow in
                    m_dataNavigator.GetTargetCompoundRowsFromCompoundID(curRow.CompoundID))
                {
                    QuantitationDataSet.BatchRow batchRow =
                        (QuantitationDataSet.BatchRow)targetCompoundRow.GetParentRow(SchemaConsts.RelationFkBatchTargetCompound);

                    // The first row whose batch has no calibration ID is stored under -1 and ends
                    // the collection; rows after it are not examined.
                    if (batchRow.IsCalibrationIDNull())
                    {
                        targetCompoundRowDic.Add(-1, targetCompoundRow);
                        break;
                    }

                    // Only the first row met for each calibration ID is kept.
                    if (!targetCompoundRowDic.ContainsKey(batchRow.CalibrationID))
                    {
                        targetCompoundRowDic.Add(batchRow.CalibrationID, targetCompoundRow);
                    }
                }

                // 2, 3
                bool isMismatch = false;
                // originConflictCount counts conflicting calibrations for an origin change, and
                // fitConflictCount counts them for a fit change.
                int originConflictCount = 0, fitConflictCount = 0;
                foreach (QuantitationDataSet.TargetCompoundRow targetCompoundRow in targetCompoundRowDic.Values)
                {
                    // A fit change conflicts when the new fit is Quadratic and that calibration's
                    // origin is Force; an origin change conflicts when that calibration's fit is
                    // Quadratic and the new origin is Force.
                    if (isFit)
                    {
                        if (newValue == IcpCurveFitType.fitQuadratic.ToString()
                            && targetCompoundRow.CurveFitOrigin == IcpCurveFitOrigin.originForce.ToString())
                        {
                            fitConflictCount++;
                            isMismatch = true;
                        }
                    }
                    else
                    {
                        if (targetCompoundRow.CurveFit == IcpCurveFitType.fitQuadratic.ToString()
                            && newValue == IcpCurveFitOrigin.originForce.ToString())
                        {
                            originConflictCount++;
                            isMismatch = true;
                        }
                    }
                }

                if (isMismatch)
                {
                    // A plain message is shown when there is one calibration or every calibration
                    // conflicts. The apply-all wording is used when only some conflict. For
                    // example, with 3 calibrations, 2 forced through zero and a new fit of
                    // Quadratic, fitConflictCount is 2, not 3, so the apply-all message is shown.
                    if (targetCompoundRowDic.Count == 1
                        || targetCompoundRowDic.Count == originConflictCount
                        || targetCompoundRowDic.Count == fitConflictCount)
                    {
                        // For a fit change the existing origin name fills the first placeholder
                        // and the new fit the second; an origin change reverses this, so the first
                        // is always the setting already in place.
                        message = isFit
                                ? string.Format(Resources.Msg_MissmatchedCFandCO,
                                                IcpCurveFitOrigin.originForce.LocalizeEnumString(),
                                                IcpCurveFitType.fitQuadratic.LocalizeEnumString())
                                : string.Format(Resources.Msg_MissmatchedCFandCO,
                                                IcpCurveFitType.fitQuadratic.LocalizeEnumString(),
                                                IcpCurveFitOrigin.originForce.LocalizeEnumString());
                    }
                    else
                    {
                        message = isFit
                                ? string.Format(Resources.Msg_MissmatchedCFandCOApplyAll,
                                                IcpCurveFitOrigin.originForce.LocalizeEnumString(),
                                                IcpCurveFitType.fitQuadratic.LocalizeEnumString())
                                : string.Format(Resources.Msg_MissmatchedCFandCOApplyAll,
                                                IcpCurveFitType.fitQuadratic.LocalizeEnumString(),
                                                IcpCurveFitOrigin.originForce.LocalizeEnumString());
                    }
                }
            }
            else if (curveFit == IcpCurveFitType.fitQuadratic && origin == IcpCurveFitOrigin.originForce)
            {
                message = isFit
                        ? string.Format(Resources.Msg_MissmatchedCFandCO,
                                        IcpCurveFitOrigin.originForce.LocalizeEnumString(),
                                        IcpCurveFitType.fitQuadratic.LocalizeEnumString())
                        : string.Format(Resources.Msg_MissmatchedCFandCO,
                                        IcpCurveFitType.fitQuadratic.LocalizeEnumString(),
                                        IcpCurveFitOrigin.originForce.LocalizeEnumString());
            }

            // Any message is shown and false is returned, which makes the caller resync the combos
            // and stop before building commands.
            if (!string.IsNullOrEmpty(message))
            {
                uiState.ShowMessage(message, null, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the commands in array order through PresentationState and skips null entries. The
        /// first command that throws stops the rest, and commands already run stay run. Known
        /// exceptions give false with the exception; others are rethrown with their stack intact.
        /// Success gives true and a null exception.
        /// </summary>
        private static bool ExecuteCommand(AppCommandBase[] cmds, DataNavigator dataNavigator, out Exception exception)
		{
			try
			{
				exception = null;
			    foreach (AppCommandBase cmd in cmds)
			    {
                    if (cmd != null)
                    {
                        dataNavigator.PresentationState.ExecuteCommand(cmd);
                    }
			    }

			    return true;
			}
			catch (Exception ex)
			{
				if (!CheckException(ex))
				{
					throw;
				}

				exception = ex;
				return false;
			}
		}

        private static bool CheckException(Exception e)
        {
            // A null exception counts as known.
            if (e == null)
                return true;

            // Counts as known when UiUtilities.FindKnownExceptions finds a SecurityException or
            // ApplicationCommandException for e.
            Exception[] exc = UiUtilities.FindKnownExceptions(e, typeof(System.Security.SecurityException),
                                                              typeof(ApplicationCommandException));
            if (exc != null && 0 < exc.Length)
                return true;

            return false;
        }
		#endregion

        /// <summary>
        /// Compares the mode name with the method editor's analysis mode while a method is being
        /// edited, otherwise with the batch analysis mode; used to hide the ISTD combo in Isotopic
        /// mode.
        /// </summary>
        private static bool IsValidMenu(IUiState uiState, AnalysisMode mode)
        {
            string strMode = mode.ToString();
            if (uiState.EditingMethod)
            {
                return (uiState.EditMethodState.CurrentAnalysisMode == strMode);
            }
            else
            {
                return (uiState.GetAnalysisMode == strMode);
            }
        }
	}
}
