/*
 * Runs Valheim console commands automatically through BepInEx and Harmony. On load it binds two
 * boolean config entries and applies the static postfix patches declared below. The Console.Awake
 * postfix runs "devcommands" once per process. The Game.Start postfix clears a flag, so the next
 * local-player update with a console instance runs "debugmode" and "god", each only if its config
 * entry is true.
 */
using BepInEx;
using BepInEx.Configuration;
using HarmonyLib;
using UnityEngine;

[BepInPlugin("evbetix.autodevcommands", "AutoDevcommands", "1.0.0")]
[BepInProcess("valheim.exe")]
public class AutoDevcommandsPlugin : BaseUnityPlugin
{
    public static ConfigEntry<bool> configDebugMode;
    public static ConfigEntry<bool> configGod;
    public static BepInEx.Logging.ManualLogSource Log;
    /// <summary>
    /// Static and never reset, so Console.Awake firing again does not repeat devcommands.
    /// </summary>
    private static bool hasRunDevCommands = false;
    private static bool hasExecutedWorldCommands = false;

    private void Awake()
    {
        Log = Logger;
        configDebugMode = Config.Bind("General", "debugmode", true,
            "Automatically enter the debugmode command when entering the world");
        configGod = Config.Bind("General", "god", true,
            "Automatically enter the god command when entering the world");
        Harmony.CreateAndPatchAll(typeof(AutoDevcommandsPlugin));
        Log.LogInfo("AutoDevcommands plugin loaded successfully.");
    }

    [HarmonyPatch(typeof(Console), "Awake")]
    [HarmonyPostfix]
    private static void ConsoleAwakePostfix()
    {
        if (!hasRunDevCommands && Console.instance != null)
        {
            hasRunDevCommands = true;
            Console.instance.TryRunCommand("devcommands");
            Log.LogInfo("AutoDevcommands: devcommands executed at main menu.");
        }
    }

    [HarmonyPatch(typeof(Game), "Start")]
    [HarmonyPostfix]
    private static void GameStartPostfix()
    {
        hasExecutedWorldCommands = false;
    }

    [HarmonyPatch(typeof(Player), "Update")]
    [HarmonyPostfix]
    private static void PlayerUpdatePostfix(Player __instance)
    {
        // Update runs for every player each frame; non-local players and handled sessions return
        // at once.
        if (__instance != Player.m_localPlayer || hasExecutedWorldCommands)
            return;
        if (Console.instance != null)
        {
            // Set before running, so the commands run at most once per Game.Start; a null console
            // retries next frame.
            hasExecutedWorldCommands = true;
            if (configDebugMode.Value)
            {
                Console.instance.TryRunCommand("debugmode");
                Log.LogInfo("AutoDevcommands: debugmode executed.");
            }
            if (configGod.Value)
            {
                Console.instance.TryRunCommand("god");
                Log.LogInfo("AutoDevcommands: god executed.");
            }
        }
    }
}
