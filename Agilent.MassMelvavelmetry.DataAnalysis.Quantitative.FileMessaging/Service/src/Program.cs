using System;
using System.Configuration;
using System.Runtime.Remoting.Lifetime;
using System.ServiceProcess;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging
{
    /// <summary>
    /// Starts the file messaging Windows service. The service object is published for the queue
    /// program's clients (ServiceType LocalService), takes its lock and is handed to
    /// <see cref="ServiceBase.Run(ServiceBase)"/>, which calls OnStart and, when the service is
    /// stopped, OnStop; the lock is released when Run returns.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            ServiceObject.SetupLogTraceListener(ConfigurationManager.AppSettings["LogFile"]);

            // Remote objects get an unlimited lifetime, so clients keep the service while it idles.
            LifetimeServices.LeaseTime = TimeSpan.Zero;
            using (ServiceObject service = ServiceObject.CreateServer())
            {
                service.Lock();
                ServiceBase.Run(service);
            }
        }
    }
}
