/*
 * A WorkItem that adds the late loader singleton to Items while its services are initialized, so
 * the container can inject the loader's dependencies. It then wraps its own Services in a
 * LateLoadServiceCollection, exposed as LateLoadServices.
 */
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Configuration;

namespace Intuit.Dalvevik.Wte.CompositeUI.Extensions
{
    public class LateLoadWorkItem : WorkItem
    {
        LateLoadServiceCollection myLateLoadServiceCollection;
        protected override void InitializeServices()
        {
            base.InitializeServices();

            //Pace some loaders in the Items collection
            Items.Add(LateLoader.Instance);
               
            myLateLoadServiceCollection = new LateLoadServiceCollection(this.Services);
        }
        public LateLoadServiceCollection LateLoadServices
        {
            get { return myLateLoadServiceCollection; }
        }
    }
}
