/*
 * Provides a form for flashing a device over a serial port. The user picks a port and baud rate,
 * chooses a cloud type from templates loaded from an XML file, loads or edits the configuration
 * JSON, and selects firmware and certificate files, while a log list and progress bar show
 * flashing output. Most buttons only raise events; an outside handler calls back into the public
 * getters to read paths and JSON, and into the Add… and progress methods to update the form.
 * Choosing a cloud type sets selectedCsModel and fills the JSON box with that type's template, and
 * loading a JSON file selects the cloud type whose version matches. Both save methods check that
 * the edited text parses and that its version equals the selected type's version before writing
 * it, and Flash Config saves to temp.json first so the handler can read that path back.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows.Forms;
using VelmeTro.Model.CloudSettings;

namespace VelmeTro.Views.CloudSettings
{
    /// <summary>
    /// State shared between the handlers and the public getters is held in three fields: the
    /// selected cloud type, the last JSON text read by a save, and the path of the last file saved
    /// for flashing.
    /// </summary>
    public class CloudSettingsView : UserControl, ICloudSettingsView
    {
        /// <summary>
        /// These paths are relative, so file APIs resolve them against the process's current
        /// working directory.
        /// </summary>
        private const String MCU_FLASHER_PATH = "External/flashmcu.exe";
        private const String CONFIG_FLASHER_PATH = "External/flashcloudconfig.exe";
        private const String MCU_ERASER_PATH = "External/erasemcu.exe";

        /// <summary>
        /// Read once, in the constructor, to build the list of supported cloud types.
        /// </summary>
        private const String CLOUD_JSON_TEMPLATE_XML = "External/cloud_json_templates.xml";

        /// <summary>
        /// Set only in cb_CloudTypes_SelectedIndexChanged. While it is null, both save methods
        /// refuse to save and ask for a cloud type.
        /// </summary>
        private CloudSettingsModel.SupportedCloudType selectedCsModel = null;
        /// <summary>
        /// Set by the save methods before validation, so after a failed save it can hold text that
        /// did not pass.
        /// </summary>
        private string json_text = null;
        /// <summary>
        /// Holds "temp.json" after a successful parameterless save and null otherwise;
        /// GetLatestCloudConfigJsonFullPath returns it.
        /// </summary>
        private string json_path_to_be_stored = null;

        public event EventHandler<EventArgs> UpdateComPortNames;
        public event EventHandler<EventArgs> LoadCloudTypes;
        public event EventHandler<EventArgs> LoadJSONConfiguration;
        public event EventHandler<EventArgs> SaveJSONConfiguration;
        public event EventHandler<EventArgs> SaveAsCloudJSONConfiguration;
        public event EventHandler<EventArgs> LoadFirmwareFile;
        public event EventHandler<EventArgs> AddDeviceCertificate;
        public event EventHandler<EventArgs> AddPrivateKeyCertificate;
        public event EventHandler<EventArgs> AddRootCACertificate;
        public event EventHandler<EventArgs> FlashFirmwareBinary;
        public event EventHandler<EventArgs> FlashCloudConfiguration;
        private CloudSettingsModel cloudSettingsModel = new CloudSettingsModel();

        public CloudSettingsView()
        {
            InitializeComponent();
            EnableCloudSettingsView(true);

            // The XML must be loaded before the assignment below, because the CloudModel setter
            // reads the supported type list at once to fill the combo box.
            cloudSettingsModel.LoadXML(GetCloudJsonTemplatePath());
            // This assigns the same instance through the setter so that cb_CloudTypes is filled
            // with the type names.
            this.CloudModel = cloudSettingsModel;
        }

        public string[] ComPortNames
        {
            get { return FormControl.GetComboBoxValues(this.cb_SerialPort); }
            set { FormControl.SetComboboxValues(this.cb_SerialPort, value); }
        }

        public string[] CloudTypeNames
        {
            get { return FormControl.GetComboBoxValues(this.cb_CloudTypes); }
            set
            {
                FormControl.SetComboboxValues(this.cb_CloudTypes, value);
            }
        }

        public CloudSettingsModel CloudModel
        {
            get { return cloudSettingsModel; }
            set
            {
                cloudSettingsModel = value;
                // Names are added in list order, so combo index i is entry i of
                // GetSupportedCloudTypeList; SelectedIndexChanged and ParseJSON both rely on this
                // mapping.
                FormControl.SetComboboxValues(this.cb_CloudTypes, value.GetSupportedCloudTypeList().Select(p => p.Name).ToArray());
            }
        }

        public string SelectedComPortName
        {
            get
            {
                string comboboxValue = FormControl.GetSelectedComboBoxValue(this.cb_SerialPort);
                // For example, "COM17" is returned unchanged, while any value without the
                // case-sensitive text "COM" gives an empty string.
                if (comboboxValue.Contains("COM"))
                    return comboboxValue;
                else
                    return string.Empty;
            }
        }

        public string[] ComPortBaudRates
        {
            get { return FormControl.GetComboBoxValues(this.cb_baudRate); }
            set { FormControl.SetComboboxValues(this.cb_baudRate, value); }
        }

        public int? SelectedComPortBaudRate
        {
            get
            {
                int convertedBaudRate = 0;
                // For example, "115200" gives 115200, while an empty or non-numeric selection
                // gives null instead of throwing.
                return int.TryParse(FormControl.GetSelectedComboBoxValue(this.cb_baudRate), out convertedBaudRate) ? convertedBaudRate : (int?)null;
            }
            // A null value is passed on as an empty string, because ToString on an empty
            // Nullable<int> returns "".
            set { FormControl.SetSelectedComboBoxValue(this.cb_baudRate, value.ToString()); }
        }

        public void EnableCloudSettingsView(bool enable)
        {
            this.Enabled = true;
        }

        private void btn_LoadConfigJSON_Click(object sender, EventArgs e)
        {
            // The handler runs through EventHelper, and the methods it calls back that touch
            // controls, such as ParseJSON and UpdateFlashingProgress, check InvokeRequired.
            EventHelper.InvokeEventsInThread(this.LoadJSONConfiguration, this, EventArgs.Empty);
        }

        public string ShowLoadFileDialog()
        {
            return UserPrompt.ShowLoadFileDialog(this);
        }

        public string ShowSaveFileDialog()
        {
            return UserPrompt.ShowSaveFileDialog(this);
        }

        private void btn_SelectFirmware_Click(object sender, EventArgs e)
        {
            // Raised directly on the UI thread, unlike the events raised through EventHelper.
            if (LoadFirmwareFile != null)
                LoadFirmwareFile(this, EventArgs.Empty);
        }

        public void AddFirmwareName(string name)
        {
            FormControl.SetTextBoxValue(this.tb_FirmwareName, name);
        }

        public void AddJSONFileName(string name)
        {
            // The path must be in the text box before ParseJSON runs, because ParseJSON reads the
            // file path back from tb_JsonPath.Text.
            FormControl.SetTextBoxValue(this.tb_JsonPath, name);

            // Parse JSON data for auto-selection of cloud type
            ParseJSON();
        }

        public void AddDeviceCertificateFile(string name)
        {
            FormControl.SetTextBoxValue(this.tb_DeviceCertificate, name);
        }

        public void AddPrivateKeyFile(string name)
        {
            FormControl.SetTextBoxValue(this.tb_PrivateKey, name);
        }

        public void AddRootCACertificateFile(string name)
        {
            FormControl.SetTextBoxValue(this.tb_RootCA, name);
        }

        public string GetSelectedComPort()
        {
            // Returns the raw control text, without the "COM" filtering that SelectedComPortName
            // applies.
            return FormControl.GetControlText(this.cb_SerialPort);
        }

        public string GetDeviceCertificateFullPath()
        {
            return tb_DeviceCertificate.Text;
        }

        public string GetPrivateKeyCertificateFullPath()
        {
            return tb_PrivateKey.Text;
        }

        public string GetRootCertificateFullPath()
        {
            return tb_RootCA.Text;
        }

        public string GetFirmwareFullPath()
        {
            return tb_FirmwareName.Text;
        }

        /// <summary>
        /// Returned as the relative constant; the caller resolves it.
        /// </summary>
        public string GetConfigFlasherPath()
        {
            return CONFIG_FLASHER_PATH;
        }

        public string GetMcuFlasherFullPath()
        {
            return MCU_FLASHER_PATH;
        }

        public string GetMcuEraserFullPath()
        {
            return MCU_ERASER_PATH;
        }

        public string GetCloudJsonTemplatePath()
        {
            return CLOUD_JSON_TEMPLATE_XML;
        }

        /// <summary>
        /// Returns the same constant as GetCloudJsonTemplatePath.
        /// </summary>
        public string GetCloudJSONTemplatesPath()
        {
            return CLOUD_JSON_TEMPLATE_XML;
        }

        /// <summary>
        /// Null until a save method has run. After a failed validation it still holds the text that
        /// was checked.
        /// </summary>
        public string GetCloudSettingsJson()
        { return json_text; }

        public void AddFlashProcessLog(string log)
        {
            // Flash and configuration logs share the one list box, lb_Serial.
            FormControl.WriteToListBox(this.lb_Serial, log);
        }

        public void UpdateFlashingProgress(int percentage)
        {
            // The progress bar keeps its default 0 to 100 range, so a value such as 101 throws.
            // Invoke blocks the calling thread until the UI thread has set the value.
            if (pb_Flashing.InvokeRequired)
                this.Invoke(new System.Action(() => { pb_Flashing.Value = percentage; }));
            else
                pb_Flashing.Value = percentage;
        }

        public void AddConfigFlashProcessLog(string log)
        {
            FormControl.WriteToListBox(this.lb_Serial, log);
        }

        private async Task ParseJSON()
        {
            try
            {
                // A missing or unreadable file throws here, and the catch below reports it.
                string jsonContent = File.ReadAllText(tb_JsonPath.Text);

                // Deserialize the JSON into  object
                // Property names match in any case, as they do when the JSON is saved.
                CloudSettingsModel.SupportedCloudType jsonObject = JsonSerializer.Deserialize<CloudSettingsModel.SupportedCloudType>(jsonContent, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });

                // Extract cloud version
                if (jsonObject != null && jsonObject.Version != null)
                {
                    var cloudTypeList = cloudSettingsModel.GetSupportedCloudTypeList();
                    // FindIndex returns the first match, so if two cloud types share a version,
                    // the earlier one in the list is selected.
                    var cloudIndex = cloudTypeList.FindIndex(c => c.Version == jsonObject.Version);
                    if (cloudIndex != -1)
                    {
                        // Setting SelectedIndex raises cb_CloudTypes_SelectedIndexChanged, which
                        // fills the JSON box with the template. The file text is written after
                        // this, so it replaces the template. If no version matches, the selection
                        // stays as it was and only the text is loaded.
                        if (cb_CloudTypes.InvokeRequired)
                            cb_CloudTypes.Invoke(new Action(() => { this.cb_CloudTypes.SelectedIndex = cloudIndex; }));
                        else
                            this.cb_CloudTypes.SelectedIndex = cloudIndex;
                    }
                }

                // Load with default formatting
                FormControl.SetTextBoxValue(this.tb_JsonContent, jsonContent);
            }
            catch (Exception ex)
            {
                // On any failure, including JSON that cannot be deserialized, the JSON box is left
                // unchanged, because it is set only after parsing succeeds.
                MessageBox.Show($"An error occurred: {ex.Message}");
            }
        }

        // Buttons
        ///////////
        private void btn_FlashFirmware_Click(object sender, EventArgs e)
        {
            if (FlashFirmwareBinary != null)
                FlashFirmwareBinary(this, EventArgs.Empty);
        }

        private void btn_AddCertificate_Click(object sender, EventArgs e)
        {
            if (AddDeviceCertificate != null)
                AddDeviceCertificate(this, EventArgs.Empty);
        }

        private void btn_PrivateKey_Click(object sender, EventArgs e)
        {
            if (AddPrivateKeyCertificate != null)
                AddPrivateKeyCertificate(this, EventArgs.Empty);
        }

        private void btn_AddRootCA_Click(object sender, EventArgs e)
        {
            if (AddRootCACertificate != null)
                AddRootCACertificate(this, EventArgs.Empty);
        }

        public void ClearProcessLog()
        {
            // The progress bar is set directly with no Invoke, so this method has to be called on
            // the UI thread.
            pb_Flashing.Value = 0;
            FormControl.ClearListBox(this.lb_Serial);
        }

        // General Functions
        private void bt_ClearLog_Click(object sender, EventArgs e)
        {
            ClearProcessLog();
        }

        private void btn_SaveConfigToJSON_Click(object sender, EventArgs e)
        {
            EventHelper.InvokeEventsInThread(this.SaveJSONConfiguration, this, EventArgs.Empty);
        }

        public string GetLatestCloudConfigJsonFullPath()
        {
            return json_path_to_be_stored;
        }

        public void SaveAsCloudConfigurationJson()
        {
            // Cleared first, so a check or write that fails leaves no earlier path to flash.
            json_path_to_be_stored = null;
            try
            {
                // Both conditions must hold: the combo has entries and a type has been selected at
                // least once.
                if (this.cb_CloudTypes.Items.Count != 0 && selectedCsModel != null)
                {
                    // Validate if JSON text is valid
                    json_text = FormControl.GetTextBoxValue(this.tb_JsonContent);
                    try
                    {
                        // The parsed document is discarded. This only checks syntax, so malformed
                        // text gets its own message instead of the generic catch below.
                        JsonDocument.Parse(json_text);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("JSON is Not Valid. Please check the json content!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // Validate version of JSON is the same as the version of the chosen CloudType
                    JsonSerializerOptions options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };
                    // Deserialize the JSON into  object
                    CloudSettingsModel.SupportedCloudType jsonObject = JsonSerializer.Deserialize<CloudSettingsModel.SupportedCloudType>(json_text, options);
                    // A null result from Deserialize, for example from the JSON text "null", has no
                    // version and fails this check.
                    if (jsonObject?.Version != selectedCsModel.Version)
                    {
                        MessageBox.Show("The version of the target cloud does not match the version in your JSON content. The version must be: " + selectedCsModel.Version, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // A failed delete is ignored; WriteAllText below overwrites the file anyway,
                    // and an error there reaches the outer catch.
                    try { File.Delete("temp.json"); }
                    catch { }
                    // The file is written relative to the current working directory.
                    File.WriteAllText("temp.json", json_text);
                    // This is set only after a successful write, so a failed save leaves it null.
                    json_path_to_be_stored = "temp.json";
                }
                else
                {
                    MessageBox.Show("Please select the Cloud Type!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // After an exception json_path_to_be_stored stays null, so a following flash has
                // no path.
                Console.WriteLine(ex.ToString());
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This is the same validation as the parameterless overload, but the text is written to
        /// the chosen file and the user is told on success. Write errors are shown in a dialog
        /// too.
        /// </summary>
        public void SaveAsCloudConfigurationJson(string fullFileName)
        {
            try
            {
                if (this.cb_CloudTypes.Items.Count != 0 && selectedCsModel != null)
                {
                    // Validate if JSON text is valid
                    json_text = FormControl.GetTextBoxValue(this.tb_JsonContent);
                    try
                    {
                        JsonDocument.Parse(json_text);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("JSON is Not Valid. Please check the json content!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // Validate version of JSON is the same as the version of the chosen CloudType
                    JsonSerializerOptions options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };
                    // Deserialize the JSON into  object
                    CloudSettingsModel.SupportedCloudType jsonObject = JsonSerializer.Deserialize<CloudSettingsModel.SupportedCloudType>(json_text, options);
                    if (jsonObject?.Version != selectedCsModel.Version)
                    {
                        MessageBox.Show("The version of the target cloud does not match the version in your JSON content. The version must be: " + selectedCsModel.Version, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // Unlike the parameterless overload, this one never sets
                    // json_path_to_be_stored, so Save As does not change which file Flash Config
                    // uses.
                    try { File.Delete(fullFileName); }
                    catch { }
                    // A write failure goes to the outer catch and is shown in an error dialog.
                    File.WriteAllText(fullFileName, json_text);
                    MessageBox.Show("Json saved!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Please select the Cloud Type!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cb_SerialPort_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Exceptions are swallowed here, so a failed refresh on mouse down leaves the list
                // as it was. The refresh button below has no such catch.
                EventHelper.InvokeEventsInThread(this.UpdateComPortNames, this, EventArgs.Empty);
            }
            catch
            {

            }
        }

        private void btn_refreshComPorts_Click(object sender, EventArgs e)
        {
            EventHelper.InvokeEventsInThread(this.UpdateComPortNames, this, EventArgs.Empty);
        }

        private void btn_Flash_Cloud_Config_Click(object sender, EventArgs e)
        {
            // The flash event is raised even when validation failed and returned early. In that
            // case GetLatestCloudConfigJsonFullPath returns null, and nothing is flashed.
            SaveAsCloudConfigurationJson();

            if (FlashCloudConfiguration != null)
                FlashCloudConfiguration(this, EventArgs.Empty);
        }

        private void cb_CloudTypes_MouseClick(object sender, MouseEventArgs e)
        {
            // Raised on every click, not only the first.
            EventHelper.InvokeEventsInThread(this.LoadCloudTypes, this, EventArgs.Empty);
        }

        private void cb_CloudTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = (sender as ComboBox).SelectedIndex;
            // The combo index maps straight into the supported type list because the CloudModel
            // setter filled it in list order.
            selectedCsModel = cloudSettingsModel.GetSupportedCloudTypeList()[selectedIndex];
            // This replaces whatever is in the JSON box, including unsaved edits.
            FormControl.SetTextBoxValue(this.tb_JsonContent, selectedCsModel.JsonData);
        }

        private void btn_SaveJson_Click(object sender, EventArgs e)
        {
            EventHelper.InvokeEventsInThread(this.SaveAsCloudJSONConfiguration, this, EventArgs.Empty);
        }

        #region Component Designer generated code

        /// <summary>
        /// Stays null unless the designer adds components; Dispose checks for that.
        /// </summary>
        private IContainer components = null;
        private GroupBox groupBoxFirmware;
        private GroupBox groupBoxCloudSettings;
        private Label label_jsonContent;
        private Label label_PrivateKey;
        private Label label_DeviceCertificate;
        private TextBox tb_DeviceCertificate;
        private TextBox tb_PrivateKey;
        private Button btn_PrivateKey;
        private Button btn_AddCertificate;
        private Label label_CloudType;
        private Button btn_SelectFirmware;
        private TextBox tb_FirmwareName;
        private Label label_Firmware;
        private Button btn_LoadConfigJSON;
        private TextBox tb_JsonPath;
        private Label label_JsonPath;
        private Button btn_FlashFirmware;
        private Button btn_Flash_Cloud_Config;
        private GroupBox groupBox1;
        private Label lb_ComPorts;
        private ComboBox cb_SerialPort;
        private Button btn_AddRootCA;
        private TextBox tb_RootCA;
        private Label label1;
        private Label lb_BaudRate;
        private ComboBox cb_baudRate;
        private Button btn_refreshComPorts;
        private GroupBox grp_comSettings;
        private Label label2;
        private GroupBox grp_Logs;
        private ListBox lb_Serial;
        private Button bt_ClearLog;
        private ProgressBar pb_Flashing;
        private Label lbl_Progress;
        private ComboBox cb_CloudTypes;
        private TextBox tb_JsonContent;
        private Button btn_SaveJson;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both combo boxes use DropDownList, so only listed items can be chosen. cb_SerialPort
        /// starts with one preset entry until a refresh replaces its items.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CloudSettingsView));
            this.groupBoxFirmware = new GroupBox();
            this.btn_FlashFirmware = new Button();
            this.btn_SelectFirmware = new Button();
            this.tb_FirmwareName = new TextBox();
            this.label_Firmware = new Label();
            this.groupBoxCloudSettings = new GroupBox();
            this.tb_JsonContent = new TextBox();
            this.cb_CloudTypes = new ComboBox();
            this.btn_AddRootCA = new Button();
            this.tb_RootCA = new TextBox();
            this.label1 = new Label();
            this.btn_LoadConfigJSON = new Button();
            this.btn_Flash_Cloud_Config = new Button();
            this.tb_JsonPath = new TextBox();
            this.label_JsonPath = new Label();
            this.label_CloudType = new Label();
            this.btn_PrivateKey = new Button();
            this.btn_AddCertificate = new Button();
            this.tb_PrivateKey = new TextBox();
            this.tb_DeviceCertificate = new TextBox();
            this.label_PrivateKey = new Label();
            this.label_DeviceCertificate = new Label();
            this.label_jsonContent = new Label();
            this.groupBox1 = new GroupBox();
            this.grp_Logs = new GroupBox();
            this.lbl_Progress = new Label();
            this.pb_Flashing = new ProgressBar();
            this.lb_Serial = new ListBox();
            this.grp_comSettings = new GroupBox();
            this.label2 = new Label();
            this.btn_refreshComPorts = new Button();
            this.cb_baudRate = new ComboBox();
            this.lb_ComPorts = new Label();
            this.cb_SerialPort = new ComboBox();
            this.lb_BaudRate = new Label();
            this.bt_ClearLog = new Button();
            this.btn_SaveJson = new Button();
            this.groupBoxFirmware.SuspendLayout();
            this.groupBoxCloudSettings.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.grp_Logs.SuspendLayout();
            this.grp_comSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxFirmware
            // 
            this.groupBoxFirmware.Controls.Add(this.btn_FlashFirmware);
            this.groupBoxFirmware.Controls.Add(this.btn_SelectFirmware);
            this.groupBoxFirmware.Controls.Add(this.tb_FirmwareName);
            this.groupBoxFirmware.Controls.Add(this.label_Firmware);
            this.groupBoxFirmware.Location = new Point(462, 8);
            this.groupBoxFirmware.Name = "groupBoxFirmware";
            this.groupBoxFirmware.Size = new Size(598, 84);
            this.groupBoxFirmware.TabIndex = 0;
            this.groupBoxFirmware.TabStop = false;
            this.groupBoxFirmware.Text = "Firmware";
            // 
            // btn_FlashFirmware
            // 
            this.btn_FlashFirmware.Location = new Point(481, 50);
            this.btn_FlashFirmware.Name = "btn_FlashFirmware";
            this.btn_FlashFirmware.Size = new Size(108, 23);
            this.btn_FlashFirmware.TabIndex = 3;
            this.btn_FlashFirmware.Text = "Flash Firmware";
            this.btn_FlashFirmware.UseVisualStyleBackColor = true;
            this.btn_FlashFirmware.Click += new EventHandler(this.btn_FlashFirmware_Click);
            // 
            // btn_SelectFirmware
            // 
            this.btn_SelectFirmware.Location = new Point(481, 21);
            this.btn_SelectFirmware.Name = "btn_SelectFirmware";
            this.btn_SelectFirmware.Size = new Size(108, 23);
            this.btn_SelectFirmware.TabIndex = 21;
            this.btn_SelectFirmware.Text = "Select";
            this.btn_SelectFirmware.UseVisualStyleBackColor = true;
            this.btn_SelectFirmware.Click += new EventHandler(this.btn_SelectFirmware_Click);
            // 
            // tb_FirmwareName
            // 
            this.tb_FirmwareName.Location = new Point(65, 23);
            this.tb_FirmwareName.Name = "tb_FirmwareName";
            this.tb_FirmwareName.Size = new Size(400, 20);
            this.tb_FirmwareName.TabIndex = 21;
            // 
            // label_Firmware
            // 
            this.label_Firmware.AutoSize = true;
            this.label_Firmware.Location = new Point(10, 26);
            this.label_Firmware.Name = "label_Firmware";
            this.label_Firmware.Size = new Size(49, 13);
            this.label_Firmware.TabIndex = 21;
            this.label_Firmware.Text = "Firmware";
            // 
            // groupBoxCloudSettings
            // 
            this.groupBoxCloudSettings.Controls.Add(this.btn_SaveJson);
            this.groupBoxCloudSettings.Controls.Add(this.tb_JsonContent);
            this.groupBoxCloudSettings.Controls.Add(this.cb_CloudTypes);
            this.groupBoxCloudSettings.Controls.Add(this.btn_AddRootCA);
            this.groupBoxCloudSettings.Controls.Add(this.tb_RootCA);
            this.groupBoxCloudSettings.Controls.Add(this.label1);
            this.groupBoxCloudSettings.Controls.Add(this.btn_LoadConfigJSON);
            this.groupBoxCloudSettings.Controls.Add(this.btn_Flash_Cloud_Config);
            this.groupBoxCloudSettings.Controls.Add(this.tb_JsonPath);
            this.groupBoxCloudSettings.Controls.Add(this.label_JsonPath);
            this.groupBoxCloudSettings.Controls.Add(this.label_CloudType);
            this.groupBoxCloudSettings.Controls.Add(this.btn_PrivateKey);
            this.groupBoxCloudSettings.Controls.Add(this.btn_AddCertificate);
            this.groupBoxCloudSettings.Controls.Add(this.tb_PrivateKey);
            this.groupBoxCloudSettings.Controls.Add(this.tb_DeviceCertificate);
            this.groupBoxCloudSettings.Controls.Add(this.label_PrivateKey);
            this.groupBoxCloudSettings.Controls.Add(this.label_DeviceCertificate);
            this.groupBoxCloudSettings.Controls.Add(this.label_jsonContent);
            this.groupBoxCloudSettings.Location = new Point(462, 102);
            this.groupBoxCloudSettings.Name = "groupBoxCloudSettings";
            this.groupBoxCloudSettings.Size = new Size(598, 391);
            this.groupBoxCloudSettings.TabIndex = 1;
            this.groupBoxCloudSettings.TabStop = false;
            this.groupBoxCloudSettings.Text = "Cloud Configurations";
            // 
            // tb_JsonContent
            // 
            this.tb_JsonContent.Location = new Point(128, 73);
            this.tb_JsonContent.Multiline = true;
            this.tb_JsonContent.Name = "tb_JsonContent";
            this.tb_JsonContent.Size = new Size(461, 177);
            this.tb_JsonContent.TabIndex = 30;
            // 
            // cb_CloudTypes
            // 
            this.cb_CloudTypes.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_CloudTypes.FormattingEnabled = true;
            this.cb_CloudTypes.Location = new Point(128, 43);
            this.cb_CloudTypes.Name = "cb_CloudTypes";
            this.cb_CloudTypes.Size = new Size(145, 21);
            this.cb_CloudTypes.TabIndex = 29;
            this.cb_CloudTypes.SelectedIndexChanged += new EventHandler(this.cb_CloudTypes_SelectedIndexChanged);
            this.cb_CloudTypes.MouseClick += new MouseEventHandler(this.cb_CloudTypes_MouseClick);
            // 
            // btn_AddRootCA
            // 
            this.btn_AddRootCA.Location = new Point(481, 318);
            this.btn_AddRootCA.Name = "btn_AddRootCA";
            this.btn_AddRootCA.Size = new Size(108, 23);
            this.btn_AddRootCA.TabIndex = 26;
            this.btn_AddRootCA.Text = "Add Root CA";
            this.btn_AddRootCA.UseVisualStyleBackColor = true;
            this.btn_AddRootCA.Click += new EventHandler(this.btn_AddRootCA_Click);
            // 
            // tb_RootCA
            // 
            this.tb_RootCA.Location = new Point(133, 320);
            this.tb_RootCA.Name = "tb_RootCA";
            this.tb_RootCA.Size = new Size(335, 20);
            this.tb_RootCA.TabIndex = 25;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 326);
            this.label1.Name = "label1";
            this.label1.Size = new Size(50, 13);
            this.label1.TabIndex = 24;
            this.label1.Text = "RootCA :";
            // 
            // btn_LoadConfigJSON
            // 
            this.btn_LoadConfigJSON.Location = new Point(481, 16);
            this.btn_LoadConfigJSON.Name = "btn_LoadConfigJSON";
            this.btn_LoadConfigJSON.Size = new Size(108, 23);
            this.btn_LoadConfigJSON.TabIndex = 23;
            this.btn_LoadConfigJSON.Text = "Load Config JSON";
            this.btn_LoadConfigJSON.UseVisualStyleBackColor = true;
            this.btn_LoadConfigJSON.Click += new EventHandler(this.btn_LoadConfigJSON_Click);
            // 
            // btn_Flash_Cloud_Config
            // 
            this.btn_Flash_Cloud_Config.Location = new Point(481, 361);
            this.btn_Flash_Cloud_Config.Name = "btn_Flash_Cloud_Config";
            this.btn_Flash_Cloud_Config.Size = new Size(108, 23);
            this.btn_Flash_Cloud_Config.TabIndex = 2;
            this.btn_Flash_Cloud_Config.Text = "Flash Config";
            this.btn_Flash_Cloud_Config.UseVisualStyleBackColor = true;
            this.btn_Flash_Cloud_Config.Click += new EventHandler(this.btn_Flash_Cloud_Config_Click);
            // 
            // tb_JsonPath
            // 
            this.tb_JsonPath.Location = new Point(128, 19);
            this.tb_JsonPath.Name = "tb_JsonPath";
            this.tb_JsonPath.Size = new Size(337, 20);
            this.tb_JsonPath.TabIndex = 22;
            // 
            // label_JsonPath
            // 
            this.label_JsonPath.AutoSize = true;
            this.label_JsonPath.Location = new Point(7, 26);
            this.label_JsonPath.Name = "label_JsonPath";
            this.label_JsonPath.Size = new Size(66, 13);
            this.label_JsonPath.TabIndex = 21;
            this.label_JsonPath.Text = "JSON Path :";
            // 
            // label_CloudType
            // 
            this.label_CloudType.AutoSize = true;
            this.label_CloudType.Location = new Point(7, 49);
            this.label_CloudType.Name = "label_CloudType";
            this.label_CloudType.Size = new Size(61, 13);
            this.label_CloudType.TabIndex = 19;
            this.label_CloudType.Text = "Cloud Type";
            // 
            // btn_PrivateKey
            // 
            this.btn_PrivateKey.Location = new Point(481, 288);
            this.btn_PrivateKey.Name = "btn_PrivateKey";
            this.btn_PrivateKey.Size = new Size(108, 23);
            this.btn_PrivateKey.TabIndex = 14;
            this.btn_PrivateKey.Text = "Add Private Key";
            this.btn_PrivateKey.UseVisualStyleBackColor = true;
            this.btn_PrivateKey.Click += new EventHandler(this.btn_PrivateKey_Click);
            // 
            // btn_AddCertificate
            // 
            this.btn_AddCertificate.Location = new Point(481, 256);
            this.btn_AddCertificate.Name = "btn_AddCertificate";
            this.btn_AddCertificate.Size = new Size(108, 23);
            this.btn_AddCertificate.TabIndex = 13;
            this.btn_AddCertificate.Text = "Add Certificate";
            this.btn_AddCertificate.UseVisualStyleBackColor = true;
            this.btn_AddCertificate.Click += new EventHandler(this.btn_AddCertificate_Click);
            // 
            // tb_PrivateKey
            // 
            this.tb_PrivateKey.Location = new Point(132, 290);
            this.tb_PrivateKey.Name = "tb_PrivateKey";
            this.tb_PrivateKey.Size = new Size(336, 20);
            this.tb_PrivateKey.TabIndex = 12;
            // 
            // tb_DeviceCertificate
            // 
            this.tb_DeviceCertificate.Location = new Point(132, 259);
            this.tb_DeviceCertificate.Name = "tb_DeviceCertificate";
            this.tb_DeviceCertificate.Size = new Size(335, 20);
            this.tb_DeviceCertificate.TabIndex = 11;
            // 
            // label_PrivateKey
            // 
            this.label_PrivateKey.AutoSize = true;
            this.label_PrivateKey.Location = new Point(7, 299);
            this.label_PrivateKey.Name = "label_PrivateKey";
            this.label_PrivateKey.Size = new Size(74, 13);
            this.label_PrivateKey.TabIndex = 10;
            this.label_PrivateKey.Text = "Private Key : *";
            // 
            // label_DeviceCertificate
            // 
            this.label_DeviceCertificate.AutoSize = true;
            this.label_DeviceCertificate.Location = new Point(7, 265);
            this.label_DeviceCertificate.Name = "label_DeviceCertificate";
            this.label_DeviceCertificate.Size = new Size(104, 13);
            this.label_DeviceCertificate.TabIndex = 9;
            this.label_DeviceCertificate.Text = "Device Certificate : *";
            // 
            // label_jsonContent
            // 
            this.label_jsonContent.AutoSize = true;
            this.label_jsonContent.Location = new Point(7, 73);
            this.label_jsonContent.Name = "label_jsonContent";
            this.label_jsonContent.Size = new Size(68, 13);
            this.label_jsonContent.TabIndex = 2;
            this.label_jsonContent.Text = "Config JSON";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.grp_Logs);
            this.groupBox1.Controls.Add(this.grp_comSettings);
            this.groupBox1.Controls.Add(this.bt_ClearLog);
            this.groupBox1.Location = new Point(4, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(452, 478);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Console";
            // 
            // grp_Logs
            // 
            this.grp_Logs.Controls.Add(this.lbl_Progress);
            this.grp_Logs.Controls.Add(this.pb_Flashing);
            this.grp_Logs.Controls.Add(this.lb_Serial);
            this.grp_Logs.Location = new Point(12, 136);
            this.grp_Logs.Name = "grp_Logs";
            this.grp_Logs.Size = new Size(434, 302);
            this.grp_Logs.TabIndex = 12;
            this.grp_Logs.TabStop = false;
            this.grp_Logs.Text = "Logs";
            // 
            // lbl_Progress
            // 
            this.lbl_Progress.AutoSize = true;
            this.lbl_Progress.Location = new Point(6, 265);
            this.lbl_Progress.Name = "lbl_Progress";
            this.lbl_Progress.Size = new Size(54, 13);
            this.lbl_Progress.TabIndex = 10;
            this.lbl_Progress.Text = "Progress :";
            // 
            // pb_Flashing
            // 
            this.pb_Flashing.Location = new Point(65, 258);
            this.pb_Flashing.Name = "pb_Flashing";
            this.pb_Flashing.Size = new Size(362, 23);
            this.pb_Flashing.Step = 1;
            this.pb_Flashing.TabIndex = 9;
            // 
            // lb_Serial
            // 
            this.lb_Serial.FormattingEnabled = true;
            this.lb_Serial.Location = new Point(6, 21);
            this.lb_Serial.Name = "lb_Serial";
            this.lb_Serial.Size = new Size(421, 225);
            this.lb_Serial.TabIndex = 8;
            // 
            // grp_comSettings
            // 
            this.grp_comSettings.Controls.Add(this.label2);
            this.grp_comSettings.Controls.Add(this.btn_refreshComPorts);
            this.grp_comSettings.Controls.Add(this.cb_baudRate);
            this.grp_comSettings.Controls.Add(this.lb_ComPorts);
            this.grp_comSettings.Controls.Add(this.cb_SerialPort);
            this.grp_comSettings.Controls.Add(this.lb_BaudRate);
            this.grp_comSettings.Location = new Point(12, 26);
            this.grp_comSettings.Name = "grp_comSettings";
            this.grp_comSettings.Size = new Size(434, 100);
            this.grp_comSettings.TabIndex = 11;
            this.grp_comSettings.TabStop = false;
            this.grp_comSettings.Text = "COM Settings";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(6, 77);
            this.label2.Name = "label2";
            this.label2.Size = new Size(187, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Info : Select the (max number port - 1 )";
            // 
            // btn_refreshComPorts
            // 
            this.btn_refreshComPorts.Image = (Image)resources.GetObject("btn_refreshComPorts.Image");
            this.btn_refreshComPorts.Location = new Point(6, 26);
            this.btn_refreshComPorts.Name = "btn_refreshComPorts";
            this.btn_refreshComPorts.Size = new Size(33, 33);
            this.btn_refreshComPorts.TabIndex = 10;
            this.btn_refreshComPorts.UseVisualStyleBackColor = true;
            this.btn_refreshComPorts.Click += new EventHandler(this.btn_refreshComPorts_Click);
            // 
            // cb_baudRate
            // 
            this.cb_baudRate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_baudRate.FormattingEnabled = true;
            this.cb_baudRate.Location = new Point(276, 38);
            this.cb_baudRate.Name = "cb_baudRate";
            this.cb_baudRate.Size = new Size(152, 21);
            this.cb_baudRate.TabIndex = 9;
            // 
            // lb_ComPorts
            // 
            this.lb_ComPorts.AutoSize = true;
            this.lb_ComPorts.Location = new Point(45, 42);
            this.lb_ComPorts.Name = "lb_ComPorts";
            this.lb_ComPorts.Size = new Size(64, 13);
            this.lb_ComPorts.TabIndex = 1;
            this.lb_ComPorts.Text = "COM Ports :";
            // 
            // cb_SerialPort
            // 
            this.cb_SerialPort.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_SerialPort.FormattingEnabled = true;
            this.cb_SerialPort.Items.AddRange(new object[] {
            "COM17"});
            this.cb_SerialPort.Location = new Point(115, 38);
            this.cb_SerialPort.Name = "cb_SerialPort";
            this.cb_SerialPort.Size = new Size(76, 21);
            this.cb_SerialPort.TabIndex = 2;
            this.cb_SerialPort.MouseDown += new MouseEventHandler(this.cb_SerialPort_MouseDown);
            // 
            // lb_BaudRate
            // 
            this.lb_BaudRate.AutoSize = true;
            this.lb_BaudRate.Location = new Point(206, 42);
            this.lb_BaudRate.Name = "lb_BaudRate";
            this.lb_BaudRate.Size = new Size(64, 13);
            this.lb_BaudRate.TabIndex = 6;
            this.lb_BaudRate.Text = "Baud Rate :";
            // 
            // bt_ClearLog
            // 
            this.bt_ClearLog.Location = new Point(332, 442);
            this.bt_ClearLog.Name = "bt_ClearLog";
            this.bt_ClearLog.Size = new Size(108, 23);
            this.bt_ClearLog.TabIndex = 5;
            this.bt_ClearLog.Text = "Clear";
            this.bt_ClearLog.UseVisualStyleBackColor = true;
            this.bt_ClearLog.Click += new EventHandler(this.bt_ClearLog_Click);
            // 
            // btn_SaveJson
            // 
            this.btn_SaveJson.Location = new Point(481, 42);
            this.btn_SaveJson.Name = "btn_SaveJson";
            this.btn_SaveJson.Size = new Size(108, 23);
            this.btn_SaveJson.TabIndex = 31;
            this.btn_SaveJson.Text = "SaveAs JSON";
            this.btn_SaveJson.UseVisualStyleBackColor = true;
            this.btn_SaveJson.Click += new EventHandler(this.btn_SaveJson_Click);
            // 
            // CloudSettingsView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBoxCloudSettings);
            this.Controls.Add(this.groupBoxFirmware);
            this.Name = "CloudSettingsView";
            this.Size = new Size(1080, 502);
            this.groupBoxFirmware.ResumeLayout(false);
            this.groupBoxFirmware.PerformLayout();
            this.groupBoxCloudSettings.ResumeLayout(false);
            this.groupBoxCloudSettings.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.grp_Logs.ResumeLayout(false);
            this.grp_Logs.PerformLayout();
            this.grp_comSettings.ResumeLayout(false);
            this.grp_comSettings.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }

}
