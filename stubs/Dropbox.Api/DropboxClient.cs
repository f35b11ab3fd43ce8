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
        }

        public FilesRoutes Files { get; } = new FilesRoutes();
    }

    public class FilesRoutes
    {
        public async Task<Files.FileMetadata> UploadAsync(string path, Files.WriteMode mode, Stream body)
        {
            string account = Environment.GetEnvironmentVariable("DROPBOX_STUB_FOLDER")
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Dropbox");
            string target = Path.Combine(account, path.TrimStart('/'));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            using (var file = new FileStream(target, FileMode.Create))
            {
                await body.CopyToAsync(file);
            }
            return new Files.FileMetadata();
        }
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
    }
}
