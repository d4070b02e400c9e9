using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.Navigation.Flow
{
	/// <summary> Common base of the flows and their nodes: the id, the description and the
	/// attributes read from the .flow file.
	/// </summary>
	public abstract class AbstractFlowElement
	{
		private string id;
		private string description;
		private SpcfMap<string, string> attributes = SpcfFactory.Instance.CreateHashMap<string, string>();

		public virtual string Id
		{
			get
			{
				return id;
			}

			set
			{
				id = value;
			}
		}

		public virtual string Description
		{
			get
			{
				return description;
			}

			set
			{
				description = value;
			}
		}

		public virtual void SetAttribute(string name, string val)
		{
			attributes.Add(name, val);
		}

		public virtual string GetAttribute(string name)
		{
			return attributes.GetItem(name);
		}
	}
}
