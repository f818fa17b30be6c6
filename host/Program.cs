// The start: loads the boot scene (or the scene named as the first argument), then reads one command a line.
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        string prefs = Environment.GetEnvironmentVariable("SHMUP_PREFS")
            ?? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".shmup-prefs");
        string build = Environment.GetEnvironmentVariable("SHMUP_BUILD");
        if (!string.IsNullOrEmpty(build)) Boot.Type = (BuildType)Enum.Parse(typeof(BuildType), build, true);
        Session s = new Session(prefs, args.Length > 0 ? args[0] : "Boot");
        Console.WriteLine(s.Screen());
        string line;
        while (!s.Over && (line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "") continue;
            Console.WriteLine("> " + line);
            Console.WriteLine(s.Do(line));
        }
    }
}
