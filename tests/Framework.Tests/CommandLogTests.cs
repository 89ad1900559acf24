using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Microsoft.CSharp;
using Xunit;

namespace Framework.Tests
{
    public class VersionParameter : ICodeDomParameter
    {
        CodeExpression ICodeDomParameter.GetExpression()
        {
            return new CodeObjectCreateExpression(typeof(Version), new CodePrimitiveExpression(2), new CodePrimitiveExpression(5));
        }
    }

    [CommandClass("TestSetValues")]
    public class CmdTestSetValues : CommandBase
    {
        private readonly object[] m_parameters;

        [CommandEntry]
        public CmdTestSetValues(object context, short id, string name, double value, DayOfWeek day, short[] ids, string none, VersionParameter version, object tag)
        {
            m_parameters = new object[] { id, name, value, day, ids, none, version, tag };
        }

        public override CommandType Type { get { return CommandType.Data; } }
        public override object Do() { return null; }
        public override object[] GetParameters() { return m_parameters; }
    }

    /// <summary>
    /// A command base class that has no name and cannot give its parameters.
    /// </summary>
    public class CmdUnnamed : CommandBase
    {
        public override CommandType Type { get { return CommandType.Command; } }
        public override object Do() { return null; }
        public override object[] GetParameters() { throw new NotSupportedException(); }
    }

    /// <summary>
    /// What a script runner offers: one method per command name, with the entry constructor's
    /// parameters after the context.
    /// </summary>
    public class ReplayHost
    {
        public static readonly List<object[]> Calls = new List<object[]>();

        public void TestSetValues(short id, string name, double value, DayOfWeek day, short[] ids, string none, Version version, object tag)
        {
            Calls.Add(new object[] { id, name, value, day, ids, none, version, tag });
        }
    }

    public class CommandLogTests
    {
        [Fact]
        public void LoggedCommandCompilesBackToTheSameCall()
        {
            StringWriter log = new StringWriter();
            TextWriterLogListener listener = new TextWriterLogListener(log, new CodeDomLogFormatter("CSharp"));
            listener.Log(new CmdTestSetValues(null, 3, "a \"quoted\"\\path", 0.1, DayOfWeek.Friday, new short[] { 1, -2 }, null, new VersionParameter(), (short)7));

            string source = "public class Replay : Framework.Tests.ReplayHost { public void Run() {\n" + log + "\n} }";
            CompilerParameters parameters = new CompilerParameters(new[] { "System.dll", typeof(ReplayHost).Assembly.Location });
            parameters.GenerateInMemory = true;
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, source);
            Assert.False(results.Errors.HasErrors, source);

            ReplayHost.Calls.Clear();
            object replay = results.CompiledAssembly.CreateInstance("Replay");
            replay.GetType().GetMethod("Run").Invoke(replay, null);

            object[] call = Assert.Single(ReplayHost.Calls);
            Assert.Equal((short)3, call[0]);
            Assert.Equal("a \"quoted\"\\path", call[1]);
            Assert.Equal(0.1, call[2]);
            Assert.Equal(DayOfWeek.Friday, call[3]);
            Assert.Equal(new short[] { 1, -2 }, call[4]);
            Assert.Null(call[5]);
            Assert.Equal(new Version(2, 5), call[6]);
            Assert.Equal((short)7, call[7]);
        }

        [Fact]
        public void CommandWithoutNameIsNotLogged()
        {
            StringWriter log = new StringWriter();
            new TextWriterLogListener(log, new CodeDomLogFormatter("CSharp")).Log(new CmdUnnamed());
            Assert.Equal(string.Empty, log.ToString());
        }
    }
}
