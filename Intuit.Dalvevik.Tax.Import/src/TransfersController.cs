/*
 * Copies data from the TPS data model into the only TPE project. It exports the TPS model as XML
 * to a temporary file under local application data, then runs an XSLT stylesheet over it with the
 * target tax return as a parameter. It then imports the transformed file through the project
 * service. Both temporary files are deleted whether or not the steps succeed.
 */
namespace Intuit.Dalvevik.Tax.Import
{
	using System;
	using System.Collections.Generic;
	using System.Xml;

	using Intuit.Dalvevik.Wte.CompositeUI.Extensions;
	using Intuit.Jalrato.Foundations.PortabilitySpecific.Io;
	using Intuit.Jalrato.Foundations.PortabilitySpecific;
	using Intuit.Dalvevik.Wte.Kernel;
	using Intuit.Dalvevik.Wte.Kernel.CoreDataModel;
	using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;
	using Intuit.Dalvevik.Wte.Kernel.DataEdits;
	using Microsoft.Practices.CompositeUI;
	using Intuit.Dalvevik.Map;

	using Intuit.Dalvevik.Tax.Interfaces;
	using Intuit.Dalvevik.Wte.Kernel.TaxCore;
	using System.Xml.Xsl;
	using System.Xml.XPath;
	using System.IO;

	/// <summary>
	/// This class controlls the transfer functionality... joy.
	/// </summary>
	public class TransfersController : LateLoadWorkItem, ITransfersController
	{
		/// <summary>
		/// Resolved against the calling assembly's folder, so the stylesheet must be deployed
		/// beside that assembly.
		/// </summary>
		private readonly string xsltBaseFileName = @"tpsToTpeImportable.xsl";
		/// <summary>
		/// Must match the parameter name declared in the stylesheet. It is bound with an empty
		/// namespace URI.
		/// </summary>
		private readonly string targetTaxReturnParameter = @"taxReturnFQTN";

		/// <summary>
		/// This method...
		/// 1. builds a copy the the TPS data mode, clean of any EIA variable overrides
		/// 2. then transforms the it from TPSNonEIA form to TPE 
		/// 3. and finally imports the data into the TPE
		/// </summary>
		/// <param name="targetTaxReturn"></param>
		public void UpdateTpeDataModelFromTpsDataModel(string targetTaxReturn)
		{			
			// The project service is obtained lazily from the late-loaded services.
			IProjectService projectService = this.LateLoadServices.Get< IProjectService >();

			IList< ContextKey > tpeProjs = projectService.Enumerate();

			// Exactly one project is required. Zero or two projects both log and throw before any
			// temporary file is written.
			if (tpeProjs.Count < 1)
			{
				string error = @"IndividualWorkItem.UpdateTpeDataModelFromTpsDataModel() No Tpe Project Exists to be the target of the import";
				Logger.Instance().Error(error);
				throw new System.InvalidOperationException(error);
			}

			if (tpeProjs.Count > 1)
			{
				string error = @"IndividualWorkItem.UpdateTpeDataModelFromTpsDataModel() More than one Tpe Project to be the target of the import";
				Logger.Instance().Error(error);
				throw new System.InvalidOperationException(error);
			}

			// Temporary files go into a subfolder of the user's local application data, which is
			// created if it is missing.
			string folderLocation = PathFinder.GetAbsolutePath(CwteSpecialFolder.LocalUserApplicationData) + @"\Intuit"; 

			if (!Directory.Exists(folderLocation))
			{
				Directory.CreateDirectory(folderLocation);
			}

			// A fresh GUID in each name keeps separate runs from overwriting each other's files.
			string exportedTpsModel = folderLocation + @"\TpsExport_" +  Guid.NewGuid().ToString() + @".xml";

			string importableTpMap = folderLocation + @"\TpeImportables_" +  Guid.NewGuid().ToString() + @".xml";

			try
			{
				//Extract the TpsDataMode without and EIA Overrides into a fload central temp directory.
				TpsCompositionServiceProxy.TheTpsCompsitionService.ExtractTpsDataModelAsXml(exportedTpsModel);

				//Build a working source object.
				XmlDocument tpsDataModel = new XmlDocument();
				// With a null resolver, external references such as DTDs are not fetched while the
				// document is parsed.
				tpsDataModel.XmlResolver = null;
				tpsDataModel.Load(exportedTpsModel);

				//load the transform
				XmlDocument xslDocument = new XmlDocument();
				xslDocument.XmlResolver = null;
				string fullXslPath = PathFinder.CombineWithAbsolutePathOfCallingAssembly(xsltBaseFileName);
				xslDocument.Load(fullXslPath);

				//build the transform
				XslCompiledTransform transform = new XslCompiledTransform();
				transform.Load(xslDocument);

				//Add parameters
				XsltArgumentList arguments = new XsltArgumentList();  
				arguments.AddParam(targetTaxReturnParameter, "", targetTaxReturn);
				
				// FileMode.Create overwrites any existing file. The using block closes the stream
				// before the file is reopened for import.
				using (FileStream dest = new FileStream(importableTpMap, FileMode.Create))
				{
					transform.Transform(tpsDataModel, arguments, dest);
				}

				SpcfFileImpl fileImpl = new SpcfFileImpl(importableTpMap);
				using (SpcfFileStream fileStream = new SpcfFileStream(fileImpl, Intuit.Jalrato.Foundations.Portability.Io.SpcfFileAccessEnum.Read, Intuit.Jalrato.Foundations.Portability.Io.SpcfFileLockEnum.None))
				{
					// Index 0 is the only project, as guaranteed by the count checks above.
					projectService.Import(tpeProjs[0], fileStream);
				}
			}
			finally
			{
				// Each step may fail before a file exists, so every delete is guarded by an
				// existence check.
				if (File.Exists(importableTpMap))
				{
					File.Delete(importableTpMap);
				}
				if (File.Exists(exportedTpsModel))
				{
					File.Delete(exportedTpsModel);
				}
			}
		}
	}
}
