/*
 * Starts the program named by the first argument, first waiting until every running process
 * matching the optional second argument has exited. Any exception ends the run with only its
 * message printed.
 */
using System;
using System.Diagnostics;

namespace ProcessLauncher
{
    public class Program
    {
        static void Main(string[] args)
        {
            try
            {
                string exeName = null;
                if (args == null || args.Length < 1) {
                    Console.WriteLine("Usage");
                    Console.WriteLine("ProcessLauncher ProcessToLaunch [ProcessToWaitFor]");
                }
                else {
                    exeName = args[0];
                    if (args.Length > 1) {
                        // Matching is by process name, and each WaitForExit blocks with no
                        // timeout, so launching waits for the slowest match.
                        Process[] processesToWaitFor = Process.GetProcessesByName(args[1]);
                        if (processesToWaitFor != null) {
                            foreach (Process processToWaitFor in processesToWaitFor) {
                                processToWaitFor.WaitForExit();
                            }
                        }
                    }
                    // This runs whether or not any matching process was found.
                    Process.Start(exeName);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
    }
}
