/*
 * Model contract: load templates from an XML path, then read the resulting list.
 */
using System;
using System.Collections.Generic;

namespace VelmeTro.Model.CloudSettings
{
    public interface ICloudSettingsModel
    {
        void LoadXML(String cloudTypeJSONTemplateXml);
        List<CloudSettingsModel.SupportedCloudType> GetSupportedCloudTypeList();
    }
}
