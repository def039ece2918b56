/*
 * Runs the tests in this assembly on the main thread and prints each failure and the totals.
 */
namespace TumblrPlugin.Tests
{
    using System;
    using System.Collections.Generic;

    using NUnit.Framework.Api;
    using NUnit.Framework.Interfaces;
    using NUnit.Framework.Internal;

    public static class Program
    {
        [STAThread]
        public static int Main()
        {
            NUnitTestAssemblyRunner runner = new NUnitTestAssemblyRunner(new DefaultTestAssemblyBuilder());
            // With zero workers, NUnit runs the tests on the calling thread, which Main marks
            // STAThread, so the dialogs and timers in the tests run on it.
            runner.Load(typeof(Program).Assembly, new Dictionary<string, object> { { "NumberOfTestWorkers", 0 } });
            ITestResult result = runner.Run(TestListener.NULL, TestFilter.Empty);
            Report(result);
            Console.WriteLine(result.PassCount + " passed, " + result.FailCount + " failed");
            // The exit code is 0 only when nothing failed and at least one test passed, so a run
            // in which no test passes also returns 1.
            return result.FailCount == 0 && result.PassCount > 0 ? 0 : 1;
        }

        private static void Report(ITestResult result)
        {
            // Only leaf results are printed, so a failed test appears once rather than again at
            // its fixture and assembly levels.
            if (!result.HasChildren && result.ResultState.Status == TestStatus.Failed)
            {
                Console.WriteLine("FAILED " + result.FullName + ": " + result.Message + Environment.NewLine + result.StackTrace);
            }

            foreach (ITestResult child in result.Children)
            {
                Report(child);
            }
        }
    }
}
