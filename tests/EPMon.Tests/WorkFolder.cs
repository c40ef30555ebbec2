/*
 * Gives each UI test a throwaway current directory and a way to script a message loop; test
 * parallelization is off because the current directory is process-wide.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EPMonForVOSv201.Tests
{
    // A temporary working folder holding the program's icon, made current for one test.
    class WorkFolder : IDisposable
    {
        private string myOldDir = Directory.GetCurrentDirectory();
        private string myDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public WorkFolder()
        {
            Directory.CreateDirectory(Path.Combine(myDir, "Graph"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Graph", "EPMon.ico"),
                      Path.Combine(myDir, "Graph", "EPMon.ico"));
            // Switching last means a failed copy leaves the old directory current.
            Directory.SetCurrentDirectory(myDir);
        }

        public void Dispose()
        {
            // The old directory is restored first because Windows will not delete a folder that is
            // a process's current directory.
            Directory.SetCurrentDirectory(myOldDir);
            Directory.Delete(myDir, true);
        }

        // Runs the steps one a tick in the message loop that run starts; false when the steps left it open.
        public static bool Drive(Action run, params Action[] steps)
        {
            Queue<Action> queue = new Queue<Action>(steps);
            bool leftOpen = false;
            Timer timer = new Timer();
            timer.Interval = 300;
            // Each tick runs one step; the tick after the last step stops the timer, flags the run
            // as left open and disposes the remaining forms so that run returns.
            timer.Tick += (s, e) =>
            {
                if (queue.Count > 0)
                {
                    queue.Dequeue()();
                }
                else
                {
                    timer.Stop();
                    leftOpen = true;
                    // The loop walks backwards because disposing a form removes it from OpenForms.
                    for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                    {
                        Application.OpenForms[i].Dispose();
                    }
                }
            };
            timer.Start();
            run();
            timer.Dispose();
            return !leftOpen;
        }
    }
}
