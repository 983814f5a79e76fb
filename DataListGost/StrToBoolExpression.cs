/*
 * Evaluates a condition string in two steps that share one operator table. ConvertExpression
 * tokenizes the text and reorders it into postfix with an operator stack. ComputePostfix then runs
 * those tokens on a value stack and returns a bool. Operands stay strings, and each comparison
 * decides per pair whether to compare them as numbers, as bools or as ordinal text.
 */
using System;
using System.Collections;
using System.Globalization;

namespace Tormevo.DataListGost
{
	/// <summary>
	/// 把条件字符串转换为后缀表达式并求出布尔值
	/// </summary>
	public class StrToBoolExpression
	{
		/// <summary>
		/// 操作符及其优先级
		/// </summary>
		public class OperatorMap
		{
			public struct Map
			{
				private string _Operator;
				private int _Priority;

				public Map(string op, int priority)
				{
					_Operator = op;
					_Priority = priority;
				}

				public string Operator
				{
					get
					{
						return _Operator;
					}
					set
					{
						_Operator = value;
					}
				}

				/// <summary>
				/// 优先级，数值越大结合越紧
				/// </summary>
				public int Priority
				{
					get
					{
						return _Priority;
					}
					set
					{
						_Priority = value;
					}
				}
			}

			/// <summary>
			/// 所有的操作符，每个一次
			/// </summary>
			public static Map[] map()
			{
				return new Map[] {
					new Map("!", 4),
					new Map("==", 3),
					new Map("!=", 3),
					new Map(">", 3),
					new Map(">=", 3),
					new Map("<", 3),
					new Map("<=", 3),
					new Map("&&", 2),
					new Map("||", 1)};
			}
		}

		/// <summary>
		/// 把条件字符串转换为后缀表达式，括号去掉
		/// </summary>
		/// <param name="str"></param>
		/// <returns>操作数和操作符的字符串，后缀顺序</returns>
		public static ArrayList ConvertExpression(string str)
		{
			ArrayList postfix = new ArrayList();
			Stack operators = new Stack();
			int i = 0;
			while (i < str.Length)
			{
				string op = OperatorAt(str, i);
				if (char.IsWhiteSpace(str[i]))
				{
					i++;
				}
				else if (str[i] == '(')
				{
					operators.Push("(");
					i++;
				}
				else if (str[i] == ')')
				{
					// Flushes operators to the nearest "(" and drops that "(". An unmatched ")" is
					// skipped.
					while (operators.Count > 0 && (string)operators.Peek() != "(")
					{
						postfix.Add(operators.Pop());
					}
					if (operators.Count > 0)
					{
						operators.Pop();
					}
					i++;
				}
				else if (op != null)
				{
					// A binary operator first pops anything of equal or higher priority, so
					// operators group left to right: "True || True && False" becomes "True True
					// False && ||" and gives True. A "!" pops nothing, so it waits on the stack
					// for its operand.
					if (op != "!")
					{
						while (operators.Count > 0 && (string)operators.Peek() != "(" && Priority((string)operators.Peek()) >= Priority(op))
						{
							postfix.Add(operators.Pop());
						}
					}
					operators.Push(op);
					i += op.Length;
				}
				else
				{
					// An operand ends at whitespace, at a parenthesis or at the start of any
					// operator, so "Qty>=Limit" needs no spaces.
					int start = i;
					while (i < str.Length && !char.IsWhiteSpace(str[i]) && str[i] != '(' && str[i] != ')' && OperatorAt(str, i) == null)
					{
						i++;
					}
					postfix.Add(str.Substring(start, i - start));
				}
			}
			while (operators.Count > 0)
			{
				string op = (string)operators.Pop();
				if (op != "(")
				{
					postfix.Add(op);
				}
			}
			return postfix;
		}

		/// <summary>
		/// 计算后缀表达式，不能计算时抛出异常
		/// </summary>
		/// <param name="postfix"></param>
		/// <returns>布尔值</returns>
		public static object ComputePostfix(ArrayList postfix)
		{
			Stack values = new Stack();
			foreach (object item in postfix)
			{
				string token = item.ToString();
				// Tokens that are not operators are operands. Earlier results are pushed as bools
				// and read back as "True" or "False" through ToString.
				if (Priority(token) < 0)
				{
					values.Push(token);
				}
				else if (token == "!")
				{
					values.Push(!bool.Parse(values.Pop().ToString()));
				}
				else
				{
					// The right value is popped first. If too few values are on the stack, Pop
					// throws, as happens for "1 >".
					string right = values.Pop().ToString();
					string left = values.Pop().ToString();
					values.Push(Compute(left, token, right));
				}
			}
			// Leftover values, as for "True False", or no values at all, as for "", mean the
			// operands were not joined by operators.
			if (values.Count != 1)
			{
				throw new ArgumentException("表达式不完整！");
			}
			return bool.Parse(values.Pop().ToString());
		}

		/// <summary>
		/// For &amp;&amp; and || both sides must be bools, otherwise bool.Parse throws. Comparisons
		/// try numbers first, then bools, then ordinal text: "1.0 == 1" is true as numbers, "True"
		/// equals "true" as bools, and "10 &gt; a" is false because "1" sorts before "a".
		/// </summary>
		private static bool Compute(string left, string op, string right)
		{
			if (op == "&&")
			{
				return bool.Parse(left) & bool.Parse(right);
			}
			if (op == "||")
			{
				return bool.Parse(left) | bool.Parse(right);
			}
			double leftNum, rightNum;
			bool leftBool, rightBool;
			int compare;
			if (double.TryParse(left, NumberStyles.Float, CultureInfo.InvariantCulture, out leftNum) && double.TryParse(right, NumberStyles.Float, CultureInfo.InvariantCulture, out rightNum))
			{
				compare = leftNum.CompareTo(rightNum);
			}
			else if (bool.TryParse(left, out leftBool) && bool.TryParse(right, out rightBool))
			{
				compare = leftBool.CompareTo(rightBool);
			}
			else
			{
				compare = string.CompareOrdinal(left, right);
			}
			switch (op)
			{
				case ("=="):
					return compare == 0;
				case ("!="):
					return compare != 0;
				case (">"):
					return compare > 0;
				case (">="):
					return compare >= 0;
				case ("<"):
					return compare < 0;
				// Given the operator table, only "<=" reaches this case.
				default:
					return compare <= 0;
			}
		}

		/// <summary>
		/// 返回str中位置i上最长的操作符，没有则返回null
		/// </summary>
		private static string OperatorAt(string str, int i)
		{
			string found = null;
			foreach (OperatorMap.Map m in OperatorMap.map())
			{
				// The longest match wins, so "!=" and ">=" are never read as "!" or ">".
				if (string.CompareOrdinal(str, i, m.Operator, 0, m.Operator.Length) == 0 && (found == null || m.Operator.Length > found.Length))
				{
					found = m.Operator;
				}
			}
			return found;
		}

		/// <summary>
		/// 返回操作符的优先级，不是操作符则返回-1
		/// </summary>
		private static int Priority(string op)
		{
			foreach (OperatorMap.Map m in OperatorMap.map())
			{
				if (m.Operator == op)
				{
					return m.Priority;
				}
			}
			return -1;
		}
	}
}
