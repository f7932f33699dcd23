// Stand-in for DevExpress.Data's filtering criteria: a criteria operator, the collection of a
// function's operands, a constant operand, the visitor that walks operands, and the priority class a
// visit answers (by which a caller decides on parentheses).
using System.Collections.Generic;

namespace DevExpress.Data.Filtering
{
    public abstract class CriteriaOperator
    {
        public abstract T Accept<T>(IClientCriteriaVisitor<T> visitor);
    }

    public class CriteriaOperatorCollection : List<CriteriaOperator>
    {
    }

    public class OperandValue : CriteriaOperator
    {
        public OperandValue(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        public override T Accept<T>(IClientCriteriaVisitor<T> visitor)
        {
            return visitor.Visit(this);
        }
    }

    public interface IClientCriteriaVisitor<T>
    {
        T Visit(OperandValue theOperand);
    }
}

namespace DevExpress.Data.Filtering.Helpers
{
    public enum CriteriaPriorityClass
    {
    }
}
