namespace Intuit.Engine.Cate.View
{
	/// <summary>
	/// A named parameter of a control's action; the parameter values are handed to the callback
	/// of a CALLBACK action.
	/// </summary>
	public class CateActionParam
	{
		private string name;
		private string paramValue;

		public CateActionParam(string name, string paramValue)
		{
			this.name = name;
			this.paramValue = paramValue;
		}

		public virtual string Name
		{
			get
			{
				return name;
			}
		}

		public virtual string Value
		{
			get
			{
				return paramValue;
			}
		}
	}
}
