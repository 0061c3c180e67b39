/*
 * Splits strings, checks numbers and evaluates simple + - * / expressions. CheckCulcString checks
 * a whole expression against CulcRegex; Calculate then reads it with TokenRegex, folding * and /
 * into the last term and adding the terms at the end, so multiplication and division bind tighter
 * than addition and subtraction.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace JaldaLor
{
    /// <summary>
    /// String helpers: splitting, number checks and the four-operation calculation typed into
    /// GraphicalFormInputNumber, such as "12+3*2".
    /// </summary>
    public class ZalratoStringManager
    {
        //数値、または数値と演算子(+-*/)の並び
        private const string NumberPattern = @"\s*-?\d+(\.\d+)?\s*";
        private static readonly Regex CulcRegex = new Regex("^" + NumberPattern + "([-+*/]" + NumberPattern + ")*$");
        /// <summary>
        /// An operator counts only right after a digit (spaces allowed), so in "3*-2" the '-' is
        /// read as part of the number -2.
        /// </summary>
        private static readonly Regex TokenRegex = new Regex(@"(?<=\d)\s*([-+*/])|(-?\d+(\.\d+)?)");

        //区切り文字で分割してリストに加える
        public static void SepalateString(string str, string sep, List<string> list)
        {
            list.AddRange(str.Split(new string[] { sep }, System.StringSplitOptions.None));
        }

        //数値として読めるか
        public static bool CheckNum(string str)
        {
            double val;
            return double.TryParse(str, out val);
        }

        //計算式として正しいか
        public static bool CheckCulcString(string str)
        {
            return CulcRegex.IsMatch(str);
        }

        //計算する（乗除を先に行う）。CheckCulcStringを満たす式であること
        public static double Calculate(string str)
        {
            List<double> terms = new List<double>();
            char op = '+';
            // "12+3*2": 12 is added as a term, '+' sets op, 3 is added, '*' sets op, 2 multiplies
            // the last term to 6, and the sum is 18.
            foreach (Match m in TokenRegex.Matches(str))
            {
                if (m.Groups[1].Success)
                {
                    op = m.Groups[1].Value[0];
                    continue;
                }
                // InvariantCulture here, unlike CheckNum, so '.' is read as the decimal point on
                // every machine.
                double val = double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture);
                switch (op)
                {
                    case '*': terms[terms.Count - 1] *= val; break;
                    // Division by zero follows double rules and gives infinity or NaN instead of
                    // an exception.
                    case '/': terms[terms.Count - 1] /= val; break;
                    case '-': terms.Add(-val); break;
                    default: terms.Add(val); break;
                }
            }
            double sum = 0;
            foreach (double term in terms)
            {
                sum += term;
            }
            return sum;
        }
    }
}
