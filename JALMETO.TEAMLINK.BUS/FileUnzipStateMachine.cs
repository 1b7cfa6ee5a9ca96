/*
 * Unzips one stored library archive for a user download and records the download and its status in
 * the database. On entry, the second state builds a cleaned, timestamped target name and inserts a
 * download row. It then decompresses the archive with a key built from the team GUID, checks the
 * extracted file's size, moves the file to the target name, and sets the status to completed or
 * error. Later messages step through the third state to the final state, which disposes the shared
 * data object and mailer. In the first three states, ExceptionReceived marks a download that has
 * already been recorded as an error and jumps to the final state. NewDownloadID is the state that
 * the states share.
 */
using System;
using Desaware.StateCoder;
using JALMETO.TEAMLINK.DATA;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.BUS
{
    [ContainsStateAttribute("JALMETO.TEAMLINK.BUS.FileUnzipFirstState")]
    [ContainsStateAttribute("JALMETO.TEAMLINK.BUS.FileUnzipSecondState")]
    [ContainsStateAttribute("JALMETO.TEAMLINK.BUS.FileUnzipThirdState")]
    [ContainsStateAttribute("JALMETO.TEAMLINK.BUS.FileUnzipLastState")]

    public class FileUnzipStateMachine : StateMachine
    {
        /// <summary>
        /// Set by the second state once the insert returns a nonzero ID. While it is 0, the
        /// exception handlers skip the status update and do not change state.
        /// </summary>
        public Int64 NewDownloadID = 0;
        public int FileID = 0;
        public string FileName = string.Empty;
        public string StoredFileName = string.Empty;
        /// <summary>
        /// The full path the extracted file ends up at. It is also stored in the download row
        /// before extraction.
        /// </summary>
        public string UnzippedFileName = string.Empty;
        /// <summary>
        /// Compared for exact equality with the extracted file's length in bytes.
        /// </summary>
        public double FileSize = 0;
        public string FileExt = string.Empty;
        public string FileMimeType = string.Empty;
        public int TeamID = 0;
        public string TeamGuid = string.Empty;
        public int UserID = 0;
        public string UserGuid = string.Empty;

        public string UnzipPath = string.Empty;
        public string LibPath = string.Empty;

        public EmailIPWorks EmailIPWorks = null;
        public DownloadStateMachineDAM damDownloadStateMachine = null;
        public string VirDir = string.Empty;

        public MaintenanceBus MaintBus = null;

        /// <summary>
        /// Builds the shared helpers and reads the unzip and library directories. File names are
        /// appended to these paths without a separator.
        /// </summary>
        public FileUnzipStateMachine()
            : base(StateMachineFlags.WarnErrorConditions | StateMachineFlags.IgnoreBadMessages)
        {
            SetTraceLevel(Desaware.StateCoder.SCTraceSwitch.TraceOptions.All);
            this.ActiveMessageSource = new AlarmMessageSource(TimeSpan.FromSeconds(5.0), TimeSpan.FromSeconds(5.0)); // 5 second delay between messages
            this.EmailIPWorks = new EmailIPWorks();
            this.MaintBus = new MaintenanceBus();
            this.damDownloadStateMachine = new DownloadStateMachineDAM();
            this.UnzipPath = ConvertPaths.GetPath("unzippedPath");
            this.LibPath = ConvertPaths.GetPath("libraryPath");
            this.VirDir = ConvertPaths.VirDir();
        }
    }

    #region FileUnzipFirstState
    /// <summary>
    /// Initial state. Go right into file unzip.
    /// </summary>
    [InitialState]
    class FileUnzipFirstState : State<FileUnzipStateMachine>
    {
        /// <summary>
        /// Any message moves straight to the second state, where the unzip happens.
        /// </summary>
        public override void MessageReceived(object message, IMessageSource source)
        {
            base.NextState("FileUnzipSecondState");
        }

        public override void EnterState()
        {
        }

        /// <summary>
        /// If a download row exists, its status is set to Error, the shared data object is
        /// disposed, and the machine jumps to the final state. With NewDownloadID at 0, the
        /// exception only ends this call.
        /// </summary>
        public override void ExceptionReceived(Exception ex)
        {
            #region database update
            Int64 idDownload = Machine.NewDownloadID;

            DownloadStateMachineDAM damDownloadStateMachine;

            #region Update Database
            if (idDownload != 0)
            {
                damDownloadStateMachine = Machine.damDownloadStateMachine;
                damDownloadStateMachine.UpdateStatus(idDownload, (int)DownloadsStatus.Error);
                
                if (damDownloadStateMachine != null)
                {
                    damDownloadStateMachine.Dispose();
                    damDownloadStateMachine = null;
                }

                base.NextState("FileUnzipLastState");
            }
            #endregion
            #endregion
        }
    }
    #endregion

    #region FileUnzipSecondState

    /// <summary>
    /// Second State in state machine
    /// </summary>
    class FileUnzipSecondState : State<FileUnzipStateMachine>
    {

        public override void MessageReceived(object message, IMessageSource source)
        {
            base.NextState("FileUnzipThirdState");
        }

        /// <summary>
        /// Builds the name, inserts the download row, and extracts and checks the file. The order
        /// matters because the row stores UnzippedFileName before the file exists.
        /// </summary>
        public override void EnterState()
        {
            #region Declare Variables
            DownloadStateMachineDAM damDownloadStateMachine = Machine.damDownloadStateMachine;
            string teamGuid = Machine.TeamGuid;
            string licenseKey = string.Empty;
            string storedFile = Machine.FileName;
            Int64 newid = 0;
            #endregion

            #region Format Data
            // Braces and hyphens are stripped and the result is doubled to form the archive key.
            // For example, {ab-cd} becomes abcd and then abcdabcd.
            teamGuid = teamGuid.Replace("{", string.Empty);
            teamGuid = teamGuid.Replace("}", string.Empty);
            teamGuid = teamGuid.Replace("-", string.Empty);
            licenseKey = teamGuid + teamGuid;
            #endregion

            #region build File Name
            // Each listed character becomes an underscore. For example, "My file (1).doc" turns
            // into "My_file__1__doc".
            storedFile = storedFile.Replace(" ", "_");
            storedFile = storedFile.Replace(".", "_");
            storedFile = storedFile.Replace(";", "_");
            storedFile = storedFile.Replace("&", "_");
            storedFile = storedFile.Replace("%", "_");
            storedFile = storedFile.Replace("#", "_");
            storedFile = storedFile.Replace("@", "_");
            storedFile = storedFile.Replace("(", "_");
            storedFile = storedFile.Replace(")", "_");
            storedFile = storedFile.Replace("+", "_");
            // Path plus cleaned name plus a UTC timestamp with seven fractional digits plus the
            // extension. Downloads of the same file therefore get distinct names.
            Machine.UnzippedFileName = Machine.UnzipPath + storedFile + DateTime.UtcNow.ToString("yyyyMMddHHmmssfffffff") + Machine.FileExt;
            #endregion

            #region Insert New Download
            newid = 0;

            // Records the download before extraction. The returned ID is what the later status
            // updates and exception handlers refer to.
            newid = damDownloadStateMachine.Insert(
                                Machine.UserID,
                                Machine.FileID,
                                Machine.FileName,
                                Machine.FileSize,
                                Machine.FileExt,
                                Machine.FileMimeType,
                                Machine.UnzippedFileName,
                                1);

            // A returned 0 leaves NewDownloadID unchanged, so later updates use whatever value it
            // already held.
            if (newid != 0)
            {
                Machine.NewDownloadID = newid;
            }
            #endregion

            #region Decompress File
            // If the archive is missing, nothing is extracted, no status is written, and the data
            // object is left for the final state to dispose.
            if (System.IO.File.Exists(Machine.LibPath + Machine.StoredFileName + ".zip"))
            {
                // The archive entry named FileName plus FileExt is extracted, using the
                // team-derived key, under its own name in the unzip directory.
                ZipIPWorks ipWorksZip = new ZipIPWorks();

                // Decompress the file
                ipWorksZip.DecompressToDisk(
                        Machine.LibPath + Machine.StoredFileName + ".zip",
                        licenseKey,
                        Machine.FileName + Machine.FileExt,
                        Machine.UnzipPath);

                // Verify that the decompressed file exists
                System.IO.FileInfo fileinfo = new System.IO.FileInfo(Machine.UnzipPath + Machine.FileName + Machine.FileExt);

                // A missing extracted file, a length different from FileSize, or a failed move
                // each set the download to Error.
                if (fileinfo.Exists)
                {
                    // Verify that the decompressed file length matches the stored file size.
                    if (fileinfo.Length == Machine.FileSize)
                    {
                        // The extracted file is renamed to the timestamped path already recorded
                        // in the download row.
                        fileinfo.MoveTo(Machine.UnzippedFileName);
                        fileinfo = new System.IO.FileInfo(Machine.UnzippedFileName);

                        // Verify that the file was actually moved and that file fileinfo was refreshed.
                        if (fileinfo.Exists)
                        {
                            damDownloadStateMachine.UpdateStatus(Machine.NewDownloadID, (int)DownloadsStatus.UnzipCompleted);
                        }
                        else
                        {
                            damDownloadStateMachine.UpdateStatus(Machine.NewDownloadID, (int)DownloadsStatus.Error);
                        }
                    }
                    else
                    {
                        damDownloadStateMachine.UpdateStatus(Machine.NewDownloadID, (int)DownloadsStatus.Error);
                    }
                }
                else
                {
                    damDownloadStateMachine.UpdateStatus(Machine.NewDownloadID, (int)DownloadsStatus.Error);
                }

                if (ipWorksZip != null)
                {
                    // The zip component is released as soon as extraction and the checks are done.
                    ipWorksZip.Dispose();
                    ipWorksZip = null;
                }

                fileinfo = null;

                #region Cleanup
                if (damDownloadStateMachine != null)
                {
                    damDownloadStateMachine.Dispose();
                    damDownloadStateMachine = null;
                }
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// Same handling as the first state: mark the recorded download as Error, dispose the data
        /// object, and go to the final state.
        /// </summary>
        public override void ExceptionReceived(Exception ex)
        {
            #region database update
            Int64 idDownload = Machine.NewDownloadID;

            DownloadStateMachineDAM damDownloadStateMachine;

            #region Update Database
            if (idDownload != 0)
            {
                damDownloadStateMachine = Machine.damDownloadStateMachine;
                damDownloadStateMachine.UpdateStatus(idDownload, (int)DownloadsStatus.Error);

                if (damDownloadStateMachine != null)
                {
                    damDownloadStateMachine.Dispose();
                    damDownloadStateMachine = null;
                }

                base.NextState("FileUnzipLastState");
            }
            #endregion
            #endregion
        }
    }
    #endregion

    #region FileUnzipThirdState

    /// <summary>
    /// Third State in state machine
    /// </summary>
    class FileUnzipThirdState : State<FileUnzipStateMachine>
    {

        /// <summary>
        /// The next message ends the machine.
        /// </summary>
        public override void MessageReceived(object message, IMessageSource source)
        {
            base.NextState("FileUnzipLastState");
        }

        public override void EnterState()
        {
        }

        /// <summary>
        /// Same error handling as the earlier states, for exceptions raised while in this state.
        /// </summary>
        public override void ExceptionReceived(Exception ex)
        {
            #region database update
            Int64 idDownload = Machine.NewDownloadID;

            DownloadStateMachineDAM damDownloadStateMachine;

            #region Update Database
            if (idDownload != 0)
            {
                damDownloadStateMachine = Machine.damDownloadStateMachine;
                damDownloadStateMachine.UpdateStatus(idDownload, (int)DownloadsStatus.Error);

                if (damDownloadStateMachine != null)
                {
                    damDownloadStateMachine.Dispose();
                    damDownloadStateMachine = null;
                }

                base.NextState("FileUnzipLastState");
            }
            #endregion
            #endregion
        }
    }
    #endregion

    #region FileUnzipLastState
    /// <summary>
    /// Final state in state machine
    /// </summary>
    [FinalState]
    class FileUnzipLastState : State<FileUnzipStateMachine>
    {
        /// <summary>
        /// Disposes and nulls the data object and mailer if they are still set, so each is released
        /// at most once from here.
        /// </summary>
        public override void EnterState()
        {
            #region Email
            if (Machine.damDownloadStateMachine != null)
            {
                Machine.damDownloadStateMachine.Dispose();
                Machine.damDownloadStateMachine = null;
            }

            if (Machine.EmailIPWorks != null)
            {
                Machine.EmailIPWorks.Dispose();
                Machine.EmailIPWorks = null;
            }
            #endregion
        }
    }
    #endregion
}
