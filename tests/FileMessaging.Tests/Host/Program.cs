using System;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging;

namespace FileMessaging.Tests
{
    // Runs the queue service in a process of its own, as the queue program does, so that the
    // domain each task runs in finds the assemblies in bin/. The argument is the root of the
    // watch, queue and log folders; the service runs until standard input is closed.
    internal static class Program
    {
        private static int Main(string[] args)
        {
            QueueFolders.Use(args[0]);
            using (ServiceObject so = new ServiceObject())
            {
                so.Lock();
                so.UserStart();
                Console.WriteLine("started");
                Console.In.ReadToEnd();
                so.UserStop();
            }
            return 0;
        }
    }
}
