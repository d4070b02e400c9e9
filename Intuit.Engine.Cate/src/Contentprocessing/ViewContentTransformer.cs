/*
 * Produces a transformed view from a view within a public user session.
 */
using Intuit.Engine.Cate.Catepublic;
using Intuit.Engine.Cate.View;

namespace Intuit.Engine.Cate.Contentprocessing
{
	public interface ViewContentTransformer
	{
        CateView Transform(CateUserSession userSession, CateView view);
	}
}
