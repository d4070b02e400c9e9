// Stand-in for the BeanShell interpreter (bsh.Interpreter): only the members the content engine
// calls (set, eval), written from its callers. Evaluation is handed on to DynamicExpresso.
//
// Expression syntax the engine evaluates (flow conditions, <Value-Of select>, ${ ... }$ properties):
// * One C# expression (no statements, no assignments, no ';'): literals "text", 'c', 12, 1.5,
//   true, false, null; operators ! - + * / % < > <= >= == != && || ?: and parentheses; "a" + 1
//   concatenates; == on strings compares values.
// * Names are the bound variables: userSession, ExpressionUtilFunctions, example, and whatever
//   else is bound with SetContextVariables. An unknown name is an error.
// * Members are reached with obj.Member / obj.Method(args), arrays with a[i] and a.Length.
//   Names of variables, members and functions are matched case-insensitively, so Java-style
//   userSession.getValue("app/X").equals("1") works as well as GetValue(...).Equals(...).
// * A static method can't be called through an instance, so the public static methods of every
//   bound object's class are also bound as bare functions:
//     GetData(userSession, "cate/Demo.Name")            (not ExpressionUtilFunctions.GetData(...))
//     Length(GetData(userSession, "cate/Demo.Name")) == 0
//     ToInt(GetData(userSession, "tps/Dependents.Count")) > 0
//     UpperCase(Substring(x, 0, 1)), max(1, 2)
//   Instance helpers go through the object: ExpressionUtilFunctions.Count(userSession.ListContexts("tps/Dependent")).
// * Booleans come back as bool (printed "True"/"False").
using System;
using System.Linq;
using System.Reflection;

namespace bsh
{
	/// <summary>
	/// Binds names to objects and evaluates expressions over them; any failure, in parsing or
	/// while the expression runs, is raised as EvalError.
	/// </summary>
	public class Interpreter
	{
		private DynamicExpresso.Interpreter myEvaluator;

		public Interpreter()
		{
			myEvaluator = new DynamicExpresso.Interpreter(DynamicExpresso.InterpreterOptions.Default
			                                              | DynamicExpresso.InterpreterOptions.CaseInsensitive);
		}

		/// <summary>
		/// Binds name to value; the public static methods declared by the value's class become bare
		/// functions as well.
		/// </summary>
		public void set(string name, object value)
		{
			try
			{
				myEvaluator.SetVariable(name, value);
				if (value == null || value.GetType() == typeof(object))
				{
					return;
				}
				foreach (MethodInfo method in value.GetType().GetMethods(BindingFlags.Public | BindingFlags.Static))
				{
					if (method.DeclaringType == typeof(object) || method.IsGenericMethodDefinition || method.IsSpecialName)
					{
						continue;
					}
					Type[] signature = method.GetParameters().Select(p => p.ParameterType)
					                         .Concat(new Type[] { method.ReturnType }).ToArray();
					Type delegateType = System.Linq.Expressions.Expression.GetDelegateType(signature);
					myEvaluator.SetFunction(method.Name, Delegate.CreateDelegate(delegateType, method));
				}
			}
			catch (Exception e)
			{
				throw new EvalError("Can't bind " + name + ": " + e.Message, e);
			}
		}

		/// <summary>
		/// Evaluates one expression against the bound names and returns its value.
		/// </summary>
		public object eval(string script)
		{
			try
			{
				return myEvaluator.Eval(script);
			}
			catch (Exception e)
			{
				throw new EvalError(e.Message + " in: " + script, e);
			}
		}
	}
}
