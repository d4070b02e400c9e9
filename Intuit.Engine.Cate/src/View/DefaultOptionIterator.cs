/*
 * Walks a display option array front to back with a position that starts at zero and only grows,
 * so HasNext must be checked before each Next.
 */
namespace Intuit.Engine.Cate.View
{
	/// <summary>
	/// Iterates once over a control's display options.
	/// </summary>
	public class DefaultOptionIterator : CateOptionIterator
	{
		private CateDisplayOption[] options;
		private int position;

		public DefaultOptionIterator(CateDisplayOption[] options)
		{
			this.options = options;
		}

		public virtual bool HasNext()
		{
			return position < options.Length;
		}

		public virtual CateDisplayOption Next()
		{
			return options[position++];
		}
	}
}
