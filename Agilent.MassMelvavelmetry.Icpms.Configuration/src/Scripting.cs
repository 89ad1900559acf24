using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Reflection;
using Microsoft.CSharp;

namespace Agilent.MassMelvavelmetry.Icpms
{
	/// <summary>
	/// Compiles C# component scripts.
	/// </summary>
	internal static class Scripting
	{
		/// <summary>
		/// Compiles the source against the references into the output file and loads it. Returns
		/// null, after tracing the compiler errors, when the source does not compile.
		/// </summary>
		internal static Assembly CompileScript(string source, string[] references, string outputFile)
		{
			CompilerParameters parameters = new CompilerParameters(references, outputFile);
			parameters.GenerateExecutable = false;
			using (CSharpCodeProvider provider = new CSharpCodeProvider())
			{
				CompilerResults results = provider.CompileAssemblyFromSource(parameters, source);
				if (results.Errors.HasErrors)
				{
					foreach (CompilerError error in results.Errors)
					{
						Trace.WriteLine(error.ToString());
					}
					return null;
				}
				return results.CompiledAssembly;
			}
		}
	}
}
