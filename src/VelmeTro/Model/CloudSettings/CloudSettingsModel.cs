/*
 * Loads cloud type templates from an XML file into a list of entries, each holding a version,
 * name, description and JSON text. LoadXML empties the list and then appends one entry per
 * Template element. GetSupportedCloudTypeList hands out that same list object, so a later load
 * changes what earlier callers hold.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;

namespace VelmeTro.Model.CloudSettings
{
    public class CloudSettingsModel:ICloudSettingsModel
    {

        public class SupportedCloudType
        {
            public String? Version { get; set; }
            public String? Name { get; set; }
            public String? Description { get; set; }
            public String? JsonData { get; set; }
        }

        private List<SupportedCloudType> cloudTypes { get; set; } = new List<SupportedCloudType>();
        public List<SupportedCloudType> GetSupportedCloudTypeList() {
            return cloudTypes;
        }

        /// <summary>
        /// The argument is a path or URI for XmlDocument.Load. A missing attribute leaves its field
        /// null. Load and parse errors are written to the console and swallowed, so a file that
        /// fails to load leaves the list empty.
        /// </summary>
        public void LoadXML(string cloudTypeJSONTemplateXml)
        {
            try
            {
                cloudTypes.Clear();
                XmlDocument doc = new XmlDocument();
                doc.Load(cloudTypeJSONTemplateXml);
                foreach (XmlNode item in doc.GetElementsByTagName("Template"))
                {
                    // InnerText joins all text inside the element and is trimmed at both ends, so
                    // surrounding whitespace or a CDATA wrapper leaves only the JSON.
                    var cloudType = new SupportedCloudType()
                    {
                        Version = item.Attributes["version"]?.Value,
                        Name = item.Attributes["name"]?.Value,
                        Description = item.Attributes["description"]?.Value,
                        JsonData = item.InnerText.Trim(),

                    };
                    cloudTypes.Add(cloudType);
                }

            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

    }
}
