/*
 * Stand-in for Windows Management Instrumentation (System.Management), which LicenseFile.cs
 * queries for USB dongles, the disk serial and the CPU id. Mono's own System.Management throws
 * NotImplementedException for every query, so this library, placed beside the exe, is loaded in
 * its place. It answers as a machine that holds no WMI objects: every query and GetInstances
 * yield nothing, and ManagementObject.Get throws as WMI does for an unknown object. It holds only
 * the members that the program calls; the licence check is left as it is.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace System.Management
{
    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message)
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objects = new List<ManagementObject>();

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class PropertyData
    {
        public object Value { get; set; }
    }

    public class PropertyDataCollection
    {
        private readonly Dictionary<string, PropertyData> properties = new Dictionary<string, PropertyData>(StringComparer.OrdinalIgnoreCase);

        public PropertyData this[string propertyName]
        {
            get
            {
                PropertyData data;
                return properties.TryGetValue(propertyName, out data) ? data : null;
            }
        }
    }

    public class ManagementObject : IDisposable
    {
        private readonly string path;
        private readonly PropertyDataCollection properties = new PropertyDataCollection();

        public ManagementObject(string path)
        {
            this.path = path;
        }

        public PropertyDataCollection Properties
        {
            get { return properties; }
        }

        public object this[string propertyName]
        {
            get
            {
                PropertyData data = properties[propertyName];
                return data == null ? null : data.Value;
            }
        }

        /// <summary>
        /// Binds the object to its WMI path. No object exists on this machine, so it fails as WMI
        /// does for an unknown one.
        /// </summary>
        public void Get()
        {
            throw new ManagementException(string.Format("Not found: {0}", path));
        }

        public void Dispose()
        {
        }
    }

    public class ManagementClass : ManagementObject
    {
        public ManagementClass(string path) : base(path)
        {
        }

        public ManagementObjectCollection GetInstances()
        {
            return new ManagementObjectCollection();
        }
    }

    public class ManagementObjectSearcher
    {
        private readonly string queryString;

        public ManagementObjectSearcher(string queryString)
        {
            this.queryString = queryString;
        }

        /// <summary>
        /// Runs the query; this machine holds no WMI objects, so the result is empty.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            return new ManagementObjectCollection();
        }
    }
}
