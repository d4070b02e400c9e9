namespace Intuit.Engine.Cate.View.Style.Embedded {
	
	/// <summary> Abstract implementetion for Internal node visitor.
	/// </summary>
	public abstract class AbstractInternalNodeVisitor : AbstractNodeVisitor, NodeVisitor {

		// extends from the default class and does nothing else
		public AbstractInternalNodeVisitor() : base() {	}

		// doc inherited
		public virtual bool EnterValueNode(ValueOfNode valueOf) {
			return true;
		}
		
		// doc inherited
		public virtual bool ExitValueNode(ValueOfNode valueOf) {
			return true;
		}
	}
}
