using Intuit.Engine.Cate.Expression;
using Intuit.Engine.Cate.View.Style.Embedded;
using Intuit.Jalrato.Foundations.Portability;

namespace Intuit.Engine.Cate.Contentprocessing {
	/// <summary> This class will evaluate expressions in non static nodes</summary>
	public class ExpressionNodeVisitor : AbstractInternalNodeVisitor {
		private ExpressionManager exprMgr;
                private SpcfStringBuilder resultBuilder;

		public ExpressionNodeVisitor(Catepublic.CateUserSession userSession) {
                    this.exprMgr = userSession.ExprMgr;
                    this.resultBuilder = SpcfStringBuilder.CreateInstance();

		}

                public virtual void ClearResult() {
                    resultBuilder = SpcfStringBuilder.CreateInstance();
                }

		/// <summary> If the node contains any java expressions, evaluate
		/// them and replace with the result
		/// </summary>
		/// <param name="valueOf">node on which to perform expression evaluation
		/// </param>
		/// <returns> true to process children of node, false to skip children
		/// </returns>
		public override bool EnterValueNode(ValueOfNode valueOf) {
                    // A null result contributes nothing rather than the text "null".
                    object result = exprMgr.EvalExpression(valueOf.Expression);
                    if (result != null) {
                        resultBuilder.Append(result.ToString());
                    }

                    return true;
		}
		
		// doc inherited
		public override bool VisitTextNode(CateTextNode text) {
                    resultBuilder.Append(text.Text);
                    return true;
		}

                public virtual string Result {
                    get {
                        // Returns the accumulated text since the last ClearResult.
                        return resultBuilder.ToString();
                    }
                }
	}
}
