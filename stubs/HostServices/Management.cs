// Stand-in for WMI (System.Management), which Mono does not implement. It answers the two
// queries the forms make from this machine: the volume serial of the file system that holds "/"
// for drive C:, and an id for each processor in /proc/cpuinfo.
namespace System.Management
{
    using System.Collections.Generic;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using Mono.Unix.Native;

    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message)
        {
        }
    }

    public class PropertyData
    {
        public object Value { get; internal set; }
    }

    public class ManagementObject : IDisposable
    {
        private readonly string path;

        public Dictionary<string, PropertyData> Properties { get; } = new Dictionary<string, PropertyData>(StringComparer.OrdinalIgnoreCase);

        public ManagementObject(string path)
        {
            this.path = path;
        }

        internal ManagementObject(string name, object value)
        {
            Properties[name] = new PropertyData { Value = value };
        }

        /// <summary>
        /// An unknown property name throws KeyNotFoundException from the dictionary here, whereas
        /// System.Management throws ManagementException.
        /// </summary>
        public object this[string propertyName]
        {
            get { return Properties[propertyName].Value; }
        }

        /// <summary>
        /// Reads the object its path names. Only win32_logicaldisk.deviceid="C:" is here.
        /// </summary>
        public void Get()
        {
            if (!string.Equals(path, "win32_logicaldisk.deviceid=\"C:\"", StringComparison.OrdinalIgnoreCase))
            {
                throw new ManagementException("Not found: " + path);
            }
            Statvfs stat;
            if (Syscall.statvfs("/", out stat) != 0)
            {
                throw new ManagementException("statvfs failed: " + Stdlib.GetLastError());
            }
            // Only VolumeSerialNumber is filled, by XORing the two 32-bit halves of the file
            // system id of "/". WMI instead reports the serial of drive C: itself and fills every
            // property of the disk.
            Properties["VolumeSerialNumber"] = new PropertyData { Value = ((uint)(stat.f_fsid ^ (stat.f_fsid >> 32))).ToString("X8") };
        }

        public void Dispose()
        {
        }
    }

    public class ManagementClass
    {
        private readonly string path;

        public ManagementClass(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// win32_processor: one instance per processor of /proc/cpuinfo, whose processorID is built
        /// from the fields of that processor that do not change between reads.
        /// </summary>
        public ManagementObjectCollection GetInstances()
        {
            List<ManagementObject> instances = new List<ManagementObject>();
            if (string.Equals(path, "win32_processor", StringComparison.OrdinalIgnoreCase))
            {
                string cpuinfo = File.ReadAllText("/proc/cpuinfo");
                // Each block of /proc/cpuinfo, one per logical processor, becomes one instance,
                // whereas Win32_Processor has one instance per processor socket.
                foreach (string processor in cpuinfo.Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    StringBuilder fixedFields = new StringBuilder();
                    foreach (string line in processor.Split('\n'))
                    {
                        if (!line.StartsWith("cpu MHz"))
                        {
                            fixedFields.Append(line).Append('\n');
                        }
                    }
                    using (SHA256 sha = SHA256.Create())
                    {
                        byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(fixedFields.ToString()));
                        instances.Add(new ManagementObject("ProcessorId", BitConverter.ToString(hash, 0, 8).Replace("-", "")));
                    }
                }
            }
            return new ManagementObjectCollection(instances);
        }
    }

    public class ManagementObjectCollection
    {
        private readonly List<ManagementObject> instances;

        internal ManagementObjectCollection(List<ManagementObject> instances)
        {
            this.instances = instances;
        }

        public ManagementObjectEnumerator GetEnumerator()
        {
            return new ManagementObjectEnumerator(instances.GetEnumerator());
        }

        public class ManagementObjectEnumerator : IDisposable
        {
            private List<ManagementObject>.Enumerator enumerator;

            internal ManagementObjectEnumerator(List<ManagementObject>.Enumerator enumerator)
            {
                this.enumerator = enumerator;
            }

            public ManagementObject Current
            {
                get { return enumerator.Current; }
            }

            public bool MoveNext()
            {
                return enumerator.MoveNext();
            }

            public void Dispose()
            {
                enumerator.Dispose();
            }
        }
    }
}
