/*
 * Contract through which the presenter drives the cloud settings screen. The view raises
 * parameterless events for user actions, shows file dialogs and lists, and answers path and port
 * queries. The presenter reads those paths when a flash starts, and writes log lines and progress
 * back while the flasher runs.
 */
using System;
using VelmeTro.Model.CloudSettings;

namespace VelmeTro.Views.CloudSettings
{
    public interface ICloudSettingsView
    {
        void EnableCloudSettingsView(Boolean enable);

        event EventHandler<EventArgs> UpdateComPortNames;
        event EventHandler<EventArgs> LoadCloudTypes;
        event EventHandler<EventArgs> LoadJSONConfiguration;
        event EventHandler<EventArgs> SaveJSONConfiguration;
        event EventHandler<EventArgs> SaveAsCloudJSONConfiguration;
        event EventHandler<EventArgs> LoadFirmwareFile;
        event EventHandler<EventArgs> AddDeviceCertificate;
        event EventHandler<EventArgs> AddPrivateKeyCertificate;
        event EventHandler<EventArgs> FlashFirmwareBinary;
        event EventHandler<EventArgs> AddRootCACertificate;
        event EventHandler<EventArgs> FlashCloudConfiguration;

        String[] ComPortNames { get; set; }
        String[] CloudTypeNames { get; set; }
        CloudSettingsModel CloudModel { get; set; }
        String? SelectedComPortName { get; }
        String[] ComPortBaudRates { get; set; }
        /// <summary>
        /// A null value leaves nothing after -B on the flasher command line.
        /// </summary>
        int? SelectedComPortBaudRate { get; set; }

        /// <summary>
        /// The presenter treats a null return as a cancelled dialog.
        /// </summary>
        String ShowLoadFileDialog();
        String? ShowSaveFileDialog();
        void SaveAsCloudConfigurationJson(String fullFileName);
        void AddFirmwareName(String name);
        void AddJSONFileName(String name);
        void AddDeviceCertificateFile(String name);
        void AddPrivateKeyFile(String name);
        void AddRootCACertificateFile(String name);

        /// <summary>
        /// Called from thread-pool threads while a flasher's output is being read.
        /// </summary>
        void AddFlashProcessLog(String log);
        /// <summary>
        /// Receives whatever integer a Progress line held; no range check is applied before the
        /// call.
        /// </summary>
        void UpdateFlashingProgress(int percentage);
        void ClearProcessLog();

        /// <summary>
        /// A null or empty port makes both flash methods refuse to start.
        /// </summary>
        String GetSelectedComPort();
        String GetFirmwareFullPath();
        String GetMcuFlasherFullPath();
        String GetConfigFlasherPath();
        String GetMcuEraserFullPath();
        String GetCloudJsonTemplatePath();
        String GetCloudSettingsJson();
        /// <summary>
        /// A null or empty path makes the config flash refuse to start.
        /// </summary>
        String GetLatestCloudConfigJsonFullPath();
        /// <summary>
        /// Each of these three paths may be empty, in which case its flasher argument is left out.
        /// </summary>
        String GetDeviceCertificateFullPath();
        String GetPrivateKeyCertificateFullPath();
        String GetRootCertificateFullPath();
    }
    
}
