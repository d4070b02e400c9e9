using Intuit.Engine.Cate.Datasource;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.Navigation.Topic
{
	/// <summary>
	/// One entry in the topic tree. A prototype topic is a template from which AddChild creates
	/// further instances.
	/// </summary>
	public interface CateTopic
	{
		string Id {get;}
		string ShortName {get;}
		string LongName {get;}

        // the parent topic
        CateTopic Parent { get; }
		
		// the context to align with.  This is of interest here for
		// performance for building the full description.
		CateContext Context {get;}
		
		// is this a prototype or real instance
		bool IsPrototype();

        // return the list of children
        CateTopic[] ListChildren();

        // add another prototype child
        CateTopic AddChild();

		// is this the last prototype
		bool IsLeaf();
		
		// has this topic been visited
		bool IsVisited();
	}
}
