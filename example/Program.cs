// The host's part: builds the scene named on the command line (a mission may name the player's
// aircraft class second), runs frames in real time, and turns
// each typed line "Object.Method" into that message to the named object, as a button would.
// The menu's active view is printed when it changes. An empty line is ignored; "quit" or the end of the input ends the run.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length > 1) Scenes.AircraftType = args[1];
        Scenes.Register();
        Engine.LoadScene(args.Length > 0 ? args[0] : "menu");
        var lines = new BlockingCollection<string>();
        new Thread(() => { string l; while ((l = Console.ReadLine()) != null) lines.Add(l); lines.CompleteAdding(); }) { IsBackground = true }.Start();
        var clock = Stopwatch.StartNew();
        double last = 0;
        MenuView shown = null;
        while (true)
        {
            while (lines.TryTake(out string line))
                if (line.Trim() == "quit") { Quit(); return; }
                else Dispatch(line.Trim());
            if (lines.IsCompleted) { Quit(); return; }
            double now = clock.Elapsed.TotalSeconds;
            Engine.Frame((float)(now - last));
            last = now;
            if (MenuMaster.instance != null && MenuMaster.instance.ActiveMenuView != shown)
                Console.WriteLine($"[view] {(shown = MenuMaster.instance.ActiveMenuView).name}");
            Thread.Sleep(20);
        }
    }

    static void Dispatch(string line)
    {
        int dot = line.LastIndexOf('.');
        if (dot <= 0) return;
        GameObject target = GameObject.Find(line.Substring(0, dot));
        if (target == null) Console.WriteLine($"No object named {line.Substring(0, dot)}");
        else target.SendMessage(line.Substring(dot + 1));
    }

    static void Quit()
    {
        Engine.Broadcast("OnApplicationQuit");
    }
}
