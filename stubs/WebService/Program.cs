// Stand-in for the web service: starts the SOAP server and prints, for each unused security code,
// the app link that registers a phone with it.
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace WebService
{
    public static class Program
    {
        /// <summary>
        /// Arguments: [--port N] (default 8085) [--data file] (default data.json beside the server)
        /// [--old] (a server that doesn't know RegAndroid2).
        /// </summary>
        public static void Main(string[] IN_Args)
        {
            Func<string, string> tmpOption = IN_Name =>
                IN_Args.SkipWhile(o => o != IN_Name).Skip(1).FirstOrDefault();
            int tmpPort = int.Parse(tmpOption("--port") ?? "8085");
            string tmpData = tmpOption("--data") ?? Path.Combine(AppContext.BaseDirectory, "data.json");
            using (var tmpServer = new Server(tmpPort, tmpData, IN_Args.Contains("--old")))
            {
                tmpServer.Start();
                Console.WriteLine("Web service stand-in at " + tmpServer.Address + "/ws/bicubews.asmx" + (IN_Args.Contains("--old") ? " (without RegAndroid2)" : string.Empty));
                foreach (string tmpLink in tmpServer.GetAppLinks())
                {
                    Console.WriteLine("app link: " + tmpLink);
                }
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
