/// <summary>
/// Holds twenty string constants, each equal to its own name, for use as event keys. Their string
/// type matches the key type of UIDispatcher, so they can be passed to its AddEventListener and
/// Dispatch.
/// </summary>
public class ConstDefine
{
    public const string UpdateIconName = "UpdateIconName";
    public const string ChangeIconName = "ChangeIconName";
    public const string UpdateCoins = "UpdateCoins";
    public const string WatchVideo_AddCoins = "WatchVideo_AddCoins";
    public const string WatchVideo_PlayGame = "WatchVideo_PlayGame";
    public const string OpenBout = "OpenBout";
    public const string OpenSprint = "OpenSprint";
    public const string OpenMenu = "OpenMenu";
    public const string OpenNetGame = "OpenNetGame";
    public const string OpenMap = "OpenMap";
    public const string OpenMiniGame = "OpenMiniGame";
    public const string OpenWeapon = "OpenWeapon";
    public const string BuyWeapon = "BuyWeapon";
    public const string EquipWeapon = "EquipWeapon";
    public const string BuyItem = "BuyItem";
    public const string LoadGameScene = "LoadGameScene";
    public const string NetLoadGameScene = "NetLoadGameScene";
    public const string GameOver = "GameOver";
    public const string UsedWuFeng = "UsedWuFeng";
    public const string UsedFangDa = "UsedFangDa";
}
