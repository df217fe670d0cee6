// Stand-in for the Task Scheduler wrapper (namespace Microsoft.Win32.TaskScheduler), whose served
// package drives Windows' Task Scheduler service, which these machines lack. It holds only the
// members that ElvoRa calls, and keeps each registered task as a text file <name>.task in the folder
// that the environment variable TASKSCHEDULER_FOLDER names (by default TaskScheduler in the user's
// application data folder).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Microsoft.Win32.TaskScheduler
{
    [Flags]
    public enum DaysOfTheWeek : short
    {
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64,
        AllDays = 127
    }

    public enum TaskInstancesPolicy
    {
        Parallel,
        Queue,
        IgnoreNew,
        StopExisting
    }

    public class TaskService
    {
        public static TaskService Instance { get; } = new TaskService();

        public bool Connected => Directory.Exists(Folder);

        internal static string Folder => Environment.GetEnvironmentVariable("TASKSCHEDULER_FOLDER") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TaskScheduler");

        public TaskFolder GetFolder(string folderName)
        {
            Directory.CreateDirectory(Folder);
            return new TaskFolder();
        }

        public TaskDefinition NewTask() => new TaskDefinition();
    }

    public class Task
    {
        public string Name { get; internal set; }
    }

    public class TaskFolder
    {
        private static string TaskFile(string name) => Path.Combine(TaskService.Folder, name + ".task");

        public IEnumerable<Task> GetTasks() => Directory.GetFiles(TaskService.Folder, "*.task").Select(f => new Task { Name = Path.GetFileNameWithoutExtension(f) }).ToList();

        public void DeleteTask(string name, bool exceptionOnNotExists)
        {
            if (File.Exists(TaskFile(name))) File.Delete(TaskFile(name));
            else if (exceptionOnNotExists) throw new FileNotFoundException("Task " + name + " does not exist.");
        }

        public Task RegisterTaskDefinition(string path, TaskDefinition definition)
        {
            List<string> lines = new List<string>
            {
                "Name: " + path,
                "Description: " + definition.RegistrationInfo.Description,
                "Author: " + definition.RegistrationInfo.Author,
                "Enabled: " + definition.Settings.Enabled
            };
            lines.AddRange(definition.Triggers.Select(t => "Trigger: " + t));
            lines.AddRange(definition.Actions.Select(a => "Action: " + a));
            File.WriteAllLines(TaskFile(path), lines);
            return new Task { Name = path };
        }
    }

    public class TaskDefinition
    {
        public RegistrationInfo RegistrationInfo { get; } = new RegistrationInfo();
        public TaskSettings Settings { get; } = new TaskSettings();
        public List<Trigger> Triggers { get; } = new List<Trigger>();
        public ActionCollection Actions { get; } = new ActionCollection();
    }

    public class RegistrationInfo
    {
        public string Description { get; set; }
        public string Author { get; set; }
    }

    public class TaskSettings
    {
        public bool Enabled { get; set; }
        public bool Hidden { get; set; }
        public TimeSpan ExecutionTimeLimit { get; set; }
        public TaskInstancesPolicy MultipleInstances { get; set; }
        public bool DisallowStartIfOnBatteries { get; set; }
        public bool AllowHardTerminate { get; set; }
        public bool StartWhenAvailable { get; set; }
        public bool RunOnlyIfNetworkAvailable { get; set; }
        public bool AllowDemandStart { get; set; }
        public bool RunOnlyIfIdle { get; set; }
        public bool WakeToRun { get; set; }
        public ProcessPriorityClass Priority { get; set; }
        public IdleSettings IdleSettings { get; } = new IdleSettings();
    }

    public class IdleSettings
    {
        public bool StopOnIdleEnd { get; set; }
        public bool RestartOnIdle { get; set; }
    }

    public abstract class Trigger
    {
        public bool Enabled { get; set; }
        public DateTime StartBoundary { get; set; }
    }

    public class WeeklyTrigger : Trigger
    {
        public WeeklyTrigger(DaysOfTheWeek daysOfWeek, short weeksInterval)
        {
            DaysOfWeek = daysOfWeek;
            WeeksInterval = weeksInterval;
        }

        public DaysOfTheWeek DaysOfWeek { get; set; }
        public short WeeksInterval { get; set; }

        public override string ToString() => $"weekly every {WeeksInterval} week(s) on {DaysOfWeek} at {StartBoundary:HH:mm} from {StartBoundary:yyyy-MM-dd}";
    }

    public class ExecAction
    {
        public string Path { get; set; }
        public string Arguments { get; set; }
        public string WorkingDirectory { get; set; }

        public override string ToString() => Path + " " + Arguments;
    }

    public class ActionCollection : List<ExecAction>
    {
        public ExecAction Add(string path, string arguments, string workingDirectory)
        {
            ExecAction action = new ExecAction { Path = path, Arguments = arguments, WorkingDirectory = workingDirectory };
            Add(action);
            return action;
        }
    }
}
