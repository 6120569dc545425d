/*
 * Persistent game-wide singleton holding AI opponent choices, shared icons and a free-coins
 * cooldown. The time of the last claim is stored as six PlayerPrefs integers and read back on
 * Awake to work out the seconds still remaining. Update counts that number down, and GetFreeCoins
 * restarts it and grants coins.
 */
using UnityEngine;
using UnityEngine.UI;

public class Global : MonoBehaviour
{
    private string Year = "NEXT_Year";
    private string Month = "NEXT_Month";
    private string Day = "NEXT_Day";
    private string Hour = "NEXT_Hour";
    private string Minute = "NEXT_Minute";
    private string Second = "NEXT_Second";
    public static Global Instance;
    public int nextFreeCoinsTime;
    float timer;
    public string[] ainames = {"SuperHero", "GoodGuy", "King", "Strong",
        "Phil", "AgentZ", "Clever", "Sword", "SuperMan", "Candy",
        "CrushBoy", "RunRunRun", "Bang", "BigBang", "Stark",
        "Lannister", "Baratheon", "Targaryen", "Joffrey", "Arryn", "Tully", "Tyrell", "Highgarden", "Greyjoy", "Martell", "Kingsguard",
        "Freedom", "Dominic", "Brian", "Deckard", "Luke", "Letty", "Sean", "Mia", "Roman", "Neela", "Sheppard",
        "Tej", "Jimmy", "Jasmine", "Tony", "Passion", "Furious", "Fast", "Vin", "Dwayne", "Eva", "Cole" };

    public Sprite[] Icons;
    public int aiNameID;
    public int aiIconID;
    public int aiWeaponID;

    public Sprite AiIcon
    {
        get
        {
            // aiIconID and aiNameID must be valid indexes into Icons and ainames.
            return Icons[aiIconID];
        }
    }
    public string AiName
    {
        get
        {
            return ainames[aiNameID];
        }
    }

    public Sprite PlayerIcon
    {
        get
        {
            return Icons[PlayerManager.Instance.PlayerIconId];
        }
    }
    public System.DateTime lastSign;
    public int playerId;

    void Awake()
    {
        // The first instance survives scene loads, and any later copy destroys its own GameObject
        // so only one Global stays alive.
        if (Instance == null)
        {
            Instance = this;
            Application.targetFrameRate = 60;
        }
        else
        {
            Destroy(this.gameObject);
            return;
        }

        DontDestroyOnLoad(this.gameObject);

        // Any part that was never saved falls back to the default given beside it.
        lastSign=new System.DateTime(PlayerPrefs.GetInt(Year,2018),PlayerPrefs.GetInt(Month, System.DateTime.Now.Month), PlayerPrefs.GetInt(Day, System.DateTime.Now.Day), PlayerPrefs.GetInt(Hour, System.DateTime.Now.Hour), PlayerPrefs.GetInt(Minute, System.DateTime.Now.Minute), PlayerPrefs.GetInt(Second, System.DateTime.Now.Second));

        System.TimeSpan resultSpan = System.DateTime.Now - lastSign;
        if (resultSpan.TotalHours > 1)
        {
            nextFreeCoinsTime = 0;
        }
        else
        {
            // The cooldown is 3599 seconds minus the time already passed. For example, a claim 600
            // seconds ago leaves 2999.
            nextFreeCoinsTime = 3599 - (int)resultSpan.TotalSeconds;
        }
    }

    public void GetFreeCoins()
    {
        // Stores the current time so the next Awake can compute the remaining cooldown.
        nextFreeCoinsTime = 3599;
        PlayerPrefs.SetInt(Year, System.DateTime.Now.Year);
        PlayerPrefs.SetInt(Month, System.DateTime.Now.Month);
        PlayerPrefs.SetInt(Day, System.DateTime.Now.Day);
        PlayerPrefs.SetInt(Hour, System.DateTime.Now.Hour);
        PlayerPrefs.SetInt(Minute, System.DateTime.Now.Minute);
        PlayerPrefs.SetInt(Second, System.DateTime.Now.Second);
        PlayerManager.Instance.AddCoins(500);
    }

    public static int adNum;

    void Update()
    {
        if (nextFreeCoinsTime>0)
        {

        timer += Time.deltaTime;
        // Subtracting 1 instead of resetting to zero keeps the leftover fraction, so the countdown
        // does not drift.
        if (timer > 1)
        {
            timer -= 1;
            nextFreeCoinsTime--;
        }
        }
    }

    [HideInInspector]
    public OpenPanel OpenMap;
}
