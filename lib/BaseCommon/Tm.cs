using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Trace messages written on entering, leaving and failing a method, e.g.
    /// <c>Trace.WriteLineIf(ts.TraceVerbose, Tm.Start)</c>. Each text names the calling method.
    /// </summary>
    public static class Tm
    {
        /// <summary>Written when a method starts.</summary>
        public static string Start
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Message("Start"); }
        }

        /// <summary>Written when a method finishes (usually in its finally block).</summary>
        public static string Finish
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Message("Finish"); }
        }

        /// <summary>Same as <see cref="Finish"/>, for callers that mark the end of a block.</summary>
        public static string End
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Message("End"); }
        }

        /// <summary>Written when a method caught an exception; the exception text goes alongside.</summary>
        public static string Caught
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Message("Caught"); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string Message(string what)
        {
            // Frame 0 is this method, frame 1 the property getter, frame 2 the caller.
            StackFrame frame = new StackFrame(2, false);
            System.Reflection.MethodBase method = frame.GetMethod();
            if (method == null)
            {
                return what;
            }
            string typeName = method.DeclaringType != null ? method.DeclaringType.Name + "." : string.Empty;
            return what + ": " + typeName + method.Name;
        }
    }
}
