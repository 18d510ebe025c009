/*
 * Stand-in for UILauncher.exe, another program that opens the control UI of the chassis at the
 * address it is given. It only records that address: it prints it and appends it to UILauncher.log
 * beside itself, then exits.
 */
using System;
using System.IO;

namespace UILauncher
{
    static class Program
    {
        static int Main(string[] args)
        {
            string address = string.Join(" ", args);
            Console.WriteLine("Control UI of the chassis at " + address);
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UILauncher.log"), address + Environment.NewLine);
            return 0;
        }
    }
}
