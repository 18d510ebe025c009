using System;
using Microsoft.Win32;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Security;
namespace ModularServerDiscovery
{
    public static class UtilitySet
    {

        #region UtilityMethods

        /// <summary>
        /// This method takes a string and returns the corresponding ASCII byte array.
        /// </summary>
        /// <param name="str">String to convert</param>
        /// <returns>Bytes representing the string</returns>
        [STAThread]
        public static byte[] StrToByteArray(string str)
        {
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            return encoding.GetBytes(str);
        }


        /// <summary>
        /// This method gets the host name of the system using DNS.
        /// </summary>
        /// <returns>0 on success, with the host name in hostName. -1 on failure.</returns>
        public static int GetHostName(String IpAddressString, ref string hostName)
        {
            try
            {
                IPAddress IP = IPAddress.Parse(IpAddressString);
                IPHostEntry hostEntry;
                hostEntry = Dns.GetHostEntry(IP);
                hostName = hostEntry.HostName;

            }
            catch (SocketException)
            {

                return -1;
            }
            catch (FormatException)
            {
                return -1;
            }
            catch (ArgumentNullException)
            {

                return -1;

            }
            return 0;
        }
        public static string GetIPAddress(string HostName)
        {
            IPHostEntry hostEntry;

            try
            {
                hostEntry = Dns.GetHostEntry(HostName);

                IPAddress[] address = hostEntry.AddressList;
                if (address.Length > 0) //return the first IP listed as per the EPM behaviour
                    return address[0].ToString();
                else
                    return "";
            }
            catch (SocketException)
            {
                return "";

            }
            catch (FormatException)
            {
                return "";
            }
            catch (ArgumentNullException)
            {
                return "";

            }
        }
        #endregion

        #region Registry Entires
        public static string GetInstallDirPath()
        {
            string installPath = "";

            try
            {
                // Copy from environment var ModularServerConsole

                installPath = Environment.GetEnvironmentVariable("ModularServerConsole", EnvironmentVariableTarget.Process);
                return installPath;
            }
            catch (ArgumentNullException e)
            {
                Console.WriteLine("Environment variable not found");
                Console.WriteLine(e.ToString());
                return "";
            }
            catch (SecurityException e)
            {
                Console.WriteLine("Accessing Evironment variable is not permitted");
                Console.WriteLine(e.ToString());
                return "";
            }
        }

        #endregion
    }
}
