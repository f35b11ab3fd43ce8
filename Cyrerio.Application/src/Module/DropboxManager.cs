/*
 * Holds the one shared Dropbox client for the app: assigning DropboxAccessToken builds the client
 * and persists the token in the app settings, Upload sends an image through that client as a file
 * named with .png, and Logout drops both the client and the token.
 */
using Cyrerio.Library;
using System.Drawing;
using System.IO;
using Dropbox.Api;

namespace Cyrerio.Application.Module
{
    /// <summary>
    /// ドロップボックスとの入出力を行う
    /// </summary>
    internal static class DropboxManager
    {
        /// <summary>
        /// ドロップボックスアクセストークン
        /// </summary>
        public static string DropboxAccessToken { 
            set { 
                // The client is built before the token is saved, so if construction throws,
                // nothing is stored, the old client stays and the error is swallowed.
                try
                {
                    DropboxClient = new DropboxClient(value);
                    Properties.Settings.Default.DropboxAccessToken = value;
                    Properties.Settings.Default.Save();
                }
                catch
                {
                }
            } 
        }

        /// <summary>
        /// ドロップボックスクライアント
        /// </summary>
        public static DropboxClient DropboxClient { get; private set; }

        /// <summary>
        /// Dropboxにアップロードする
        /// </summary>
        public static async void Upload(string title, Image image)
        {
            // Needs a client from DropboxAccessToken. The title becomes the file name at the
            // Dropbox root, e.g. "memo" gives "/memo.png", replacing any file there; the stream
            // stays open until the upload finishes.
            using (var memory = new MemoryStream(ImageProcessor.ImageToByte(image)))
            {
                await DropboxClient.Files.UploadAsync(
                    path: "/" + title + ".png",
                    mode: Dropbox.Api.Files.WriteMode.Overwrite.Instance,
                    body: memory);
            }
        }

        /// <summary>
        /// ドロップボックスからログアウトする
        /// </summary>
        public static void Logout() 
        {
            DropboxClient = null;
            Properties.Settings.Default.DropboxAccessToken = null;
            Properties.Settings.Default.Save();
        }
    }
}
