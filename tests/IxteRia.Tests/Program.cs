using System;
using System.IO;
using System.Threading;
using Xunit;
using Xunit.Runners;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IxteRia.Tests
{
    /// <summary>
    /// Runs this assembly's tests in this process, so the program's code sees this exe as its entry
    /// assembly and reads this exe's config.
    /// </summary>
    public static class Program
    {
        public static int Main()
        {
            // The program works in the folder of its exe (Archiwum, Db), as when started on Windows.
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            int passed = 0, failed = 0;
            var done = new ManualResetEvent(false);
            using (var runner = AssemblyRunner.WithoutAppDomain(typeof(Program).Assembly.Location))
            {
                runner.OnTestPassed = info => Interlocked.Increment(ref passed);
                runner.OnTestFailed = info =>
                {
                    Interlocked.Increment(ref failed);
                    Console.WriteLine("FAIL " + info.TestDisplayName + ": " + info.ExceptionMessage + "\n" + info.ExceptionStackTrace);
                };
                runner.OnExecutionComplete = info => done.Set();
                runner.Start(parallel: false);
                done.WaitOne();
                while (runner.Status != AssemblyRunnerStatus.Idle)
                    Thread.Sleep(50);
            }
            Console.WriteLine(passed + " passed, " + failed + " failed");
            return failed == 0 && passed > 0 ? 0 : 1;
        }
    }

}
