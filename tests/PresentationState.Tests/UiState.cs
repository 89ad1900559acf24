/*
 * Stands in for IUiState through a RealProxy. Each interface call reaches Invoke, which sends it
 * by method name to a PresentationState. Create returns both the transparent interface and the
 * proxy object, so a test can fill Answers before a call and read Messages after it. Each
 * ShowMessage, and each CheckAnalyzeNeed while analysis is dirty, takes one queued answer, so a
 * test must enqueue one answer per expected prompt.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;

namespace PresentationTests
{
    /// <summary>
    /// The UI state the IcpQuantUiUtils helpers work through, as the main window's UI state (IcpUiInterfacesImpl's
    /// UiStateImpl) gives it over the presentation state: commands built with the context first,
    /// the batch of the presentation state, no main window. Messages are answered from a list and
    /// recorded; CheckAnalyzeNeed asks as UiStateImpl does. Members the helpers do not use throw.
    /// </summary>
    internal sealed class UiState : RealProxy
    {
        private readonly PresentationState m_state;
        /// <summary>
        /// Message texts, in the order ShowMessage and a dirty CheckAnalyzeNeed received them.
        /// </summary>
        internal readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Answers are taken first in, first out. An empty queue makes the prompting call throw
        /// InvalidOperationException.
        /// </summary>
        internal readonly Queue<DialogResult> Answers = new Queue<DialogResult>();

        private UiState(PresentationState state)
            : base(typeof(IUiState))
        {
            m_state = state;
        }

        internal static IUiState Create(PresentationState state, out UiState proxy)
        {
            proxy = new UiState(state);
            return (IUiState)proxy.GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            try
            {
                // The return value goes back with no out arguments, so no IUiState member is
                // expected to have ref or out parameters.
                return new ReturnMessage(Call(call.MethodName, call.Args), null, 0, call.LogicalCallContext, call);
            }
            catch (TargetInvocationException e)
            {
                // A throwing command constructor reaches here wrapped by Activator.CreateInstance,
                // so the caller sees the constructor's own exception.
                return new ReturnMessage(e.InnerException, call);
            }
            catch (Exception e)
            {
                return new ReturnMessage(e, call);
            }
        }

        private object Call(string name, object[] args)
        {
            switch (name)
            {
                case "ExecuteCommand":
                    // The context is put before the caller's arguments, so the constructor chosen
                    // is one taking the context first. For example, args[1] of {batch, true} gives
                    // {Context, batch, true}.
                    List<object> arguments = new List<object>();
                    arguments.Add(m_state.Context);
                    arguments.AddRange((object[])args[1]);
                    return m_state.ExecuteCommand((AppCommandBase)Activator.CreateInstance((Type)args[0], arguments.ToArray()));
                case "get_HasBatch":
                    return m_state.HasBatch;
                case "get_IsBatchDirty":
                    return m_state.IsBatchDirty;
                case "get_CurrentBatchId":
                    return m_state.BatchId;
                case "get_BatchDirectory":
                    return m_state.BatchDirectory;
                case "get_BatchFileName":
                    return m_state.BatchFileName;
                case "get_ImportedCopiedFile":
                    return m_state.ImportedCopiedFileDic;
                case "get_HasDataModeOfSample":
                    return m_state.HasDataModeOfSample;
                case "get_DataModeOfSampleInBatch":
                    return m_state.DataModeOfSampleInBatch;
                case "GetDataModeOfSampleFrom":
                    return m_state.GetDataModeOfSampleFrom((string)args[0]);
                case "get_MainFrame":
                    return null;
                case "ShowMessage":
                    Messages.Add((string)args[0]);
                    return Answers.Dequeue();
                case "CheckAnalyzeNeed":
                    // When analysis is clean, nothing is recorded and no answer is consumed.
                    if (!m_state.IsAnalyzeDirty)
                        return false;
                    Messages.Add((string)args[0]);
                    // The answer is dequeued only to keep the queue in step with the prompts. Its
                    // value is ignored, and the result is true whatever it was.
                    Answers.Dequeue();
                    return true;
                default:
                    throw new NotSupportedException(name);
            }
        }
    }
}
