using System;

namespace Intuit.Engine.Cate.Expression
{
	
	/// <summary> 
	/// Description: This is a base class for ExpressionManagerImpl class, implements
	/// all the abstract methods which are needed to evaluate and implement an
	/// expression. It also defines constants required for initializing a START EXPRESSION
	/// and a END EXPRESSION.
	/// </summary>
	public abstract class ExpressionManager
	{
		///<summary>String constant holds information about END EXPRESSION</summary>
		public const System.String END_EXPRESSION = "}$";        
		///<summary>String constant holds information about START EXPRESSION</summary> 
		public const System.String START_EXPRESSION = "${";   
		    		
		///<summary>
		/// This method allows to add a variable with the specified context object
		/// (eg: branching instructions the current branching node gets added to the
		/// expression variable context.)
		/// </summary> 
		public abstract void  SetContextVariables(System.String refName, System.Object actualObject);
		
		
		///<summary>
		/// This method evaluates an expression using the interpreter (BeanShell) and returns an object.
		/// </summary> 
		public abstract System.Object EvalExpression(string expression);
		
		
		/// <summary> 
		/// This done to support semantic like CNearly logic in which the expression evaluates
		/// is a boolean truth value which needs to be interpreted using a dash operator.
		/// </summary> 
		public abstract bool EvalBooleanExpression(string expression);
		
		///<summary> 
		/// This method extracts the expression.
		/// </summary> 
		public static System.String ExtractExpression(string embeddedExpression)
		{
			// Returns null only for null input, because IsExpression is false for null and the
			// null is passed through unchanged.
			System.String extractedExpression = null;
			if (IsExpression(embeddedExpression))
			{
				// The offsets are taken on the trimmed string, as IsExpression trims first;
				// for "${a}$" this takes length 5-2-2... that is, LastIndexOf 3 minus 2, giving
				// "a".
				System.String trimmedEmbeddedExp = embeddedExpression.Trim();
				extractedExpression = trimmedEmbeddedExp.Substring(START_EXPRESSION.Length, 
					trimmedEmbeddedExp.LastIndexOf(END_EXPRESSION) - START_EXPRESSION.Length);
			}
			else if (!IsExpression(embeddedExpression))
			{
				extractedExpression = embeddedExpression;
			}
			return extractedExpression;
		}
		
		///<summary> This method checks whether the string starts with ${ and ends with }$ or not.</summary> 
		public static bool IsExpression(string embeddedExpression)
		{
			// Null is not an expression; other input is trimmed before the ${ and }$ markers are
			// checked, so surrounding spaces are allowed.
			bool isExpression = true;
			if (embeddedExpression != null)
			{
				System.String trimmedEmbeddedExp = embeddedExpression.Trim();
				isExpression = trimmedEmbeddedExp.StartsWith(START_EXPRESSION) && 
					trimmedEmbeddedExp.EndsWith(END_EXPRESSION);
			}
			else
			{
				isExpression = false;
			}
			return isExpression;
		}
	}
}
