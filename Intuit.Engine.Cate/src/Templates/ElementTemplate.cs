namespace Intuit.Engine.Cate.Templates
{
	/// <summary>
	/// Template of a view or another non-control element.
	/// </summary>
	public class ElementTemplate : AbstractTemplate
	{
		public ElementTemplate(string name) : base(name)
		{
		}
	}
}
