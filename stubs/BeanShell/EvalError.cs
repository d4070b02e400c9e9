// Stand-in for the BeanShell evaluation error (bsh.EvalError): only the members the content engine
// calls, written from its callers.
using System;

namespace bsh
{
	/// <summary>
	/// Raised by Interpreter when a name can't be bound or an expression can't be evaluated.
	/// </summary>
	public class EvalError : Exception
	{
		public EvalError(string message, Exception cause) : base(message, cause)
		{
		}

		public string getMessage()
		{
			return Message;
		}

		public void printStackTrace()
		{
			Console.Error.WriteLine(ToString());
		}
	}
}
