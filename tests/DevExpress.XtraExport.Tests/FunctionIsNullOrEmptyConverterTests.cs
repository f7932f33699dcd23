using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.XtraExport.Xl;
using Xunit;

namespace DevExpress.XtraExport.Tests
{
    public class FunctionIsNullOrEmptyConverterTests
    {
        /// <summary>
        /// Writes a constant operand as a string token, as the formula builder does.
        /// </summary>
        class StringOperandVisitor : IClientCriteriaVisitor<CriteriaPriorityClass>
        {
            readonly XlExpression _expression;

            public StringOperandVisitor(XlExpression expression)
            {
                _expression = expression;
            }

            /// <summary>
            /// Only constant operands reach this visitor in these tests, and the cast holds only
            /// while each operand's value is a string.
            /// </summary>
            public CriteriaPriorityClass Visit(OperandValue theOperand)
            {
                _expression.Add(new XlPtgStr((string)theOperand.Value));
                return default;
            }
        }

        [Fact]
        public void OneOperandWritesThePostfixOfOperandEqualsEmptyString()
        {
            XlExpression expression = new XlExpression();

            bool converted = new FunctionIsNullOrEmptyConverter().ConvertFunction(
                new CriteriaOperatorCollection { new OperandValue("x") }, new StringOperandVisitor(expression), expression);

            Assert.True(converted);
            // IsNullOrEmpty(x) comes out in postfix as x = "": the operand, then the empty string,
            // then the operator.
            Assert.Collection(expression,
                token => Assert.Equal("x", Assert.IsType<XlPtgStr>(token).Value),
                token => Assert.Equal(string.Empty, Assert.IsType<XlPtgStr>(token).Value),
                token => Assert.Equal(XlBinaryOperator.Equal, Assert.IsType<XlPtgBinaryOperator>(token).BinaryOperator));
        }

        [Fact]
        public void TwoOperandsWriteNothingAndAnswerFalse()
        {
            XlExpression expression = new XlExpression();

            bool converted = new FunctionIsNullOrEmptyConverter().ConvertFunction(
                new CriteriaOperatorCollection { new OperandValue("x"), new OperandValue("y") }, new StringOperandVisitor(expression), expression);

            // With two operands the converter must add no token to the expression and answer
            // false.
            Assert.False(converted);
            Assert.Empty(expression);
        }
    }
}
