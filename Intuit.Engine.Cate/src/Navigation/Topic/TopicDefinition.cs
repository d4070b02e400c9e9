/*
 * Topic definition with node expressions for the short and long names, plus a context path.
 */
using Intuit.Engine.Cate.View.Style.Embedded;

namespace Intuit.Engine.Cate.Navigation.Topic
{
	public interface TopicDefinition
	{
		CateNode ShortNameExpression {get;}
		CateNode LongNameExpression {get;}
		string ContextPath {get;}
		bool IsPrototype();
	}
}
