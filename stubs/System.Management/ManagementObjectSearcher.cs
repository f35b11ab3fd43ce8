// Stand-in for WMI (Mono's System.Management throws on Get()). Answers the one query the code
// makes, "SELECT * from Win32_Printer WHERE Name LIKE '%…%'", from this machine's CUPS queues
// (lpstat, lpoptions): one object per queue whose description matches the pattern, with Name =
// the queue's description, DriverName = its make and model, and PrinterStatus = its state in
// Win32_Printer numbers (CUPS 3 idle → 3 idle, 4 processing → 4 printing, 5 stopped → 7 offline).
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string query;

        public ManagementObjectSearcher(string queryString)
        {
            query = queryString;
        }

        public ManagementObjectCollection Get()
        {
            var match = Regex.Match(query, @"^SELECT \* from Win32_Printer WHERE Name LIKE '(.*)'$", RegexOptions.IgnoreCase);
            if (!match.Success)
            {
                // Any other query throws NotSupportedException in this stub, whereas WMI runs any
                // valid WQL query, including other classes and conditions.
                throw new NotSupportedException(query);
            }
            // Only % becomes a wildcard here. The other WQL LIKE pattern characters, such as _ and
            // brackets, are matched literally in this stub.
            var name = new Regex("^" + string.Join(".*", match.Groups[1].Value.Split('%').Select(Regex.Escape)) + "$", RegexOptions.IgnoreCase);

            var printers = new List<ManagementObject>();
            foreach (string queue in Run("lpstat", "-e").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var options = Regex.Matches(Run("lpoptions", "-p " + queue), @"([\w-]+)=(?:'([^']*)'|(\S*))")
                    .Cast<Match>()
                    .ToDictionary(option => option.Groups[1].Value, option => option.Groups[2].Success ? option.Groups[2].Value : option.Groups[3].Value);
                string description;
                if (options.TryGetValue("printer-info", out description) && name.IsMatch(description))
                {
                    string state;
                    options.TryGetValue("printer-state", out state);
                    string model;
                    options.TryGetValue("printer-make-and-model", out model);
                    printers.Add(new ManagementObject(new Dictionary<string, object>
                    {
                        { "Name", description },
                        { "DriverName", model },
                        { "PrinterStatus", (ushort)(state == "3" ? 3 : state == "4" ? 4 : state == "5" ? 7 : 2) }
                    }));
                }
            }
            return new ManagementObjectCollection(printers);
        }

        private static string Run(string command, string arguments)
        {
            using (var process = Process.Start(new ProcessStartInfo(command, arguments) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class ManagementObject
    {
        internal ManagementObject(Dictionary<string, object> values)
        {
            Properties = new PropertyDataCollection(values);
        }

        public PropertyDataCollection Properties { get; }

        public object this[string propertyName] => Properties[propertyName].Value;
    }

    public class PropertyDataCollection
    {
        private readonly Dictionary<string, object> values;

        internal PropertyDataCollection(Dictionary<string, object> values)
        {
            this.values = values;
        }

        public PropertyData this[string propertyName]
        {
            get { return new PropertyData(values[propertyName]); }
        }
    }

    public class PropertyData
    {
        internal PropertyData(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }
}
