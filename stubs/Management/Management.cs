/*
 * Stand-in for the part of WMI (System.Management) that the discovery dialog calls: the instances of
 * Win32_NetworkAdapterConfiguration with their IPEnabled and MacAddress properties. Mono's own
 * System.Management throws NotImplementedException, so this answers from this machine's adapters
 * through System.Net.NetworkInformation, in the adapters' order. An adapter is IP-enabled when it
 * holds a unicast address; the loopback interface is no adapter, as in WMI. MacAddress has the WMI
 * form "AA:BB:CC:DD:EE:FF".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace System.Management
{
    public class ManagementClass : IDisposable
    {
        private readonly string className;

        public ManagementClass(string path)
        {
            className = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            if (className != "Win32_NetworkAdapterConfiguration")
            {
                throw new ArgumentException("Not a class this stand-in answers: " + className);
            }
            List<ManagementObject> adapters = new List<ManagementObject>();
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                {
                    continue;
                }
                byte[] mac = adapter.GetPhysicalAddress().GetAddressBytes();
                ManagementObject mo = new ManagementObject();
                mo.properties["IPEnabled"] = adapter.GetIPProperties().UnicastAddresses.Count > 0;
                mo.properties["MacAddress"] = string.Join(":", mac.Select(b => b.ToString("X2")));
                adapters.Add(mo);
            }
            return new ManagementObjectCollection(adapters);
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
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

        public void Dispose()
        {
        }
    }

    public class ManagementObject : IDisposable
    {
        internal readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
        }

        public void Dispose()
        {
        }
    }
}
