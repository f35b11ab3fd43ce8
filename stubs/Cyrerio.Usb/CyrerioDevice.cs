// Stand-in for the printer connected on USB (the vendor's USB library is not available here).
// The printer's state is a small "key=value" file named by the environment variable
// CYRERIO_USB_PRINTER; when the variable is not set or the file does not exist, no printer is
// connected. Keys: name (device name), model (MIP-001, MIP-101 or MIP-201), boot, firmware,
// bootsum, pgmsum, prints, cuts, cuterrs, bootmode, serial, mac.
// A firmware image is a file whose first line is its version; after the device takes one it
// reports that version.
using Cyrerio.Usb.Dll.Structures;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Cyrerio.Usb.Dll.Structures
{
    public enum CyrerioType
    {
        MIP_001,
        MIP_101,
        MIP_201
    }
}

namespace Cyrerio.Usb
{
    public sealed class CyrerioDevice
    {
        public const string StateVariable = "CYRERIO_USB_PRINTER";

        private static readonly string[] InfoKeys = { "model", "boot", "firmware", "bootsum", "pgmsum", "prints", "cuts", "cuterrs", "bootmode", "serial", "mac" };

        private readonly string path;
        private readonly IDictionary<string, string> state;

        private CyrerioDevice(string path, IDictionary<string, string> state)
        {
            this.path = path;
            this.state = state;
        }

        /// <summary>
        /// The connected printer of this type, or null when none is connected.
        /// </summary>
        public static CyrerioDevice Open(CyrerioType type)
        {
            string path = Environment.GetEnvironmentVariable(StateVariable);
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return null;
            }

            var state = File.ReadAllLines(path)
                .Select(line => line.Split(new[] { '=' }, 2))
                .Where(pair => pair.Length == 2)
                .ToDictionary(pair => pair[0].Trim(), pair => pair[1].Trim());

            string model;
            state.TryGetValue("model", out model);
            return model == type.ToString().Replace('_', '-') ? new CyrerioDevice(path, state) : null;
        }

        public string DeviceName => Get("name");

        public string FirmwareVersion => Get("firmware");

        /// <summary>
        /// Sends a command and returns the printer's reply (empty for commands without one).
        /// </summary>
        public byte[] Write(byte[] command)
        {
            string reply;
            if (command.SequenceEqual(new byte[] { 0x1D, 0x49, 0x02 }))
                reply = string.Join(",", InfoKeys.Select(Get));
            else if (command.SequenceEqual(new byte[] { 0x1C, 0x73 }))
                reply = Get("serial");
            else if (command.SequenceEqual(new byte[] { 0x1C, 0x6D }))
                reply = Get("mac");
            else
                reply = string.Empty;

            return Encoding.ASCII.GetBytes(reply);
        }

        /// <summary>
        /// Takes a firmware image; false when the image carries no version.
        /// </summary>
        public bool WriteFirmware(byte[] image)
        {
            string version = Encoding.ASCII.GetString(image ?? new byte[0]).Split('\n')[0].Trim();
            if (version.Length == 0)
            {
                return false;
            }

            state["firmware"] = version;
            File.WriteAllLines(path, state.Select(pair => pair.Key + "=" + pair.Value));
            return true;
        }

        private string Get(string key)
        {
            string value;
            return state.TryGetValue(key, out value) ? value : string.Empty;
        }
    }
}
