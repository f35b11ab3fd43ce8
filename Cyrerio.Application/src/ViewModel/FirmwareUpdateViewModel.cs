/*
 * Checks for and downloads firmware from S3. DownloadFirmwareVersionFile fetches a version
 * manifest into the temporary directory, IsFirmwareUpdateExist reads it and records the matching
 * firmware file name, and DownloadFirmwareFile then fetches that file and reports the result
 * through FirmwareFileDownloadFinish. The file name sits in a static field, so it is shared across
 * instances and must be set by IsFirmwareUpdateExist before downloading. Each file name is checked
 * to resolve inside the temporary directory before it is read or written.
 */
using System;
using System.IO;
using Amazon.S3;
using Amazon.S3.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Cyrerio.Application.Event;
using Cyrerio.Application.Module;

namespace Cyrerio.Application.ViewModel
{
    public class FirmwareUpdateViewModel
    {
        public static string FirmwareFileName = string.Empty;
		private readonly string FirmwareVesionFile = "fwVersion.json";

        public bool IsLastDateSaved { get; set; }
        public bool IsEnforce { get; set; }
        public string InstallerVersion { get; private set; } = string.Empty;
        public string FirmwareVersion { get; set; } = string.Empty;

        public enum UpdateViewStatus
        {
            ReadyToUpdate,
            DownloadFirmwareFile,
            FailedDownloadFirmwareFile,
            UpdatingFirmware,
            SuccessUpdate,
            FailedUpdate
        }

        public event EventHandler<FirmwareFileDownloadFinish> FirmwareFileDownloadFinish;

        /// <summary>
        /// Each top-level property of the manifest is keyed by installer version and holds
        /// fileName, enforce and a targetVersion array; the first entry whose targets contain
        /// fwVersion wins. FirmwareFileName and IsEnforce are overwritten for every entry read, so
        /// without a match they hold the last entry's values. Any failure, including a file name
        /// outside the temporary directory, is logged and the method returns false.
        /// </summary>
        public bool IsFirmwareUpdateExist(string fwVersion)
        {
            bool isNewFwExist = false;

            try
            {
                using (JsonTextReader reader = new JsonTextReader(File.OpenText(Path.Combine(CyrerioSettings.TemporaryDirectory, FirmwareVesionFile))))
                {
                    JObject versions = (JObject)JToken.ReadFrom(reader);

                    foreach (var prop in versions.Properties())
                    {
                        JObject item = JObject.Parse(prop.Value.ToString());
                        string fileName = item["fileName"].ToString();
                        if (!IsInTemporaryDirectory(fileName))
                        {
                            throw new InvalidDataException("Invalid firmware file name: " + fileName);
                        }
                        FirmwareFileName = fileName;
                        IsEnforce = bool.Parse(item["enforce"].ToString());

                        JArray jArr = JArray.Parse(item["targetVersion"].ToString());

                        for (int i = 0; i < jArr.Count; i++)
                        {
                            if (string.Equals(jArr[i].ToString(), fwVersion))
                            {
                                isNewFwExist = true;
                                InstallerVersion = prop.Name;
                                break;
                            }
                        }

                        if (isNewFwExist)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                App.MainLogger.RecordLog(LogLevel.ERROR, "Failed to read fwVersion.json file", e);
            }

            return isNewFwExist;
        }

        public bool IsFirmwareFileExist()
        {
            // Applies the same containment check before touching the file system, so an empty name
            // or one that leaves the directory reports false.
            return IsInTemporaryDirectory(FirmwareFileName) && File.Exists(Path.Combine(CyrerioSettings.TemporaryDirectory, FirmwareFileName));
        }

        public void DownloadFirmwareFile()
        {
            bool isDownloaded = IsInTemporaryDirectory(FirmwareFileName) && AwsFileDownload("firmware/" + FirmwareFileName, Path.Combine(CyrerioSettings.TemporaryDirectory, FirmwareFileName));
            // The event fires on both success and failure and carries the download result.
            FirmwareFileDownloadFinish?.Invoke(this, new FirmwareFileDownloadFinish(isDownloaded));
        }

        /// <summary>
        /// Resolves both paths fully and requires the result to start with the base directory plus
        /// a separator, so '..' segments cannot leave it and /tmp2/x is not accepted for base /tmp;
        /// the comparison ignores case, and an unset directory falls back to the current one.
        /// </summary>
        private static bool IsInTemporaryDirectory(string fileName)
        {
            string baseDir = Path.GetFullPath(string.IsNullOrEmpty(CyrerioSettings.TemporaryDirectory) ? "." : CyrerioSettings.TemporaryDirectory);
            string fullPath = Path.GetFullPath(Path.Combine(baseDir, fileName));
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += Path.DirectorySeparatorChar;
            }
            return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }

        public bool DownloadFirmwareVersionFile()
        {
            return AwsFileDownload("firmware/" + FirmwareVesionFile, Path.Combine(CyrerioSettings.TemporaryDirectory, FirmwareVesionFile));
        }

        /// <summary>
        /// Logs and returns false on any exception from the request or the file write.
        /// </summary>
        public bool AwsFileDownload(string serverPath, string path)
        {
            bool isFileDownloaded = false;

            try
            {
                GetObjectRequest request = new GetObjectRequest
                {
                    BucketName = "YOUR_BUCKET_NAME",
                    Key = serverPath
                };

                using (GetObjectResponse response = CyrerioUpdater.AWSClient.GetObject(request))
                {
                    // Overwrites any existing file at path, since append is false.
                    response.WriteResponseStreamToFile(path, false);
                }

                isFileDownloaded = true;
            }
            catch (Exception e)
            {
                App.MainLogger.RecordLog(LogLevel.ERROR, "Falied AWS file download", e);
            }

            return isFileDownloaded;
        }
    }
}
