/*
 * Keeps an action's type and value, fixed at construction, with an ordered parameter list that
 * grows through AddParameter; ControlInstance.InvokeCallback reads the parameters by index in the
 * order they were added.
 */
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.View
{
	/// <summary>
	/// The action of a control, as read from the screen file.
	/// </summary>
	public class DefaultAction : CateAction
	{
		private CateActionType type;
		private string actionValue;
		private SpcfList<CateActionParam> parameters = SpcfFactory.Instance.CreateArrayList<CateActionParam>();

		public DefaultAction(CateActionType type, string actionValue)
		{
			this.type = type;
			this.actionValue = actionValue;
		}

		public virtual CateActionType Type
		{
			get
			{
				return type;
			}
		}

		public virtual string Value
		{
			get
			{
				return actionValue;
			}
		}

		/// <summary>
		/// The live list is returned, so adding to it changes the action.
		/// </summary>
		public virtual SpcfList<CateActionParam> Parameters
		{
			get
			{
				return parameters;
			}
		}

		public virtual void AddParameter(CateActionParam param)
		{
			parameters.Add(param);
		}
	}
}
