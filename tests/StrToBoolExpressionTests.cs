/*
 * Checks StrToBoolExpression in both steps: postfix token order under precedence, "!" and
 * parentheses, then the value rules for numbers, bools and text. It also checks that malformed
 * input throws.
 */
using System;
using System.Collections;
using Tormevo.DataListGost;
using Xunit;

namespace Tormevo.Tests
{
	public class StrToBoolExpressionTests
	{
		[Theory]
		[InlineData("Qty>=Limit", "Qty Limit >=")]
		[InlineData("! A == B || C != D && E < F", "A ! B == C D != E F < && ||")]
		[InlineData("!(A <= B) && (C > D || E)", "A B <= ! C D > E || &&")]
		public void ConvertExpressionGivesThePostfixTokens(string expression, string postfix)
		{
			// The expected postfix is written space-separated and split, so it is compared token
			// by token with the ArrayList.
			Assert.Equal(postfix.Split(' '), StrToBoolExpression.ConvertExpression(expression).ToArray());
		}

		[Theory]
		[InlineData("10 > 9", true)]
		[InlineData("10 < 9", false)]
		[InlineData("1.0 == 1", true)]
		[InlineData("b > a", true)]
		[InlineData("10 > a", false)]
		[InlineData("True || True && False", true)]
		[InlineData("(True || True) && False", false)]
		[InlineData("! False && False", false)]
		[InlineData("! True < False", false)]
		[InlineData("(10 > 9) == true", true)]
		public void ComputePostfixEvaluatesByTheRules(string expression, bool expected)
		{
			Assert.Equal(expected, StrToBoolExpression.ComputePostfix(StrToBoolExpression.ConvertExpression(expression)));
		}

		[Theory]
		[InlineData("1 >")]
		[InlineData("True False")]
		[InlineData("1 && True")]
		[InlineData("")]
		public void ComputePostfixThrowsOnAMalformedExpression(string expression)
		{
			ArrayList postfix = StrToBoolExpression.ConvertExpression(expression);
			// ThrowsAny is used because the failure differs per case: a pop from an empty stack,
			// leftover values, or a bool parse of "1".
			Assert.ThrowsAny<Exception>(() => StrToBoolExpression.ComputePostfix(postfix));
		}
	}
}
