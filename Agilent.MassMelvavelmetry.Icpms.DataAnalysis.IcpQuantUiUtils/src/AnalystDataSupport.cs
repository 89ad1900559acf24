/*
 * Builds display and lookup keys for target compounds from rows of a quantitation data set, and
 * maps window help requests to help topics. CompoundKey copies a compound row and its parent
 * batch's analysis mode into a value type. The copy is used to compare, sort and caption
 * compounds, and to find the rows that belong to each one. A derived key with a sentinel m/z
 * stands for the virtual internal standard. ControlHelpMap hooks help events on a control, form or
 * common dialog until it is disposed.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{

	/// <summary>
	/// Equality uses only tune step, compound name and m/z, so rows that differ only in retention
	/// time, flags or element names give equal keys.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("microsoft.design", "CA1001")]
	public struct CompoundKey : IComparable<CompoundKey>
	{
		/// <summary>
		/// Construct CompoundKey instance from target compound row.
		/// </summary>
		///
		public CompoundKey(QuantitationDataSet.TargetCompoundRow row)
		{
			if (null == row)
				throw new ArgumentNullException("row");

			// Null columns become fixed defaults: tune step -1, empty name and m/z 0. Matches,
			// IsEmpty and TuneMassCompare depend on these values.
			m_hasTuneStep = !row.IsTuneStepNull();
			m_tuneStep = row.IsTuneStepNull() ? -1 : row.TuneStep;
			m_compoundName = row.IsCompoundNameNull() ? String.Empty : row.CompoundName;
			m_MZ = row.IsMZNull() ? 0.0d : row.MZ;
			m_isISTD = !row.IsISTDFlagNull() && row.ISTDFlag;
			m_isSqIstd = !row.IsSQISTDFlagNull() && row.SQISTDFlag;
			m_sqElementName = row.IsSQElementNameNull() ? String.Empty : row.SQElementName;
			m_irElementName = row.IsIRElementNameNull() ? String.Empty : row.IRElementName;
			m_VISchecked = !row.IsVISFlagNull() && row.VISFlag;
			m_fqConcUnit = row.IsConcentrationUnitsNull() ? String.Empty : row.ConcentrationUnits;

			// When several used flags are set, the first in the order FQ, SQ, IR decides the mode,
			// so a row flagged for both FQ and SQ is keyed as FQ.
			if (!row.IsFQUsedFlagNull() && row.FQUsedFlag)
				m_quantMode = QuantMode.FQ;
			else if (!row.IsSQUsedFlagNull() && row.SQUsedFlag)
				m_quantMode = QuantMode.SQ;
			else if (!row.IsIRUsedFlagNull() && row.IRUsedFlag)
				m_quantMode = QuantMode.IR;
			else
				m_quantMode = QuantMode.None;

			// A null analysis mode counts as spectrum. Any mode other than spectrum or
			// chromatogram leaves both flags false, and captions then use the TRA layout.
			QuantitationDataSet.BatchRow batchRow = (QuantitationDataSet.BatchRow)row.GetParentRow(SchemaConsts.RelationFkBatchTargetCompound);
			m_isSpectrum = batchRow.IsAnalysisModeNull() || batchRow.AnalysisMode == AnalysisMode.Spectrum.ToString();
			m_isChrom = !batchRow.IsAnalysisModeNull() && batchRow.AnalysisMode == AnalysisMode.Chromatogram.ToString();

			// Retention time is kept only for chromatogram batches, so the RT comparisons in the
			// sort methods see 0 for every other key.
			if (m_isChrom)
				m_methodRT = row.IsMethodRetentionTimeNull() ? 0.0d : row.MethodRetentionTime;
			else
				m_methodRT = 0.0d;
		}

		/// <summary>
		/// Keeps the source's tune step and analysis mode but replaces m/z with the VIS sentinel.
		/// All VIS keys therefore compare equal through IsVISCompoundKey.
		/// </summary>
		private CompoundKey(CompoundKey visCompoundKey)
		{
			m_hasTuneStep = visCompoundKey.HasTuneStep;
			m_tuneStep = visCompoundKey.TuneStep;
			m_compoundName = String.Empty;
			m_MZ = VISMZ;
			m_isISTD = true;
			m_isSqIstd = false;
			m_sqElementName = String.Empty;
			m_irElementName = String.Empty;
			m_VISchecked = true;
			m_isSpectrum = visCompoundKey.IsSpectrum;
			m_isChrom = visCompoundKey.IsChromatogram;
			m_fqConcUnit = String.Empty;
			m_methodRT = 0.0d;
			m_quantMode = QuantMode.FQ;
		}

		/// <summary>
		/// The assertion runs only in debug builds, so a release build derives a VIS key even when
		/// the VIS flag is not set.
		/// </summary>
		public CompoundKey CreateVISCompoundKey()
		{
			System.Diagnostics.Debug.Assert(VISChecked);
			return new CompoundKey(this);
		}

		/// <summary>
		/// Builds a full key from the row first, because the private VIS constructor takes its tune
		/// step and analysis mode from an existing key.
		/// </summary>
		public static CompoundKey CreateVISCompoundKey(QuantitationDataSet.TargetCompoundRow compoundRow)
		{
			System.Diagnostics.Debug.Assert(!compoundRow.IsISTDMZNull() && compoundRow.ISTDMZ == VirtualISTD.VIS.ToString());

			CompoundKey tmpKey = new CompoundKey(compoundRow);
			return new CompoundKey(tmpKey);
		}

		public bool HasTuneStep { get { return m_hasTuneStep; } }
		public int TuneStep { get { return m_tuneStep; } }
		public String CompoundName { get { return m_compoundName; } }
		public String SQElementName { get { return m_sqElementName; } }
		public String IRElementName { get { return m_irElementName; } }

		public double MZ { get { return m_MZ; } }

		public double RT { get { return m_methodRT; } }

		/// <summary>
		/// Text that parses as a ConcentrationUnits name is localized. Text that does not parse is
		/// returned unchanged instead of throwing.
		/// </summary>
		public String FQConcUnitForDisplay
		{
			get
			{
				if (String.IsNullOrEmpty(m_fqConcUnit))
					return String.Empty;

				ConcentrationUnits unit;
				try
				{
					unit = (ConcentrationUnits)Enum.Parse(typeof(ConcentrationUnits), m_fqConcUnit);
				}
				catch
				{
					return m_fqConcUnit;
				}

				return EnumUtils.LocalizeEnumString(unit);
			}
		}

		/// <summary>
		/// Checks if the VIS flag is set on an ISTD compound.
		/// </summary>
		public bool VISChecked{
            // The VIS flag counts only on ISTD compounds, so a row with VISFlag set but ISTDFlag
            // clear gives false.
            get
            {
                if (!m_isISTD)
                    return false;
                return m_VISchecked;
            }
        }

		public bool IsVISCompoundKey { get { return m_MZ == VISMZ; } }
		bool IsSpectrum { get { return m_isSpectrum; } }
		bool IsChromatogram { get { return m_isChrom; } }
		public bool IsISTDCompoundKey { get { return m_isISTD; } }
		public bool IsSQISTDCompoundKey { get { return m_isSqIstd; } }

		/// <summary>
		/// The Spectrum and TRA tabs have no ISTD meaning here, so they assert in debug builds and
		/// return false in release builds.
		/// </summary>
		public bool GetIfISTDCompoundKeyFrom(WorktableTabKey tabKey)
		{
			switch (tabKey)
			{
				case WorktableTabKey.FullQuant:
					return IsISTDCompoundKey;
				case WorktableTabKey.SemiQuant:
					return IsSQISTDCompoundKey;
				case WorktableTabKey.IsotopeRatio:
					return false;
				case WorktableTabKey.Spectrum:
				case WorktableTabKey.TRA:
				default:
					System.Diagnostics.Debug.Assert(false);
					return false;
			}
		}

		[SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = UiResources.JustificationNotAffectSecuritySinceItIsStringBuilder)]
		public override string ToString()
		{
			// Tune-step keys in spectrum mode use a caption with a $(TuneStep) placeholder. Every
			// other key uses the TRA caption, which shows only the name and m/z.
			if (IsVISCompoundKey)
				return EnumUtils.LocalizeEnumString(VirtualISTD.VIS);

			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			if (m_hasTuneStep && m_isSpectrum)
				SpectrumBuildCompoundKeyCaption(builder, true, m_isISTD, m_compoundName);
			else
				TRABuildCompoundKeyCaption(builder, true, m_isISTD, m_compoundName);
			return builder.ToString();
		}

		/// <summary>
		/// The resource template holds $(…) placeholders that are replaced textually after it is
		/// appended. The ISTD suffix format is applied only when an ISTD key has a non-empty name.
		/// </summary>
		private void SpectrumBuildCompoundKeyCaption(System.Text.StringBuilder builder, bool withISTD, bool isISTD, string analyteName)
		{
			builder.AppendFormat(Resources.CompoundKeyCaption_Spectrum);
			builder.Replace("$(TuneStep)", m_tuneStep.ToString());
			if(withISTD && isISTD && !string.IsNullOrEmpty(analyteName))
				builder.Replace("$(CompoundName)", string.Format(Resources.ISTD_Suffix, analyteName));
			else
				builder.Replace("$(CompoundName)", analyteName);
			builder.Replace("$(MZ)", m_MZ.ToString());
		}

		private void TRABuildCompoundKeyCaption(System.Text.StringBuilder builder, bool withISTD, bool isISTD, string analyteName)
		{
			builder.AppendFormat(Resources.CompoundKeyCaption_TRA);
			if (withISTD && isISTD && !string.IsNullOrEmpty(analyteName))
				builder.Replace("$(CompoundName)", string.Format(Resources.ISTD_Suffix, analyteName));
			else
				builder.Replace("$(CompoundName)", analyteName);
			builder.Replace("$(MZ)", m_MZ.ToString());
		}

		[SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = UiResources.JustificationNotAffectSecuritySinceItIsStringBuilder)]
		public string ToString(WorktableTabKey tabKey)
		{
			// The SemiQuant tab captions the key by its SQ element name and SQ ISTD flag instead
			// of the compound name.
			if (WorktableTabKey.SemiQuant == tabKey)
			{
				System.Text.StringBuilder builder = new System.Text.StringBuilder();
				if (m_hasTuneStep && m_isSpectrum)
					SpectrumBuildCompoundKeyCaption(builder, true, m_isSqIstd, m_sqElementName);
				else
					TRABuildCompoundKeyCaption(builder, true, m_isSqIstd, m_sqElementName);
				return builder.ToString();
			}

			// Isotope ratio captions never carry the ISTD suffix, because withISTD and isISTD are
			// both passed as false.
			if (WorktableTabKey.IsotopeRatio == tabKey)
			{
				System.Text.StringBuilder builder = new System.Text.StringBuilder();
				if (m_hasTuneStep && m_isSpectrum)
					SpectrumBuildCompoundKeyCaption(builder, false, false, m_irElementName);
				else
					TRABuildCompoundKeyCaption(builder, false, false, m_irElementName);
				return builder.ToString();
			}

			return ToString();
		}

		/// <summary>
		/// Same caption as ToString, except that withISTD is false, so ISTD compounds are shown
		/// without the suffix.
		/// </summary>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = UiResources.JustificationNotAffectSecuritySinceItIsStringBuilder)]
		public string DisplayElementString
		{
			get
			{
				if (IsVISCompoundKey)
					return EnumUtils.LocalizeEnumString(VirtualISTD.VIS);

				System.Text.StringBuilder builder = new System.Text.StringBuilder();
				if (m_hasTuneStep && m_isSpectrum)
					SpectrumBuildCompoundKeyCaption(builder, false, m_isISTD, m_compoundName);
				else
					TRABuildCompoundKeyCaption(builder, false, m_isISTD, m_compoundName);
				return builder.ToString();
			}
		}

		/// <remarks>Required because this type implements Equals(object), ==, and !=.</remarks>
		public override int GetHashCode()
		{
			// Tune step and name hashes both shift into the high bits and are OR-combined. The m/z
			// hash fills the low bits only when m/z is non-zero.
			int hashCode = 0;

			if (m_hasTuneStep)
				hashCode = m_tuneStep.GetHashCode() << 16;

			if (m_compoundName != null)
				hashCode |= m_compoundName.GetHashCode() << 16;

			if (0.0d != m_MZ)
				hashCode |= m_MZ.GetHashCode();

			return hashCode;
		}

		/// <summary>
        /// Compacl key is for UI purpose, RT of Target Compound is not used to check the equality.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (!(obj is CompoundKey))
				return false;

			CompoundKey other = (CompoundKey)obj;

			// A VIS key equals only another VIS key, whatever their names or tune steps. The tune
			// step is compared only when this key has one.
			if (IsVISCompoundKey)
				return other.IsVISCompoundKey;

			if (m_hasTuneStep)
				return m_tuneStep == other.m_tuneStep && m_compoundName == other.m_compoundName && m_MZ == other.m_MZ;

			return m_compoundName == other.m_compoundName && m_MZ == other.MZ;
		}

		/// <summary>	
		/// Test whether a given datarow is assocated with the logical compound referred to by this CompoundKey instance.
		///</summary> 
		public bool Matches(QuantitationDataSet.TargetCompoundRow row)
		{
			// With a mode recorded, a row must have that same mode's used flag set. Keys whose
			// rows had no used flags skip this check.
			if (QuantMode.None != m_quantMode)
				if (!EstimateQuantMode(row))
					return false;

			if (m_hasTuneStep)
			{
				if (row.IsTuneStepNull())
					return false;

				if (row.TuneStep != m_tuneStep)
					return false;
			}

			// A null name in the row matches only an empty or null key name. For example, a key
			// built from that same row holds String.Empty and passes.
			if (row.IsCompoundNameNull())
			{
				if ((m_compoundName != null) && (m_compoundName != String.Empty))
					return false;
			}
			else
			{
				if (row.CompoundName != m_compoundName)
					return false;
			}

			if (row.IsMZNull())
			{
				if (m_MZ != 0.0d)
					return false;
			}
			else
			{
				if (row.MZ != m_MZ)
					return false;
			}

			return true;
		}

		/// <summary>
		/// Checks only the row flag for the key's own mode. An SQ key therefore matches a row with
		/// both FQ and SQ set, even though that row's own key would be FQ.
		/// </summary>
		bool EstimateQuantMode(QuantitationDataSet.TargetCompoundRow row)
		{
			if (!row.IsFQUsedFlagNull() && row.FQUsedFlag && m_quantMode == QuantMode.FQ)
				return true;

			if (!row.IsSQUsedFlagNull() && row.SQUsedFlag && m_quantMode == QuantMode.SQ)
				return true;

			if (!row.IsIRUsedFlagNull() && row.IRUsedFlag && m_quantMode == QuantMode.IR)
				return true;

			return false;
		}

		public static bool operator ==(CompoundKey ck1, CompoundKey ck2)
		{
			return ck1.Equals(ck2);
		}

		public static bool operator !=(CompoundKey ck1, CompoundKey ck2)
		{
			return !ck1.Equals(ck2);
		}

		/// <summary>
		/// Sorts keys with m/z 0 before all others, then by truncated m/z difference, tune step, RT
		/// when both are chromatogram keys, and finally name. Keys without a tune step hold -1 and
		/// so sort before step 0.
		/// </summary>
		public static int Compare(CompoundKey k1, CompoundKey k2)
		{
			int compare;

			// zero m/z
			int VIS1 = k1.MZ == 0 ? 0 : 1;
			int VIS2 = k2.MZ == 0 ? 0 : 1;
			compare = VIS1 - VIS2;

			// m/z
			if (compare == 0)
				compare = (int)(k1.m_MZ - k2.m_MZ);

			// tune step index
			if (compare == 0)
				compare = k1.m_tuneStep - k2.m_tuneStep;

			// retention time
			if (compare == 0 && k1.IsChromatogram && k2.IsChromatogram)
				compare = k1.RT.CompareTo(k2.RT);

			// compound name
			if (compare == 0)
			{
				string n1 = k1.m_compoundName == null ? string.Empty : k1.m_compoundName;
				string n2 = k2.m_compoundName == null ? string.Empty : k2.m_compoundName;
				compare = n1.CompareTo(n2);
			}

			return compare;
		}

		/// <summary>
		/// For chromatogram pairs, retention time is the primary order. Ties, and all other pairs,
		/// fall back to the full Compare order.
		/// </summary>
		public static int RTCompare(CompoundKey k1, CompoundKey k2)
		{
			if (k1.IsChromatogram && k2.IsChromatogram)
			{
				double rt1 = k1.RT;
				double rt2 = k2.RT;
				int compare = rt1.CompareTo(rt2);
				if (compare != 0)
					return compare;
			}

			return Compare(k1, k2);
		}

		/// <summary>
		/// Keys without a tune step (-1) come first. After that, tune step takes precedence over
		/// m/z, which reverses the first two criteria of Compare.
		/// </summary>
		public static int TuneMassCompare(CompoundKey k1, CompoundKey k2)
		{
			// tune step presence
			int VIS1 = k1.m_tuneStep == -1 ? 0 : 1;
			int VIS2 = k2.m_tuneStep == -1 ? 0 : 1;
			int compare = VIS1 - VIS2;

			// tune step index
			if (compare == 0)
				compare = k1.m_tuneStep - k2.m_tuneStep;

			// m/z
			if (compare == 0)
				compare = (int)(k1.m_MZ - k2.m_MZ);

			// retention time
			if (compare == 0 && k1.IsChromatogram && k2.IsChromatogram)
				compare = k1.RT.CompareTo(k2.RT);

			// compound name
			if (compare == 0)
			{
				string n1 = k1.m_compoundName == null ? string.Empty : k1.m_compoundName;
				string n2 = k2.m_compoundName == null ? string.Empty : k2.m_compoundName;
				compare = n1.CompareTo(n2);
			}

			return compare;
		}

		#region IComparable<CompoundKey> Members

		int IComparable<CompoundKey>.CompareTo(CompoundKey key)
		{
			return Compare(this, key);
		}

		#endregion

		/// <summary>
		/// The constructor never stores a null name, so only a default-initialized key, with null
		/// name, no tune step and m/z 0, equals default and reports empty.
		/// </summary>
		public bool IsEmpty
		{
			get { return this == default(CompoundKey); }
		}

		/// <summary>
		/// Negative, so it can never collide with a real m/z or the 0 used for a null m/z.
		/// </summary>
		const double VISMZ = -135.0d;

		bool m_hasTuneStep;
		int m_tuneStep;
		string m_compoundName;
		double m_MZ;
		bool m_isISTD;
		bool m_isSpectrum;
		bool m_isChrom;
        bool m_VISchecked;
        bool m_isSqIstd;
		string m_sqElementName;
		string m_irElementName;
		string m_fqConcUnit;
		double m_methodRT;
		QuantMode m_quantMode;
		enum QuantMode { None, FQ, SQ, IR }
	}

    /// <summary>
    /// Shows a fixed help topic when help is requested on a control, form or common dialog.
    /// Disposing it unhooks every handler it added.
    /// </summary>
    public sealed class ControlHelpMap : IDisposable
    {
        /// <summary>
        /// Forms also get their title-bar help button turned on and routed to the same topic.
        /// </summary>
        public ControlHelpMap(System.Windows.Forms.Control control, int helpId)
        {
            ObjectTrack.Created(this);

            m_control = control;
            m_helpId = helpId;

            m_control.HelpRequested += new System.Windows.Forms.HelpEventHandler(OnHelpRequested);
            if (m_control is System.Windows.Forms.Form)
            {
                System.Windows.Forms.Form form = (System.Windows.Forms.Form)m_control;
                form.HelpButton = true;
                form.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(OnHelpButtonClicked);
            }
        }
        /// <summary>
        /// Common dialogs raise HelpRequest without an owning control, so their help is shown with
        /// a null control.
        /// </summary>
        public ControlHelpMap(System.Windows.Forms.CommonDialog dialog, int helpId)
        {
            ObjectTrack.Created(this);

            if (null == dialog)
                throw new ArgumentNullException("dialog");

            m_commonDialog = dialog;
            m_helpId = helpId;

            m_commonDialog.HelpRequest += new System.EventHandler(OnCommonDialogHelpRequest);
        }

        /// <summary>
        /// Only records finalization for tracking. Dispose suppresses this after detaching the
        /// handlers.
        /// </summary>
        ~ControlHelpMap()
        {
            ObjectTrack.Finalized(this);
        }

        /// <summary>
        /// Unsubscribing with new delegates works because delegates compare equal by target and
        /// method. Nulling the fields makes a second call skip the detach steps.
        /// </summary>
        public void Dispose()
        {
            ObjectTrack.Disposed(this);

            if (m_control != null)
            {
                if (m_control is System.Windows.Forms.Form)
                    ((System.Windows.Forms.Form)m_control).HelpButtonClicked -= new System.ComponentModel.CancelEventHandler(OnHelpButtonClicked);
                m_control.HelpRequested -= new System.Windows.Forms.HelpEventHandler(OnHelpRequested);
                m_control = null;
            }

            if (m_commonDialog != null)
            {
                m_commonDialog.HelpRequest -= new System.EventHandler(OnCommonDialogHelpRequest);
                m_commonDialog = null;
            }

            GC.SuppressFinalize(this);
        }

        public int HelpId { get { return m_helpId; } }

        /// <summary>
        /// Cancelling stops the form's default help handling after the topic has been shown.
        /// </summary>
        private void OnHelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ShowHelp(m_control);
            e.Cancel = true;
        }

        private void OnHelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
        {
            ShowHelp(m_control);
        }

        private void OnCommonDialogHelpRequest(object sender, System.EventArgs e)
        {
            ShowHelp(null);
        }

        /// <summary>
        /// Shows the help contents first and then opens the topic for this map's help id, both
        /// relative to the given control.
        /// </summary>
        private void ShowHelp(System.Windows.Forms.Control control)
        {
            UiUtilities.ShowHelpContents(control);
            UiUtilities.ShowHelpTopic(control, m_helpId);
        }

        System.Windows.Forms.Control m_control;
        System.Windows.Forms.CommonDialog m_commonDialog;
        int m_helpId;
    }
}
