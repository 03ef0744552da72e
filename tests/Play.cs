// Starts the game as the host does, in a fresh state each time: the game's and the stand-ins'
// statics are set back as a new process would have them, and saved progress goes to a file of its own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Reflection;
using Host;
using Platform;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    public static string PrefsFile;
    public static StringWriter Output;

    public static void Start(eEXTERNAL_Build_Type build = eEXTERNAL_Build_Type.Free, string prefs = null)
    {
        Fresh();
        Output = new StringWriter();
        Console.SetOut(Output);
        PrefsFile = prefs ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs.json");
        Game.Start(PrefsFile, build);
        Game.Wait(4);
    }

    // Each static field's starting value, or a maker of a new empty one, taken before any run.
    static readonly Dictionary<FieldInfo, Func<object>> Starting = new Dictionary<FieldInfo, Func<object>>();

    static Play()
    {
        foreach (Assembly assembly in new[] { typeof(GameManager).Assembly, typeof(Engine).Assembly })
            foreach (Type type in assembly.GetTypes())
            {
                if (type.ContainsGenericParameters) continue;
                RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (f.IsLiteral || f.IsInitOnly) continue;
                    object value = f.GetValue(null);
                    if (value is Array array) Starting[f] = () => Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    else if (value == null || value is string || value.GetType().IsValueType) Starting[f] = () => value;
                    else Starting[f] = () => Activator.CreateInstance(value.GetType());
                }
            }
    }

    static void Fresh()
    {
        foreach (KeyValuePair<FieldInfo, Func<object>> field in Starting) field.Key.SetValue(null, field.Value());
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands) Game.Run(command);
    }

    public static GameManager Gm { get { return GameManager._gameManagerInstance; } }

    public static string Screen(int manager)
    {
        ScreenManager m = new[] { Gm._ScreenManager, Gm._otherScreenManager, Gm._popUpScreen }[manager];
        GUIItemsManager[] shown = m.GetComponentsInChildren<GUIItemsManager>();
        return shown.Length == 0 ? null : shown[shown.Length - 1].name;
    }

    public static void Drive(float speed = 30)
    {
        Do("tap 3_PlayBtn", "wait 3", "speed " + speed);
    }

    public static CarController Car { get { return CarController._ScrCarController; } }

    public static int Coins { get { return DataHadler.TotalCoinCollected; } set { DataHadler.TotalCoinCollected = value; } }

    // Crashes the truck and waits for the continue screen.
    public static void Crash()
    {
        Do("roof", "wait 2.5");
    }

    public static string Printed()
    {
        string text = Output.ToString();
        Output.GetStringBuilder().Clear();
        return text;
    }
}
