using System;
using Intuit.Engine.Cate.Xml;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Io;
using Intuit.Jalrato.Foundations.Primary.Assertions;
using Intuit.Jalrato.Foundations.Primary.Logging;
using Intuit.Engine.Cate.Catepublic;

namespace Intuit.Engine.Cate.Navigation.Flow
{
	public class FlowLoaderImpl : AbstractContentLoader
		, FlowLoader
	{
		/// <summary>
		/// One handler is shared by every LoadContent call, and FinishedReading reads its
		/// ParsedFlow after each file.
		/// </summary>
		private FlowSaxHandler saxHandler;

		public FlowLoaderImpl(string path) : this(path, null)
		{
		}

		/// <summary>
		/// Field initializers run before any constructor body, so the map exists when
		/// FinishedReading runs during loading.
		/// </summary>
		private SpcfMap<string, FlowDefinition> mFlowMap = SpcfHashMap<object, object>.CreateInstance<string,FlowDefinition>();
		
		
		
		public FlowLoaderImpl(string path, XmlSchemaValidator validator) : base(validator)
		{
            	
			saxHandler = new FlowSaxHandler();

			SpcfFile flowDir = SpcfFile.CreateInstance(path);
			         
			// If the path is not a directory, the paths found for it under "flow" are each loaded,
			// and finding none is an error; a directory path is loaded directly.
			if (flowDir.IsDirectory() == false)
			{
				SpcfList<string> contentPaths = GetContentPaths(path, "flow");

				if (contentPaths.Size == 0)
				{
					throw new CateContentException("Unable to find the flow directory in " + path);
				}

				foreach(string file in contentPaths)				
				{
					LoadContent(file, saxHandler, true);
				}
			}
			else
			{
				LoadContent(path, saxHandler, true);
			}			
		}
			
		public virtual FlowDefinition FindFlowById(string flowId)
		{
			// An unknown id throws CateContentException rather than returning null.
			FlowDefinition def = mFlowMap.GetItem(flowId);
            if (def == null)
            {
                throw new CateContentException("Flow not found: " + flowId);
            }
			return def;
		}


		protected override bool AcceptFile(SpcfFileSystemEntry file)
		{
			// The filter matches names ending in ".flow", case-sensitively.
			return file.Name.EndsWith(".flow");
		}

		protected override void FinishedReading()
		{
			
			FlowDefinition flowDef = saxHandler.ParsedFlow;
			// A read that yields no parsed flow adds nothing to the map.
			if (flowDef != null)
			{
				mFlowMap.Add(flowDef.Id, flowDef);
			}
		
		}


	}

}
