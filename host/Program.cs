// The start: does the Unity player's part. Registers the scenes, loads the first one, runs about
// 30 frames a second in real time, prints the screen and turns typed lines into clicks and keys.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    static readonly ConcurrentQueue<string> lines = new ConcurrentQueue<string>();

    static void Main()
    {
        new Thread(ReadLines) { IsBackground = true }.Start();
        Scenes.Register();
        SceneManager.LoadScene("SplashS");
        Console.WriteLine("Type a button's number, esc (the back key), quit, or an empty line to show the screen again.");
        var clock = Stopwatch.StartNew();
        double last = 0;
        while (!Engine.quitRequested)
        {
            double now = clock.Elapsed.TotalSeconds;
            Engine.Frame((float)(now - last), TakeInput);
            last = now;
            GameScreen.Show(false);
            Thread.Sleep(33);
        }
    }

    static void ReadLines()
    {
        string line;
        while ((line = Console.ReadLine()) != null) lines.Enqueue(line.Trim());
        lines.Enqueue("quit");
    }

    static void TakeInput()
    {
        while (!Engine.quitRequested && lines.TryDequeue(out string line))
        {
            if (line == "quit") Application.Quit();
            else if (line == "esc") Input.Press(KeyCode.Escape);
            else if (line == "") GameScreen.Show(true);
            else if (int.TryParse(line, out int n) && n >= 1 && n <= GameScreen.Shown.Count) GameScreen.Shown[n - 1].onClick.Invoke();
            else Console.WriteLine("Type a button's number, esc, quit, or an empty line.");
        }
    }
}
