// Stand-in for the native host (not part of this project): the tax engine's field store behind
// ITpsDataSourceCore (the slot AppInteropShared.TpsDataSourceInterface) and its composition service
// ITpsCompositionService (the slot TpsCompositionServiceProxy.TheTpsCompsitionService).
using System;
using System.Collections.Generic;
using System.Xml;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;
using Intuit.Dalvevik.Wte.Kernel.TaxCore;

namespace Host.StandIn
{
    /// <summary>
    /// The tax engine's fields: values keyed by address and context. A context is made under an address
    /// (and under a parent context) and gets the next number as its id; the return itself is the context
    /// with the empty id. Deleting a context deletes its children and their values.
    /// </summary>
    public class TpsDataStandIn : ITpsDataSourceCore
    {
        public const string Schema = "tps";

        private readonly Dictionary<string, string> myValues = new Dictionary<string, string>();
        private readonly List<TpsCateContextStruct> myContexts = new List<TpsCateContextStruct>();
        private readonly Dictionary<string, string> myParents = new Dictionary<string, string>();
        private int myLastContextId;

        private static string IdOf(TpsCateContext context)
        {
            return context == null || context.Id == null ? "" : context.Id;
        }

        private static string KeyOf(string address, string contextId)
        {
            return contextId + "|" + address;
        }

        public TpsCateValue GetCateValue(string localAddress, TpsCateContext tpsCateContext, bool initializeValidation)
        {
            string id = IdOf(tpsCateContext);
            return new TpsCateValue(localAddress, new TpsCateContext(Schema, id, ""), GetValue(localAddress, tpsCateContext),
                initializeValidation ? GetValueValidation(localAddress) : null);
        }

        public string GetValue(string localAddress, TpsCateContext tpsCateContext)
        {
            string value;
            return myValues.TryGetValue(KeyOf(localAddress, IdOf(tpsCateContext)), out value) ? value : "";
        }

        public void SetValue(string localAddress, TpsCateContext tpsCateContext, string inValue)
        {
            myValues[KeyOf(localAddress, IdOf(tpsCateContext))] = inValue;
        }

        /// <summary>The store knows no rules for its fields: no length limit, format or range.</summary>
        public TpsCateValueValidation GetValueValidation(string localAddress)
        {
            return new TpsCateValueValidation();
        }

        public TpsCateContext CreateContext(string localAddress, TpsCateContext parentContext)
        {
            string id = (++myLastContextId).ToString();
            myContexts.Add(new TpsCateContextStruct(Schema, id, localAddress));
            myParents[id] = IdOf(parentContext);
            return new TpsCateContext(Schema, id, localAddress);
        }

        public void DeleteContext(TpsCateContext targetContext)
        {
            string id = IdOf(targetContext);
            foreach (TpsCateContextStruct child in myContexts.FindAll(c => myParents[c.Id] == id))
            {
                DeleteContext(new TpsCateContext(Schema, child.Id, child.Path));
            }
            myContexts.RemoveAll(c => c.Id == id);
            myParents.Remove(id);
            foreach (string key in new List<string>(myValues.Keys))
            {
                if (key.StartsWith(id + "|", StringComparison.Ordinal))
                {
                    myValues.Remove(key);
                }
            }
        }

        public ICollection<TpsCateContextStruct> ListContexts(string localAddress, TpsCateContext parentContext)
        {
            string parent = IdOf(parentContext);
            return myContexts.FindAll(c => c.Path == localAddress && myParents[c.Id] == parent);
        }

        /// <summary>The store's fields are free text: none offers a list of options.</summary>
        public ICollection<TpsCateOption> GetCateOptionList(string localAddress, TpsCateContext parentContext)
        {
            return new List<TpsCateOption>();
        }

        /// <summary>
        /// Writes the store as XML: &lt;TpsDataModel&gt; with one &lt;Context id address parent/&gt; per context and
        /// one &lt;Field address context&gt;value&lt;/Field&gt; per value.
        /// </summary>
        public void WriteXml(string path)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(path, settings))
            {
                writer.WriteStartElement("TpsDataModel");
                foreach (TpsCateContextStruct context in myContexts)
                {
                    writer.WriteStartElement("Context");
                    writer.WriteAttributeString("id", context.Id);
                    writer.WriteAttributeString("address", context.Path);
                    writer.WriteAttributeString("parent", myParents[context.Id]);
                    writer.WriteEndElement();
                }
                foreach (KeyValuePair<string, string> value in myValues)
                {
                    int bar = value.Key.IndexOf('|');
                    writer.WriteStartElement("Field");
                    writer.WriteAttributeString("address", value.Key.Substring(bar + 1));
                    writer.WriteAttributeString("context", value.Key.Substring(0, bar));
                    writer.WriteString(value.Value);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }
    }

    /// <summary>
    /// The host's composition service over the field store: exports the store's data model as XML. The
    /// stand-in holds no form templates.
    /// </summary>
    public class TpsCompositionStandIn : ITpsCompositionService
    {
        private readonly TpsDataStandIn myStore;

        public TpsCompositionStandIn(TpsDataStandIn store)
        {
            myStore = store;
        }

        public void GetFormSetTemplateList(IList<TpsFormSetTemplate> templateList)
        {
            throw new NotSupportedException("The host stand-in holds no form set templates.");
        }

        public void GetFormTemplateList(TpsFormSetTemplate formSetTemplate, IList<TpsFormTemplate> templateList)
        {
            throw new NotSupportedException("The host stand-in holds no form templates.");
        }

        /// <summary>The argument is the file to write.</summary>
        public void ExtractTpsDataModelAsXml(string converterName)
        {
            myStore.WriteXml(converterName);
        }
    }
}
