/*
 * Schedules a one-time Windows Task Scheduler task that runs an executable on a local or remote
 * machine, and separately generates the files such a task can launch. DeployBatFile writes a
 * PowerShell script that copies a test project into a fresh GUID-named folder and runs the test
 * runner on one test list. It also writes a batch file that starts that script, and returns the
 * batch file's path. The two public methods share no state, and each value embedded in the script
 * passes through QuotePowerShell.
 */
namespace Telerik.TestStudio.Windows.Scheduler.Common 
{
    using System;
    using System.Text;
    using System.IO;
    using Microsoft.Win32.TaskScheduler;

    public class TaskServiceWrapper
    {
        public void ScheduleTask(string machineName, string exeName, string domain = "", string username = "", string password = "")
        {
            // A failure to connect or register is thrown to the caller, and the connection is
            // released either way.
            using (TaskService taskService = new TaskService(machineName, username, domain, password))
            {
                TaskDefinition td = taskService.NewTask();

                td.RegistrationInfo.Description = "Telerik TestList Run Action";

                TimeTrigger timeTrigger = new TimeTrigger();
                // The trigger fires once, ten seconds after registration by local clock, and the
                // task is stopped if it runs longer than five minutes.
                timeTrigger.StartBoundary = DateTime.Now.AddSeconds(10);
                timeTrigger.ExecutionTimeLimit = TimeSpan.FromMinutes(5);
                td.Triggers.Add(timeTrigger);

                ExecAction execAction = new ExecAction(exeName, "", null);
                td.Actions.Add(execAction);

                // The registration name is fixed, so every call targets the same task in the root
                // folder.
                taskService.RootFolder.RegisterTaskDefinition("Telerik Test Studio run once task", td);
            }
        }

        public string DeployBatFile(string sourcePath, string targetPath, string runnerPath, string testListName, string resultOutFolder)
        {
            // The 32 hex digits name the copy folder and both generated files, keeping separate
            // deployments under one target path apart.
            var guid = Guid.NewGuid().ToString().Replace("-",string.Empty);
            var outFolder = Path.Combine(targetPath, guid);
            var scriptBuilder = new StringBuilder();
            scriptBuilder.AppendLine("# --------------------> Declarations start");
            scriptBuilder.AppendLine("# ArtOfTestRunner path");
            scriptBuilder.AppendLine(string.Format("$AOT = {0}", QuotePowerShell(runnerPath)));
            scriptBuilder.AppendLine();
            scriptBuilder.AppendLine("#ProjectRoot folder");
            scriptBuilder.AppendLine(string.Format("$projectRoot = {0}", QuotePowerShell(outFolder)));
            scriptBuilder.AppendLine();
            // For a test list named Smoke, this appends '\TestLists\Smoke.aiilist' to the project
            // root path.
            scriptBuilder.AppendLine(string.Format("$tsList = $projectRoot+{0}", QuotePowerShell("\\" + Path.Combine("TestLists", testListName + ".aiilist"))));
            scriptBuilder.AppendLine();
            scriptBuilder.AppendLine("# Copy from project source to destination folder");
            scriptBuilder.AppendLine(string.Format("$sourcePath = {0}", QuotePowerShell(sourcePath)));
            scriptBuilder.AppendLine(string.Format("$destinationPath = {0}", QuotePowerShell(outFolder)));
            scriptBuilder.AppendLine("Copy-Item $sourcePath -Destination $destinationPath -Force -Recurse");
            scriptBuilder.AppendLine();

            if (string.IsNullOrEmpty(resultOutFolder))
            {
                scriptBuilder.AppendLine("&$AOT list=$tsList");
            }
            else
            {
                scriptBuilder.AppendLine("&$AOT list=$tsList out=" + QuotePowerShell(resultOutFolder));
            }

            // Only the target path is created here; the GUID subfolder is created by Copy-Item
            // when the script runs.
            Directory.CreateDirectory(targetPath);
            var scriptFilePath = Path.Combine(targetPath, "TaskScript" + guid + ".ps1");
            File.WriteAllText(scriptFilePath, scriptBuilder.ToString());

            // For a script at C:\t\TaskScriptX.ps1, this writes @powershell -command
            // "&'C:\t\TaskScriptX.ps1'"; the @ stops cmd from echoing the line.
            var commandToWrite = string.Format("@powershell -command \"&{0}\"", QuotePowerShell(scriptFilePath));
            var batchFilePath = Path.Combine(targetPath, "TaskRun" + guid + ".bat");
            File.WriteAllText(batchFilePath, commandToWrite);

            return batchFilePath;
        }

        private static string QuotePowerShell(string value)
        {
            // PowerShell escapes a quote inside a single-quoted string by doubling it, and it also
            // treats these typographic quote characters as single quotes. So O'Brien becomes
            // 'O''Brien', and null becomes ''.
            var escaped = (value ?? string.Empty)
                .Replace("'", "''")
                .Replace("\u2018", "\u2018\u2018")
                .Replace("\u2019", "\u2019\u2019")
                .Replace("\u201A", "\u201A\u201A")
                .Replace("\u201B", "\u201B\u201B");
            return "'" + escaped + "'";
        }
    }
}
