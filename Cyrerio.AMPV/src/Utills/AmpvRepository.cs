/*
 * Loads and saves one JSON file per printer serial number in the ampv config folder. Reading
 * returns null when the file is missing or cannot be read or parsed, logging the latter case.
 * Saving creates the folder, overwrites any existing file and lets errors reach the caller.
 */
using Cyrerio.AMPV.Model;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Threading.Tasks;

namespace Cyrerio.AMPV.Utills
{
    /// <summary>
    /// 존재하는 Serialnumber 별 파일을 찾고 읽어오거나 파일을 새로 만드는 함수를 갖는 클래스
    /// </summary>
    internal sealed class AmpvRepository
    {
        public async Task<AmpvPrinterModel> GetPrinterModelAsync(string serialNumber)
        {
            try
            {
                // Serial number ABC maps to ampv\ABC.json under the config folder.
                var filePath = Path.Combine(AmpvConstancts.AmpvDirectoty, $"{serialNumber}.json");
                if (File.Exists(filePath))
                {
                    using (StreamReader reader = new StreamReader(filePath))
                    {
                        var content = await reader.ReadToEndAsync().ConfigureAwait(continueOnCapturedContext: false);
                        return JsonConvert.DeserializeObject<AmpvPrinterModel>(content);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.AmpvLogger.WriteLog(AmpvLog.LogStatus.Exception, $"{serialNumber} 에 대한 json file 을 읽어오지 못했습니다.", ex);
            }
            return null;
        }

        public async Task<bool> SavePrinterModelAsync(AmpvPrinterModel model)
        {
            var filePath = Path.Combine(AmpvConstancts.AmpvDirectoty, $"{model.SerialNumber}.json");
            var fileInfo = new FileInfo(filePath);

            // Creates the folder and any missing parents, and does nothing when it already exists.
            fileInfo.Directory.Create();

            using (StreamWriter writer = new StreamWriter(filePath))
            {
                var content = model.ToJson();
                await writer.WriteLineAsync(content).ConfigureAwait(continueOnCapturedContext: false);
            }
            // True means the file exists after writing; write failures surface as exceptions
            // instead.
            return File.Exists(filePath);
        }
    }
}
