// Stand-in for the phone: starts the app, with the app link given as first argument if any, and
// reads commands until "quit", the end of the input or the app is left.
using System;

namespace ConsolePhone
{
    public static class Program
    {
        public static void Main(string[] IN_Args)
        {
            var tmpPhone = new Phone();
            tmpPhone.Start(IN_Args.Length > 0 ? IN_Args[0] : null);
            tmpPhone.Execute("wait 0");
            while (tmpPhone.Execute(Console.ReadLine()))
            {
            }
        }
    }
}
