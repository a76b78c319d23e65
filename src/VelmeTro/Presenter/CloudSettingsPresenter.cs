/*
 * Connects the cloud settings view to the template model and the communication model, and runs
 * external flasher programs. The constructor stores the three collaborators, and Initialize
 * subscribes handlers to the view's events and seeds its enabled state, baud rates and port names.
 * File-picking handlers ask the view for a path and hand it back; certificate and key handlers
 * first rewrite the file with LF line endings. The two flash handlers clear the log and start an
 * async method. That method builds a command line from view paths, starts a hidden process with
 * redirected output, parses its standard output, and reports the outcome in the log and a message
 * box.
 */
using System;
using System.Threading.Tasks;
using VelmeTro.Model.CloudSettings;
using VelmeTro.Views.CloudSettings;

namespace VelmeTro.Presenter
{
    public class CloudSettingsPresenter
    {
        /// <summary>
        /// All three collaborators are set once in the constructor and never replaced.
        /// </summary>
        private readonly ICloudSettingsView cloudConfigView;
        private readonly ICloudSettingsModel cloudSettingsModel;
        private readonly Communication.ICommunicationModel communicationModel;

        /// <summary>
        /// The view's events are subscribed and its initial state is set before the constructor
        /// returns, so the view must already be usable here.
        /// </summary>
        public CloudSettingsPresenter(ICloudSettingsView mainView, ICloudSettingsModel cloudSettingsModel, Communication.ICommunicationModel communicationModel)
        {
            cloudConfigView = mainView;
            this.cloudSettingsModel=cloudSettingsModel;
            this.communicationModel=communicationModel;

            Initialize();
        }

        /// <summary>
        /// Subscribes one handler per view event. The enabled state is read from CommunicationOpen
        /// at this moment and is not updated by this class later; baud rates and port names are
        /// likewise copied only once.
        /// </summary>
        private void Initialize() {
            cloudConfigView.UpdateComPortNames+=CloudConfigView_UpdateComPortNames;
            cloudConfigView.LoadCloudTypes+=CloudConfigView_UpdateCloudTypeNames;
            cloudConfigView.LoadFirmwareFile += CloudConfigView_LoadFirmwareFile;
            cloudConfigView.LoadJSONConfiguration+=CloudConfigView_LoadJSONConfiguration;
            cloudConfigView.SaveAsCloudJSONConfiguration+=CloudConfigView_SaveAsCloudJSONConfiguration;
            cloudConfigView.AddDeviceCertificate+=CloudConfigView_AddDeviceCertificate;
            cloudConfigView.AddPrivateKeyCertificate+=CloudConfigView_AddPrivateKeyCertificate;
            cloudConfigView.FlashCloudConfiguration+=CloudConfigView_FlashCloudConfiguration;
            cloudConfigView.FlashFirmwareBinary+=CloudConfigView_FlashFirmwareBinary;
            cloudConfigView.AddRootCACertificate+=CloudConfigView_AddRootCACertificate;

            cloudConfigView.EnableCloudSettingsView(communicationModel.CommunicationOpen);

            cloudConfigView.ComPortBaudRates=communicationModel.SupportedBaudrates;
            cloudConfigView.ComPortNames=communicationModel.PortNames;
        }
       

        /// <summary>
        /// Reads the port list again on request, so ports that appear after construction can be
        /// offered.
        /// </summary>
        private void CloudConfigView_UpdateComPortNames(object? sender, EventArgs e) {
            cloudConfigView.ComPortNames = communicationModel.PortNames;
        }

        /// <summary>
        /// The cast requires the injected model to be a CloudSettingsModel; any other
        /// ICloudSettingsModel throws InvalidCastException here. Because LoadXML swallows its
        /// errors, a bad template path gives the view an empty list rather than an exception.
        /// </summary>
        private void CloudConfigView_UpdateCloudTypeNames(object? sender, EventArgs e)
        {
            cloudSettingsModel.LoadXML(cloudConfigView.GetCloudJsonTemplatePath());
            cloudConfigView.CloudModel=(CloudSettingsModel)cloudSettingsModel;
        }

        /// <summary>
        /// Rewrites the chosen file in place with LF endings. CRLF is replaced before a lone CR, so
        /// 'a\r\nb\rc' becomes 'a\nb\nc'; the reverse order would turn each CRLF into two LFs. Read
        /// and write errors are not caught and propagate out of the handler.
        /// </summary>
        private void CloudConfigView_AddRootCACertificate(object? sender, EventArgs e)
        {
            var rootCertFile = cloudConfigView.ShowLoadFileDialog();
            if (rootCertFile == null) return;
            var certificateContent = System.IO.File.ReadAllText(rootCertFile);
            certificateContent = certificateContent.Replace("\r\n", "\n");
            certificateContent = certificateContent.Replace("\r", "\n");
            System.IO.File.WriteAllText(rootCertFile, certificateContent);
            cloudConfigView.AddRootCACertificateFile(rootCertFile);
        }

        /// <summary>
        /// Flashes the cloud settings JSON and any chosen certificates and key through the config
        /// flasher. A COM port and a saved JSON path are required; the three certificate paths are
        /// optional, and each is passed only when non-empty.
        /// </summary>
        private async Task CloudConfigView_FlashCloudConfiguration_Async() {
            var deviceCertFull = cloudConfigView.GetDeviceCertificateFullPath();
            var privateKeyFull = cloudConfigView.GetPrivateKeyCertificateFullPath();
            var rootCertFileFull= cloudConfigView.GetRootCertificateFullPath();
            var cloudConfigFile = cloudConfigView.GetLatestCloudConfigJsonFullPath();
            if (String.IsNullOrEmpty(cloudConfigView.GetSelectedComPort()) || String.IsNullOrEmpty(cloudConfigFile))
            {
                cloudConfigView.AddFlashProcessLog($" Flashing failed.");
                System.Windows.Forms.MessageBox.Show("Please select the correct COM port and , save the json configuration and reset the device before flashing the files.", "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            // Example: port COM3, baud 115200 and only a JSON at C:\a.json give the arguments ' -L
            // COM3 -B 115200 -F none   --CLOUD_SETTINGS "C:\a.json" '. The port is not quoted
            // here, and a null baud rate prints nothing after -B.
            var startInfo = new System.Diagnostics.ProcessStartInfo();
            startInfo.FileName = cloudConfigView.GetConfigFlasherPath();
            var arguments = new System.Text.StringBuilder();
            arguments.Append(" -L " + cloudConfigView.GetSelectedComPort());
            arguments.Append(" -B " + cloudConfigView.SelectedComPortBaudRate.ToString());
            arguments.Append(" -F none ");
            arguments.Append(" ");
            if (!String.IsNullOrEmpty(cloudConfigFile))
            {
                arguments.Append(" --CLOUD_SETTINGS \"" + cloudConfigFile + "\"");
            }
            if (!String.IsNullOrEmpty(deviceCertFull))
            {
                arguments.Append(" --DEVICE_CERT \"" + deviceCertFull + "\"");
            }
            if (!String.IsNullOrEmpty(privateKeyFull))
            {
                arguments.Append(" --PRIVATE_KEY \"" + privateKeyFull + "\"");
            }
            if (!String.IsNullOrEmpty(rootCertFileFull))
            {
                arguments.Append(" --ROOT_CERT \"" + rootCertFileFull + "\"");
            }
            arguments.Append(" ");
            startInfo.Arguments = arguments.ToString();
            // Redirect output (if needed)
            startInfo.UseShellExecute = false;
            // Redirecting the streams requires UseShellExecute to be false, and the output can
            // only be parsed this way.
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            startInfo.CreateNoWindow = true;

            // Create and start the process
            using var process = new System.Diagnostics.Process();
            process.StartInfo = startInfo;
            // Needed for Exited to fire. The handler is attached before Start, so a process that
            // exits right after starting still completes tcs.
            process.EnableRaisingEvents = true;
            var tcs=new TaskCompletionSource<bool>();
            process.Exited +=(object sender,EventArgs args)=> tcs.TrySetResult(true);

            // Throws if the flasher cannot be started. The async method then returns a faulted
            // task, and the handler's continuation logs it.
            process.Start();
            // Standard error is drained, so a flasher that writes much there is not blocked.
            process.BeginErrorReadLine();

            // Read output asynchronously
            int percentage=0;
            // These locals are written by the reading task and read only after it is awaited,
            // which orders the accesses.
            bool flashingFinished=false;
            String line=string.Empty;
            // Holds the text after the prefix, leading space included: 'WinKermit starts to send
            // cert.pem' gives ' cert.pem'.
            String fileNameToBeFlashed = string.Empty;
            // Runs on the thread pool, so the view's log and progress methods are called off the
            // UI thread.
            var reading = Task.Run(async () => {
                try
                {
                    using var reader = process.StandardOutput;
                    string? read;
                    // line keeps the last line read, for the outcome below.
                    while((read=await reader.ReadLineAsync())!=null)
                    {
                        // Removes every "b'" in the line, so "b'Done" becomes "Done";
                        // ReadLineAsync has already removed the line terminator.
                        line=read.Replace("\r\n", "\n").Replace("b'", "");
                        // Reading stops at a line containing 'usage', and that line then decides
                        // the outcome: the generic failure, unless Done was read earlier.
                        if (line.Contains("usage"))
                        {
                            break;
                        }
                        if (line.StartsWith("WinKermit starts to send"))
                        {
                            fileNameToBeFlashed = line.Replace("WinKermit starts to send","");
                            cloudConfigView.AddFlashProcessLog($"{fileNameToBeFlashed} is flashing .....");
                        }
                        // "Progress 75%" yields " 75", which TryParse accepts as 75. Progress lines
                        // whose value is not numeric are skipped.
                        if (line.StartsWith("Progress")&&int.TryParse(line.Replace("Progress", "").Replace("%", ""), out percentage))
                        {
                            cloudConfigView.UpdateFlashingProgress(percentage);
                            // Only progress lines and file-start lines reach the log in this
                            // method; other output is read but not shown.
                            cloudConfigView.AddFlashProcessLog(line);
                        }
                        if (line.Equals("Done"))
                        {
                            // Once set, the flag stays true whatever lines follow.
                            flashingFinished=true;
                        }
                    }
                }
                catch(Exception ex)
                {
                    // The error is logged and the task still completes, so the outcome below is
                    // decided from whatever was read.
                    cloudConfigView.AddFlashProcessLog($"Exception: {ex.Message}");
                }
                finally {
                    // Blocks this pool thread until the process has exited, both on success and
                    // after an error.
                    process.WaitForExit();
                }
            });


            // The process exit and the reader are awaited. The outcome is then decided from
            // flashingFinished and line as the reader left them.
            await tcs.Task;
            await reading;
            //know the flashing is finished or not
            if (flashingFinished)
            {
                // A Done line read before any break wins over every other line.
                cloudConfigView.AddFlashProcessLog($" Flashing is successfully finished.");
                System.Windows.Forms.MessageBox.Show("Flashing is successfully finished.", "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }
            //know any file is flashing
            if (String.IsNullOrWhiteSpace(line) || line.Trim().Equals("Trying to connect to device...")) {
                // An empty last line or the connect message means the device never answered, for
                // example output that ends in 'Trying to connect to device...' with no Done.
                cloudConfigView.AddFlashProcessLog($"Flashing failed.");
                System.Windows.Forms.MessageBox.Show("Please select the correct COM port and reset the device before flashing the files.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            // Any other last line, such as a usage line, ends here.
            cloudConfigView.AddFlashProcessLog($"Flashing failed.");
            System.Windows.Forms.MessageBox.Show("Flashing failed.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

        /// <summary>
        /// Flashes a firmware image through the MCU flasher and logs every output line. Only the
        /// COM port is checked, so an empty firmware path is still passed as --IMG "". Unlike the
        /// config flash, the port and the -F value are quoted.
        /// </summary>
        public async Task CloudConfigView_FlashFirmwareBinary_Async()
        {
            if (String.IsNullOrEmpty(cloudConfigView.GetSelectedComPort()))
            {
                cloudConfigView.AddFlashProcessLog($"Flashing failed.");
                System.Windows.Forms.MessageBox.Show("Please select the correct COM port and reset the device before flashing the files.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            var startInfo = new System.Diagnostics.ProcessStartInfo();
            startInfo.FileName = cloudConfigView.GetMcuFlasherFullPath();
            var arguments = new System.Text.StringBuilder();
            // Example: COM3, 115200 and C:\fw.bin give ' -L "COM3" -B 115200 --IMG "C:\fw.bin" -F
            // "none"'.
            arguments.Append(" -L \"" + cloudConfigView.GetSelectedComPort()+"\"");
            arguments.Append(" -B " + cloudConfigView.SelectedComPortBaudRate.ToString());
            arguments.Append(" --IMG \"" + cloudConfigView.GetFirmwareFullPath()+"\"");
            arguments.Append(" -F \"none\"");

            startInfo.Arguments = arguments.ToString();
            // Redirect output (if needed)
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            startInfo.CreateNoWindow = true;

            // Create and start the process
            using var process = new System.Diagnostics.Process();
            process.StartInfo = startInfo;
            process.EnableRaisingEvents = true;
            var tcs=new TaskCompletionSource<bool>();
            process.Exited +=(object sender,EventArgs args)=> tcs.TrySetResult(true);

            process.Start();
            cloudConfigView.AddFlashProcessLog($"Flashing started.");
            // The full command is logged before any output, so the log shows exactly what was run.
            cloudConfigView.AddFlashProcessLog($"Command: {startInfo.FileName} {startInfo.Arguments}");

            // Read output asynchronously
            int percentage = 0;
            bool flashingFinished = false;
            // Keeps the raw last stdout line, before "b'" is removed, so the outcome checks below
            // compare unstripped text, unlike the config flash.
            string? lastOutputLine = string.Empty;
            var reading = Task.Run(async () => {
                try
                {
                    // Standard error is read beside standard output, so neither pipe fills up
                    // while the other is read.
                    var errorReading = Task.Run(async () =>
                    {
                        // Each stderr line is logged with a [stderr] prefix as it arrives.
                        using (var reader = process.StandardError)
                        {
                            string? line;
                            while((line=await reader.ReadLineAsync())!=null)
                            {
                                cloudConfigView.AddFlashProcessLog($"[stderr] {line}");
                            }
                        }
                    });
                    using (var reader = process.StandardOutput)
                    {
                        string? line;
                        while((line=await reader.ReadLineAsync())!=null)
                        {
                            lastOutputLine = line;
                            line=line.Replace("\r\n", "\n").Replace("b'", "");

                            cloudConfigView.AddFlashProcessLog($"[stdout] {line}");
                            if (line.StartsWith("Progress")&&int.TryParse(line.Replace("Progress", "").Replace("%", ""), out percentage))
                            {
                                cloudConfigView.UpdateFlashingProgress(percentage);
                                // Success means the last parsed Progress value was 100. 'Progress
                                // 100%' followed by 'Progress 0%' ends as a failure, and no Done
                                // line is looked for.
                                flashingFinished = percentage==100;
                            }
                        }
                    }
                    // Waits until standard error is drained, so its lines are logged before the
                    // outcome.
                    await errorReading;
                }
                catch(Exception ex)
                {
                    cloudConfigView.AddFlashProcessLog($"Exception: {ex.Message}");

                }
                finally {
                    // Blocks until the process exits, as in the config flash.
                    process.WaitForExit();
                }
            });


            await tcs.Task;
            await reading;
            //know the flashing is finished or not
            if (flashingFinished)
            {
                    cloudConfigView.AddFlashProcessLog($"Flashing is successfully finished.");
                    System.Windows.Forms.MessageBox.Show("Flashing is successfully finished.", "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
            }
            //know any file is flashing
            if (String.IsNullOrWhiteSpace(lastOutputLine) || lastOutputLine.Trim().Equals("Trying to connect to device...")) {
                // An empty last line or the connect message is reported as a COM port or reset
                // problem.
                cloudConfigView.AddFlashProcessLog($"Flashing failed.");
                System.Windows.Forms.MessageBox.Show("Please select the correct COM port and reset the device before flashing the files.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            cloudConfigView.AddFlashProcessLog($"Flashing failed.");
            System.Windows.Forms.MessageBox.Show("Flashing failed.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }

        /// <summary>
        /// Clears the log, then starts the flash without awaiting it. Code up to the first await,
        /// including the guard, its message box and Process.Start, runs on the thread that raised
        /// the event. Each event starts its own run, so runs can overlap and share the log.
        /// </summary>
        private void CloudConfigView_FlashFirmwareBinary(object? sender, EventArgs e)
        {
            cloudConfigView.ClearProcessLog();
            // A flasher that cannot be started is reported in the log.
            _ = CloudConfigView_FlashFirmwareBinary_Async().ContinueWith(t => cloudConfigView.AddFlashProcessLog($"Exception: {t.Exception.InnerException.Message}"), TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Same pattern as the firmware handler: a faulted task logs the message of its first inner
        /// exception.
        /// </summary>
        private void CloudConfigView_FlashCloudConfiguration(object? sender, EventArgs e)
        {
            cloudConfigView.ClearProcessLog();
            _=CloudConfigView_FlashCloudConfiguration_Async().ContinueWith(t => cloudConfigView.AddFlashProcessLog($"Exception: {t.Exception.InnerException.Message}"), TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Same in-place LF rewrite as the root CA handler, after which the key path goes to the
        /// view.
        /// </summary>
        private void CloudConfigView_AddPrivateKeyCertificate(object? sender, EventArgs e)
        {
            var file = cloudConfigView.ShowLoadFileDialog();
            if (file == null) return;
            var certificateContent = System.IO.File.ReadAllText(file);
            certificateContent = certificateContent.Replace("\r\n", "\n");
            certificateContent = certificateContent.Replace("\r", "\n");
            System.IO.File.WriteAllText(file, certificateContent);
            cloudConfigView.AddPrivateKeyFile(file);
        }

        /// <summary>
        /// Same in-place LF rewrite, applied to the device certificate.
        /// </summary>
        private void CloudConfigView_AddDeviceCertificate(object? sender, EventArgs e)
        {
            var deviceCertFile = cloudConfigView.ShowLoadFileDialog();
            if (deviceCertFile == null) return;
            var certificateContent = System.IO.File.ReadAllText(deviceCertFile);
            certificateContent = certificateContent.Replace("\r\n", "\n");
            certificateContent = certificateContent.Replace("\r", "\n");
            System.IO.File.WriteAllText(deviceCertFile, certificateContent);
            cloudConfigView.AddDeviceCertificateFile(deviceCertFile);
        }

        /// <summary>
        /// A null path means the save dialog was cancelled, and nothing is written.
        /// </summary>
        private void CloudConfigView_SaveAsCloudJSONConfiguration(object? sender, EventArgs e) {
            var jsonConfigFile = cloudConfigView.ShowSaveFileDialog();
            if (jsonConfigFile == null) return;
            cloudConfigView.SaveAsCloudConfigurationJson(jsonConfigFile);
        }

        /// <summary>
        /// Only records the chosen path in the view; the file is not opened here.
        /// </summary>
        private void CloudConfigView_LoadFirmwareFile(object? sender, EventArgs e) {
            var firmwarePath = cloudConfigView.ShowLoadFileDialog();
            if (firmwarePath == null) return;
            cloudConfigView.AddFirmwareName(firmwarePath);
        }

        /// <summary>
        /// Records the chosen JSON path in the view without reading the file.
        /// </summary>
        private void CloudConfigView_LoadJSONConfiguration(object? sender, EventArgs e)
        {
            var jsonConfigFile = cloudConfigView.ShowLoadFileDialog();
            if (jsonConfigFile == null) return;
            cloudConfigView.AddJSONFileName(jsonConfigFile);
        }
    }
}
