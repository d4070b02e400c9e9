namespace Intuit.Engine.Cate.View.Event
{
	/// <summary>
	/// Represents a node in the request tree.  This can be a
	/// literal or an operand script node.
	/// </summary>
	public interface Operand
	{
		/// <summary>
		/// Tells whether the operand is a literal or a script node.
		/// </summary>
		bool IsLiteral();
	}
}
