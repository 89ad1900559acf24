using System;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
	/// <summary>
	///   Command to "Change Sample Type".
	/// </summary>
	/// <product>IcpMsCmd</product>
	/// <subsystem>App</subsystem>
	/// <remarks>
	///   <para>
	///     This class contains the information necessary to change the
	///     Sample Type from one value to another.
	///   </para>
	/// </remarks>
	[CommandClass("IcpSetSampleTypeAttributes")]
	public class CmdIcpSetSampleTypeAttributes : IcpAppCommandBase
	{
        private static string ColumnKey = SchemaConsts.BatchSampleType;

		#region Class members

		private short m_batchId;
        private IDValue[] m_attributes;
        private List<CmdSetSampleAttribute> m_cmds;
        /// <summary>
        /// Dilution children exist only for samples whose new type is a calibration category or SQ
        /// calibration-like type.
        /// </summary>
        private List<CmdIcpSetDilutionAttributes> m_dilCmds;

        private bool m_specificOrder;
		#endregion

		#region Command Entry

		/// <summary>
		///   Initializes a new instance of the CmdIcpSetSampleTypeAttributes class.
		/// </summary>
        /// <param name="context">The application context</param>
        /// <param name="batchId">The project ID</param>
        /// <param name="attributes">The sample type attributes</param>
        /// <param name="specificOrder">The specific order flag of the active batch</param>
		/// <returns></returns>
		[CommandEntry]
        public CmdIcpSetSampleTypeAttributes(AppCommandContext context, short batchId, IDValue[] attributes, bool specificOrder)
            : base(context)
		{
            m_batchId = batchId;
            m_attributes = attributes;
            m_cmds = new List<CmdSetSampleAttribute>();
            m_dilCmds = new List<CmdIcpSetDilutionAttributes>();
            m_specificOrder = specificOrder;
            // The children are built in the constructor, so the category test uses the active
            // batch at construction time, not at Do.
            CreateCommands();
		}
        #endregion

        #region IDisposable members

        /// <summary>
        /// The Dispose(bool) method implements the Disposable pattern and calls the virtual Dispose method.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && m_cmds != null)
            {
                foreach (AppCommandBase cmd in m_cmds)
                {
                    cmd.Dispose();
                }
                m_cmds.Clear();
                m_cmds = null;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region CommandBase Abstract members

        /// <summary>
        /// Gets whether the command is reversible or not
        /// </summary>
        public override bool Reversible {
            get { return true; }
        }

		/// <summary>
		///   Gets the command type (Drawing or Normal)
		/// </summary>
		public override CommandType Type
		{
			get { return CommandType.Normal; }
		}

		/// <summary>
		///   Executes the command.
		/// </summary>
		/// <remarks>
		///   <para>
		///     This command sets the specific order of the active batch,
		///     changes the sample types and resets the dilution of
		///     calibration category samples.
		///   </para>
		/// </remarks>
		public override object Do()
		{
            // The specific order flag goes only to SQ when DoSQ is set, otherwise only to IR when
            // DoIR is set; Undo does not restore this flag.
            Analysis.Batch batch = BatchAnalysisContext.GetActiveBatch();            
            if (batch.DoSQ)
                batch.SetSQSpecificOrder(m_specificOrder);
            else if (batch.DoIR)
                batch.SetIRSpecificOrder(m_specificOrder);

            object res = null;
            for (int i = 0; i < m_cmds.Count; i++) {
                res = m_cmds[i].Do();
            }
            // Dilutions are reset after the types are written; Do returns only the result of the
            // sample type children, not of the dilution children.
            for (int i = 0; i < m_dilCmds.Count; i++) {
                m_dilCmds[i].Do();
            }
            return res;
        }

        void CreateCommands() {
            foreach (IDValue attr in m_attributes) {
                // attr.Value is turned into a string, so a null value throws here, and the type
                // column always gets the string form of the value.
                string val = attr.Value.ToString();
                m_cmds.Add(new CmdSetSampleAttribute(Context, m_batchId, attr.ID, ColumnKey, val));
                if (BatchAnalysisContext.GetActiveBatch().IsCalibCaregorySample(val)
                    || IcpBatchUtilities.IsSQCalibLikeCategorySample(val))
                    m_dilCmds.Add(new CmdIcpSetDilutionAttributes(Context, m_batchId, new IDValue[] { new IDValue(attr.ID, 1.0) }));
            }
        }
        /// <summary>
		///   Reverses to the previous sample type.
        /// </summary>
		/// <remarks>
		///   <para>
		///     This method reverses the changes made by the 'Do'
		///     method.
		///   </para>
		/// </remarks>
		public override object Undo()
		{
            object res = null;
            for (int i = m_cmds.Count - 1; 0 <= i; i--) {
                res = m_cmds[i].Undo();
            }
            // Undo runs the type children first and then the dilution children, both in reverse,
            // so a dilution child's result is returned when any exist.
            for (int i = m_dilCmds.Count - 1; 0 <= i; i--) {
                res = m_dilCmds[i].Undo();
            }
            return res;
        }

		/// <summary>
		///   Changes the sample type again.
		/// </summary>
		public override object Redo()
		{
            object res = null;
            for (int i = 0; i < m_cmds.Count; i++) {
                res = m_cmds[i].Redo();
            }
            for (int i = 0; i < m_dilCmds.Count; i++) {
                res = m_dilCmds[i].Redo();
            }
            return res;
        }

        /// <summary>
        /// Gets the command creation parameters.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters() {
            // specificOrder is among these parameters, as the command entry constructor takes it.
            return new object[] { m_batchId, new IDValuesParameter(m_attributes), m_specificOrder };
        }
        #endregion
    }
}
