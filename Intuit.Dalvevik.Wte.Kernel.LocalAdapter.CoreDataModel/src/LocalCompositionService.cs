/*
 * Implements the composition service for the local adapter with no supported operations: each
 * method checks some of its arguments for null and throws ArgumentNullException naming the first
 * one missing, then raises NotSupportedException. That exception is caught only to pass it to
 * Logger.Log and is then rethrown, so every call that passes validation is logged and still fails.
 * Callers can therefore tell bad input from an unsupported call by the exception type.
 */
using System;
using System.Collections.Generic;
using Intuit.Dalvevik.Map;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;

namespace Intuit.Dalvevik.Wte.Kernel.LocalAdapter.CoreDataModel
{
    public class LocalCompositionService : ICompositionService
    {
        /// <summary>
        /// A null runtimeContext is the only input rejected before the unsupported path.
        /// </summary>
        public IList<GroupTemplateContext> GetGroupTemplates(RuntimeContext runtimeContext)
        {
            if(null == runtimeContext)
            {
                throw new ArgumentNullException("runtimeContext");
            }
            try
            {
                // Throwing inside the try routes the exception through the catch below, so it is
                // logged the same way as in every other method here.
                throw new NotSupportedException();
            }
            catch (NotSupportedException e)
            {
                Logger.Log(e);
                // A bare throw rethrows the same exception object with its stack trace, so callers
                // see the NotSupportedException rather than a new one.
                throw;
            }
        }

        public IList<ContainerTemplateContext> GetContainerTemplates(RuntimeContext runtimeContext,
                                                                     ContainerTemplateContext parentContext)
        {
            if(null == runtimeContext)
            {
                throw new ArgumentNullException("runtimeContext");
            }
            // The runtime context is checked first, so when both arguments are null the exception
            // names runtimeContext.
            if (null == parentContext)
            {
                throw new ArgumentNullException("parentContext");
            }
            try
            {
                throw new NotSupportedException();
            }
            catch (NotSupportedException e)
            {
                Logger.Log(e);
                throw;
            }
        }

        public IList<FieldTemplateContext> GetFieldTemplates(RuntimeContext runtimeContext, ContainerTemplateContext parentContext)
        {
            if (null == runtimeContext)
            {
                throw new ArgumentNullException("runtimeContext");
            }
            if (null == parentContext)
            {
                throw new ArgumentNullException("parentContext");
            }
            try
            {
                throw new NotSupportedException();
            }
            catch (NotSupportedException e)
            {
                Logger.Log(e);
                throw;
            }
        }

        /// <summary>
        /// Only project is checked here; a null parentContext goes straight to the
        /// NotSupportedException path.
        /// </summary>
        public IList<ContainerContext> GetContainers(ProjectContext project, ContainerContext parentContext)
        {
            if(null == project)
            {
                throw new ArgumentNullException("project");
            }
            try
            {
                throw new NotSupportedException();
            }
            catch (NotSupportedException e)
            {
                Logger.Log(e);
                throw;
            }
        }
        
        public IList<FieldContext> GetFields(ProjectContext project, ContainerContext parentContext)
        {
            if (null == project)
            {
                throw new ArgumentNullException("project");
            }
            if (null == parentContext)
            {
                throw new ArgumentNullException("parentContext");
            }
            try
            {
                throw new NotSupportedException();
            }
            catch (NotSupportedException e)
            {
                Logger.Log(e);
                throw;
            }
        }

        /// <summary>
        /// The method returns nothing, so once both arguments are non-null the logged exception is
        /// its only outcome.
        /// </summary>
        public void SetFieldValue(ProjectContext project, FieldContext field)
        {
            if (null == project)
            {
                throw new ArgumentNullException("project");
            }
            if (null == field)
            {
                throw new ArgumentNullException("field");
            }
            try
            { 
                throw new NotSupportedException();
            }
            catch (NotSupportedException e)
            {
                Logger.Log(e);
                throw;
            }
        }

        /// <summary>
        /// No argument is checked, so even null inputs end in a logged NotSupportedException rather
        /// than ArgumentNullException.
        /// </summary>
        public ContainerContext CreateContainer(ProjectContext projectContext, ContainerContext parentContext,
                                                ContainerTemplateContext containerTemplateContext)
        {
            try
            {
                throw new NotSupportedException();
            }
            catch (NotSupportedException e)
            {
                Logger.Log(e);
                throw;
            }

        }
    }
}
