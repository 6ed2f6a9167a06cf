#:project ../src/AutoDevcommands.csproj
#:property PublishAot=false
// Plays BepInEx, loading the plugin, and the game: the main menu, then two world entries.
new AutoDevcommandsPlugin().SendMessage("Awake");
new Console().SendMessage("Awake");
for (int i = 0; i < 2; i++)
{
    new Game().SendMessage("Start");
    Player.m_localPlayer = new Player();
    Player.m_localPlayer.SendMessage("Update");
    Player.m_localPlayer.SendMessage("Update");
}
