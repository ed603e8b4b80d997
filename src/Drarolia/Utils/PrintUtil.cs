/*
 * Runs a command line through cmd /c and blocks the calling thread until the process exits.
 */
using System;
using System.Diagnostics;
using UnityEngine;

namespace Drarolia.Utils
{
    public class PrintUtil
    {
        public static void ExecuteCommandSync(string command)
        {

            try
            {
                ProcessStartInfo procStartInfo = new ProcessStartInfo("cmd", "/c " + command);

                procStartInfo.RedirectStandardOutput = true;
                procStartInfo.UseShellExecute = false;
                procStartInfo.CreateNoWindow = true;

                Process proc = new Process();
                proc.StartInfo = procStartInfo;
                proc.Start();
                // Output is read to the end before WaitForExit, so the child cannot stall on a
                // full output pipe. The text is then discarded.
                proc.StandardOutput.ReadToEnd();
                proc.WaitForExit();


            }
            catch (Exception objException)
            {
                // Failures such as a start error are only logged and never rethrown.
                UnityEngine.Debug.Log(objException.Message);
            }
        }
    }
}
