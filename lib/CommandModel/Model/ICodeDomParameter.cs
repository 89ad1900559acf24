using System.CodeDom;

namespace Agilent.MassMelvavelmetry.CommandModel.Model
{
    /// <summary>
    /// A command parameter that writes itself into the command log as a CodeDom expression.
    /// </summary>
    public interface ICodeDomParameter
    {
        CodeExpression GetExpression();
    }
}
