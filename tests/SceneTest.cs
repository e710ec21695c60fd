using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// Game state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from the game's starting values, on a new scene that the example builds.
/// </summary>
public abstract class SceneTest
{
    protected unsafe SceneTest()
    {
        // The runtime runs a static constructor only once, so each is called again directly,
        // after the fields it leaves at their defaults are cleared.
        foreach (var type in typeof(BaseUI).Assembly.GetTypes())
        {
            foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (!f.IsLiteral && !f.IsInitOnly)
                    f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            if (type.TypeInitializer != null && !type.ContainsGenericParameters)
                ((delegate*<void>)type.TypeInitializer.MethodHandle.GetFunctionPointer())();
        }
        Program.BuildScene();
    }

    protected static T Window<T>(string type) where T : BaseUI => (T)Program.Window(type);

    protected static bool Logged(string line) => Debug.Logged.Contains(line);
}
