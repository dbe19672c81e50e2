// Stand-in for the DevExpress WinForms controls (filter criteria, DevExpress.Data.Filtering), built on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace DevExpress.Data.Filtering
{
    /// <summary>
    /// A filter condition on the fields of a row, read from the criteria language:
    /// [Field] names, ? parameters (taken in order from the Parse arguments), 'text', numbers,
    /// true/false/null; = == &lt;&gt; != &lt; &lt;= &gt; &gt;=; AND OR NOT (also &amp;&amp; || !); parentheses;
    /// [Field] IS NULL / IS NOT NULL; the functions StartsWith, EndsWith, Contains, IsNull,
    /// IsNullOrEmpty, Upper, Lower, Trim, Len and Concat. Text compares without regard to case.
    /// </summary>
    public abstract class CriteriaOperator
    {
        /// <summary>Reads a criteria string; an empty string gives null (no condition).</summary>
        public static CriteriaOperator Parse(string criteria, params object[] parameters)
        {
            if (string.IsNullOrWhiteSpace(criteria))
                return null;
            return new CriteriaParser(criteria, parameters).ParseAll();
        }

        public static string ToString(CriteriaOperator criteria)
        {
            return ReferenceEquals(criteria, null) ? string.Empty : criteria.ToString();
        }

        /// <summary>Whether a row passes; its fields are read by name through getFieldValue.</summary>
        internal bool Fit(Func<string, object> getFieldValue)
        {
            var result = Evaluate(getFieldValue);
            return result is bool && (bool)result;
        }

        internal abstract object Evaluate(Func<string, object> fields);

        internal static string ToText(object value)
        {
            return value == null || value is DBNull ? null : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        internal static bool IsNumber(object value)
        {
            return value is byte || value is sbyte || value is short || value is ushort || value is int
                || value is uint || value is long || value is ulong || value is float || value is double
                || value is decimal || value is Enum;
        }

        /// <summary>Compares two values: numbers by value, text without case, else as the values
        /// compare themselves; null when they cannot be compared.</summary>
        internal static int? Compare(object a, object b)
        {
            if (a == null || b == null || a is DBNull || b is DBNull)
                return null;
            try
            {
                if (IsNumber(a) && IsNumber(b))
                {
                    try
                    {
                        return Convert.ToDecimal(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDecimal(b, CultureInfo.InvariantCulture));
                    }
                    catch (OverflowException)
                    {
                        return Convert.ToDouble(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDouble(b, CultureInfo.InvariantCulture));
                    }
                }
                if (a is string || b is string)
                    return string.Compare(ToText(a), ToText(b), StringComparison.CurrentCultureIgnoreCase);
                if (a.GetType() == b.GetType() && a is IComparable)
                    return ((IComparable)a).CompareTo(b);
                if (a is IComparable && b is IConvertible)
                    return ((IComparable)a).CompareTo(Convert.ChangeType(b, a.GetType(), CultureInfo.InvariantCulture));
            }
            catch (Exception)
            {
            }
            return Equals(a, b) ? (int?)0 : null;
        }

        internal static bool AreEqual(object a, object b)
        {
            var aNull = a == null || a is DBNull;
            var bNull = b == null || b is DBNull;
            if (aNull || bNull)
                return aNull && bNull;
            var compared = Compare(a, b);
            return compared.HasValue ? compared.Value == 0 : Equals(a, b);
        }

        internal static bool IsTrue(object value)
        {
            return value is bool && (bool)value;
        }
    }

    /// <summary>
    /// In DevExpress, OperandProperty, OperandValue, BinaryOperator, GroupOperator, NotOperator's
    /// counterpart and FunctionOperator are public classes that code can build and combine
    /// directly; in this stub these operator classes are internal, so a condition can only be made
    /// by Parse from text.
    /// </summary>
    internal sealed class OperandProperty : CriteriaOperator
    {
        public OperandProperty(string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; private set; }

        internal override object Evaluate(Func<string, object> fields)
        {
            return fields(PropertyName);
        }

        public override string ToString()
        {
            return "[" + PropertyName + "]";
        }
    }

    internal sealed class OperandValue : CriteriaOperator
    {
        public OperandValue(object value)
        {
            Value = value;
        }

        public object Value { get; private set; }

        internal override object Evaluate(Func<string, object> fields)
        {
            return Value;
        }

        public override string ToString()
        {
            if (Value == null || Value is DBNull)
                return "null";
            if (Value is string || Value is char || Value is Guid)
                return "'" + Value.ToString().Replace("'", "''") + "'";
            if (Value is bool)
                return (bool)Value ? "True" : "False";
            if (Value is DateTime)
                return "#" + ((DateTime)Value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            return Convert.ToString(Value, CultureInfo.InvariantCulture);
        }
    }

    internal enum BinaryOperatorType
    {
        Equal,
        NotEqual,
        Less,
        LessOrEqual,
        Greater,
        GreaterOrEqual
    }

    internal sealed class BinaryOperator : CriteriaOperator
    {
        private static readonly string[] Signs = { "=", "<>", "<", "<=", ">", ">=" };

        public BinaryOperator(CriteriaOperator left, CriteriaOperator right, BinaryOperatorType type)
        {
            Left = left;
            Right = right;
            OperatorType = type;
        }

        public CriteriaOperator Left { get; private set; }

        public CriteriaOperator Right { get; private set; }

        public BinaryOperatorType OperatorType { get; private set; }

        internal override object Evaluate(Func<string, object> fields)
        {
            var a = Left.Evaluate(fields);
            var b = Right.Evaluate(fields);
            switch (OperatorType)
            {
                case BinaryOperatorType.Equal:
                    return AreEqual(a, b);
                case BinaryOperatorType.NotEqual:
                    return !AreEqual(a, b);
            }
            var compared = Compare(a, b);
            if (!compared.HasValue)
                return false;
            switch (OperatorType)
            {
                case BinaryOperatorType.Less:
                    return compared.Value < 0;
                case BinaryOperatorType.LessOrEqual:
                    return compared.Value <= 0;
                case BinaryOperatorType.Greater:
                    return compared.Value > 0;
                default:
                    return compared.Value >= 0;
            }
        }

        public override string ToString()
        {
            return Left + " " + Signs[(int)OperatorType] + " " + Right;
        }
    }

    internal sealed class GroupOperator : CriteriaOperator
    {
        public GroupOperator(bool isAnd, IList<CriteriaOperator> operands)
        {
            IsAnd = isAnd;
            Operands = operands;
        }

        public bool IsAnd { get; private set; }

        public IList<CriteriaOperator> Operands { get; private set; }

        internal override object Evaluate(Func<string, object> fields)
        {
            foreach (var operand in Operands)
            {
                var value = IsTrue(operand.Evaluate(fields));
                if (IsAnd && !value)
                    return false;
                if (!IsAnd && value)
                    return true;
            }
            return IsAnd;
        }

        public override string ToString()
        {
            var parts = new List<string>();
            foreach (var operand in Operands)
                parts.Add(operand is GroupOperator ? "(" + operand + ")" : operand.ToString());
            return string.Join(IsAnd ? " And " : " Or ", parts.ToArray());
        }
    }

    internal sealed class NotOperator : CriteriaOperator
    {
        public NotOperator(CriteriaOperator operand)
        {
            Operand = operand;
        }

        public CriteriaOperator Operand { get; private set; }

        internal override object Evaluate(Func<string, object> fields)
        {
            return !IsTrue(Operand.Evaluate(fields));
        }

        public override string ToString()
        {
            return "Not (" + Operand + ")";
        }
    }

    /// <summary>
    /// DevExpress identifies a function operator by a FunctionOperatorType value and knows many
    /// more functions; this stub keeps the function's name as text, matches it without case, and
    /// IsKnown accepts only the ten names listed there.
    /// </summary>
    internal sealed class FunctionOperator : CriteriaOperator
    {
        public FunctionOperator(string name, IList<CriteriaOperator> operands)
        {
            Name = name;
            Operands = operands;
        }

        public string Name { get; private set; }

        public IList<CriteriaOperator> Operands { get; private set; }

        internal static bool IsKnown(string name, int count)
        {
            switch (name.ToLowerInvariant())
            {
                case "startswith":
                case "endswith":
                case "contains":
                    return count == 2;
                case "isnull":
                    return count == 1 || count == 2;
                case "isnullorempty":
                case "upper":
                case "lower":
                case "trim":
                case "len":
                    return count == 1;
                case "concat":
                    return count >= 1;
                default:
                    return false;
            }
        }

        internal override object Evaluate(Func<string, object> fields)
        {
            var values = new object[Operands.Count];
            for (var i = 0; i < values.Length; i++)
                values[i] = Operands[i].Evaluate(fields);
            switch (Name.ToLowerInvariant())
            {
                case "startswith":
                    return Text(values[0], values[1], (a, b) => a.StartsWith(b, StringComparison.CurrentCultureIgnoreCase));
                case "endswith":
                    return Text(values[0], values[1], (a, b) => a.EndsWith(b, StringComparison.CurrentCultureIgnoreCase));
                case "contains":
                    return Text(values[0], values[1], (a, b) => a.IndexOf(b, StringComparison.CurrentCultureIgnoreCase) >= 0);
                case "isnull":
                    if (values.Length == 1)
                        return values[0] == null || values[0] is DBNull;
                    return values[0] == null || values[0] is DBNull ? values[1] : values[0];
                case "isnullorempty":
                    return string.IsNullOrEmpty(ToText(values[0]));
                case "upper":
                    return values[0] == null ? null : ToText(values[0]).ToUpper(CultureInfo.CurrentCulture);
                case "lower":
                    return values[0] == null ? null : ToText(values[0]).ToLower(CultureInfo.CurrentCulture);
                case "trim":
                    return values[0] == null ? null : ToText(values[0]).Trim();
                case "len":
                    return values[0] == null ? null : (object)ToText(values[0]).Length;
                default:
                    var builder = new StringBuilder();
                    foreach (var value in values)
                        builder.Append(ToText(value));
                    return builder.ToString();
            }
        }

        public override string ToString()
        {
            var parts = new List<string>();
            foreach (var operand in Operands)
                parts.Add(operand.ToString());
            return Name + "(" + string.Join(", ", parts.ToArray()) + ")";
        }

        private static bool Text(object a, object b, Func<string, string, bool> test)
        {
            var first = ToText(a);
            var second = ToText(b);
            return first != null && second != null && test(first, second);
        }
    }

    /// <summary>Reads the criteria language into operators.</summary>
    internal sealed class CriteriaParser
    {
        private readonly string text;
        private readonly object[] parameters;
        private int position;
        private int nextParameter;

        public CriteriaParser(string text, object[] parameters)
        {
            this.text = text;
            this.parameters = parameters ?? new object[0];
        }

        public CriteriaOperator ParseAll()
        {
            var result = ParseOr();
            SkipSpaces();
            // The DevExpress criteria language also has arithmetic, In, Between and other
            // operators; this stub does not read them, so such text stops parsing early and ends
            // here or in ParsePrimary with a FormatException.
            if (position < text.Length)
                throw Error("unexpected text");
            return result;
        }

        private CriteriaOperator ParseOr()
        {
            var operands = new List<CriteriaOperator> { ParseAnd() };
            while (TakeWord("or") || TakeSymbol("||"))
                operands.Add(ParseAnd());
            return operands.Count == 1 ? operands[0] : new GroupOperator(false, operands);
        }

        private CriteriaOperator ParseAnd()
        {
            var operands = new List<CriteriaOperator> { ParseNot() };
            while (TakeWord("and") || TakeSymbol("&&"))
                operands.Add(ParseNot());
            return operands.Count == 1 ? operands[0] : new GroupOperator(true, operands);
        }

        private CriteriaOperator ParseNot()
        {
            if (TakeWord("not"))
                return new NotOperator(ParseNot());
            SkipSpaces();
            if (Peek() == '!' && PeekAt(1) != '=')
            {
                position++;
                return new NotOperator(ParseNot());
            }
            return ParseComparison();
        }

        private CriteriaOperator ParseComparison()
        {
            var left = ParsePrimary();
            if (TakeWord("is"))
            {
                var negate = TakeWord("not");
                if (!TakeWord("null"))
                    throw Error("NULL expected after IS");
                // In DevExpress, IS NULL parses to a unary IsNull operator and NOT to a unary Not
                // operator, and the text of either comes back as [Field] Is Null or Not; this stub
                // builds a FunctionOperator named IsNull, optionally wrapped in a NotOperator, so
                // its text comes back as IsNull([Field]) or Not (IsNull([Field])).
                CriteriaOperator isNull = new FunctionOperator("IsNull", new List<CriteriaOperator> { left });
                return negate ? new NotOperator(isNull) : isNull;
            }
            BinaryOperatorType type;
            if (TakeSymbol("==") || TakeSymbol("="))
                type = BinaryOperatorType.Equal;
            else if (TakeSymbol("<>") || TakeSymbol("!="))
                type = BinaryOperatorType.NotEqual;
            else if (TakeSymbol("<="))
                type = BinaryOperatorType.LessOrEqual;
            else if (TakeSymbol(">="))
                type = BinaryOperatorType.GreaterOrEqual;
            else if (TakeSymbol("<"))
                type = BinaryOperatorType.Less;
            else if (TakeSymbol(">"))
                type = BinaryOperatorType.Greater;
            else
                return left;
            return new BinaryOperator(left, ParsePrimary(), type);
        }

        private CriteriaOperator ParsePrimary()
        {
            SkipSpaces();
            if (position >= text.Length)
                throw Error("operand expected");
            var c = text[position];
            if (c == '(')
            {
                position++;
                var inner = ParseOr();
                Expect(')');
                return inner;
            }
            if (c == '[')
            {
                var end = text.IndexOf(']', position + 1);
                if (end < 0)
                    throw Error("] expected");
                var name = text.Substring(position + 1, end - position - 1).Trim();
                position = end + 1;
                return new OperandProperty(name);
            }
            if (c == '?')
            {
                position++;
                var value = nextParameter < parameters.Length ? parameters[nextParameter] : null;
                nextParameter++;
                return new OperandValue(value);
            }
            if (c == '\'')
                return new OperandValue(ReadString());
            if (char.IsDigit(c) || ((c == '-' || c == '.') && position + 1 < text.Length && char.IsDigit(text[position + 1])))
                return new OperandValue(ReadNumber());
            if (char.IsLetter(c) || c == '_')
            {
                var word = ReadWord();
                var lower = word.ToLowerInvariant();
                if (lower == "true")
                    return new OperandValue(true);
                if (lower == "false")
                    return new OperandValue(false);
                if (lower == "null")
                    return new OperandValue(null);
                SkipSpaces();
                if (Peek() == '(')
                {
                    position++;
                    var operands = new List<CriteriaOperator>();
                    SkipSpaces();
                    if (Peek() != ')')
                    {
                        operands.Add(ParseOr());
                        while (TakeSymbol(","))
                            operands.Add(ParseOr());
                    }
                    Expect(')');
                    if (!FunctionOperator.IsKnown(word, operands.Count))
                        throw Error("unknown function " + word);
                    return new FunctionOperator(word, operands);
                }
                return new OperandProperty(word);
            }
            throw Error("unexpected character '" + c + "'");
        }

        private string ReadString()
        {
            var builder = new StringBuilder();
            position++;
            while (position < text.Length)
            {
                var c = text[position++];
                if (c == '\'')
                {
                    if (Peek() == '\'')
                    {
                        builder.Append('\'');
                        position++;
                        continue;
                    }
                    return builder.ToString();
                }
                builder.Append(c);
            }
            throw Error("unterminated text");
        }

        private object ReadNumber()
        {
            var start = position;
            if (text[position] == '-')
                position++;
            while (position < text.Length && (char.IsDigit(text[position]) || text[position] == '.'))
                position++;
            var number = text.Substring(start, position - start);
            var suffix = Peek();
            if (suffix == 'm' || suffix == 'M')
            {
                position++;
                return decimal.Parse(number, CultureInfo.InvariantCulture);
            }
            if (number.IndexOf('.') >= 0)
                return double.Parse(number, CultureInfo.InvariantCulture);
            int small;
            if (int.TryParse(number, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out small))
                return small;
            return long.Parse(number, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
        }

        private string ReadWord()
        {
            var start = position;
            while (position < text.Length && (char.IsLetterOrDigit(text[position]) || text[position] == '_' || text[position] == '.'))
                position++;
            return text.Substring(start, position - start);
        }

        private bool TakeWord(string word)
        {
            SkipSpaces();
            if (position + word.Length > text.Length
                || string.Compare(text, position, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) != 0)
            {
                return false;
            }
            var after = position + word.Length;
            if (after < text.Length && (char.IsLetterOrDigit(text[after]) || text[after] == '_'))
                return false;
            position = after;
            return true;
        }

        private bool TakeSymbol(string symbol)
        {
            SkipSpaces();
            if (string.CompareOrdinal(text, position, symbol, 0, symbol.Length) != 0)
                return false;
            position += symbol.Length;
            return true;
        }

        private void Expect(char c)
        {
            SkipSpaces();
            if (Peek() != c)
                throw Error("'" + c + "' expected");
            position++;
        }

        private void SkipSpaces()
        {
            while (position < text.Length && char.IsWhiteSpace(text[position]))
                position++;
        }

        private char Peek()
        {
            return PeekAt(0);
        }

        private char PeekAt(int offset)
        {
            return position + offset < text.Length ? text[position + offset] : '\0';
        }

        private FormatException Error(string message)
        {
            return new FormatException("Criteria \"" + text + "\": " + message + " at " + position + ".");
        }
    }
}
