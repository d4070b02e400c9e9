/*
 * A position in the view and flow structure. Its Enter, Execute and Exit hooks each take a
 * navigation manager and an internal user session, and Execute returns a view. ResolveNext returns
 * the following pointer, while Key and IsSame compare positions.
 */
using Intuit.Engine.Cate.Catepublic;
using Intuit.Engine.Cate.View;
using Intuit.Engine.Cate.Navigation;

namespace Intuit.Engine.Cate.Navigation.Pointer
{
	/// <summary>
	/// Identifies a position within view and flow navigation structure.
	/// </summary>
	
	public interface NavigationPointer
	{
		void Enter(NavigationManager navigationManager, InternalUserSession userSession);
		CateView Execute(NavigationManager navigationManager, InternalUserSession userSession);
		void Exit(NavigationManager navigationManager, InternalUserSession userSession);
		NavigationPointer ResolveNext(InternalUserSession userSession);
		bool IsSame(NavigationPointer pointer);
		string Key { get; }
		bool NoHistory {get;}
	}
}
