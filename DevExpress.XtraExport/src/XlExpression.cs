using System.Collections.Generic;

namespace DevExpress.XtraExport.Xl
{
    /// <summary>
    /// A formula as its tokens in postfix order: each operator follows its operands.
    /// </summary>
    public class XlExpression : List<XlPtgBase>
    {
    }

    /// <summary>
    /// One token of a formula.
    /// </summary>
    public abstract class XlPtgBase
    {
    }

    /// <summary>
    /// A string constant.
    /// </summary>
    public class XlPtgStr : XlPtgBase
    {
        public XlPtgStr(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }

    /// <summary>
    /// A binary operator, applied to the two values before it.
    /// </summary>
    public class XlPtgBinaryOperator : XlPtgBase
    {
        public XlPtgBinaryOperator(XlBinaryOperator binaryOperator)
        {
            BinaryOperator = binaryOperator;
        }

        public XlBinaryOperator BinaryOperator { get; }
    }

    public enum XlBinaryOperator
    {
        Equal
    }
}
