// Stand-in for System.Management, whose WMI classes Mono does not implement. It answers the one
// class the program asks for, Win32_NetworkAdapterConfiguration, from this machine's network
// interfaces (loopback left out, as WMI has no adapter for it).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace System.Management
{
    public class ManagementClass
    {
        private readonly string _path;

        public ManagementClass(string path)
        {
            _path = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            if (_path != "Win32_NetworkAdapterConfiguration")
                throw new NotSupportedException("Invalid class " + _path);

            List<ManagementObject> adapters = new List<ManagementObject>();
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    continue;
                byte[] address = adapter.GetPhysicalAddress().GetAddressBytes();
                Dictionary<string, object> properties = new Dictionary<string, object>();
                // Only IPEnabled and MacAddress exist here, and IPEnabled is taken to mean the
                // interface is up and has a unicast address; WMI's
                // Win32_NetworkAdapterConfiguration has many more properties.
                properties["IPEnabled"] = adapter.OperationalStatus == OperationalStatus.Up && adapter.GetIPProperties().UnicastAddresses.Count > 0;
                properties["MacAddress"] = address.Length == 0 ? null : string.Join(":", address.Select(b => b.ToString("X2")));
                adapters.Add(new ManagementObject(properties));
            }
            return new ManagementObjectCollection(adapters);
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> _objects;

        public ManagementObjectCollection(List<ManagementObject> objects)
        {
            _objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return _objects.GetEnumerator();
        }
    }

    public class ManagementObject : IDisposable
    {
        private readonly Dictionary<string, object> _properties;

        public ManagementObject(Dictionary<string, object> properties)
        {
            _properties = properties;
        }

        public object this[string propertyName]
        {
            // An unknown property name throws KeyNotFoundException here, whereas System.Management
            // throws ManagementException.
            get { return _properties[propertyName]; }
        }

        public void Dispose()
        {
        }
    }
}
