/*
 * Gives each xUnit test a fresh game. The constructor resets the engine, PlayerPrefs and the
 * game's static fields, subscribes to the log, then builds the scene through Host. Tests drive the
 * game with Do and read its state through the lookup helpers. Dispose unsubscribes from the static
 * event, so later tests' lines don't reach this test's Log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on the scene that the start builds, with PlayerPrefs empty and the game's
/// statics as at launch; Log holds what the game wrote through Debug.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly List<string> Log = new List<string>();

    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        AndroidJavaObject.PayAnswer = "1";
        GameData.LsLightNum = 0;
        GameData.LsMapPiece.Clear();
        GameData.LsTreasure.Clear();
        ChooseLVCtrl.CurrentLV = 1;
        PlotManager.bo_Plot = false;
        PlotManager.PlotID = 0;
        AdventureCtrl.LN = 0;
        GameManager.Bo_Adv = true;
        GameManager.Bo_Share = false;
        GameManager.GoldAdCount = 0;
        ResurrectPos.bo_Resurrect = false;
        CameraCtrl.bo_move = true;
        TeachCtrl.CurrentHelpID = 0;
        // Subscribed before Host.Build so that lines written while the scene is built also land in
        // Log.
        Application.logMessageReceived += OnLog;
        Host.Build();
    }

    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
    }

    private void OnLog(string message, string stackTrace, LogType type)
    {
        Log.Add(message);
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Host.Run(command);
    }

    protected static GameObject Obj(string name)
    {
        return Engine.Find(name);
    }

    protected static bool Shown(string name)
    {
        return Obj(name).activeInHierarchy;
    }

    protected static string Text(string name)
    {
        return Obj(name).GetComponent<TextMesh>().text;
    }

    protected static string Row(int row)
    {
        return LanguageManager.Array[row][0];
    }

    /// <summary>
    /// True when any captured line contains the part anywhere, not only when a whole line matches
    /// it.
    /// </summary>
    protected bool Logged(string part)
    {
        return Log.Any(l => l.Contains(part));
    }
}
