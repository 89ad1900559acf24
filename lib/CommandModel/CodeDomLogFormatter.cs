using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.IO;
using Agilent.MassMelvavelmetry.CommandModel.Model;

namespace Agilent.MassMelvavelmetry.CommandModel
{
    /// <summary>
    /// Writes a command as one statement of a script in the given CodeDom language ("CSharp",
    /// "VisualBasic", ...): a call named by the command's CommandClass attribute, whose arguments
    /// are the values of GetParameters, e.g. <c>QuantSelectPeak(((short)(1)), "x");</c>. A script
    /// runner that offers one method per command name, taking the arguments of the command's
    /// CommandEntry constructor after the context, runs the log again. A command class without a
    /// CommandClass attribute cannot be replayed and is not written.
    /// </summary>
    public class CodeDomLogFormatter : ILogFormatter
    {
        private readonly CodeDomProvider m_provider;
        private readonly CodeGeneratorOptions m_options = new CodeGeneratorOptions();

        public CodeDomLogFormatter(string language)
        {
            m_provider = CodeDomProvider.CreateProvider(language);
        }

        public void Format(TextWriter writer, ICommand command)
        {
            object[] attributes = command.GetType().GetCustomAttributes(typeof(CommandClassAttribute), false);
            if (attributes.Length == 0)
            {
                return;
            }
            string name = ((CommandClassAttribute)attributes[0]).Name;

            object[] parameters = command.GetParameters();
            CodeExpression[] arguments = new CodeExpression[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                arguments[i] = GetExpression(parameters[i]);
            }
            CodeStatement statement = new CodeExpressionStatement(
                new CodeMethodInvokeExpression(null, name, arguments));
            m_provider.GenerateCodeFromStatement(statement, writer, m_options);
        }

        /// <summary>
        /// Primitive values and strings become literals, enum values a reference to their member,
        /// arrays an array creation, DBNull its Value field; ICodeDomParameter values give their
        /// own expression.
        /// </summary>
        private static CodeExpression GetExpression(object value)
        {
            if (value == null)
            {
                return new CodePrimitiveExpression(null);
            }
            ICodeDomParameter parameter = value as ICodeDomParameter;
            if (parameter != null)
            {
                return parameter.GetExpression();
            }
            Type type = value.GetType();
            if (type.IsEnum)
            {
                if (Enum.IsDefined(type, value))
                {
                    return new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(type), value.ToString());
                }
                return new CodeCastExpression(type, new CodePrimitiveExpression(
                    Convert.ChangeType(value, Enum.GetUnderlyingType(type))));
            }
            Array array = value as Array;
            if (array != null)
            {
                CodeExpression[] items = new CodeExpression[array.Length];
                for (int i = 0; i < array.Length; i++)
                {
                    items[i] = GetExpression(array.GetValue(i));
                }
                return new CodeArrayCreateExpression(type.GetElementType(), items);
            }
            if (value is DBNull)
            {
                return new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof(DBNull)), "Value");
            }
            if (value is short || value is ushort || value is byte || value is sbyte || value is long)
            {
                // Some code generators write these as plain int literals; the cast keeps the type
                // where the entry constructor takes an object.
                return new CodeCastExpression(type, new CodePrimitiveExpression(value));
            }
            if (type.IsPrimitive || value is string || value is decimal)
            {
                return new CodePrimitiveExpression(value);
            }
            throw new NotSupportedException(string.Format(
                "A parameter of type {0} cannot be written to the command log.", type.FullName));
        }
    }
}
