namespace Intuit.Engine.Cate.Xml
{
    /// <summary>
    /// Checks a content XML file against its schema.
    /// </summary>
    public interface XmlSchemaValidator
    {
        /// <param name="xmlFilePath">Specifies the xml file</param>
        void CheckXmlSchema(string xmlFilePath);
    }
}
