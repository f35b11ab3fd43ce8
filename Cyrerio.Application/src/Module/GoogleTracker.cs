using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Cyrerio.Application.Module
{
    /// <summary>
    /// Sends hits to the Measurement Protocol collect endpoint. CYRERIO_COLLECT_URL points it at
    /// another endpoint.
    /// </summary>
    static class GoogleTracker
    {
        public static readonly string ProtocolVersion = "1";
        public static readonly string TrackingID = "YOUR_TRACKING_ID";
        public static readonly string CollectUrl = Environment.GetEnvironmentVariable("CYRERIO_COLLECT_URL") ?? "https://www.google-analytics.com/collect";

        private static readonly HttpClient client = new HttpClient();

        /// <summary>
        /// Made once and kept in the settings, so every run reports as the same client.
        /// </summary>
        public static string ClientID
        {
            get
            {
                if (string.IsNullOrEmpty(Properties.Settings.Default.ClientID))
                {
                    Properties.Settings.Default.ClientID = Guid.NewGuid().ToString();
                    Properties.Settings.Default.Save();
                }
                return Properties.Settings.Default.ClientID;
            }
        }

        /// <summary>
        /// The hit is built on the caller's thread and posted without blocking it; a failure is
        /// logged, never thrown.
        /// </summary>
        public static async Task SendHitAsync(GoogleEventHit eventHit)
        {
            try
            {
                var parameters = GoogleHitBuilder.Build(eventHit)
                    .Select(parameter => new KeyValuePair<string, string>(parameter.Key, Convert.ToString(parameter.Value)));
                using (var content = new FormUrlEncodedContent(parameters))
                using (var response = await client.PostAsync(CollectUrl, content).ConfigureAwait(false))
                {
                    response.EnsureSuccessStatusCode();
                }
            }
            catch (Exception e)
            {
                App.MainLogger.RecordLog(LogLevel.WARNING, "Failed to send a hit", e);
            }
        }
    }
}
