/*
 * Builds the plugin once in the static constructor, then checks which commands reach the stub
 * Console, whose TryRunCommand prints each one as a line starting with "> ". All tests share that
 * plugin and its static state, such as configGod.
 */
using System.Linq;
using Xunit;

public class PluginTests
{
    static PluginTests() => new AutoDevcommandsPlugin().SendMessage("Awake");

    /// <summary>
    /// Captures stdout while act runs and joins the text after "&gt; " from each such line with
    /// spaces, so a run with no commands gives an empty string.
    /// </summary>
    static string Commands(System.Action act)
    {
        var console = System.Console.Out;
        var output = new System.IO.StringWriter();
        System.Console.SetOut(output);
        act();
        System.Console.SetOut(console);
        return string.Join(" ", output.ToString().Split('\n').Where(l => l.StartsWith("> ")).Select(l => l[2..]));
    }

    [Fact]
    public void MainMenuRunsDevcommandsOnce() =>
        Assert.Equal("devcommands", Commands(() => { new Console().SendMessage("Awake"); new Console().SendMessage("Awake"); }));

    [Fact]
    public void EachWorldEntryRunsItsCommandsOnce()
    {
        var player = Player.m_localPlayer = new Player();
        void Enter() { new Game().SendMessage("Start"); player.SendMessage("Update"); }
        Console.instance = null;
        Assert.Empty(Commands(Enter));
        Console.instance = new Console();
        Assert.Empty(Commands(() => new Player().SendMessage("Update")));
        // Two updates of the local player still give only one set of commands.
        Assert.Equal("debugmode god", Commands(() => { player.SendMessage("Update"); player.SendMessage("Update"); }));
        Assert.Equal("debugmode god", Commands(Enter));
        AutoDevcommandsPlugin.configGod.Value = false;
        Assert.Equal("debugmode", Commands(Enter));
    }
}
