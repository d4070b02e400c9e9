using System;
using String = System.String;

namespace Intuit.Engine.Cate.View.Style.Embedded {
	
	/// <summary> Default implementation of a visitor for Proto nodes of the Embedded
	/// Language tree, defined by <code>NodeVisitor</code>. Empty implementations
	/// of the interface's methods that are not specific to Internal or External
	/// embedded language node types are provided
        /// </summary>
	public abstract class AbstractNodeVisitor : CateNodeVisitor {
		
		// doc inherited
		public AbstractNodeVisitor() : base() {
		}
		
		// doc inherited
		public virtual bool EnterParagraph(CateParagraphNode paragraph) {
			return true;
		}
		
		// doc inherited
		public virtual bool ExitParagraph(CateParagraphNode paragraph) {
			return true;
		}
		
		// doc inherited
		public virtual bool EnterHyper(CateHyperNode hyper) {
			return true;
		}
		
		// doc inherited
		public virtual bool ExitHyper(CateHyperNode hyper) {
			return true;
		}
		
		// doc inherited
		public virtual bool EnterStyle(CateStyledNode style) {
			return true;
		}
		
		// doc inherited
		public virtual bool ExitStyle(CateStyledNode style) {
			return true;
		}
		
		// doc inherited
		public virtual bool VisitTextNode(CateTextNode text) {
			return true;
		}
	}
}
