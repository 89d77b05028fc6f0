/// <summary>
/// The game-wide state that the mission reads and clears: the chosen level and the flags that the
/// enemies, the runway and the menus raise.
/// </summary>
public static class GlovalScripts
{
    public static int Gv_LevelNum;
    public static bool show_label_flag;
    public static bool gloval_levelTargetOk;
    // A kill reported by an enemy; the mission consumes it.
    public static bool Denstorny_flag;
    public static bool landdingfindFlag;
    public static bool LanddingSuccesFlag;
    public static bool Levelsuccesflag;
    // Sound on, until the menu switches it off.
    public static bool soundBool = true;
}
