// Stand-ins for Unity, BepInEx, HarmonyX's CreateAndPatchAll and the game's classes.
using System;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        /// <summary>
        /// Unlike Unity, which logs an error when no method matches, this throws. It also reaches
        /// only this object, not the other components.
        /// </summary>
        public void SendMessage(string methodName) =>
            HarmonyLib.AccessTools.Method(GetType(), methodName).Invoke(this, null);
    }
}

namespace HarmonyLib
{
    public static class HarmonyX
    {
        extension(Harmony)
        {
            public static void CreateAndPatchAll(Type type) => new Harmony(type.FullName).CreateClassProcessor(type).Patch();
        }
    }
}

namespace BepInEx
{
    public class BepInPlugin(string GUID, string Name, string Version) : Attribute
    {
        public string GUID = GUID, Name = Name, Version = Version;
    }

    public class BepInProcess(string ProcessName) : Attribute
    {
        public string ProcessName = ProcessName;
    }

    public class BaseUnityPlugin : UnityEngine.MonoBehaviour
    {
        protected Logging.ManualLogSource Logger => new(Info.Name);
        protected Configuration.ConfigFile Config => new(Info.GUID + ".cfg");
        private BepInPlugin Info => GetType().GetCustomAttribute<BepInPlugin>();
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource(string name)
    {
        public void LogInfo(object data) => System.Console.WriteLine($"[Info:{name}] {data}");
    }
}

namespace BepInEx.Configuration
{
    public class ConfigFile(string path)
    {
        /// <summary>
        /// Ignores section and description and never writes the file, unlike BepInEx, which saves
        /// defaults to the config.
        /// </summary>
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
        {
            foreach (var line in File.Exists(path) ? File.ReadAllLines(path) : [])
                if (line.Split('=') is [var name, var value] && name.Trim() == key)
                    return new() { Value = (T)Convert.ChangeType(value.Trim(), typeof(T)) };
            return new() { Value = defaultValue };
        }
    }

    public class ConfigEntry<T> { public T Value; }
}

public class Console : UnityEngine.MonoBehaviour
{
    public static Console instance;
    private void Awake() => instance = this;
    public void TryRunCommand(string text) => System.Console.WriteLine("> " + text);
}

public class Game : UnityEngine.MonoBehaviour
{
    private void Start() { }
}

public class Player : UnityEngine.MonoBehaviour
{
    public static Player m_localPlayer;
    private void Update() { }
}
