/*
 * Starts an external executable as a new process, passing a batch file path on its command line,
 * and traces entry, finish and errors around that start. Launch is the public entry: it traces
 * entry, calls _Launch, traces and rethrows any exception, and traces finish in every case. A
 * separate helper builds a CodeDom statement that calls CmdIcpOpenBatchFile with a one-element
 * string array and three further arguments, and writes it as source through a given
 * CodeDomProvider.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.CodeDom;
using System.CodeDom.Compiler;
using Microsoft.CSharp;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  /// <summary>
  /// Starts the IcpQuantAnalysis application with a batch file.
  /// Usage:
  ///   Instantiate a Launcher and call Launch().
  /// </summary>
  public class Launcher
  {
    // tracing and debugging support
    private const string CatError = "[ERROR] Launcher";
    private const string CatVerbose = "[VERBOSE] Launcher";
    private const string CatEnter = "[ENTER] Launcher";
    private const string CatFinish = "[FINISH] Launcher";

    public static string debugExePath = @"Z:\MetisPool\Metis\Install\InstallationImage\debug\assembly\bin\IcpQuantAnalysis.exe";
    private static string debugFilePath = @"C:\ICPCHEM\1\Data\QCConfigDebug.b\QCConfigDebug.batch.xml";
    private static string[] debugCode = new string[] { @"C:\ICPCHEM\1\Data\Spectrum2.b\default.batch.xml" };
    private static System.CodeDom.Compiler.TempFileCollection s_tempFiles;
    private string m_language = "CSharp";

    /// <summary>
    /// Creates a new Launcher object.
    /// </summary>
    public Launcher()
    {
    }
    /// <summary>
    /// The primary public method, it starts the analysis application.
    /// </summary>
    public void Launch()
    {
      Trace.WriteLineIf(ts.TraceInfo, "Enter - Launch", CatEnter);
      try
      {
        _Launch();
      }
      catch (Exception e)
      {
        Trace.WriteLineIf(ts.TraceError, e, CatError);
        // A bare throw rethrows the same exception with its original stack trace, so callers still
        // see the failure after it has been traced.
        throw;
      }
      finally
      {
        Trace.WriteLineIf(ts.TraceInfo, "Finish - Launch", CatFinish);
      }
    }
    private void _Launch()
    {
      string exePath = debugExePath;

      CodeDomProvider provider = null;
      StreamWriter sw = null;
      try
      {
        ProcessStartInfo info = new ProcessStartInfo();
        info.FileName = exePath;
        info.Arguments = @"C:\ICPCHEM\1\Data\Spectrum2.b\default.batch.xml";
        // Process.Start does not wait for the started program, so Launch returns as soon as the
        // process is created; a missing executable raises an exception that Launch traces and
        // rethrows.
        Process.Start(info);
      }
      finally
      {
        if (provider != null)
        {
          provider.Dispose();
        }
        if (sw != null)
        {
          sw.Dispose();
        }
      }
    }

    private void GenerateCodeBatch(CodeDomProvider provider, CodeGeneratorOptions options,
                              TextWriter writer)
    {
      System.CodeDom.CodeStatement statement =
        CreateOpenAnalysisStatement(debugFilePath);
      // The statement is written alone, not wrapped in a method or class, in the syntax of
      // whichever language provider is passed in.
      provider.GenerateCodeFromStatement(statement, writer, options);
    }

    private static CodeStatement CreateOpenAnalysisStatement(string sample)
    {
      CodeMethodReferenceExpression methodRef = new CodeMethodReferenceExpression();
      methodRef.MethodName = "CmdIcpOpenBatchFile";
      CodeArrayCreateExpression args = new CodeArrayCreateExpression(typeof(string));
      args.Initializers.Add(new CodePrimitiveExpression(sample));
      // The generated call has the shape CmdIcpOpenBatchFile(new string[] { sample },
      // AnalysisMethodLoadOptions.UseCurrentlyLoaded, false, false); the type name is emitted as
      // plain text and is not checked here.
      CodeMethodInvokeExpression invoke = new CodeMethodInvokeExpression(
          methodRef,
          args,
          new CodePropertyReferenceExpression(
            new CodeTypeReferenceExpression("AnalysisMethodLoadOptions"), "UseCurrentlyLoaded"),
            new CodePrimitiveExpression(false),
            new CodePrimitiveExpression(false));
      return new CodeExpressionStatement(invoke);
    }
  }


}
