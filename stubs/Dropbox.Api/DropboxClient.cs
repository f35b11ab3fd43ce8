// Stand-in for the Dropbox.Api client, which no package registry here serves. It holds only the
// members DropboxManager calls. An upload writes the body to that path inside a local folder that
// stands for the account: the folder named by DROPBOX_STUB_FOLDER, or ~/Dropbox by default.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Dropbox.Api
{
    public class DropboxClient
    {
        public DropboxClient(string oauth2AccessToken)
        {
            if (string.IsNullOrEmpty(oauth2AccessToken))
            {
                throw new ArgumentNullException(nameof(oauth2AccessToken));
            }

            Files = new Files.Routes.FilesUserRoutes();
        }

        public Files.Routes.FilesUserRoutes Files { get; }
    }
}

namespace Dropbox.Api.Files
{
    public class WriteMode
    {
        public sealed class Overwrite : WriteMode
        {
            public static readonly Overwrite Instance = new Overwrite();
        }
    }

    public class FileMetadata
    {
        public string PathDisplay { get; set; }
    }
}

namespace Dropbox.Api.Files.Routes
{
    public class FilesUserRoutes
    {
        public static string AccountFolder =>
            Environment.GetEnvironmentVariable("DROPBOX_STUB_FOLDER")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Dropbox");

        public async Task<FileMetadata> UploadAsync(string path, WriteMode mode = null, Stream body = null)
        {
            string target = Path.Combine(AccountFolder, path.TrimStart('/'));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            using (var file = new FileStream(target, FileMode.Create))
            {
                await body.CopyToAsync(file);
            }
            return new FileMetadata { PathDisplay = path };
        }
    }
}
