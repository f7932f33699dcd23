using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;

namespace DevExpress.XtraExport.Xl
{
    /// <summary>
    /// Turns one criteria function into formula tokens. The visitor is the one that builds the
    /// expression: visiting an operand writes that operand's tokens into it.
    /// </summary>
    abstract class FunctionConverter
    {
        /// <summary>
        /// Writes the function's tokens after its operands' and answers true, or answers false when
        /// the function cannot be written.
        /// </summary>
        public abstract bool ConvertFunction(CriteriaOperatorCollection operands, IClientCriteriaVisitor<CriteriaPriorityClass> visitor,
            XlExpression expression);

        /// <summary>
        /// Writes the tokens of each operand, in order.
        /// </summary>
        protected void ProcessOperandList(CriteriaOperatorCollection operands, IClientCriteriaVisitor<CriteriaPriorityClass> visitor)
        {
            foreach (CriteriaOperator operand in operands)
            {
                operand.Accept(visitor);
            }
        }
    }
}
