/*
 * Gives scripts access to the UI state and to batch and method data sets, which are built from the
 * shared command context the first time each is read and then reused. Deriving from
 * MarshalByRefObject lets callers in another application domain use it by reference.
 */
using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Script;
          
    public class ScriptInterface : MarshalByRefObject, IScriptInterface
    {
        private IUiState m_uiState;
        /// <summary>
        /// Handed to each data set when it is created, so both wrap the same context.
        /// </summary>
        AppCommandContext m_context;            
        private ScriptBatchDataSet m_batchDataSet;
        private ScriptMethodDataSet m_methodDataSet;
        
        public ScriptInterface(IUiState uiState, AppCommandContext context)
        {
            m_uiState = uiState;
            m_context = context;
        }

        ~ScriptInterface()
        {
        }
        
        internal void Dispose()
        {  
            // Tells the runtime to skip the finalizer for this object once Dispose has run.
            GC.SuppressFinalize(this);
        }

        #region IScriptInterface Members
        //   These are the items that user can enter scripts with.
        //       The may exist on different types of UI    

        public IBatchDataSet BatchDataSet
        {
            get
            {                
               // Built only on first access; later reads return the same instance.
               if (m_batchDataSet == null)
               {
                   m_batchDataSet = new ScriptBatchDataSet(m_context);
               }
               return m_batchDataSet;
            }
        }

        public IMethodDataSet MethodDataSet
        {
            get
            {
                if (m_methodDataSet == null)
                {
                    m_methodDataSet = new ScriptMethodDataSet(m_context);
                }
                return m_methodDataSet;
            }
        }

        public IUiState UIState
        {
            get { return m_uiState; }
        }

        #endregion
    }

}
