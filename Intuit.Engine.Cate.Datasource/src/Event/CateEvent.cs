using System;
using Intuit.Engine.Cate.Datasource.Event;


namespace Intuit.Engine.Cate.Datasource.Event
{
	
	/// <summary> Top level datasource event class.
	/// </summary>
	public class CateEvent
	{
		

		/// <returns>the source
		/// </returns>
		virtual public System.Object Source
		{
            get { return source; }
		}
		
		///<summary> The event source
		///</summary>
		private System.Object source;
		
		/// <param name="sourceParam">The source of the event
		/// </param>
		public CateEvent(System.Object sourceParam)
		{
			// The source is kept as given and may be null.
			source = sourceParam;

		}
	}
}
