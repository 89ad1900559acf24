/*
 * Holds a list of SampleRowId values and turns it into a CodeDOM expression that rebuilds them as
 * code. The expression is an array of SampleRowId whose elements are each built with the
 * two-argument constructor from the stored batch and sample ids.
 */
#pragma warning disable 1591
using Agilent.MassMelvavelmetry.CommandModel.Model;
using System.Collections.Generic;
using System.CodeDom;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Parameter which is a collection of SampleRowId objects
    /// </summary>
    public class SampleRowIdsParameter : ICodeDomParameter
    {
        private List<SampleRowId> m_sampleIds;

        /// <summary>
        /// Constructor
        /// </summary>
        public SampleRowIdsParameter()
        {
            m_sampleIds = new List<SampleRowId>();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sampleIds">sample ids of SampleRowId type</param>
        public SampleRowIdsParameter(IEnumerable<SampleRowId> sampleIds)
        {
            // The ids are copied into a list owned by this object; a null sequence gives an empty
            // list, and an empty list still yields a zero-length array expression.
            m_sampleIds = new List<SampleRowId>();
            if (sampleIds != null)
            {
                foreach (SampleRowId sampleId in sampleIds)
                {
                    m_sampleIds.Add(sampleId);
                }
            }
        }

        #region IParameter Members

        CodeExpression ICodeDomParameter.GetExpression()
        {
            List<CodeExpression> sampleIds = new List<CodeExpression>();
            foreach (SampleRowId sampleId in m_sampleIds)
            {
                #region SampleRowId.cs
                List<CodeExpression> parameters = new List<CodeExpression>();
                parameters.Add(new CodePrimitiveExpression(sampleId.BatchId));
                parameters.Add(new CodePrimitiveExpression(sampleId.SampleId));
                // For batch 1 and sample 2 this element describes the code new SampleRowId(1, 2).
                CodeObjectCreateExpression sampleRowIdObject = new CodeObjectCreateExpression(typeof(SampleRowId), parameters.ToArray());
                sampleIds.Add(sampleRowIdObject);
                #endregion
            }

            return new CodeArrayCreateExpression(typeof(SampleRowId), sampleIds.ToArray());
        }

        #endregion
    }
}
