// Stand-in for the base types of Saxon's IKVM-compiled expression tree that 008's SystemFunction derives from,
// which no registry here serves: base types only.
using System.Runtime.Serialization;

namespace net.sf.saxon.expr.parser
{
    public class ExpressionVisitor : java.lang.Object { }
}

namespace net.sf.saxon.expr
{
    [System.Serializable]
    public abstract class FunctionCall : java.lang.Object
    {
        protected FunctionCall() { }
        protected FunctionCall(SerializationInfo info, StreamingContext context) : base(info, context) { }
        protected internal abstract void checkArguments(parser.ExpressionVisitor visitor);
        protected internal abstract int computeCardinality();
    }
}
