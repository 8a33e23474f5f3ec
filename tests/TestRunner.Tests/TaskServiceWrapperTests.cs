/*
 * Runs TaskServiceWrapper.DeployBatFile into a temporary target and reads back its output: one
 * .ps1 script and, beside it, a .bat whose sole content starts PowerShell on that script. The
 * script must set the runner, test list and source paths and the copy step, and must run the
 * runner with out= only when a result folder is given. A third test checks that ScheduleTask
 * throws for an unreachable machine.
 */
using System.IO;
using Telerik.TestStudio.Windows.Scheduler.Common;
using Xunit;

namespace TestRunner.Tests
{
    /// <summary>
    /// Deploying a remote run: the script and batch file that TaskServiceWrapper writes.
    /// </summary>
    public class TaskServiceWrapperTests : System.IDisposable
    {
        /// <summary>
        /// The test only names this folder and never creates it, so Dispose first checks that it
        /// exists, because the ScheduleTask test never writes to it.
        /// </summary>
        private readonly string _target = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public void Dispose()
        {
            if (System.IO.Directory.Exists(_target))
            {
                System.IO.Directory.Delete(_target, true);
            }
        }

        [Fact]
        public void DeployBatFile_WritesScriptAndBatchThatCallsIt()
        {
            var wrapper = new TaskServiceWrapper();

            var batchFile = wrapper.DeployBatFile(@"\\src\Project", _target, @"C:\Bin\Runner.exe", "Smoke", @"C:\Out");

            Assert.Equal(_target, Path.GetDirectoryName(batchFile));
            Assert.EndsWith(".bat", batchFile);
            var scriptFile = Assert.Single(System.IO.Directory.GetFiles(_target, "*.ps1"));
            Assert.Equal("@powershell -command \"&'" + scriptFile + "'\"", System.IO.File.ReadAllText(batchFile));
            var script = System.IO.File.ReadAllText(scriptFile);
            Assert.Contains(@"$AOT = 'C:\Bin\Runner.exe'", script);
            Assert.Contains("$tsList = $projectRoot+'\\" + Path.Combine("TestLists", "Smoke.aiilist") + "'", script);
            Assert.Contains(@"$sourcePath = '\\src\Project'", script);
            Assert.Contains("Copy-Item $sourcePath -Destination $destinationPath -Force -Recurse", script);
            Assert.Contains(@"&$AOT list=$tsList out='C:\Out'", script);
        }

        [Fact]
        public void DeployBatFile_NoResultFolder_OmitsOutAndDoublesQuotes()
        {
            var wrapper = new TaskServiceWrapper();

            wrapper.DeployBatFile(@"C:\O'Brien", _target, "Runner.exe", "Smoke", null);

            var script = System.IO.File.ReadAllText(Assert.Single(System.IO.Directory.GetFiles(_target, "*.ps1")));
            // PowerShell ends a single-quoted string at a quote, so the apostrophe in the path
            // must come out doubled.
            Assert.Contains(@"$sourcePath = 'C:\O''Brien'", script);
            Assert.Contains("&$AOT list=$tsList" + System.Environment.NewLine, script);
            Assert.DoesNotContain("out=", script);
        }

        [Fact]
        public void ScheduleTask_MachineNotReachable_Throws()
        {
            var wrapper = new TaskServiceWrapper();

            // The .invalid top-level domain never resolves, so the call fails without reaching a
            // real host; ThrowsAny accepts any exception type.
            Assert.ThrowsAny<System.Exception>(() => wrapper.ScheduleTask("no-such-machine.invalid", @"C:\Temp\TaskRun.bat", "LAB", "user", "secret"));
        }
    }
}
