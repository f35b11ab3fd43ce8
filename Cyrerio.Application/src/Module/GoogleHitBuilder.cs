/*
 * Builds the parameter set for one Google Analytics Measurement Protocol hit as a dictionary from
 * short protocol keys to values. Build creates an empty dictionary and passes it through the
 * general, system, app and event builders in turn. Each builder adds its own keys, and the caller
 * gets back the filled dictionary. The system builders catch and log any failure, so the hit is
 * still produced without that key. The general, app and event builders let exceptions propagate.
 * Every key goes in through Add, so adding the same key twice throws ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Cyrerio.Library;

namespace Cyrerio.Application.Module
{
    static class GoogleHitBuilder
    {
        /// <summary>
        /// All parameters of one hit, each Build method run once in order.
        /// </summary>
        internal static IDictionary<string, object> Build(GoogleEventHit eventHit)
        {
            // No key is added by more than one of the four builders called below, so their Add
            // calls cannot collide on this fresh dictionary.
            var parameters = new Dictionary<string, object>();
            BuildGeneralInfo(parameters);
            BuildSystemInfo(parameters);
            BuildAppInfo(parameters);
            BuildEventInfo(parameters, eventHit);
            return parameters;
        }

        private static void BuildGeneralInfo(IDictionary<string, object> parameters)
        {
            // Identity keys: protocol version, tracking ID and client ID, all taken from
            // GoogleTracker on every hit.
            parameters.Add("v", GoogleTracker.ProtocolVersion);
            parameters.Add("tid", GoogleTracker.TrackingID);
            parameters.Add("cid", GoogleTracker.ClientID);
        }

        private static void BuildSystemInfo(IDictionary<string, object> parameters)
        {
            BuildOperatingSystem(parameters);
            BuildScreenDPI(parameters);
            BuildResolution(parameters);
            BuildLanguage(parameters);
        }

        private static void BuildScreenDPI(IDictionary<string, object> parameters)
        {
            try
            {
                (int dpiX, int dpiY) = PInvoke.GetMonitorDPI();
                // The two values are joined with an "x", so 96 and 96 give "96x96". If
                // GetMonitorDPI throws, no "sr" key is added.
                parameters.Add("sr", dpiX.ToString() + "x" + dpiY.ToString());
            }
            catch (Exception exception)
            {
                App.MainLogger.RecordLog(LogLevel.WARNING, "Fail to read monitor dpi", exception);
            }
        }

        private static void BuildOperatingSystem(IDictionary<string, object> parameters)
        {
            try
            {
                // Only the Environment.OSVersion part varies between machines; the rest of this
                // browser-style string is fixed text.
                string userAgentString = $"Mozilla/5.0 ({Environment.OSVersion}) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/60.0.3112.113 Safari/537.36";
                parameters.Add("ua", userAgentString);
            }
            catch (Exception exception)
            {
                App.MainLogger.RecordLog(LogLevel.WARNING, "Fail to read operating system", exception);
            }
        }

        private static void BuildResolution(IDictionary<string, object> parameters)
        {
            try
            {
                // Reads the primary screen's full bounds, not its working area. A 1920 by 1080
                // screen yields "1920x1080" under "vp".
                int width = Screen.PrimaryScreen.Bounds.Width;
                int height = Screen.PrimaryScreen.Bounds.Height;
                parameters.Add("vp", width.ToString() + "x" + height.ToString());
            }
            catch (Exception exception)
            {
                App.MainLogger.RecordLog(LogLevel.WARNING, "Fail to read monitor resolution", exception);
            }
        }

        private static void BuildLanguage(IDictionary<string, object> parameters)
        {
            try
            {
                // The CultureInfo object itself is stored as the value, not its name string.
                parameters.Add("ul", CultureInfo.CurrentCulture);
            }
            catch (Exception exception)
            {
                App.MainLogger.RecordLog(LogLevel.WARNING, "Failed to read user language", exception);
            }
        }

        private static void BuildAppInfo(IDictionary<string, object> parameters)
        {
            parameters.Add("an", System.Windows.Forms.Application.ProductName);
            parameters.Add("av", Version.Parse(System.Windows.Forms.Application.ProductVersion).ToString(3));
        }

        private static void BuildEventInfo(IDictionary<string, object> parameters, GoogleEventHit eventHit)
        {
            // Based on documentation
            // https://developers.google.com/analytics/devguides/collection/protocol/v1/devguide#exceptiontracking
            // According to the documentation about exception tracking, there are two hit type, "exception" and "event".
            if (!string.IsNullOrEmpty(eventHit.Exception))
            {
                // A non-empty Exception string turns this into an exception hit and also adds exd
                // and exf. A null or empty string falls through to a plain event hit.
                parameters.Add("t", "exception");
				// exception info
				BuildException(parameters, eventHit.Exception, eventHit.IsFatal);
			}
            else
            {
                parameters.Add("t", "event");
            }
			// general event info
			parameters.Add("ec", eventHit.Category);
            // Category and action are added for both hit types, even when their values are null.
            parameters.Add("ea", eventHit.Action);

            // The label is optional: null or empty means the "el" key is left out entirely.
            if (!string.IsNullOrEmpty(eventHit.Label))
            {
                parameters.Add("el", eventHit.Label);
            }

            // Value is checked only against null, so any non-null value, zero included, is sent.
            if (eventHit.Value != null)
            {
                parameters.Add("ev", eventHit.Value);
            }
        }

        private static void BuildException(IDictionary<string, object> parameters, string exception, bool isFatal)
        {
            parameters.Add("exd", exception);
            // The fatal flag is sent as the number 1 or 0, not as a bool.
            parameters.Add("exf", isFatal ? 1 : 0);
        }


        /// <summary>
        /// Adds each custom dimension under "cd" plus its index and each metric under "cm" plus its
        /// index, so dimension 2 becomes key "cd2". Either dictionary may be null and is then
        /// skipped. An index whose key is already in parameters makes Add throw.
        /// </summary>
        private static void BuildCustomInfo(IDictionary<string, object> parameters, IDictionary<int, string> dimensions, IDictionary<int, int> metrics)
        {
            if (dimensions != null)
            {
                foreach (var dimension in dimensions)
                {
                    parameters.Add("cd" + dimension.Key, dimension.Value);
                }
            }
            if (metrics != null)
            {
                foreach (var metric in metrics)
                {
                    parameters.Add("cm" + metric.Key, metric.Value);
                }
            }
        }
    }
}
