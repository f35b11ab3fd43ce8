/*
 * Checks an Amazon S3 bucket for a newer release and, after the user confirms, downloads and
 * launches an installer. AWSClient, ServerVersion and AppVersion are built lazily and cached in
 * static fields, so the first access pays the network cost and later accesses reuse the result.
 * UpdateApplication calls IsUpdateExist, which compares the dotted server and assembly versions
 * part by part. If the server is newer, it downloads a language-specific msi into the settings
 * directory, starts it and ends the running app.
 */
using Amazon;
using Amazon.Runtime;
using Amazon.S3;
using Amazon.S3.Model;
using Cyrerio.Application.Properties;
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Cyrerio.Application.Module
{
    static class CyrerioUpdater
    {
        /// <summary>
        /// Stays null if client creation failed; the null check repeats on every AWSClient access,
        /// so creation is retried next time.
        /// </summary>
        private static IAmazonS3 awsClient;
        private static string serverFolder = "cyrerio_windows";

        private static string serverVersion;
        private static string appVersion;
        public static IAmazonS3 AWSClient
        {
            get
            {
                if (awsClient == null)
                {
                    try
                    {
                        // One-second timeouts with two retries keep a version check from blocking
                        // long when the network is down; the region is fixed to Asia Pacific
                        // (Tokyo).
                        AmazonS3Config config = new AmazonS3Config()
                        {
                            Timeout = TimeSpan.FromSeconds(1),
                            ReadWriteTimeout = TimeSpan.FromSeconds(1),
                            MaxErrorRetry = 2,
                            RegionEndpoint = RegionEndpoint.APNortheast1
                        };
                        awsClient = new AmazonS3Client(config);
                    }
                    catch (AmazonServiceException e)
                    {
                        App.MainLogger.RecordLog(LogLevel.ERROR, "Failed to connect AWS.", e);
                    }
                    catch (Exception e)
                    {
                        App.MainLogger.RecordLog(LogLevel.ERROR, "Unexpected fail to connect AWS", e);
                    }
                }
                return awsClient;
            }
        }
        public static string ServerVersion
        {
            get
            {
                // Cached only once non-blank, so a failed or empty read is fetched again on the
                // next access.
                if (string.IsNullOrWhiteSpace(serverVersion))
                {
                    if (AWSClient != null)
                    {
                        string key = serverFolder + "/version.txt";
                        GetObjectRequest request = new GetObjectRequest()
                        {
                            BucketName = "cyrerio",
                            Key = key
                        };
                        try
                        {
                            using (GetObjectResponse response = AWSClient.GetObject(request))
                            using (Stream stream = response.ResponseStream)
                            using (StreamReader reader = new StreamReader(stream))
                                serverVersion = reader.ReadToEnd().Trim();
                        }
                        catch (AmazonServiceException e)
                        {
                            App.MainLogger.RecordLog(LogLevel.ERROR, "Failed to connect AWS.", e);
                            // Returns the still-blank cached value, which VersionCompared treats
                            // as no update.
                            return serverVersion;
                        }
                    }
                    else
                    {
                        // Set to empty so callers get a non-null string; being blank, it triggers
                        // another fetch on the next access.
                        serverVersion = string.Empty;
                        App.MainLogger.RecordLog(LogLevel.ERROR, "AWS Client is null", null);
                    }
                }
                return serverVersion;
            }
        }
        public static string AppVersion
        {
            get
            {
                if (string.IsNullOrEmpty(appVersion))
                {
                    try
                    {
                        appVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
                    }
                    catch (OutOfMemoryException e)
                    {
                        App.MainLogger.RecordLog(LogLevel.ERROR, "Failed to retrieve application version.", e);
                    }
                    catch (Exception e)
                    {
                        App.MainLogger.RecordLog(LogLevel.ERROR, "Failed to retrieve application version for unknown reasons.", e);
                    }
                }
                return appVersion;
            }
        }

        public static bool IsUpdateExist()
        {
            return VersionCompared(ServerVersion, AppVersion);
        }
        /// <summary>
        /// True only when the first differing part is larger on the server, comparing as many parts
        /// as the shorter string has. E.g. server "1.10.0" vs app "1.9.2": 1 equals 1, then 10 &gt;
        /// 9, so true. Server "1.2" vs app "1.2.5": both compared parts are equal, so false. Blank
        /// input gives false.
        /// </summary>
        private static bool VersionCompared(string ServerVer, string AppVer)
        {
            if (!string.IsNullOrWhiteSpace(ServerVer) && !string.IsNullOrWhiteSpace(AppVer))
            {
                //  ex) Version  X.X.X => XX.XX.XX format, number can be overed 10
                string[] serverNumbers = ServerVer.Split('.');
                string[] appNumbers = AppVer.Split('.');
                for (int i = 0; i < (serverNumbers.Length > appNumbers.Length ? appNumbers.Length : serverNumbers.Length); i++)
                {
                    // Each part must be a plain integer; int.Parse throws otherwise, and the
                    // exception propagates to the caller.
                    if (int.Parse(serverNumbers[i]) > int.Parse(appNumbers[i]))
                    {
                        // Do Update => Server > App version 
                        return true;
                    }
                    //Do not Update
                    else if (int.Parse(serverNumbers[i]) < int.Parse(appNumbers[i])) break;  //  Server < App version
                }
            }
            return false;
        }

        public static void UpdateApplication()
        {
            string fileName = "cyrerioInstaller.msi";

            App.MainLogger.RecordLog(LogLevel.TRACE, "Start updating application", null);

            if (IsUpdateExist())
            {
                // In the message template, literal \n sequences become newlines, [0] becomes the
                // installed version and [1] the server version.
                DialogResult result = MessageBox.Show(Messages.Update_Confirm.Replace(@"\n", Environment.NewLine).Replace("[0]", AppVersion).Replace("[1]", ServerVersion), "", MessageBoxButtons.OKCancel);

                if (result == DialogResult.OK)
                {
                    // Picks the installer folder from the installed UI culture's English name:
                    // Korean gives kr, Japanese gives ja, anything else en, e.g. key
                    // cyrerio_windows/kr/cyrerioInstaller.msi.
                    string lang = "en";
                    if (CultureInfo.InstalledUICulture.EnglishName.ToLower().Contains("korean")) lang = "kr";
                    else if (CultureInfo.InstalledUICulture.EnglishName.ToLower().Contains("japan")) lang = "ja";
                    string key = serverFolder + '/' + lang + '/' + fileName;

                    GetObjectRequest request = new GetObjectRequest()
                    {
                        BucketName = "cyrerio",
                        Key = key
                    };
                    string location = Path.Combine(CyrerioSettings.CyrerioDirectory, fileName);
                    try
                    {
                        using (GetObjectResponse response = CyrerioUpdater.AWSClient.GetObject(request))
                        {
                            // The false argument means overwrite, not append, so a leftover
                            // installer from an earlier run is replaced.
                            response.WriteResponseStreamToFile(location, false);
                        }
                        ProcessStartInfo info = new ProcessStartInfo(location);
                        // Starts the msi through its shell file association; the running app is
                        // then shut down.
                        Process.Start(info);

                        App.MainLogger.RecordLog(LogLevel.TRACE, "Finish updating application", null);
                        // Ends through the application context when one exists, otherwise falls
                        // back to Environment.Exit(0).
                        if (App.ApplicationContext != null)
                            App.ApplicationContext.EndProcess();
                        else Environment.Exit(0);
                    }
                    catch (AmazonServiceException e)
                    {
                        // Only AmazonServiceException is handled here; it is logged at TRACE and
                        // the user is shown the Update_Internet message.
                        App.MainLogger.RecordLog(LogLevel.TRACE, "Failed to updating application", e);
                        MessageBox.Show(Messages.Update_Internet, "", MessageBoxButtons.OK);
                    }
                }
            }
            else
                MessageBox.Show(Messages.Update_Unnecessary, "", MessageBoxButtons.OK);
        }
    }

}
