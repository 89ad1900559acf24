/*
 * Turns the lower and upper reference settings of a QCConfigDataSet.QCSampleRow into a readable
 * inequality of the form "[ref] * lower <= [measured] <= [ref] * upper", with the reference and
 * measured values parsed as RefValue and MeasValue names and shown as their localized text. The
 * filter and main criteria follow the same steps over different columns; only the filter criteria
 * first checks FilterCheckOn. A bound is dropped unless its value and sign are both present and
 * its value is not RefValue.None, and the measured term is written only when at least one bound
 * remains. The class has a private constructor and only static members.
 */
using System;
using System.Text;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Factory class to create Inequation string from QCSampleRow.
    /// </summary>
    public sealed class QCCriteriaInequationBuilder
    {
        #region constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="QCCriteriaInequationBuilder"/> class.
        /// </summary>
        private QCCriteriaInequationBuilder()
        {
        }
        #endregion

        #region public methods
        /// <summary>
        /// Builds the filter criteria string.
        /// </summary>
        /// <param name="sampleRow">The sample row.</param>
        /// <returns>The filter criteria string.</returns>
        public static string BuildFilterCriteriaString(QCConfigDataSet.QCSampleRow sampleRow)
        {
            // With the filter check off, the result is the empty string no matter what the bound
            // columns hold.
            if (!sampleRow.FilterCheckOn)
            {
                return string.Empty;
            }

            StringBuilder stringBuilder = new StringBuilder();

            // A lower bound counts only when both its value and its sign are set. A value equal to
            // RefValue.None is also treated as no bound.
            bool isLowerValueExist = !sampleRow.IsFilterLowerReferenceValueNull() &&
                              !string.IsNullOrEmpty(sampleRow.FilterLowerReferenceValue) &&
                              !sampleRow.IsFilterLowerReferenceSignNull();

            if (isLowerValueExist)
            {
                if (sampleRow.FilterLowerReferenceValue == RefValue.None.ToString())
                {
                    isLowerValueExist = false;
                }
            }

            // The upper bound must pass the same three presence checks as the lower one.
            bool isUpperValueExist = !sampleRow.IsFilterUpperReferenceValueNull() &&
                          !string.IsNullOrEmpty(sampleRow.FilterUpperReferenceValue) &&
                          !sampleRow.IsFilterUpperReferenceSignNull();

            if (isUpperValueExist)
            {
                if (sampleRow.FilterUpperReferenceValue == RefValue.None.ToString())
                {
                    isUpperValueExist = false;
                }
            }

            if (isLowerValueExist)
            {
                // The lower bound sits to the left of the measured value, so its stored sign is
                // reduced to "<=" when it contains "=" anywhere and to "<" otherwise; a stored
                // ">=" and a stored "<=" both give "<=".
                string sign = sampleRow.FilterLowerReferenceSign.IndexOf("=") >= 0 ? "<=" : "<";
                //"[{SampleType}] * Min. <= [{ChosenElement}]"
                stringBuilder.AppendFormat("[{0}] * {1} {2} ",
                                           GetLocalizedRefValueFrom(sampleRow.FilterLowerReferenceValue),
                                           QCCriteriaComponents.LowerLimit.LocalizeEnumString(),
                                           sign);
            }

            // The measured term appears whenever either bound is present on its own. With only an
            // upper bound whose sign is "<", the result is "[measured] < [ref] * upper"; with no
            // bound at all it is the empty string.
            if (isLowerValueExist || isUpperValueExist)
            {
                //"[{SampleType}] * Min. <= [{ChosenElement}]"
                stringBuilder.AppendFormat("[{0}]", GetLocalizedMeasuredValue(sampleRow.FilterMeasuredValue));
            }

            if (isUpperValueExist)
            {
                //"[{SampleType}] * Min. <= [{ChosenElement}] <= [{SampleType}] * Max."
                stringBuilder.AppendFormat(" {0} [{1}] * {2}", sampleRow.FilterUpperReferenceSign,
                                   GetLocalizedRefValueFrom(sampleRow.FilterUpperReferenceValue),
                                   QCCriteriaComponents.UpperLimit.LocalizeEnumString());
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Builds the main criteria string.
        /// </summary>
        /// <param name="sampleRow">The sample row.</param>
        /// <returns>The main criteria string.</returns>
        public static string BuildMainCriteriaString(QCConfigDataSet.QCSampleRow sampleRow)
        {
            // Builds the same string as the filter criteria from the Main columns, without the
            // FilterCheckOn gate.
            StringBuilder stringBuilder = new StringBuilder();

            bool isLowerValueExist = !sampleRow.IsMainLowerReferenceValueNull() &&
                          !string.IsNullOrEmpty(sampleRow.MainLowerReferenceValue) &&
                          !sampleRow.IsMainLowerReferenceSignNull();

            if (isLowerValueExist)
            {
                if (sampleRow.MainLowerReferenceValue == RefValue.None.ToString())
                {
                    isLowerValueExist = false;
                }
            }

            bool isUpperValueExist = !sampleRow.IsMainUpperReferenceValueNull() &&
                          !string.IsNullOrEmpty(sampleRow.MainUpperReferenceValue) &&
                          !sampleRow.IsMainUpperReferenceSignNull();

            if (isUpperValueExist)
            {
                if (sampleRow.MainUpperReferenceValue == RefValue.None.ToString())
                {
                    isUpperValueExist = false;
                }
            }

            if (isLowerValueExist)
            {
                string sign = sampleRow.MainLowerReferenceSign.IndexOf("=") >= 0 ? "<=" : "<";
                //"[{SampleType}] * Min. <= [{ChosenElement}]"
                stringBuilder.AppendFormat("[{0}] * {1} {2} ",
                                           GetLocalizedRefValueFrom(sampleRow.MainLowerReferenceValue),
                                           QCCriteriaComponents.LowerLimit.LocalizeEnumString(),
                                           sign);
            }

            if (isLowerValueExist || isUpperValueExist)
            {
                //"[{SampleType}] * Min. <= [{ChosenElement}]"
                stringBuilder.AppendFormat("[{0}]", GetLocalizedMeasuredValue(sampleRow.MainMeasuredValue));
            }

            if (isUpperValueExist)
            {
                //"[{SampleType}] * Min. <= [{ChosenElement}] <= [{SampleType}] * Max."
                stringBuilder.AppendFormat(" {0} [{1}] * {2}", sampleRow.MainUpperReferenceSign,
                                   GetLocalizedRefValueFrom(sampleRow.MainUpperReferenceValue),
                                   QCCriteriaComponents.UpperLimit.LocalizeEnumString());
            }

            return stringBuilder.ToString();
        }
        #endregion

        #region private helpers
        /// <summary>
        /// Enum.Parse is case-sensitive here and throws for any name not in RefValue, as well as
        /// for null or empty text. Any such failure is rethrown as a plain Exception that names the
        /// offending value and keeps the parse error as its inner exception. Enum.Parse also
        /// accepts a numeric string.
        /// </summary>
        private static string GetLocalizedRefValueFrom(string data)
        {
            RefValue refValue;
            try
            {
                refValue = (RefValue)Enum.Parse(typeof(RefValue), data);
            }
            catch (Exception ex)
            {
                throw new Exception("Invalid data is contained in dataset -> " + data, ex);
            }

            return refValue.LocalizeEnumString();
        }

        /// <summary>
        /// Uses the same parsing and error wrapping as GetLocalizedRefValueFrom, but against
        /// MeasValue.
        /// </summary>
        private static string GetLocalizedMeasuredValue(string data)
        {
            MeasValue measValue;
            try
            {
                measValue = (MeasValue)Enum.Parse(typeof(MeasValue), data);
            }
            catch(Exception ex)
            {
                throw new Exception("Invalid data is conttained in dataset -> " + data, ex);
            }

            return measValue.LocalizeEnumString();
        }
        #endregion
    }

}
