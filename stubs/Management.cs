// Stand-in for WMI (System.Management), for running off Windows: Mono's own System.Management
// throws NotImplementedException. It holds only what the program calls. It answers every host
// from this machine: a host's disk shares (Win32_Share) are the folders that \\host\ names here,
// its disks and volumes (Win32_LogicalDisk, Win32_Volume) this machine's fixed drives, its OS and
// processors (Win32_OperatingSystem, Win32_Processor) this runtime's. Credentials are taken and
// not checked. Queries take the form "select * from <class>".
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace System.Management
{
    /// <summary>
    /// The user name and password of a connection; kept, never checked.
    /// </summary>
    public class ConnectionOptions
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// A WMI namespace path such as \\host\root\cimv2, with its connection options.
    /// </summary>
    public class ManagementScope
    {
        internal readonly string path;

        public ManagementScope(string path)
        {
            this.path = path;
            Options = new ConnectionOptions();
        }

        public ConnectionOptions Options { get; set; }
    }

    /// <summary>
    /// One WMI instance: its properties by name, names compared without case as WMI does.
    /// </summary>
    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties =
            new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal ManagementObject(params object[] namesAndValues)
        {
            for (int i = 0; i < namesAndValues.Length; i += 2)
            {
                properties[(string)namesAndValues[i]] = namesAndValues[i + 1];
            }
        }

        public object this[string propertyName]
        {
            get
            {
                object value;
                if (!properties.TryGetValue(propertyName, out value))
                {
                    throw new ArgumentException("Not found: " + propertyName);
                }
                return value;
            }
        }
    }

    /// <summary>
    /// The instances a query returned.
    /// </summary>
    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> items;

        internal ManagementObjectCollection(List<ManagementObject> items)
        {
            this.items = items;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    /// <summary>
    /// Runs "select * from" one class against a scope \\host\root\cimv2; this machine answers.
    /// </summary>
    public class ManagementObjectSearcher
    {
        private readonly string query;

        public ManagementObjectSearcher(string scope, string query)
        {
            Scope = new ManagementScope(scope);
            this.query = query;
        }

        public ManagementScope Scope { get; set; }

        /// <summary>
        /// Reads the queried class from this machine now.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            // The host is all between the leading \\ and \root\cimv2, so a host such as tmp\x
            // (the folder /tmp/x here) keeps its backslashes.
            Match scope = Regex.Match(Scope.path ?? "", @"^\\\\(.+)\\root\\cimv2\\?$", RegexOptions.IgnoreCase);
            if (!scope.Success)
            {
                throw new ArgumentException("Invalid namespace: " + Scope.path);
            }
            Match select = Regex.Match(query ?? "", @"^\s*select\s+\*\s+from\s+(\w+)\s*$", RegexOptions.IgnoreCase);
            if (!select.Success)
            {
                throw new ArgumentException("Invalid query: " + query);
            }
            string host = scope.Groups[1].Value;
            List<ManagementObject> found = new List<ManagementObject>();
            switch (select.Groups[1].Value.ToLowerInvariant())
            {
                case "win32_share":
                    // A host with no folder here has no shares.
                    string root = @"\\" + host + @"\";
                    if (Directory.Exists(root))
                    {
                        foreach (string folder in Directory.GetDirectories(root))
                        {
                            found.Add(new ManagementObject("type", 0u, "name", Path.GetFileName(folder)));
                        }
                    }
                    break;
                case "win32_operatingsystem":
                    found.Add(new ManagementObject("Caption", RuntimeInformation.OSDescription));
                    break;
                case "win32_processor":
                    for (int i = 0; i < Environment.ProcessorCount; i++)
                    {
                        found.Add(new ManagementObject("Architecture", ProcessorArchitecture()));
                    }
                    break;
                case "win32_logicaldisk":
                    foreach (DriveInfo drive in FixedDrives())
                    {
                        found.Add(new ManagementObject(
                            "DeviceID", drive.Name,
                            "VolumeName", drive.VolumeLabel,
                            "Size", (ulong)drive.TotalSize,
                            "FreeSpace", (ulong)drive.TotalFreeSpace,
                            "DriveType", 3u));
                    }
                    break;
                case "win32_volume":
                    foreach (DriveInfo drive in FixedDrives())
                    {
                        string name = drive.RootDirectory.FullName;
                        if (!name.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        {
                            name += Path.DirectorySeparatorChar;
                        }
                        found.Add(new ManagementObject("DeviceID", name, "Name", name));
                    }
                    break;
                default:
                    throw new ArgumentException("Invalid class: " + select.Groups[1].Value);
            }
            return new ManagementObjectCollection(found);
        }

        /// <summary>
        /// This machine's architecture in Win32_Processor numbering (x86 0, ARM 5, x64 9, ARM64 12).
        /// </summary>
        private static ushort ProcessorArchitecture()
        {
            switch (RuntimeInformation.OSArchitecture)
            {
                case Architecture.X64: return 9;
                case Architecture.Arm: return 5;
                case Architecture.Arm64: return 12;
                default: return 0;
            }
        }

        /// <summary>
        /// This machine's ready fixed drives whose root is a folder, each name once.
        /// </summary>
        private static List<DriveInfo> FixedDrives()
        {
            List<DriveInfo> drives = new List<DriveInfo>();
            HashSet<string> seen = new HashSet<string>();
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (drive.IsReady && drive.DriveType == DriveType.Fixed
                    && Directory.Exists(drive.RootDirectory.FullName) && seen.Add(drive.Name))
                {
                    drives.Add(drive);
                }
            }
            return drives;
        }
    }
}
