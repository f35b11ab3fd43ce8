/*
 * Posts a printer model to a remote HTTP endpoint and reports whether the server accepted it. A
 * single HttpClient is created in the constructor with the base address and key header. Every
 * SendAsync call reuses it until Dispose releases it.
 */
using Cyrerio.AMPV.Model;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Cyrerio.AMPV.Utills
{
    internal sealed class AmpvClient : IDisposable
    {
        /// <summary>
        /// Read once per instance; if the environment variable is unset, the built-in default
        /// address is used.
        /// </summary>
        private readonly string BaseUrl = Environment.GetEnvironmentVariable("CYRERIO_AMPV_URL") ?? "https://api.printer-service.example";

        private readonly string RequestUrl = "/printer/api/ampv";

        private readonly string X_Api_Key = "YOUR_API_KEY";

        private readonly HttpClient _httpClient;

        private bool _disposedValue;

        public AmpvClient()
        {
            _httpClient = new HttpClient() { BaseAddress = new Uri(BaseUrl) };
            _httpClient.DefaultRequestHeaders.Add("x-api-key", X_Api_Key);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Returns true only for a success status code. On any other status the response body is
        /// logged and false is returned. Any thrown exception is logged and also yields false
        /// instead of propagating.
        /// </summary>
        public async Task<bool> SendAsync(AmpvPrinterModel model)
        {
            bool isSuccess = false;

            try
            {
                // Both the request content and the response are disposed as soon as each attempt
                // finishes.
                using (StringContent content = model.ToRequestBody())
                {
                    using (HttpResponseMessage response = await _httpClient.PostAsync(RequestUrl, content).ConfigureAwait(false))
                    {
                        isSuccess = response.IsSuccessStatusCode;
                        if (isSuccess)
                        {
                            Program.AmpvLogger.WriteLogInDebug(AmpvLog.LogStatus.Success, $"서버에 전송을 성공했습니다.");
                        }
                        else
                        {
                            string responseMessage = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                            Program.AmpvLogger.WriteLogInDebug(AmpvLog.LogStatus.Failed, $"서버로부터 온 메시지 : {responseMessage}");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.AmpvLogger.WriteLog(AmpvLog.LogStatus.Exception, $"서버에 전송하다가 실패했습니다.", ex);
            }

            return isSuccess;
        }

        /// <summary>
        /// The flag makes repeated Dispose calls do nothing, and the HttpClient is released only
        /// when disposing is true.
        /// </summary>
        void Dispose(bool disposing)
        {
            if (!this._disposedValue)
            {
                if (disposing)
                {
                    this._httpClient.Dispose();
                }

                this._disposedValue = true;
            }
        }
    }
}
