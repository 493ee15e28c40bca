using System;
using System.Collections.Generic;
using System.Management;
using System.Windows.Forms;

namespace RemoteSysInformation
{
    /// <summary>
    /// A computer's operating system, processors, disks and volumes, read over WMI.
    /// </summary>
    public class SysInfo
    {
        /// <summary>
        /// Outcome of a query.
        /// </summary>
        public enum Status
        {
            Success,
            Failure
        }

        /// <summary>
        /// Processor architecture, numbered as Win32_Processor.Architecture.
        /// </summary>
        public enum CPU
        {
            x86 = 0,
            MIPS = 1,
            Alpha = 2,
            PowerPC = 3,
            ARM = 5,
            ia64 = 6,
            x64 = 9
        }

        /// <summary>
        /// Drive type, numbered as Win32_LogicalDisk.DriveType ("_" for a space).
        /// </summary>
        public enum DriveTypes
        {
            Unknown = 0,
            No_Root_Directory = 1,
            Removable_Disk = 2,
            Local_Disk = 3,
            Network_Drive = 4,
            Compact_Disc = 5,
            RAM_Disk = 6
        }

        /// <summary>
        /// A logical disk, with the label, notes and disk inventory this program keeps for it.
        /// A struct: a copy taken from a control's Tag leaves the Tag as it was.
        /// </summary>
        public struct LogicalDrive
        {
            public string name;
            public string volumename;
            public string notes;
            public string drivesInUSe;
            public double size;
            public double freespace;
            public DriveTypes drivetype;
            public Label label;
        }

        /// <summary>
        /// A volume; one with a drive letter has its name ("E:\") as device ID.
        /// </summary>
        public struct LogicalVolume
        {
            public string deviceID;
            public string name;
        }

        /// <summary>
        /// A processor; architecture as in CPU.
        /// </summary>
        public struct Processor
        {
            public int architecture;
        }

        public string OSName = "";
        public Processor[] Processors = new Processor[0];
        public LogicalDrive[] LogicalDrives = new LogicalDrive[0];
        public LogicalVolume[] LogicalVolumes = new LogicalVolume[0];

        /// <summary>
        /// Reads the OS name, processors, disks and volumes of host with the current user's rights.
        /// </summary>
        public void Get(string host)
        {
            foreach (ManagementObject os in Query(host, "Win32_OperatingSystem", null, null))
            {
                OSName = Convert.ToString(os["Caption"]);
            }

            List<Processor> processors = new List<Processor>();
            foreach (ManagementObject cpu in Query(host, "Win32_Processor", null, null))
            {
                Processor processor = new Processor();
                processor.architecture = Convert.ToInt32(cpu["Architecture"]);
                processors.Add(processor);
            }
            Processors = processors.ToArray();

            LogicalDrives = ReadDrives(host, null, null);

            List<LogicalVolume> volumes = new List<LogicalVolume>();
            foreach (ManagementObject vol in Query(host, "Win32_Volume", null, null))
            {
                LogicalVolume volume = new LogicalVolume();
                volume.deviceID = Convert.ToString(vol["DeviceID"]);
                volume.name = Convert.ToString(vol["Name"]);
                volumes.Add(volume);
            }
            LogicalVolumes = volumes.ToArray();
        }

        /// <summary>
        /// Reads only the disks of host, logging on as user when one is given.
        /// </summary>
        public Status GetSubset(string host, string user, string password)
        {
            try
            {
                LogicalDrives = ReadDrives(host, user, password);
                return Status.Success;
            }
            catch (Exception)
            {
                return Status.Failure;
            }
        }

        /// <summary>
        /// The logical disks of host.
        /// </summary>
        private static LogicalDrive[] ReadDrives(string host, string user, string password)
        {
            List<LogicalDrive> drives = new List<LogicalDrive>();
            foreach (ManagementObject disk in Query(host, "Win32_LogicalDisk", user, password))
            {
                LogicalDrive drive = new LogicalDrive();
                drive.name = Convert.ToString(disk["DeviceID"]);
                drive.volumename = Convert.ToString(disk["VolumeName"]);
                // Size and FreeSpace are null for a drive with no medium.
                drive.size = Convert.ToDouble(disk["Size"]);
                drive.freespace = Convert.ToDouble(disk["FreeSpace"]);
                drive.drivetype = (DriveTypes)Convert.ToInt32(disk["DriveType"]);
                drives.Add(drive);
            }
            return drives.ToArray();
        }

        /// <summary>
        /// Runs "select * from wmiClass" on \\host\root\cimv2. Credentials are set only when a user
        /// is given, as WMI refuses them on a local connection.
        /// </summary>
        private static ManagementObjectCollection Query(string host, string wmiClass, string user, string password)
        {
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(
                string.Format(@"\\{0}\root\cimv2", host),
                "select * from " + wmiClass);
            if (!string.IsNullOrEmpty(user))
            {
                searcher.Scope.Options.Username = user;
                searcher.Scope.Options.Password = password;
            }
            return searcher.Get();
        }
    }
}
