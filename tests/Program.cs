/*
 * Runs this assembly's xunit tests in-process, one at a time, printing PASS or FAIL for each test
 * and a total at the end. The callbacks count results while the main thread blocks until execution
 * completes and the runner returns to idle. The process exit code reports success only when tests
 * ran and none failed.
 */
using System;
using System.Threading;
using Xunit.Runners;

namespace DependentCharactersChecker.Tests
{
    static class Program
    {
        static int Main()
        {
            int passed = 0, failed = 0;
            // Set from OnExecutionComplete; Main blocks on it after Start.
            var finished = new ManualResetEvent(false);
            using (var runner = AssemblyRunner.WithoutAppDomain(typeof(Program).Assembly.Location))
            {
                runner.OnTestPassed = info => { passed++; Console.WriteLine("PASS " + info.TestDisplayName); };
                runner.OnTestFailed = info =>
                {
                    failed++;
                    Console.WriteLine("FAIL " + info.TestDisplayName + "\n" + info.ExceptionMessage + "\n" + info.ExceptionStackTrace);
                };
                runner.OnExecutionComplete = info => finished.Set();
                // Sequential, since the tests share Settings.Default and the WinForms message
                // loop.
                runner.Start(parallel: false);
                finished.WaitOne();
                // Completion fires before the runner is fully idle, and xunit only allows disposal
                // of an idle runner, so the using block must not end earlier.
                while (runner.Status != AssemblyRunnerStatus.Idle)
                {
                    Thread.Sleep(100);
                }
            }
            Console.WriteLine(passed + " passed, " + failed + " failed");
            // A run where nothing passed, for example no tests found, also returns 1.
            return failed == 0 && passed > 0 ? 0 : 1;
        }
    }
}
