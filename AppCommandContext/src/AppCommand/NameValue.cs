using System;
using System.CodeDom;
using Agilent.MassMelvavelmetry.CommandModel.Model;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
  /// <summary>
  /// A column (or attribute) name with the value to set; commands that set several attributes at
  /// once take an array of these. In the command log it is written as new NameValue(name, value).
  /// </summary>
  [Serializable]
  public class NameValue : ICodeDomParameter
  {
    private string name;
    private object value;

    public NameValue(string name, object value)
    {
      this.name = name;
      this.value = value;
    }

    public string Name
    {
      get { return name; }
    }

    public object Value
    {
      get { return value; }
    }

    CodeExpression ICodeDomParameter.GetExpression()
    {
      return new CodeObjectCreateExpression(typeof(NameValue),
        new CodePrimitiveExpression(name), new CodePrimitiveExpression(value));
    }
  }
}
