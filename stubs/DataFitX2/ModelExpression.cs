// Stand-in for the DataFitX2 curve-fitting COM server: the parser for model definitions such as
// "a*x^b+1.5" or "exp(a)*x^(b + c*log(x))". x is the independent variable, every other name that is
// not a function is a parameter, in order of first appearance. log and ln are natural logarithms.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DataFitX2
{
    internal sealed class ModelExpression
    {
        private delegate double Node(double x, double[] p);

        private readonly string text;
        private readonly IFormatProvider culture;
        private readonly List<string> parameterNames = new List<string>();
        private readonly Node root;
        private int pos;

        private ModelExpression(string definition, IFormatProvider culture)
        {
            text = definition;
            this.culture = culture;
            root = ParseSum();
            SkipBlanks();
            if (pos != text.Length)
            {
                throw Error("unexpected '" + text[pos] + "'");
            }
        }

        public static ModelExpression Parse(string definition, IFormatProvider culture)
        {
            if (string.IsNullOrEmpty(definition))
            {
                throw new ArgumentException("The model definition is empty.");
            }
            return new ModelExpression(definition, culture);
        }

        public IList<string> ParameterNames
        {
            get { return parameterNames; }
        }

        public double Evaluate(double x, double[] parameters)
        {
            return root(x, parameters);
        }

        private Node ParseSum()
        {
            Node left = ParseProduct();
            while (true)
            {
                char op = Peek();
                if (op != '+' && op != '-')
                {
                    return left;
                }
                pos++;
                Node l = left, r = ParseProduct();
                left = op == '+' ? (Node)((x, p) => l(x, p) + r(x, p)) : (x, p) => l(x, p) - r(x, p);
            }
        }

        private Node ParseProduct()
        {
            Node left = ParseUnary();
            while (true)
            {
                char op = Peek();
                if (op != '*' && op != '/')
                {
                    return left;
                }
                pos++;
                Node l = left, r = ParseUnary();
                left = op == '*' ? (Node)((x, p) => l(x, p) * r(x, p)) : (x, p) => l(x, p) / r(x, p);
            }
        }

        private Node ParseUnary()
        {
            char c = Peek();
            if (c == '-' || c == '+')
            {
                pos++;
                Node operand = ParseUnary();
                return c == '-' ? (Node)((x, p) => -operand(x, p)) : operand;
            }
            return ParsePower();
        }

        private Node ParsePower()
        {
            Node b = ParsePrimary();
            if (Peek() != '^')
            {
                return b;
            }
            pos++;
            Node e = ParseUnary();
            return (x, p) => Math.Pow(b(x, p), e(x, p));
        }

        private Node ParsePrimary()
        {
            char c = Peek();
            if (c == '(')
            {
                pos++;
                Node inner = ParseSum();
                Expect(')');
                return inner;
            }
            if (char.IsDigit(c) || c == '.' || c == ',')
            {
                double value = ReadNumber();
                return (x, p) => value;
            }
            if (char.IsLetter(c))
            {
                string name = ReadName();
                if (Peek() == '(')
                {
                    pos++;
                    Node arg = ParseSum();
                    Expect(')');
                    Func<double, double> f = Function(name);
                    return (x, p) => f(arg(x, p));
                }
                if (string.Equals(name, "x", StringComparison.OrdinalIgnoreCase))
                {
                    return (x, p) => x;
                }
                int index = ParameterIndex(name);
                return (x, p) => p[index];
            }
            throw Error(pos < text.Length ? "unexpected '" + c + "'" : "unexpected end");
        }

        private Func<double, double> Function(string name)
        {
            switch (name.ToLowerInvariant())
            {
                case "exp": return Math.Exp;
                case "log":
                case "ln": return Math.Log;
                case "log10": return Math.Log10;
                case "sqrt": return Math.Sqrt;
                case "abs": return Math.Abs;
                default: throw Error("unknown function " + name);
            }
        }

        private int ParameterIndex(string name)
        {
            for (int i = 0; i < parameterNames.Count; i++)
            {
                if (string.Equals(parameterNames[i], name, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            parameterNames.Add(name);
            return parameterNames.Count - 1;
        }

        private double ReadNumber()
        {
            int start = pos;
            while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.' || text[pos] == ','))
            {
                pos++;
            }
            if (pos < text.Length && (text[pos] == 'e' || text[pos] == 'E'))
            {
                int mark = pos++;
                if (pos < text.Length && (text[pos] == '+' || text[pos] == '-'))
                {
                    pos++;
                }
                if (pos < text.Length && char.IsDigit(text[pos]))
                {
                    while (pos < text.Length && char.IsDigit(text[pos]))
                    {
                        pos++;
                    }
                }
                else
                {
                    pos = mark;
                }
            }
            string token = text.Substring(start, pos - start);
            double value;
            if (!double.TryParse(token, NumberStyles.Float, culture, out value))
            {
                throw Error("bad number " + token);
            }
            return value;
        }

        private string ReadName()
        {
            int start = pos;
            while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_'))
            {
                pos++;
            }
            return text.Substring(start, pos - start);
        }

        private char Peek()
        {
            SkipBlanks();
            return pos < text.Length ? text[pos] : '\0';
        }

        private void SkipBlanks()
        {
            while (pos < text.Length && char.IsWhiteSpace(text[pos]))
            {
                pos++;
            }
        }

        private void Expect(char c)
        {
            if (Peek() != c)
            {
                throw Error("'" + c + "' expected");
            }
            pos++;
        }

        private ArgumentException Error(string what)
        {
            return new ArgumentException(string.Format(CultureInfo.InvariantCulture,
                "Invalid model definition \"{0}\": {1} at position {2}.", text, what, pos + 1));
        }
    }
}
