namespace Intuit.Dalvevik.Wte.Kernel.ContentAggregation
{
    /// <summary>
    /// A node of styled text. A plain node only holds children (embedded objects are plain
    /// nodes); the subclasses carry text, style, links and paragraphs.
    /// </summary>
    public class CavNode
    {
        public CavNodeType TypeOfNode { get; set; }

        /// <summary>
        /// The child nodes in text order; null when there are none.
        /// </summary>
        public CavNode[] ChildNodes { get; set; }

        /// <summary>
        /// Walks this node and everything below it with the visitor: each node is entered, its
        /// children are walked in order, then it is exited.
        /// </summary>
        public void Accept(AbstractCavNodeVisitor visitor)
        {
            if (visitor == null)
            {
                throw new System.ArgumentNullException("visitor");
            }
            visitor.BeginVisit(this);
            Visit(visitor);
            visitor.EndVisit(this);
        }

        /// <summary>
        /// Enters this node, walks its children and exits it.
        /// </summary>
        protected internal virtual void Visit(AbstractCavNodeVisitor visitor)
        {
            VisitChildren(visitor);
        }

        protected void VisitChildren(AbstractCavNodeVisitor visitor)
        {
            if (ChildNodes != null)
            {
                foreach (CavNode child in ChildNodes)
                {
                    if (child != null)
                    {
                        child.Visit(visitor);
                    }
                }
            }
        }
    }

    /// <summary>
    /// A run of text.
    /// </summary>
    public class CavTextNode : CavNode
    {
        public string Text { get; set; }

        protected internal override void Visit(AbstractCavNodeVisitor visitor)
        {
            visitor.EnterTextNode(this);
            VisitChildren(visitor);
            visitor.ExitTextNode(this);
        }
    }

    /// <summary>
    /// Text under a style.
    /// </summary>
    public class CavStyledNode : CavNode
    {
        public bool HasStyle { get; set; }

        public string StyleClass { get; set; }

        public CavStyle Style { get; set; }

        protected internal override void Visit(AbstractCavNodeVisitor visitor)
        {
            visitor.EnterStyle(this);
            VisitChildren(visitor);
            visitor.ExitStyle(this);
        }
    }

    /// <summary>
    /// A link; its own style applies inside the link.
    /// </summary>
    public class CavHyperNode : CavStyledNode
    {
        public string Destination { get; set; }

        public CavHyperDestinationType DestinationType { get; set; }

        protected internal override void Visit(AbstractCavNodeVisitor visitor)
        {
            visitor.EnterHyper(this);
            base.Visit(visitor);
            visitor.ExitHyper(this);
        }
    }

    /// <summary>
    /// A paragraph; its own style applies inside the paragraph.
    /// </summary>
    public class CavParagraphNode : CavStyledNode
    {
        protected internal override void Visit(AbstractCavNodeVisitor visitor)
        {
            visitor.EnterParagraph(this);
            base.Visit(visitor);
            visitor.ExitParagraph(this);
        }
    }

    /// <summary>
    /// Visitor of styled text (see CavNode.Accept). Every method does nothing by default.
    /// </summary>
    public abstract class AbstractCavNodeVisitor
    {
        /// <summary>
        /// Called once before a walk that Accept starts on the root node.
        /// </summary>
        public virtual void BeginVisit(CavNode root) { }

        /// <summary>
        /// Called once after the walk of the root node.
        /// </summary>
        public virtual void EndVisit(CavNode root) { }

        public virtual void EnterTextNode(CavTextNode textNode) { }

        public virtual void ExitTextNode(CavTextNode textNode) { }

        public virtual void EnterStyle(CavStyledNode styleNode) { }

        public virtual void ExitStyle(CavStyledNode styleNode) { }

        public virtual void EnterHyper(CavHyperNode hyperNode) { }

        public virtual void ExitHyper(CavHyperNode hyperNode) { }

        public virtual void EnterParagraph(CavParagraphNode paragraphNode) { }

        public virtual void ExitParagraph(CavParagraphNode paragraphNode) { }
    }

    /// <summary>
    /// Collects the plain text of styled text. Each walk started by Accept starts a new text,
    /// so one visitor can be reused for several options.
    /// </summary>
    public class PlainTextNodeVisitor : AbstractCavNodeVisitor
    {
        private System.Text.StringBuilder myText = new System.Text.StringBuilder();

        /// <summary>
        /// The text of the last walk.
        /// </summary>
        public string Text
        {
            get { return myText.ToString(); }
        }

        public override void BeginVisit(CavNode root)
        {
            myText.Length = 0;
        }

        public override void EnterTextNode(CavTextNode textNode)
        {
            myText.Append(textNode.Text);
        }
    }
}
