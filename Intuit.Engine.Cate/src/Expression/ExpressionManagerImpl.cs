using System;

namespace Intuit.Engine.Cate.Expression
{
	/// <summary> 
	/// Description: ExpressionManagerImpl class implements all methods described in
	/// ExpressionManager using InterpreterAdapterNT  
	/// </summary>
	public class ExpressionManagerImpl : ExpressionManager
	{
		/// <summary> 
		/// Gets java interpreter in order to provide all methods for implementing the abstract
		/// methods of ExpresionManager class.
		/// </summary>
		private InterpreterAdapterNT interpreter = null;
		
		///<summary>
		/// The constructor of an ExpressionManagerImpl class
		/// </summary> 
		public ExpressionManagerImpl()
		{
			// Each manager owns its own interpreter, so context variables set on one are not seen
			// by another.
			interpreter = new InterpreterAdapterNT();
			// sets context variable in the adapter
			interpreter.SetContextVariables();
		}
		
		///<summary>
		/// The method allows to add a variable with the specified context object
		/// (eg: branching instructions the current branching node gets added to the
		/// expression variable context.)
		/// </summary> 
		public override void SetContextVariables(System.String refName, System.Object actualObject)
		{
			// Makes actualObject reachable from later expressions under refName.
			interpreter.SetContextVariables(refName, actualObject);
		}
		
		///<summary>
		/// Evaluates the expression using the bsh interpreter (BeanShell) and returns object
		/// </summary> 
		public override object EvalExpression(string expression)
		{
			return interpreter.EvalExpression(expression);
		}
		
		///<summary>
		/// Evaluates Boolean expression using the (BeanShell) and returns boolean
		/// </summary>
		public override bool EvalBooleanExpression(string expression)
		{
			// Null counts as false; any other result must have a string form of "True" or "False"
			// in any case, or Convert.ToBoolean throws a FormatException.
			object result = EvalExpression(expression);
			bool boolRes = false;
			if (result != null)
			{
				boolRes = Convert.ToBoolean(result.ToString());
			}
			return boolRes;
		}
	}
}
