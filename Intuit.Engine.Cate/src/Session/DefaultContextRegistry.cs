using Intuit.Engine.Cate.Datasource;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.Session
{
	/// <summary>
	/// Keeps one stack of contexts per schema; the top of a schema's stack is the context that
	/// addresses of that schema resolve in.
	/// </summary>
	public class DefaultContextRegistry : ContextRegistry
	{
		private SpcfMap<string, SpcfStack<CateContext>> mStacks = SpcfFactory.Instance.CreateHashMap<string, SpcfStack<CateContext>>();

		/// <summary>
		/// Returns null when nothing is pushed for the schema.
		/// </summary>
		public virtual CateContext GetCurrentContext(string schema)
		{
			SpcfStack<CateContext> stack = GetStack(schema, false);
			return (stack == null || stack.Empty()) ? null : stack.Peek();
		}

		public virtual void PushContext(string schema, CateContext context)
		{
			GetStack(schema, true).Push(context);
		}

		/// <summary>
		/// Returns null when nothing is pushed for the schema.
		/// </summary>
		public virtual CateContext PopContext(string schema)
		{
			SpcfStack<CateContext> stack = GetStack(schema, false);
			return (stack == null || stack.Empty()) ? null : stack.Pop();
		}

		private SpcfStack<CateContext> GetStack(string schema, bool create)
		{
			string key = schema == null ? "" : schema;
			SpcfStack<CateContext> stack = mStacks.ContainsKey(key) ? mStacks.GetItem(key) : null;
			if (stack == null && create)
			{
				stack = SpcfFactory.Instance.CreateStack<CateContext>();
				mStacks.Add(key, stack);
			}
			return stack;
		}
	}
}
