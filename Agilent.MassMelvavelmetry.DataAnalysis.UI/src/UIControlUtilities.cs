using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolTip;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Defines Utilities used in the Controls namespace.
    /// </summary>
    public class UIControlUtilities
    {
        private UIControlUtilities()
        {
        }

        #region Private Const Members
        private static TraceSwitch ts = new TraceSwitch(
                    "UIControlUtilities",
                    "UIControlUtilities debugging");
        #endregion

        #region Public Const Members
        /// <summary>
        /// String message for empty field
        /// </summary>
        public const string strEmptyValMsg = "The field cannot be left blank. ";
        #endregion

        /// <summary>
        /// Returns the color of the background of an error in the MIPpUIControl.
        /// </summary>
        public static Color GetErrorColor()
        {
            return Color.FromArgb(252, 192, 192);
        }

        /// <summary>
        /// Returns the color of the background when a change is made in the MIPpUIControl.
        /// </summary>
        public static Color GetChangeColor()
        {
            return Color.FromArgb(255, 255, 153);
        }

        /// <summary>
        /// Returns the normal background color of the MIPpUIControl.
        /// </summary>
        public static Color GetNormalColor()
        {
            return Color.White;
        }

        /// <summary>
        /// Returns true if any of the ranges in the range collection are empty.
        /// </summary>
        /// <param name="rangeColl">
        /// The collection of ranges for this MassRange parameter.
        /// </param>
        public static bool CheckForEmptyRanges(RangeCollection rangeColl)
        {
            // R415421: If MassRange parameter is empty return true.
            if (rangeColl.IsEmpty())
            {
                // An empty collection counts as having an empty range.
                return true;
            }
            for (int i = 0; i < rangeColl.Count; i++)
            {
                if (rangeColl[i].IsEmpty())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the mass text that is to be displayed based on a mass range collection.
        /// </summary>
        /// <param name="rangeColl">
        /// The collection of ranges for this MassRange parameter.
        /// </param>
        public static string PrepareStringForMassRange(RangeCollection rangeColl)
        {
            try
            {
                // Trace output is written only when the "UIControlUtilities" switch is at Info
                // level or higher; the finally block pairs every start with a finish even if
                // formatting throws.
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                StringBuilder massText = new StringBuilder();
                for (int i = 0; i < rangeColl.Count; i++)
                {
                    // Exact type checks are used, so a subclass of any range type matches no
                    // branch, adds no text, and still gets a comma.
                    if (rangeColl[i].GetType() == typeof(MinMaxRange))
                    {
                        if (rangeColl[i].IsEmpty())
                        {
                            massText.Append("");
                            // The first empty range stops the loop, so its text and everything
                            // after it are dropped, and a comma already added for the previous
                            // range stays. For example, ranges 100-200, empty, 300 give
                            // "100-200,".
                            break;
                        }
                        // MinMaxRange shows as "start-end", for example "100-200"; the other range
                        // kinds show only their center, so their widths are not part of the text.
                        massText.Append(rangeColl[i].Start);
                        massText.Append("-");
                        massText.Append(rangeColl[i].End);
                    }
                    else if (rangeColl[i].GetType() == typeof(CenterWidthRange))
                    {
                        CenterWidthRange temprange = (CenterWidthRange)rangeColl[i];
                        if (rangeColl[i].IsEmpty())
                        {
                            massText.Append("");
                            break;
                        }
                        massText.Append(temprange.Center);
                    }
                    else if (rangeColl[i].GetType() == typeof(CenterWidthPpmRange))
                    {
                        CenterWidthPpmRange temprange = (CenterWidthPpmRange)rangeColl[i];
                        if (rangeColl[i].IsEmpty())
                        {
                            massText.Append("");
                            break;
                        }
                        massText.Append(temprange.Center);
                    }
                    else if (rangeColl[i].GetType() == typeof(AsymmetricRange))
                    {
                        AsymmetricRange temprange = (AsymmetricRange)rangeColl[i];
                        if (rangeColl[i].IsEmpty())
                        {
                            massText.Append("");
                            break;
                        }
                        massText.Append(temprange.Center);
                    }
                    // The separator is always a comma here, while CreateRangeCollection splits on
                    // the culture's list separator, so the text round-trips only where that
                    // separator is a comma.
                    if (i < rangeColl.Count - 1)
                    {
                        massText.Append(",");
                    }
                }
                return massText.ToString();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Returns the mass text that is to be displayed based on a mass range collection.
        /// </summary>
        /// <param name="rangeColl">
        /// The collection of ranges for this MassRange parameter.
        /// </param>
        /// <param name="precisionType">
        /// The Display Precision Type.
        /// </param>
        /// <param name="numDigits">
        /// The number of digis after the decimal point.
        /// </param>
        public static string PrepareStringForMassRange(RangeCollection rangeColl, DisplayPrecisionType precisionType, long numDigits)
        {
            StringBuilder massText = new StringBuilder();
            for (int i = 0; i < rangeColl.Count; i++)
            {
                if (rangeColl[i].GetType() == typeof(MinMaxRange))
                {
                    if (rangeColl[i].IsEmpty())
                    {
                        massText.Append("");
                        break;
                    }
                    massText.Append(BaseUtilities.FormatDouble(rangeColl[i].Start, precisionType, numDigits));
                    massText.Append("-");
                    massText.Append(BaseUtilities.FormatDouble(rangeColl[i].End, precisionType, numDigits));
                }
                else if (rangeColl[i].GetType() == typeof(CenterWidthRange))
                {
                    CenterWidthRange temprange = (CenterWidthRange)rangeColl[i];
                    if (rangeColl[i].IsEmpty())
                    {
                        massText.Append("");
                        break;
                    }
                    massText.Append(BaseUtilities.FormatDouble(temprange.Center, precisionType, numDigits));
                }
                else if (rangeColl[i].GetType() == typeof(CenterWidthPpmRange))
                {
                    CenterWidthPpmRange temprange = (CenterWidthPpmRange)rangeColl[i];
                    if (rangeColl[i].IsEmpty())
                    {
                        massText.Append("");
                        break;
                    }
                    massText.Append(BaseUtilities.FormatDouble(temprange.Center, precisionType, numDigits));
                }
                else if (rangeColl[i].GetType() == typeof(AsymmetricRange))
                {
                    AsymmetricRange temprange = (AsymmetricRange)rangeColl[i];
                    if (rangeColl[i].IsEmpty())
                    {
                        massText.Append("");
                        break;
                    }
                    massText.Append(BaseUtilities.FormatDouble(temprange.Center, precisionType, numDigits));
                }
                if (i < rangeColl.Count - 1)
                {
                    massText.Append(",");
                }
            }
            return massText.ToString();
        }

        /// <summary>
        /// Copies unit, value type and precision from the collection onto a newly built range so a
        /// range replaced on a mode change is displayed like the others.
        /// </summary>
        private static void SetUnitAndPrecision(IRange rangeToSet, RangeCollection rangeFromSet)
        {
            rangeToSet.DataUnit = rangeFromSet.DataUnit;
            rangeToSet.DataValueType = rangeFromSet.DataValueType;
            rangeToSet.PrecisionDigits = rangeFromSet.PrecisionDigits;
            rangeToSet.PrecisionType = rangeFromSet.PrecisionType;
        }

        /// <summary>
        /// Handles expanding the ranges in the collection when the user selects a different expansion mode. Mode MZ expands ppm 
        /// ranges using a common mz width to all ranges, ppm expands mz ranges using a common ppm width and asym expands 
        /// mz ranges using common asym widths.
        /// </summary>
        /// <param name="rangeColl">
        /// The collection of ranges for this MassRange parameter.
        /// </param>
        /// <param name="mode">
        /// The current expansion mode.
        /// </param>
        /// <param name="singleMzWidth">
        /// The current value of single mz width.
        /// </param>
        /// <param name="singlePpmWidth">
        /// The current value of single ppm width.
        /// </param>
        /// <param name="asymmHigh">
        /// The current value of asymmetric high width.
        /// </param>
        /// <param name="asymmLow">
        /// The current value of asymmetric low value.
        /// </param>
        public static void UpdateMassesOnExpansionModeChange(RangeCollection rangeColl, SingleMzExpansionMode mode,
            double singleMzWidth, double singlePpmWidth, double asymmHigh, double asymmLow)
        {
            if (mode == SingleMzExpansionMode.SymmetricMz)
            {
                for (int i = 0; i < rangeColl.Count; i++)
                {
                    if (rangeColl[i].GetType() == typeof(CenterWidthPpmRange))
                    {
                        CenterWidthPpmRange tempRange = rangeColl[i] as CenterWidthPpmRange;
                        // The width given is doubled on conversion; for example a single m/z width
                        // of 0.5 gives a CenterWidthRange of full width 1.0 around the same
                        // center.
                        CenterWidthRange tempRange2 = new CenterWidthRange(tempRange.Center, singleMzWidth * 2);
                        SetUnitAndPrecision(tempRange2, rangeColl);
                        rangeColl[i] = tempRange2;
                    }
                    else if (rangeColl[i].GetType() == typeof(AsymmetricRange))
                    {
                        AsymmetricRange tempRange = rangeColl[i] as AsymmetricRange;
                        CenterWidthRange tempRange2 = new CenterWidthRange(tempRange.Center, singleMzWidth * 2);
                        SetUnitAndPrecision(tempRange2, rangeColl);
                        rangeColl[i] = tempRange2;
                    }
                }
            }
            else if (mode == SingleMzExpansionMode.SymmetricPpm)
            {
                for (int i = 0; i < rangeColl.Count; i++)
                {
                    if (rangeColl[i].GetType() == typeof(CenterWidthRange))
                    {
                        CenterWidthRange tempRange = rangeColl[i] as CenterWidthRange;
                        // The ppm width is doubled in the same way; for example 10 ppm becomes a
                        // full width of 20 ppm.
                        CenterWidthPpmRange tempRange2 = new CenterWidthPpmRange(tempRange.Center, singlePpmWidth * 2);
                        SetUnitAndPrecision(tempRange2, rangeColl);
                        rangeColl[i] = tempRange2;
                    }
                    else if (rangeColl[i].GetType() == typeof(AsymmetricRange))
                    {
                        AsymmetricRange tempRange = rangeColl[i] as AsymmetricRange;
                        CenterWidthPpmRange tempRange2 = new CenterWidthPpmRange(tempRange.Center, singlePpmWidth * 2);
                        SetUnitAndPrecision(tempRange2, rangeColl);
                        rangeColl[i] = tempRange2;
                    }
                }
            }
            else if (mode == SingleMzExpansionMode.AsymmetricMz)
            {
                for (int i = 0; i < rangeColl.Count; i++)
                {
                    if (rangeColl[i].GetType() == typeof(CenterWidthRange))
                    {
                        CenterWidthRange tempRange = rangeColl[i] as CenterWidthRange;
                        // Low and high widths are passed in that order, the reverse of the
                        // method's asymmHigh, asymmLow parameter order.
                        AsymmetricRange tempRange2 = new AsymmetricRange(tempRange.Center, asymmLow, asymmHigh);
                        SetUnitAndPrecision(tempRange2, rangeColl);
                        rangeColl[i] = tempRange2;
                    }
                    else if (rangeColl[i].GetType() == typeof(CenterWidthPpmRange))
                    {
                        CenterWidthPpmRange tempRange = rangeColl[i] as CenterWidthPpmRange;
                        AsymmetricRange tempRange2 = new AsymmetricRange(tempRange.Center, asymmLow, asymmHigh);
                        SetUnitAndPrecision(tempRange2, rangeColl);
                        rangeColl[i] = tempRange2;
                    }
                }
            }
        }

        /// <summary>
        /// Returns a RangeCollection using the input parsed from the Mass Range TextBox Control
        /// on Receiving text changed event.
        /// </summary>
        /// <param name="strMass">
        /// Parsed string from Mass Range Text Box Control.
        /// </param>
        /// <param name="dWidth">
        /// The value of the current width property. This same width will be applied to all ranges 
        /// parsed from the text box input.
        /// </param>
        /// <param name="widthLow">
        /// The value of Asymmetric Low if the mode is set to Asym.
        /// </param>
        /// <param name="widthHigh">
        /// The value of Asymmetric High if the mode is set to Asmm.
        /// </param>
        /// <param name="expansionMode">
        /// The current Expansion Mode.
        /// </param>
        public static RangeCollection CreateRangeCollection(string strMass, double dWidth, double widthLow,
                                                            double widthHigh, SingleMzExpansionMode expansionMode)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                RangeCollection tempRangeColl = new RangeCollection();
                //Gets the List Seperator of the current culture and uses it as a delimiter for parsing
                CultureInfo currentCulture = CultureInfo.CurrentCulture;
                // Convert.ToChar throws if the culture's list separator is not exactly one
                // character.
                char[] delimiter = { System.Convert.ToChar(currentCulture.TextInfo.ListSeparator) };
                // Empty segments are dropped, so "100,,200" and a trailing separator give two
                // ranges, and an empty string gives an empty collection.
                string[] massSegments = strMass.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < massSegments.Length; i++)
                {
                    char[] separator = { '-' };
                    // The split is limited to two parts at the first dash, so a negative start
                    // such as "-5" is read as an empty start and fails to convert.
                    string[] strMassValues = massSegments[i].Split(separator, 2, StringSplitOptions.None);
                    if (strMassValues.Length == 2)
                    {
                        //MinMaxRange
                        double dStart = System.Convert.ToDouble(strMassValues[0]);
                        double dEnd = System.Convert.ToDouble(strMassValues[1]);
                        IMinMaxRange newmmRange = new MinMaxRange(dStart, dEnd);
                        tempRangeColl.Add(newmmRange);
                    } // Start-end.
                    else
                    {
                        double dCenter = System.Convert.ToDouble(strMassValues[0]);
                        // A center-only segment with any mode other than Mz, Ppm or Asym is parsed
                        // but adds no range.
                        if (expansionMode == SingleMzExpansionMode.SymmetricMz)
                        {
                            // Unlike UpdateMassesOnExpansionModeChange, the width here is used as
                            // given and not doubled.
                            ICenterWidthRange newcwpRange = new CenterWidthRange(dCenter, dWidth);
                            tempRangeColl.Add(newcwpRange);
                        }
                        else if (expansionMode == SingleMzExpansionMode.SymmetricPpm)
                        {
                            ICenterWidthPpmRange newcwpRange = new CenterWidthPpmRange(dCenter, dWidth);
                            tempRangeColl.Add(newcwpRange);
                        }
                        else if (expansionMode == SingleMzExpansionMode.AsymmetricMz)
                        {
                            IAsymmetricRange newasymRange = new AsymmetricRange(dCenter, widthLow, widthHigh);
                            tempRangeColl.Add(newasymRange);
                        }
                    } // Center-only.
                } // for.
                return tempRangeColl;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Compares centers of two ranges of differing center-based types at one index; returns
        /// false when either range is empty or when the pair is not one of the handled
        /// combinations, such as any MinMaxRange.
        /// </summary>
        private static bool CheckCenters(RangeCollection rangeColl1, RangeCollection rangeColl2, int rangeIndex)
        {
            if ((rangeColl1[rangeIndex].GetType() == typeof(CenterWidthRange)) && (rangeColl2[rangeIndex].GetType() == typeof(CenterWidthPpmRange)))
            {
                CenterWidthRange cwRange = rangeColl1[rangeIndex] as CenterWidthRange;
                CenterWidthPpmRange cwppmRange = rangeColl2[rangeIndex] as CenterWidthPpmRange;
                if (!cwRange.IsEmpty() && !cwppmRange.IsEmpty())
                {
                    if (cwRange.Center != cwppmRange.Center)
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
            else if ((rangeColl1[rangeIndex].GetType() == typeof(CenterWidthPpmRange)) && (rangeColl2[rangeIndex].GetType() == typeof(CenterWidthRange)))
            {
                CenterWidthPpmRange cwppmRange = rangeColl1[rangeIndex] as CenterWidthPpmRange;
                CenterWidthRange cwRange = rangeColl2[rangeIndex] as CenterWidthRange;
                if (!cwppmRange.IsEmpty() && !cwRange.IsEmpty())
                {
                    if (cwppmRange.Center != cwRange.Center)
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
            else if ((rangeColl1[rangeIndex].GetType() == typeof(AsymmetricRange)) && (rangeColl2[rangeIndex].GetType() == typeof(CenterWidthRange)))
            {
                AsymmetricRange asyRange = rangeColl1[rangeIndex] as AsymmetricRange;
                CenterWidthRange cwRange = rangeColl2[rangeIndex] as CenterWidthRange;
                if (!asyRange.IsEmpty() && !cwRange.IsEmpty())
                {
                    if (asyRange.Center != cwRange.Center)
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
            else if ((rangeColl1[rangeIndex].GetType() == typeof(AsymmetricRange)) && (rangeColl2[rangeIndex].GetType() == typeof(CenterWidthPpmRange)))
            {
                AsymmetricRange asyRange = rangeColl1[rangeIndex] as AsymmetricRange;
                CenterWidthPpmRange cwppmRange = rangeColl2[rangeIndex] as CenterWidthPpmRange;
                if (!asyRange.IsEmpty() && !cwppmRange.IsEmpty())
                {
                    if (asyRange.Center != cwppmRange.Center)
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
            else if ((rangeColl2[rangeIndex].GetType() == typeof(AsymmetricRange)) && (rangeColl1[rangeIndex].GetType() == typeof(CenterWidthRange)))
            {
                AsymmetricRange asyRange = rangeColl2[rangeIndex] as AsymmetricRange;
                CenterWidthRange cwRange = rangeColl1[rangeIndex] as CenterWidthRange;
                if (!cwRange.IsEmpty() && !asyRange.IsEmpty())
                {
                    if (cwRange.Center != asyRange.Center)
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
            else if ((rangeColl2[rangeIndex].GetType() == typeof(AsymmetricRange)) && (rangeColl1[rangeIndex].GetType() == typeof(CenterWidthPpmRange)))
            {
                AsymmetricRange asyRange = rangeColl2[rangeIndex] as AsymmetricRange;
                CenterWidthPpmRange cwppmRange = rangeColl1[rangeIndex] as CenterWidthPpmRange;
                if (!cwppmRange.IsEmpty() && !asyRange.IsEmpty())
                {
                    if (cwppmRange.Center != asyRange.Center)
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Returns true if the ranges in RangeColl1 and RangeColl2 are same.
        /// </summary>
        /// <param name="rangeColl1">
        /// The collection of ranges for the first MassRange parameter.
        /// </param>
        /// <param name="rangeColl2">
        /// The collection of ranges for the second MassRange parameter.
        /// </param>
        public static bool AreMassRangesEqual(RangeCollection rangeColl1, RangeCollection rangeColl2)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                bool areMassEqual = true;
                if (rangeColl1.Count == rangeColl2.Count)
                {
                    for (int i = 0; i < rangeColl1.Count; i++)
                    {
                        // For matching types, center-based ranges compare only their centers, so
                        // two ranges with the same center but different widths count as equal; a
                        // pair where either range is empty is skipped and counts as equal.
                        if (rangeColl1[i].GetType() == rangeColl2[i].GetType())
                        {
                            if (rangeColl1[i].GetType() == typeof(CenterWidthRange))
                            {
                                CenterWidthRange tempRange1 = rangeColl1[i] as CenterWidthRange;
                                CenterWidthRange tempRange2 = rangeColl2[i] as CenterWidthRange;
                                if (!tempRange1.IsEmpty() && !tempRange2.IsEmpty())
                                {
                                    if (tempRange1.Center != tempRange2.Center)
                                    {
                                        areMassEqual = false;
                                        break;
                                    }
                                }
                            }
                            else if (rangeColl1[i].GetType() == typeof(CenterWidthPpmRange))
                            {
                                CenterWidthPpmRange tempRange1 = rangeColl1[i] as CenterWidthPpmRange;
                                CenterWidthPpmRange tempRange2 = rangeColl2[i] as CenterWidthPpmRange;
                                if (!tempRange1.IsEmpty() && !tempRange2.IsEmpty())
                                {
                                    if (tempRange1.Center != tempRange2.Center)
                                    {
                                        areMassEqual = false;
                                        break;
                                    }
                                }
                            }
                            else if (rangeColl1[i].GetType() == typeof(AsymmetricRange))
                            {
                                AsymmetricRange tempRange1 = rangeColl1[i] as AsymmetricRange;
                                AsymmetricRange tempRange2 = rangeColl2[i] as AsymmetricRange;
                                if (!tempRange1.IsEmpty() && !tempRange2.IsEmpty())
                                {
                                    if (tempRange1.Center != tempRange2.Center)
                                    {
                                        areMassEqual = false;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // Any other range type of the same kind, such as MinMaxRange,
                                // falls back to the type's own Equals.
                                if (!rangeColl1[i].Equals(rangeColl2[i]))
                                {
                                    areMassEqual = false;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Both branches set the result to false, so ranges of differing types
                            // at the same index always make the collections unequal, whatever
                            // CheckCenters returns.
                            if (!CheckCenters(rangeColl1, rangeColl2, i))
                            {
                                areMassEqual = false;
                                break;
                            }
                            else
                            {
                                areMassEqual = false;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    areMassEqual = false;
                }
                return areMassEqual;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Helper function to clear the icons off the UI control.
        /// </summary>
        /// <param name="control">
        /// Pointer to the UIControl associated with the parameter
        /// </param>
        /// <param name="errorProvider">
        /// Pointer to the error provider help object.
        /// </param>
        /// <param name="changeProvider">
        /// Pointer to the change provider help object.
        /// </param>
        /// <param name="warningProvider">
        /// Pointer to the warning provider help object.
        /// </param>
        /// <param name="toolTip">
        /// Pointer to the tool tip associated with the control.
        /// </param>
        public static void ClearIcons(Control control,
                                    CoreUIErrorProvider errorProvider,
                                    CoreUIErrorProvider changeProvider,
                                    CoreUIErrorProvider warningProvider,
                                    object toolTip)
        {
            // Clear Icons
            errorProvider.SetError(control, "");
            changeProvider.SetError(control, "");
            warningProvider.SetError(control, "");
            SetToolTip(toolTip, control, "");
        }

        /// <summary>
        /// Helper function to reset the state of the controls in an array
        /// </summary>
        /// <param name="controls">
        /// Array of controls
        /// </param>
        /// <param name="errorProvider">
        /// Pointer to the error provider help object.
        /// </param>
        public static void ResetErrorState(Control[] controls, CoreUIErrorProvider errorProvider)
        {
            // Only the error icon is cleared; change and warning icons stay.
            for (int i = 0; i < controls.Length; i++)
            {
                errorProvider.SetError(controls[i], "");
            }
        }

        /// <summary>
        /// Helper function for setting the error and warning icons for controls.
        /// </summary>
        /// <param name="m_ListOfKeys">
        /// The list of tags for the controls to be reset.
        /// </param>
        /// <param name="m_ListOfControls">
        /// The list of controls to reset.
        /// </param>
        /// <param name="errorProvider">
        /// Pointer to the error provider help object.
        /// </param>
        /// <param name="warningProvider">
        /// Pointer to the warning provider help object.
        /// </param>
        public static void SetErrorAndWarningProviderForControls(List<string> m_ListOfKeys,
                                                List<Control> m_ListOfControls,
                                                CoreUIErrorProvider errorProvider,
                                                CoreUIErrorProvider warningProvider)
        {
            // Keys with no control carrying that tag are skipped.
            for (int i = 0; i < m_ListOfKeys.Count; i++)
            {
                Control control = GetControlFromTag(m_ListOfControls, m_ListOfKeys[i]);
                if (control != null)
                {
                    errorProvider.SetError(control, "");
                    warningProvider.SetError(control, "");
                }
            }
        }

        /// <summary>
        /// Helper function that assigns the user input to the specified key in the Parameter Set.
        /// </summary>
        /// <param name="currentPSet">
        /// Pointer to Parameter Set.
        /// </param>
        /// <param name="control">
        /// Pointer to the UI control associated with the parameter.
        /// </param>
        public static double AssignDoubleParameter(IParameterSet currentPSet, Control control)
        {
            // Only an exact TextBox passes; a subclass of TextBox is rejected as well.
            if (control.GetType() == typeof(TextBox))
            {
                double doubValue = System.Convert.ToDouble(control.Text);
                IDoubleParameter m_pParam = currentPSet[control.Tag.ToString()] as IDoubleParameter;
                m_pParam.Value = doubValue;
                return doubValue;
            }
            else
            {
                throw new System.Exception("Control is not TextBox");
            }
        }

        /// <summary>
        /// Helper function that assigns the user input to the specified key in the Parameter Set.
        /// </summary>
        /// <param name="currentPSet">
        /// Pointer to Parameter Set.
        /// </param>
        /// <param name="control">
        /// Pointer to the UI control associated with the parameter.
        /// </param>
        public static long AssignLongParameter(IParameterSet currentPSet, Control control)
        {
            if (control.GetType() == typeof(TextBox))
            {
                // Text with a fraction or beyond the Int64 range throws before the parameter is
                // changed.
                long longVal = System.Convert.ToInt64(control.Text);
                ILongParameter tempParam = currentPSet[control.Tag.ToString()] as ILongParameter;
                tempParam.Value = longVal;
                return longVal;
            }
            else
            {
                throw new System.Exception("Control is not TextBox");
            }
        }

        /// <summary>
        /// Helper function that displayers the labels passed into the function.
        /// </summary>
        /// <param name="paramSet">
        /// Pointer to the Parameter Set.
        /// </param>
        /// <param name="controls">
        /// Array of controls that has to be refreshed.
        /// </param>
        public static void DisplayLabels(IParameterSet paramSet, Control[] controls)
        {
            for (int i = 0; i < controls.Length; i++)
            {
                // Only exact Label controls are updated; their Tag must hold a key present in the
                // set.
                if (controls[i].GetType() == typeof(Label))
                {
                    controls[i].Text = paramSet[controls[i].Tag.ToString()].DisplayName;
                }
            }
        }

        /// <summary>
        /// Helper function to handle warnings sent by Model..
        /// </summary>
        /// <param name="timer">
        /// The timer object.
        /// </param>
        /// <param name="warningProvider">
        /// Warning Provider object.
        /// </param>
        /// <param name="control">
        /// The control associated with the parameter.
        /// </param>
        public static bool HandleWarnings(Timer timer, CoreUIErrorProvider warningProvider, Control control)
        {
            // A warning is cleared only while the timer is stopped; while it runs the warning
            // stays and false is returned.
            if (warningProvider.GetError(control) != "")
            {
                // Timer will be running if the user has already clicked the OK button.
                if (!timer.Enabled)
                {
                    // Clear warning icon, if the OK button hasn't been clicked.
                    warningProvider.SetError(control, "");
                    return true;
                }
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Helper function that will update the UI element when an exception occurs.
        /// </summary>
        /// <param name="control">
        /// UI control to be updated
        /// </param>
        /// <param name="errorProvider">
        /// Error provider object
        /// </param>
        /// <param name="changeProvider">
        /// Change Provider object
        /// </param>
        /// <param name="warningProvider">
        /// Warning Provider object
        /// </param>
        /// <param name="timer">
        /// The timer object.
        /// </param>
        /// <param name="exceptionMsg">
        /// The exception string.
        /// </param>
        /// <param name="toolTip">
        /// Pointer to the tool tip associated with the control.
        /// </param>
        public static void UpdateControlStateOnException(Control control,
                                                CoreUIErrorProvider errorProvider,
                                                CoreUIErrorProvider changeProvider,
                                                CoreUIErrorProvider warningProvider,
                                                Timer timer,
                                                string exceptionMsg,
                                                object toolTip)
        {
            //Clear icons
            ClearIcons(control, errorProvider, changeProvider, warningProvider, toolTip);
            string warningMsg;
            // Whitespace-only text is treated as blank and gets the empty-field message.
            if (control.Text.Trim().Length != 0)
            {
                warningMsg = control.Text +
                    " is not a valid value. " + exceptionMsg;
            }
            else
            {
                warningMsg = strEmptyValMsg + exceptionMsg;
            }
            warningProvider.SetError(control, warningMsg);
            SetToolTip(toolTip, control, warningMsg);
            // Starting the timer marks the control as in the warning state that HandleWarnings and
            // AssignValueToParameter check.
            timer.Enabled = true;
            timer.Start();
        }

        /// <summary>
        /// Helper function that showcases the change provider when necessary.
        /// </summary>
        /// <param name="currentPSet">
        /// Pointer to the current parameter set of the value.
        /// </param>
        /// <param name="orginalPSet">
        /// Pointer to the original parameter set of the value.
        /// </param>
        /// <param name="control">
        /// UI control to be updated
        /// </param>
        /// <param name="errorProvider">
        /// Error provider object
        /// </param>
        /// <param name="changeProvider">
        /// Change Provider object
        /// </param>
        /// <param name="warningProvider">
        /// Warning Provider object
        /// </param>
        /// <param name="originalStr">
        /// Original string of the parameter.
        /// </param>
        /// <param name="toolTip">
        /// Pointer to the tool tip associated with the control.
        /// </param>
        public static void CheckForChangedParamAndSetIcon(IParameterSet currentPSet, IParameterSet orginalPSet,
                                                        Control control,
                                                        CoreUIErrorProvider errorProvider,
                                                        CoreUIErrorProvider changeProvider,
                                                        CoreUIErrorProvider warningProvider,
                                                        string originalStr, object toolTip)
        {
            // Parameters are compared by Equals on the objects held under the same key in both
            // sets.
            if (!currentPSet[control.Tag.ToString()].Equals(orginalPSet[control.Tag.ToString()]))
            {
                //Clear old icons
                ClearIcons(control, errorProvider, changeProvider, warningProvider, toolTip);
                //Display new change provider.
                changeProvider.SetError(control, "This value has changed. The original value was " + originalStr);
                SetToolTip(toolTip, control, "This value has changed. The original value was " + originalStr);
            }
            else
            {
                changeProvider.SetError(control, "");
                SetToolTip(toolTip, control, "");
            }
        }

        /// <summary>
        /// Helper function that sets the proper error provider setting when handling an invalid parameter.
        /// </summary>
        /// <param name="currentPSet">
        /// Pointer to the parameter set.
        /// </param>
        /// <param name="control">
        /// Pointer to the UI control associated with the parameter.
        /// </param>
        /// <param name="errorProvider">
        /// Error provider object
        /// </param>
        /// <param name="changeProvider">
        /// Change Provider object
        /// </param>
        /// <param name="warningProvider">
        /// Warning Provider object
        /// </param>
        /// <param name="errorInfo">
        /// Error String.
        /// </param>
        /// <param name="toolTip">
        /// Pointer to the tool tip associated with the control.
        /// </param>
        public static void ProcessInvalidParameter(IParameterSet currentPSet, Control control,
                                                    CoreUIErrorProvider errorProvider,
                                                    CoreUIErrorProvider changeProvider,
                                                    CoreUIErrorProvider warningProvider,
                                                    ref string errorInfo, object toolTip)
        {
            // Check dependencies
            if (!currentPSet[control.Tag.ToString()].IsValid)
            {
                // get validation message
                errorInfo = currentPSet[control.Tag.ToString()].ValidationMessage;
                // Clear icons.
                ClearIcons(control, errorProvider, changeProvider, warningProvider, toolTip);

                errorProvider.SetError(control, errorInfo);
                SetToolTip(toolTip, control, errorInfo);
            }
        }

        /// <summary>
        /// Helper function that sets the proper error provider setting when handling an invalid parameter.
        /// </summary>
        /// <param name="param">
        /// Pointer to the parameter instance.
        /// </param>
        /// <param name="control">
        /// Pointer to the UI control associated with the parameter.
        /// </param>
        /// <param name="errorProvider">
        /// Error provider object
        /// </param>
        /// <param name="changeProvider">
        /// Change Provider object
        /// </param>
        /// <param name="warningProvider">
        /// Warning Provider object
        /// </param>
        /// <param name="errorInfo">
        /// Error String.
        /// </param>
        /// <param name="toolTip">
        /// Pointer to the tool tip associated with the control.
        /// </param>
        public static void ProcessInvalidParameter(IParameter param, Control control,
                                                    CoreUIErrorProvider errorProvider,
                                                    CoreUIErrorProvider changeProvider,
                                                    CoreUIErrorProvider warningProvider,
                                                    ref string errorInfo, object toolTip)
        {
            // Check dependencies
            if (!param.IsValid)
            {
                // get validation message
                errorInfo = param.ValidationMessage;
                // Clear icons.
                ClearIcons(control, errorProvider, changeProvider, warningProvider, toolTip);

                errorProvider.SetError(control, errorInfo);
                SetToolTip(toolTip, control, errorInfo);
            }
        }

        /// <summary>
        /// Helper function that handles timer events including Stopping and disabling the timer.
        /// </summary>
        /// <param name="timer">
        /// The timer object.
        /// </param>
        public static void HandleTimerEvent(Timer timer)
        {
            timer.Stop();
            timer.Enabled = false;
        }

        /// <summary>
        /// Helper function that updates all editable UI controls in the screen.
        /// </summary>
        /// <param name="controls"  >
        /// Array of controls that has to be refreshed.
        /// </param>
        /// <param name="paramSet">
        /// Pointer to the Parameter Set Object.
        /// </param>
        public static void PopulateUIControls(Control[] controls, IParameterSet paramSet)
        {
            for (int i = 0; i < controls.Length; i++)
            {
                // Only exact TextBox controls are filled; other controls in the array are skipped.
                if (controls[i].GetType() == typeof(TextBox))
                {
                    string key = controls[i].Tag.ToString();
                    controls[i].Text = paramSet[key].ToString();
                }
            }
        }

        /// <summary>
        /// Helper function that sets the change icon on the parameter if its value has changed.
        /// </summary>
        /// <param name="radioBtns">
        /// Pointer to the radio control.
        /// </param>
        /// <param name="errorProvider">
        /// Error provider object
        /// </param>
        /// <param name="changeProvider">
        /// Change Provider object
        /// </param>
        /// <param name="warningProvider">
        /// Warning Provider object
        /// </param>
        /// <param name="toolTip">
        /// Pointer to the tool tip associated with the control.
        /// </param>
        /// <param name="originalStr">
        /// Original string of the parameter.
        /// </param>
        public static void SetChangeIconForCheckedRadioBtns(RadioButton[] radioBtns,
                                                    CoreUIErrorProvider errorProvider,
                                                    CoreUIErrorProvider changeProvider,
                                                    CoreUIErrorProvider warningProvider,
                                                    string originalStr,
                                                    object toolTip)
        {
            for (int i = 0; i < radioBtns.Length; i++)
            {
                if (radioBtns[i].Checked)
                {
                    //Clear old icons
                    ClearIcons(radioBtns[i], errorProvider, changeProvider, warningProvider, toolTip);
                    //Display new change provider.
                    changeProvider.SetError(radioBtns[i], "This value has changed. The original value was " + originalStr);
                    SetToolTip(toolTip, radioBtns[i], "This value has changed. The original value was " + originalStr);
                }
            }
        }

        /// <summary>
        /// Helper function that processes the Parameter Changed Event.
        /// </summary>
        /// <param name="args">
        /// Event args.
        /// </param>
        /// <param name="controls">
        /// Array of controls associated with a parameter.
        /// </param>
        /// <param name="currentPSet">
        /// Pointer to the Parameter Set.
        /// </param>
        /// <param name="errorProvider">
        /// Error provider object
        /// </param>
        /// <param name="changeProvider">
        /// Change Provider object
        /// </param>
        /// <param name="warningProvider">
        /// Warning Provider object
        /// </param>
        /// <param name="toolTip">
        /// Pointer to the tool tip associated with the control.
        /// </param>
        public static void HandleParameterChangedEvent(ParameterChangedEventArgs args,
                                            Control[] controls,
                                            IParameterSet currentPSet,
                                            CoreUIErrorProvider errorProvider,
                                            CoreUIErrorProvider changeProvider,
                                            CoreUIErrorProvider warningProvider,
                                            object toolTip)
        {
            string[] changedParamKeys = args.ChangedParameterUsageKeys;
            for (int i = 0; i < changedParamKeys.Length; i++)
            {
                for (int j = 0; j < controls.Length; j++)
                {
                    string key = controls[j].Tag.ToString();
                    if (changedParamKeys[i] == key)
                    {
                        // A parameter that is not applicable disables its control and removes its
                        // icons and tooltip.
                        if (currentPSet[key].Applicable)
                        {
                            controls[j].Enabled = true;
                        }
                        else
                        {
                            // Clear Icons
                            ClearIcons(controls[j], errorProvider, changeProvider, warningProvider, toolTip);
                            controls[j].Enabled = false;
                        }
                        // Only the first control with a matching tag is updated for each changed
                        // key.
                        break;
                    }
                } // for each control j.
            } // for each key i.
        }

        /// <summary>
        /// Sets the tooltip based on the type of Control and associated tooltip tool.
        /// </summary>
        /// <param name="toolTip">
        /// The tooltip tool
        /// </param>
        /// <param name="control">
        /// The control for which tool tip text would be set.
        /// </param>
        /// <param name="toolTipText">
        /// The text to be set as tooltip.
        /// </param>
        /// <exception cref="System.InvalidCastException">
        /// When <paramref name="toolTip"/> is not of type System.Window.Form.ToolTip or Infragistics.Win.Misc.UltraToolTipManager
        /// </exception>
        public static void SetToolTip(object toolTip, Control control, string toolTipText)
        {
            if (toolTip is System.Windows.Forms.ToolTip)
            {
                SetToolTip(toolTip as System.Windows.Forms.ToolTip, control, toolTipText);
            }
            else if (toolTip is UltraToolTipManager)
            {
                SetToolTip(toolTip as UltraToolTipManager, control, toolTipText);
            }
            else
            {
                // Only the Windows Forms tooltip and the Infragistics tooltip manager are
                // supported; any other object, including null, throws.
                throw new System.InvalidCastException();
            }
        }

        private static void SetToolTip(System.Windows.Forms.ToolTip toolTip, System.Windows.Forms.Control control, string toolTipText)
        {
            // For a NumericUpDown an empty text turns the whole tooltip component off instead of
            // setting blank text, so other controls sharing it also show no tooltip until a
            // non-empty text turns it back on.
            if (control is NumericUpDown && toolTipText == "")
            {
                toolTip.Active = false;
                return;
            }
            toolTip.Active = true;
            toolTip.SetToolTip(control, toolTipText);
        }

        private static void SetToolTip(UltraToolTipManager toolTip, Control control, string toolTipText)
        {
            UltraToolTipInfo info = new UltraToolTipInfo();
            info.ToolTipText = toolTipText;
            toolTip.SetUltraToolTip(control, info);
        }

        #region Event Related Static Functions.
        /// <summary>
        /// Helper function that handles the assignment of the value to the parameter for which 
        /// the Leaving and Validation events were triggered.
        /// </summary>
        /// <param name="sender">
        /// The control for which Leave and Validation events were triggered.
        /// </param>
        /// <param name="pSet">
        /// Pointer to Parameter Set.
        /// </param>
        /// <param name="warningProvider">
        /// Pointer to Warning Provider Object.
        /// </param>
        /// <param name="timer">
        /// Pointer to Timer Object.
        /// </param>
        /// <param name="changeProvider">
        /// Pointer to Change Provider Object.
        /// </param>
        /// <param name="errorProvider">
        /// Pointer to Error Provider Object.
        /// </param>
        /// <param name="errorString">
        /// Pointer to Error String of the current Unique Id.
        /// </param>
        /// <param name="e">
        /// Cancel Event Args.
        /// </param>
        /// <param name="toolTip">
        /// Pointer to the tool tip associated with the control.
        /// </param>
        public static bool AssignValueToParameter(object sender, IParameterSet pSet, CoreUIErrorProvider warningProvider,
                                                    Timer timer, CoreUIErrorProvider changeProvider, CoreUIErrorProvider errorProvider,
                                                    string errorString, CancelEventArgs e, object toolTip)
        {
            bool bLostFocus = false;

            if (null != pSet)
            {
                TextBox textBox = sender as TextBox;
                if (null != textBox)
                {
                    // The parameter is looked up as a long first and only then as a double, so a
                    // key bound to any other parameter type leaves the text box untouched and the
                    // method returns false.
                    IParameter param = pSet[textBox.Tag.ToString()] as ILongParameter;
                    if (null == param)
                    {
                        param = pSet[textBox.Tag.ToString()] as IDoubleParameter;
                    }
                    if (null != param)
                    {
                        string strValue = textBox.Text;
                        try
                        {
                            if (param is ILongParameter)
                            {
                                (param as ILongParameter).Value = System.Convert.ToInt64(textBox.Text);
                            }
                            else
                            {
                                (param as IDoubleParameter).Value = System.Convert.ToDouble(textBox.Text);
                            }
                            // Only when the parameter's own value text round-trips to exactly what
                            // was typed is a leftover warning handled here; if the timer is still
                            // running from an earlier rejection the leave is cancelled so focus
                            // stays and the warning does not stack up, otherwise the stale warning
                            // icon and tooltip are cleared.
                            if (pSet[textBox.Tag.ToString()].ValueString == textBox.Text)
                            {
                                //R466114 If the user tabs between checkbox, textbox and combobox more than 20 times, the message box and the icon display stack up. 
                                //    While this was fixed by not showing the warning provider and timer if the value the same when applying data.
                                //    An extra check was added to make sure that we don't break up stack up the warning message when the user enters the 
                                //    minchannels value manually.
                                string retrievedProvidrErrorString = warningProvider.GetError(sender as Control);
                                if (retrievedProvidrErrorString != "")
                                {
                                    if (timer.Enabled)
                                    {
                                        e.Cancel = true;
                                        return bLostFocus; // @Timer is enabled.
                                    }
                                    //Clear provider
                                    ClearProvider(sender as Control, warningProvider);
                                    SetToolTip(toolTip, sender as Control, "");
                                }
                            }
                            // Reached only after the typed text converted and was stored, so true
                            // means the control may lose focus.
                            bLostFocus = true;
                        }
                        catch (System.FormatException)
                        {
                            /*
                             * ArgumentNullException will not be caught here since it
                             * is inherited from ArgumentException needed by in 
                             * OnValidating in CoreTextBoxUIControl
                             */
                            UpdateParameterOnException(textBox.Tag.ToString(), param, textBox, e, pSet, timer);
                            // The parsed value never reached the parameter, so the limit text is
                            // read from the set to tell the user the allowed range in the warning.
                            string limit = pSet[textBox.Tag.ToString()].LimitString(true);
                            // R454723: Error icon hovering info does not apply for mass range combination.
                            string warningMsg = "";
                            // Whitespace-only input counts as empty and gets the blank-field
                            // message instead of echoing the text back.
                            if (strValue.Trim().Length != 0)
                            {
                                warningMsg = strValue +
                                " is not a valid value. Value must be " + limit;
                            }
                            else
                            {
                                warningMsg = strEmptyValMsg + "Value must be " + limit;
                            }
                            UpdateControlStateOnException(textBox, warningMsg, changeProvider, errorProvider, warningProvider, errorString);
                            SetToolTip(toolTip, textBox, warningMsg);
                        }
                        catch (System.ArgumentException ae)
                        {
                            // FormatException is caught before this clause, so only other argument
                            // errors, including those thrown by the parameter's Value setter on
                            // out-of-limit values, land here.
                            UpdateParameterOnException(textBox.Tag.ToString(), param, textBox, e, pSet, timer);
                            UpdateControlStateOnException(textBox, strValue + " is not a valid value." + ae.Message,
                                                        changeProvider, errorProvider, warningProvider, errorString);
                            SetToolTip(toolTip, textBox, strValue + " is not a valid value." + ae.Message);
                        }
                        catch (System.OverflowException oe)
                        {
                            // Numbers too large for Int64 or Double end up here; the text box is
                            // restored the same way as for the other failures.
                            UpdateParameterOnException(textBox.Tag.ToString(), param, textBox, e, pSet, timer);
                            UpdateControlStateOnException(textBox, oe.Message, changeProvider, errorProvider,
                                                            warningProvider, errorString);
                            SetToolTip(toolTip, textBox, strValue + oe.Message);
                        }
                    }
                }
            }
            return bLostFocus;
        }

        /// <summary>
        /// Clears the Provider icon of the Control.
        /// </summary>
        /// <param name="editControl">
        /// The control for which Provider icon should be cleared.
        /// </param>
        /// <param name="provider">
        /// Pointer to the Provider object.
        /// </param>
        public static void ClearProvider(Control editControl, CoreUIErrorProvider provider)
        {
            // A null control is ignored, so callers can pass the result of an "as Control" cast.
            if (null != editControl)
            {
                provider.SetError(editControl, "");
            }
        }

        /// <summary>
        /// Helper function that handles updating the value for the Param on exception.
        /// </summary>
        /// <param name="tagValue">
        /// Tag Value associated with the param.
        /// </param>
        /// <param name="param">
        /// Pointer to the parameter.
        /// </param>
        /// <param name="textBox">
        /// The TextBox control.
        /// </param>
        /// <param name="e">
        /// Cancel event args.
        /// </param>
        /// <param name="pSet">
        /// Pointer to the Parameter Set.
        /// </param>
        /// <param name="timer">
        /// Pointer to the Timer Object.
        /// </param>
        public static void UpdateParameterOnException(string tagValue, IParameter param, TextBox textBox, CancelEventArgs e, IParameterSet pSet, Timer timer)
        {
            // The value is re-read from the set and written back through the same parameter, and
            // the text box is then reset to that value's text, so a rejected entry is replaced by
            // the last accepted value.
            ILongParameter lParam = pSet[tagValue] as ILongParameter;
            if (null != lParam)
            {
                (param as ILongParameter).Value = (lParam as ILongParameter).Value;
            }
            else
            {
                IDoubleParameter dParam = pSet[tagValue] as IDoubleParameter;
                (param as IDoubleParameter).Value = (dParam as IDoubleParameter).Value;
            }
            textBox.Text = param.ValueString;
            // Cancelling the validating event keeps focus in the text box while the warning shows;
            // the timer started next marks that state for HandleWarnings and
            // AssignValueToParameter.
            e.Cancel = true;
            timer.Enabled = true;
            timer.Start();
        }

        /// <summary>
        /// Helper function that handles updating the UI elements during an exception situation.
        /// </summary>
        /// <param name="ControlToUpdate">
        /// The UI control to be updated.
        /// </param>
        /// <param name="MessageToUpdate">
        /// The message associated with teh exception.
        /// </param>
        /// <param name="changeProvider">
        /// Pointer to Change Provider Object.
        /// </param>
        /// <param name="errorProvider">
        /// Pointer to Error Provider Object.
        /// </param>
        /// <param name="warningProvider">
        /// Pointer to Warning Provider Object.
        /// </param>
        /// <param name="errorString">
        /// Pointer to Error String of the current Unique Id.
        /// </param>
        public static void UpdateControlStateOnException(Control ControlToUpdate,
                                string MessageToUpdate,
                                CoreUIErrorProvider changeProvider,
                                CoreUIErrorProvider errorProvider,
                                CoreUIErrorProvider warningProvider,
                                string errorString)
        {

            //Clean other icons
            errorProvider.SetError(ControlToUpdate, "");
            changeProvider.SetError(ControlToUpdate, "");
            // Error and change icons are cleared first so only the warning icon remains on the
            // control.
            warningProvider.SetError(ControlToUpdate, MessageToUpdate);
            // errorString is a by-value parameter, so this assignment is not seen by the caller.
            errorString = MessageToUpdate;
        }

        /// <summary>
        /// Helper function that returns the Control of a textbox that matches a Tag.
        /// </summary>
        /// <param name="ControlList">
        /// List of controls to search on.
        /// </param>
        /// <param name="tag">
        /// Pointer to the tag that has to be searched for.
        /// </param>
        public static Control GetControlFromTag(List<Control> ControlList, string tag)
        {
            Control tempEditControl = null;
            foreach (Control control in ControlList)
            {
                // Controls without a tag are skipped; the first match wins and null is returned
                // when none matches.
                if (control.Tag != null)
                {
                    if (control.Tag.ToString() == tag)
                    {
                        tempEditControl = control;
                        break;
                    }
                }
            }
            return tempEditControl;
        }

        /// <summary>
        /// Helper function that sets the Minimum or Maximum Double value for an UpDown Control.
        /// </summary>
        /// <param name="currentPSet">
        /// Pointer to Parameter Set.
        /// </param>
        /// <param name="key">
        /// Parameter Set Key.
        /// </param>
        /// <param name="lastGoodValue">
        /// Last Valid Value.
        /// </param>
        /// <param name="increment">
        /// The increment used.
        /// </param>
        /// <param name="upDownCtrl">
        /// The UpDown Control.
        /// </param> 
        public static bool HandleMinMaxDoubleValForUpDownControl(IParameterSet currentPSet, string key,
                                                   double lastGoodValue, double increment,
                                                   NumericUpDown upDownCtrl)
        {
            // Throws NullReferenceException if the key is not a DoubleParameter.
            double doubMin = (currentPSet[key] as DoubleParameter).Limits.Minimum;
            double doubMax = (currentPSet[key] as DoubleParameter).Limits.Maximum;
            LimitType minLimit = (currentPSet[key] as DoubleParameter).MinimumLimitType;
            LimitType maxLimit = (currentPSet[key] as DoubleParameter).MaximumLimitType;
            //For Minimum
            if (minLimit != LimitType.NoLimit && upDownCtrl.Value < (decimal)doubMin && lastGoodValue < (doubMin + increment))
            {
                upDownCtrl.Value = (decimal)doubMin;
                return true;
            }

            //For Maximum
            if (maxLimit != LimitType.NoLimit && upDownCtrl.Value > (decimal)doubMax && lastGoodValue > (doubMax - increment))
            {
                upDownCtrl.Value = (decimal)doubMax;
                return true;
            }
            // False means the value was not clamped, either because it is within limits or because
            // it jumped further than one increment past a limit.
            return false;
        }

        /// <summary>
        /// Helper function that sets the Minimum or Maximum Long value for an UpDown Control.
        /// </summary>
        /// <param name="currentPSet">
        /// Pointer to Parameter Set.
        /// </param>
        /// <param name="key">
        /// Parameter Set Key.
        /// </param>
        /// <param name="lastGoodValue">
        /// Last Valid Value.
        /// </param>
        /// <param name="increment">
        /// The increment used.
        /// </param>
        /// <param name="upDownCtrl">
        /// The UpDown Control.
        /// </param>
        public static bool HandleMinMaxLongValForUpDownControl(IParameterSet currentPSet, string key,
                                                long lastGoodValue, long increment,
                                                NumericUpDown upDownCtrl)
        {
            long longMin = (currentPSet[key] as LongParameter).Limits.Minimum;
            long longMax = (currentPSet[key] as LongParameter).Limits.Maximum;
            LimitType minLimit = (currentPSet[key] as LongParameter).MinimumLimitType;
            LimitType maxLimit = (currentPSet[key] as LongParameter).MaximumLimitType;
            //For Minimum
            if (minLimit != LimitType.NoLimit && upDownCtrl.Value < longMin && lastGoodValue < (longMin + increment))
            {
                upDownCtrl.Value = longMin;
                return true;
            }

            //For Maximum
            if (maxLimit != LimitType.NoLimit && upDownCtrl.Value > longMax && lastGoodValue > (longMax - increment))
            {
                upDownCtrl.Value = longMax;
                return true;
            }
            // False means no clamping was applied.
            return false;
        }
        #endregion // static functions.
    }
}
