using System;
using System.Collections.Generic;
using Intuit.Engine.Cate.Catepublic;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Engine.Cate.Datasource;

namespace Intuit.Dalvevik.Wte.Kernel.LocalAdapter.ContentAggregation
{
    /// <summary>
    /// A class used to wrap the CTE callback handler so that when the CTE
    /// makes calls to perform this class delegates/passes the requests to 
    /// the Content API.
    /// </summary>
    public class LocalCateCallbackHandler : CateCallbackHandler
    {
        /// <summary>
        /// Not checked for null; a null service only fails when a string callback is first
        /// forwarded.
        /// </summary>
        private LocalContentAggregationService myService;

        /// <summary>
        /// Instantiates a new LocalCateCallbackHandler with the provided 
        /// LocalContentAggregationService.
        /// </summary>
        /// <param name="svc">The LocalContentAggregationService instantiating this object.</param>
        public LocalCateCallbackHandler(LocalContentAggregationService svc)
        {
            myService = svc;
        }

        #region OptionCallback methods
        /// <summary>
        /// This method is not supported by the Content API.
        /// </summary>
        /// <param name="action">Unused</param>
        /// <param name="option">Unused</param>
        /// <returns>Unused</returns>
        public virtual string OptionCallback(string action, CateOption option)
        {
            // Both option callback overloads always throw, so the engine must not send option
            // actions through this handler.
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        /// <summary>
        /// This method is not supported by the Content API.
        /// </summary>
        /// <param name="action">Unused</param>
        /// <param name="options">Unused</param>
        /// <returns>Unused</returns>
        public virtual string OptionCallback(string action, CateOption[] options)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }
        #endregion

        #region StringCallback methods
        /// <summary>
        /// Wraps the one string into an array of strings to call into the main string callback method.
        /// </summary>
        /// <param name="action">The string describing the action to be performed.</param>
        /// <param name="param">The string parameter to use in the action.</param>
        /// <returns>The result of the action.</returns>
        public virtual string StringCallback(string action, string param)
        {
            // A single parameter becomes a one-element array, so the service always receives a
            // list, even for one value.
            return StringCallback(action, new String[] { param });
        }

        /// <summary>
        /// Builds the details for the action and calls into the StringCallback method on the 
        /// ContentAggregationService for this file.
        /// </summary>
        /// <param name="action">The string describing the action to be performed.</param>
        /// <param name="param">The string parameters to use in the action.</param>
        /// <returns>The result of the action.</returns>
        public virtual string StringCallback(string action, string[] param)
        {
            // The strings are copied into a new list, so the service may change the list without
            // touching the caller's array. A null array throws when the loop starts.
            List<string> parameters = new List<string>();
            foreach (string s in param)
            {
                parameters.Add(s);
            }

            StringActionEventArgs e = new StringActionEventArgs();
            e.Action = action;
            e.Params = parameters;
            // The service is expected to set Result on the same event args; whatever it leaves
            // there, including null, goes back to the engine.
            myService.StringCallback(e);

            return e.Result;
        }
        #endregion
    }
}
