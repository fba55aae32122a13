/*
 * Entry point that hands one WindowsService instance to the service control manager to run.
 */
using System.ServiceProcess;

namespace OMServer
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
			{ 
				new WindowsService() 
			};
            ServiceBase.Run(ServicesToRun);
        }
    }
}
