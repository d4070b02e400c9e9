/*
 * A styled node that links to a help or web destination.
 */
namespace Intuit.Engine.Cate.View.Style.Embedded
{
	public enum CateHyperDestinationType 
	{
		HELP, WEB
	}

	public interface CateHyperNode : CateStyledNode
	{
		string Destination {get;}
		CateHyperDestinationType DestinationType {get;}
	}
}
