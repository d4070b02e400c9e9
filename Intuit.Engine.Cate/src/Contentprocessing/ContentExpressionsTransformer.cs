using Intuit.Engine.Cate.Catepublic;
using Intuit.Engine.Cate.View;
using Intuit.Engine.Cate.Datasource;

namespace Intuit.Engine.Cate.Contentprocessing
{
	/// <summary>
	/// Implementation of ContentProcessor to handle evaluation of expreions within views.
	/// The implementation will evaluate expressions enclosed in ${}
	/// premarshall to POJO[CateView, CateRow, CateRegion, ViewLink, CateLink]
	/// and return a POJO of the same type with contained expressions
	/// evaluated.
	/// </summary>
    public class ContentExpressionsTransformer: ContentTransformer
    {
        /// <summary>
        /// Processes a ViewElementDefinition and converts it into a CateContainer view element,
        /// evaluating embedded expressions.
        /// 
        /// This method exists with the original interface for backward compatibility.
        /// </summary>
        /// <param name="userSession">The user session</param>
        /// <param name="elementDefinition">The ViewElementDefinition to instantiate </param>
        /// <returns>The CateView element corresponding to to the view element definition</returns> 
        public virtual CateView Transform(InternalUserSession userSession, CateView elementDefinition)
            {
                return Transform(userSession, elementDefinition, null);
            }

        /// <summary>
        /// Processes a ConrolDefinition and converts it into a CateControl, evaluating embedded
        /// expressions.
        ///
        /// This method exists with the original interface for backward compatibility.
        /// </summary>
        /// <param name="userSession">The user session</param>
        /// <param name="controlDefinition">The ControlDefinition to instatiate</param>
        /// <returns>The corresponding CateControl</returns>
        public virtual CateControl Transform(InternalUserSession userSession, ControlDefinition controlDefinition)
        {
            return Transform(userSession, controlDefinition, null);
        }


        /// <summary>
		/// Processes a ViewElementDefinition and converts it into a CateContainer view element,
		/// evaluating embedded expressions.
		/// </summary>
		/// <param name="userSession">The user session</param>
		/// <param name="elementDefinition">The ViewElementDefinition to instantiate </param>
		/// <param name="context">The initial CateContext</param>
		/// <returns>The CateView element corresponding to to the view element definition</returns>
        public virtual CateView Transform(InternalUserSession userSession, CateView elementDefinition, CateContext context)
        {
            // The definition passed in must be a ViewDefinition at runtime, or the cast throws
            // InvalidCastException. The view type is captured first so the visitor builds an
            // instance of the same type.
            CateViewType viewType = elementDefinition.ViewType;
            DefinitionToInstanceVisitor visitor = new DefinitionToInstanceVisitor(userSession, context, viewType);

            ((ViewDefinition)elementDefinition).Accept(visitor);

            // The visitor's result must be a CateView; a visitor that produced no element yields
            // null.
            return (CateView)visitor.Element;
        }

        /// <summary>
        /// Processes a ConrolDefinition and converts it into a CateControl, evaluating embedded
        /// expressions.
        /// </summary>
        /// <param name="userSession">The user session</param>
        /// <param name="controlDefinition">The ControlDefinition to instatiate</param>
        /// <param name="context">The initial context</param>
        /// <returns>The corresponding CateControl</returns>
        public virtual CateControl Transform(InternalUserSession userSession, ControlDefinition controlDefinition, CateContext context)
        {
            // Unlike the view overload, no view type is passed to the visitor, and the argument
            // must be a DefaultControlDefinition at runtime.
            DefinitionToInstanceVisitor visitor = new DefinitionToInstanceVisitor(userSession, context);

            ((DefaultControlDefinition)controlDefinition).Accept(visitor);

            return (CateControl)visitor.Element;
        }
    }
}
