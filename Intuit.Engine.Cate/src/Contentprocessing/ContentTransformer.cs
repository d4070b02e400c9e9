/*
 * Turns view definitions and control definitions into their forms for one internal user session.
 * Each of the two kinds has an overload that takes a context and one that does not.
 */
using Intuit.Engine.Cate.Catepublic;
using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.View;

namespace Intuit.Engine.Cate.Contentprocessing
{
    /// <summary>
    /// Transform the element data to generate the internal element.
    /// </summary>
    public interface ContentTransformer  
    {
        CateView Transform(InternalUserSession userSession, CateView elementDefinition, CateContext context);
        CateControl Transform(InternalUserSession userSession, ControlDefinition controlDefinition, CateContext context);
        CateView Transform(InternalUserSession userSession, CateView elementDefinition);
        CateControl Transform(InternalUserSession userSession, ControlDefinition controlDefinition);
    }
}
