/*
 * Turns a one-operand filter function into expression tokens that test whether the operand's value
 * equals an empty string. The operand's tokens come first, then the empty-string literal, then the
 * equality operator, so the operator follows both of its inputs.
 */
using System;
using System.Linq;
using System.Security;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;

namespace DevExpress.XtraExport.Xl
{
    class FunctionIsNullOrEmptyConverter : FunctionConverter
    {
        public override bool ConvertFunction(CriteriaOperatorCollection operands, IClientCriteriaVisitor<CriteriaPriorityClass> visitor,
            XlExpression expression)
        {
            int actualParamsCount = operands.Count;
            // Any operand count other than one returns false before any tokens are added to the
            // expression.
            if (!CheckCompliance(operands.Count))
            {
                return false;
            }
            ProcessOperandList(operands, visitor);
            // These two tokens must follow the operand's tokens, so the comparison takes the
            // operand and the empty string as its inputs.
            expression.Add(new XlPtgStr(string.Empty));
            expression.Add(new XlPtgBinaryOperator(XlBinaryOperator.Equal));
            return true;
        }

        bool CheckCompliance(int actualParamsCount)
        {
            return actualParamsCount == 1;
        }
    }
}
