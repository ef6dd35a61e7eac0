/*
 * A recursive-descent parser that evaluates an arithmetic string in one pass, reading characters
 * through a shared cursor. Each level calls the next tighter one: sums call products, products
 * call powers, and powers call the unary level. The unary level handles signs, parentheses and
 * numbers, and a parenthesis starts again at sums. _text and _pos are instance state, so one
 * instance evaluates one expression at a time.
 */
using System;
using System.Globalization;

namespace MiraRa.ExpressionEvaluator
{
    /// <summary>
    /// Evaluates an arithmetic expression typed on the command line: numbers, + - * / ^,
    /// unary signs and parentheses. Bad input throws FormatException.
    /// </summary>
    public class Calculator
    {
        private string _text;
        private int _pos;

        public double Evaluate(string value)
        {
            // Spaces are stripped first, so "1 2" reads as 12. A null or empty input fails in
            // ParseUnary with "Number expected".
            _text = (value ?? "").Replace(" ", "");
            _pos = 0;
            double result = ParseSum();
            // Anything left unread, such as a stray ')' or a letter, is an error rather than being
            // ignored.
            if (_pos != _text.Length) throw new FormatException("Unexpected '" + _text[_pos] + "' in " + value);
            return result;
        }

        private double ParseSum()
        {
            double v = ParseProduct();
            // The loop makes + and - left-associative: 8-3-2 is (8-3)-2 = 3.
            while (_pos < _text.Length && (_text[_pos] == '+' || _text[_pos] == '-'))
            {
                char op = _text[_pos++];
                double r = ParseProduct();
                v = op == '+' ? v + r : v - r;
            }
            return v;
        }

        private double ParseProduct()
        {
            double v = ParsePower();
            while (_pos < _text.Length && (_text[_pos] == '*' || _text[_pos] == '/'))
            {
                char op = _text[_pos++];
                double r = ParsePower();
                // Division by zero is not trapped and gives infinity or NaN under double
                // arithmetic.
                v = op == '*' ? v * r : v / r;
            }
            return v;
        }

        private double ParsePower()
        {
            double v = ParseUnary();
            if (_pos < _text.Length && _text[_pos] == '^')
            {
                _pos++;
                // Recursing on the right makes ^ right-associative: 2^3^2 is 2^9 = 512. A leading
                // sign binds tighter than ^, because ParsePower starts with ParseUnary, so -2^2
                // gives 4.
                v = Math.Pow(v, ParsePower());
            }
            return v;
        }

        private double ParseUnary()
        {
            if (_pos < _text.Length && (_text[_pos] == '-' || _text[_pos] == '+'))
            {
                char op = _text[_pos++];
                double v = ParseUnary();
                return op == '-' ? -v : v;
            }
            if (_pos < _text.Length && _text[_pos] == '(')
            {
                _pos++;
                double v = ParseSum();
                if (_pos >= _text.Length || _text[_pos] != ')') throw new FormatException("Missing ')'");
                _pos++;
                return v;
            }
            // Digits and dots are taken loosely. Several dots, as in 1.2.3, reach double.Parse,
            // which throws FormatException.
            int start = _pos;
            while (_pos < _text.Length && (char.IsDigit(_text[_pos]) || _text[_pos] == '.')) _pos++;
            // An exponent is taken only after at least one digit or dot, and only when digits
            // follow it. For "2e" the cursor goes back to the 'e', which Evaluate then reports as
            // unexpected.
            if (_pos < _text.Length && (_text[_pos] == 'e' || _text[_pos] == 'E') && _pos > start)
            {
                int save = _pos++;
                if (_pos < _text.Length && (_text[_pos] == '+' || _text[_pos] == '-')) _pos++;
                if (_pos < _text.Length && char.IsDigit(_text[_pos]))
                    while (_pos < _text.Length && char.IsDigit(_text[_pos])) _pos++;
                else _pos = save;
            }
            if (start == _pos) throw new FormatException("Number expected in '" + _text + "'");
            // Invariant culture keeps '.' as the decimal separator whatever the system locale.
            return double.Parse(_text.Substring(start, _pos - start), NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }
}
