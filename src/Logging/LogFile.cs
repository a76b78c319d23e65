using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Logging
{
    /// <summary>
    /// A class to create and log debug statements to a file.
    /// </summary>
    public class LogFile
    {
        //=========================================================================================
        #region Member Variables and Properties

        public bool Logging_Enabled { get; set; } /// Flag to determine if logs should be written


        private const int MAX_NUMBER_LINES = 150; /// Indicates the maximum number of debug 'lines' each test can have
        private readonly string directory_path; /// The directory path of the debug file created
        private readonly string file_name; /// The file name of the debug file created
        private readonly string fullFileName; /// FileName = Path.Combine(directory_path, file_name)

        /// <summary>
        /// The handle is static and auto-reset, so it lets one writer at a time into any LogFile in
        /// the process. It starts signalled so the first writer does not block.
        /// </summary>
        private static EventWaitHandle logAccess = new EventWaitHandle(initialState: true, mode: EventResetMode.AutoReset);


        #endregion 
        //=========================================================================================
        #region Constructor and Overloads

        /// <summary>
        /// Constructor for LogFile log.
        /// </summary>
        /// <param name="logPath">The path to the location root of where the log file will go</param>
        /// <param name="logName"></param>
        public LogFile(string logPath, string logName)
        {

            directory_path = logPath; /// Copy incoming argument into member variable
            file_name = logName;
            fullFileName = Path.Combine(directory_path, logName);             /// Saves the path , name, and file_name


            /// Checks to make sure the directory exists, and if not will create one. 
            if (!Directory.Exists(directory_path))           //Ensure the directory we want to log to exists
            {
                Directory.CreateDirectory(directory_path);
            }

            File.SetAttributes(directory_path, FileAttributes.Normal);       //Ensure folder is not set to read only


            // File.Create truncates the file, so each new LogFile starts with an empty log.
            File.Create(fullFileName).Close();       //Opens the file for future use, also, if the file doesn't exist, it creates a new one.
            Logging_Enabled = true;
        }



        public void WriteLineLOG(string new_line) => WriteLOG(new_line + Environment.NewLine);

        public void WriteLineLOG(string new_line, bool addTimeStamp) => WriteLOG(new_line + Environment.NewLine, addTimeStamp);

        public void WriteLOG(string new_line) => WriteLOG(new_line, false);


        public void WriteLOG(string new_line, bool addTimeStamp)
        {
            if (Logging_Enabled)
            {
                // Set is in a finally block, so an exception while writing does not block later
                // writers.
                logAccess.WaitOne();
                try
                {
                    string lineToAdd = "";

                    if (addTimeStamp)
                    {
                        StringBuilder lineWithTimeStamp = new StringBuilder(lineToAdd);
                        // "HH" is the 24-hour clock, so 14:05:09.123 is written as [14:05:09.123].
                        lineWithTimeStamp.Append(DateTime.Now.ToString("[HH:mm:ss.fff]"));
                        lineWithTimeStamp.Append(new_line);
                        lineToAdd = lineWithTimeStamp.ToString();
                    }
                    else
                    {
                        lineToAdd = new_line;
                    }

                    // The file is reopened on every call. This is slower, but no handle stays open
                    // between writes.
                    using (StreamWriter writer = new StreamWriter(fullFileName, append: true))
                    {
                        writer.Write(lineToAdd);
                    }
                }
                finally
                {
                    logAccess.Set();
                }
            }
        }


        public void OpenLogFile()
        {
            // Opens the log with the program associated with its file type.
            VelmeTro.Desktop.Open(fullFileName);
            Console.WriteLine("Called");
        }


        #endregion Constructor and Overloads
        //=========================================================================================
        #region Delegates

        /// <summary>
        /// Delegate for log methods. 
        /// </summary>
        private delegate void delCommon(string new_line);

        #endregion
    }
}
