/// <summary>
/// Holds string constants for tag and sound names, so callers such as SoundManager.PlayAudio and
/// PlayBGM share one name instead of typing a literal. Each value is spelled exactly like its
/// constant's name, including odd spellings such as Sound_HeratBeat, and lookups compare the
/// string, not the constant name. Tag and MusicName hold only const fields and keep no state.
/// </summary>
public class Tag
{
    public const string Target = "Target";
    public const string Wood = "Wood";
    public const string Ground = "Ground";
    public const string Breath = "Breath";
}
/// <summary>
/// Background-music names go to SoundManager.PlayBGM from the lobby and play scenes, and effect
/// names such as Sound_Button go to PlayAudio.
/// </summary>
public class MusicName
{
    #region BG
    public const string Music_LOBBY = "Music_LOBBY";
    public const string Music_forest = "Music_forest";
    public const string Music_nightcit = "Music_nightcit";
    public const string Music_SnowIce = "Music_SnowIce";
    public const string Music_survival = "Music_survival";
    public const string Music_Water = "Music_Water";
    #endregion

    #region Effect
    public const string Sound_Button = "Sound_Button";
    #region Points
    /// <summary>
    /// Point sounds are numbered 1 to 5 and 8; there is no 6 or 7 constant.
    /// </summary>
    public const string Sound_Points_1 = "Sound_Points_1";
    public const string Sound_Points_2 = "Sound_Points_2";
    public const string Sound_Points_3 = "Sound_Points_3";
    public const string Sound_Points_4 = "Sound_Points_4";
    public const string Sound_Points_5 = "Sound_Points_5";
    public const string Sound_Points_8 = "Sound_Points_8";
    #endregion
    public const string Sound_MissShoot = "Sound_MissShoot";
    public const string Sound_Set1 = "Sound_Set1";
    public const string Sound_Set2 = "Sound_Set2";
    public const string Sound_Set3 = "Sound_Set3";
    public const string Sound_GLose = "Sound_GLose";
    public const string Sound_GWin = "Sound_GWin";
    public const string Sound_PVPStart = "Sound_PVPStart";
    public const string Sound_HeratBeat = "Sound_HeratBeat";
    public const string Sound_Breath = "Sound_Breath";
    public const string Sound_Throw_Fuzi = "Sound_Throw_Fuzi";
    public const string Sound_Hit_Wood = "Sound_Hit_Wood";
    public const string SoundResult_Lose_Human = "SoundResult_Lose_Human";
    public const string SoundResult_Win_Human = "SoundResult_Win_Human";
    public const string Sound_SettleRoundScore = "Sound_SettleRoundScore";

    #endregion
}
