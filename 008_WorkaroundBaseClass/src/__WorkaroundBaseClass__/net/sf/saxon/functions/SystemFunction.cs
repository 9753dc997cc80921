/*
 * Declares an abstract layer between FunctionCall and its subclasses, hidden from Java and editor
 * listings, whose two overrides only throw AbstractMethodError, so calling either without a
 * subclass override fails at run time.
 */
#pragma warning disable 1591

namespace __WorkaroundBaseClass__.net.sf.saxon.functions
{
	[global::System.Serializable]
	[global::IKVM.Attributes.HideFromJavaAttribute]
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
	public abstract class SystemFunction : global::net.sf.saxon.expr.FunctionCall
	{
		[global::IKVM.Attributes.HideFromJavaAttribute]
		internal SystemFunction() {}
		[global::IKVM.Attributes.HideFromJavaAttribute]
		protected SystemFunction(global::System.Runtime.Serialization.SerializationInfo arg0, global::System.Runtime.Serialization.StreamingContext arg1) : base(arg0, arg1) {}
		[global::IKVM.Attributes.HideFromJavaAttribute]
		protected internal override void checkArguments(global::net.sf.saxon.expr.parser.ExpressionVisitor arg0)
		{
			throw new global::java.lang.AbstractMethodError();
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute]
		protected internal override int computeCardinality()
		{
			throw new global::java.lang.AbstractMethodError();
		}
	}
}
#pragma warning restore 1591
