/*
 * Runs one axe-throwing scene and hands every decision about turns and scoring to the GameControl
 * that Start creates for the current map's mode. Start keeps only the level object that mode uses
 * and moves Breath 10 units past it on z. A throw runs in a fixed order. SetWindVane stores a wind
 * direction and strength, and Shoot reads them to spawn the axe and start the follow camera. OnHit
 * or OnHitNull then scores the throw and starts ShanSuo, which about 2.5 s later calls ShootEnd to
 * bring the player back and let the control choose the next turn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class GamePlay : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so that the controls, the player and the input code can reach this component
    /// through GamePlay.Instance.
    /// </summary>
    public static GamePlay Instance;
    public PlayerController m_Player;

    public AIControl m_AIControl;

    public Camera m_PlayerCamera;

    public SpecialCameraPoint m_SpecialCameraPoint;

    public SpecialCamera m_SpecialCamera;

    public GameObject[] Axes;

    public GameControl m_GameControl;


    /// <summary>
    /// Holds every axe that Shoot spawns until ClearAxe destroys them. The axes are not removed
    /// after they land.
    /// </summary>
    private List<GameObject> m_AxeList;

    public GameObject DuizhanLevelObj;

    public GameObject[] Levels;
    private GameObject currentLevelGo;

    public GameObject Breath;

    /// <summary>
    /// When true, SetWindVane still works out the wind used by Shoot but does not create the vane
    /// display.
    /// </summary>
    public bool wufeng = false;

    /// <summary>
    /// Read by PlayerController.SetAiOrPlayer, which zooms the player's aim to a field of view of
    /// 10 instead of 20 when this is set.
    /// </summary>
    public bool fangda;

    /// <summary>
    /// x, y and strength are written only by SetWindVane and read by Shoot, so each throw uses the
    /// wind from the last SetWindVane call.
    /// </summary>
    private float x;
    private float y;
    private float strength;

    private void Awake()
    {
        Instance = this;
        // The scene starts in aiming view: the player is shown and the follow camera is hidden
        // until Shoot activates it through SetStartPoint.
        m_Player.gameObject.SetActive(true);
        m_SpecialCamera.gameObject.SetActive(false);
    }
    // Use this for initialization
    void Start()
    {
        if (Singleton<MapManager>.Instance.currentMap.Mode == GameMode.TiaoZhan)
        {
            // LevelId is used directly as an index into Levels, so it must lie within the array.
            currentLevelGo = Levels[Singleton<MapManager>.Instance.currentMap.LevelId];
            var pos = Breath.transform.position;
            pos.z = currentLevelGo.transform.position.z + 10;
            Breath.transform.position = pos;
            for (int i = 0; i < Levels.Length; i++)
            {
                // Compares references. Every level other than the chosen one is destroyed.
                if (currentLevelGo != Levels[i])
                {
                    Destroy(Levels[i].gameObject);
                }
            }
            Destroy(DuizhanLevelObj);

        }
        else
        {
            var pos = Breath.transform.position;
            pos.z = DuizhanLevelObj.transform.position.z + 10;
            Breath.transform.position = pos;
            for (int i = 0; i < Levels.Length; i++)
            {
                Destroy(Levels[i].gameObject);
            }
            Levels = null;
            DuizhanLevelObj.SetActive(true);
        }

        // axeNum must be set before OnBeforeGameStart, because the controls read it when their
        // first turn starts.
        m_GameControl = GameControl.CreateGameControl(Singleton<MapManager>.Instance.currentMap.Mode);

        m_GameControl.axeNum = Singleton<MapManager>.Instance.currentMap.AxeNum;

        m_GameControl.OnBeforeGameStart();

        m_AxeList = new List<GameObject>();

    }

    // Update is called once per frame
    void Update()
    {
        m_GameControl.GameUpdate();
    }

    /// <summary>
    /// 游戏开始时设置风向仪的朝向和强度
    /// </summary>
    public void SetWindVane()
    {
        Vector3 eulerAngle;
        eulerAngle.x = eulerAngle.y = 0;
        eulerAngle.z = 0f;

        // The int overload of Random.Range excludes its upper bound, so this picks one of the six
        // cases 0 to 5.
        switch (UnityEngine.Random.Range(0, 6))
        {
            case 0:
                eulerAngle.z = +89f; break;
            case 1:
                eulerAngle.z = +45f; break;
            case 2:
                eulerAngle.z = +135f; break;

            case 3:
                eulerAngle.z = -45f; break;
            case 4:
                eulerAngle.z = -89f; break;
            case 5:
                eulerAngle.z = -135f; break;


        }

        // The object is rotated only so that transform.up can be read, and it is reset at 129. For
        // z = +45, up is (-0.707, 0.707, 0), which gives x = -0.707 and y = 0.707.
        transform.rotation = Quaternion.Euler(eulerAngle);

        x = Vector3.Dot(transform.up, Vector3.right);
        y = Vector3.Dot(transform.up, Vector3.up);

        // The float overload includes both ends, so strength lies between 0.1 and 1.
        strength = Random.Range(0.1f, 1f);

        transform.rotation = Quaternion.Euler(Vector3.zero);

        if (!wufeng)
        {
            SystemCtrlBase<GameCtrl>.Instance.CreateWindVane(eulerAngle, strength.ToString("0.0"));
        }
    }



    public void Shoot(int weaponid)
    {
        GameObject Axe = Instantiate(Axes[weaponid], m_Player.transform.position, m_Player.transform.rotation);
        // Wind force is half the strength, reduced by the weapon's Power taken as a percentage.
        // For example, strength 0.8 with Power 40 gives 0.8 × 0.5 × 0.6 = 0.24, and Power 100
        // gives no wind at all.
        Axe.GetComponent<AxeMove>().SetWind(x, y, strength * 0.5f * (1 - Singleton<WeaponManager>.Instance.CurrentWeapon.Power / 100f));
        m_Player.gameObject.SetActive(false);
        m_PlayerCamera.fieldOfView = 60;
        // The follow camera starts at a randomly chosen entry of points and tracks the new axe.
        m_SpecialCamera.SetStartPoint(Axe.transform, m_SpecialCameraPoint.points[Random.Range(0, m_SpecialCameraPoint.points.Length)].position);
        m_SpecialCameraPoint.OnStart();

        // The axe count drops before OnShoot, so the control sees the count that remains after
        // this throw.
        m_GameControl.axeNum--;

        m_GameControl.OnShoot();

        m_AxeList.Add(Axe);
    }

    public void OnHit(Vector3 hitPoint, string hitObjName, Material ma)
    {
        // This coroutine is what later calls ShootEnd. Without it the turn would never advance.
        StartCoroutine(ShanSuo(ma));

        EZCameraShake.CameraShaker.Instance.ShakeOnce(3f, 3f, 0, 0.8f);

        m_SpecialCameraPoint.StopMove();
        m_SpecialCamera.SetEndPoint(hitPoint);
        int score;
        // The name of the hit object gives the score. The names 1 to 5 and 8 score their own
        // number, and any other name scores -1 with the miss sound.
        switch (hitObjName)
        {
            case "1":
                score = 1; SoundManager.Instance.PlayAudio(MusicName.Sound_Points_1);
                break;
            case "2":
                score = 2; SoundManager.Instance.PlayAudio(MusicName.Sound_Points_2);
                break;
            case "3":
                score = 3; SoundManager.Instance.PlayAudio(MusicName.Sound_Points_3);
                break;
            case "4":
                score = 4; SoundManager.Instance.PlayAudio(MusicName.Sound_Points_4);
                break;
            case "5":
                score = 5; SoundManager.Instance.PlayAudio(MusicName.Sound_Points_5);
                break;
            case "8":
                score = 8; SoundManager.Instance.PlayAudio(MusicName.Sound_Points_8);
                break;
            default:
                score = -1; SoundManager.Instance.PlayAudio(MusicName.Sound_MissShoot);
                break;
        }

        m_GameControl.ShootHit(score);
    }
    /// <summary>
    /// Runs when a throw hits nothing. It scores -1 with no shake, sound or camera end point, but
    /// still runs ShanSuo so that ShootEnd follows.
    /// </summary>
    public void OnHitNull()
    {
        StartCoroutine(ShanSuo(null));
        m_SpecialCameraPoint.StopMove();
        m_GameControl.ShootHit(-1);

    }

    /// <summary>
    /// Stops the camera anchor, restores the player's aim state and then lets the mode's control
    /// pick the next turn or end the game.
    /// </summary>
    public void ShootEnd()
    {
        m_SpecialCameraPoint.OnEnd();

        m_Player.Recover();

        m_GameControl.ShootEnd();
    }

    public void ClearAxe()
    {
        for (int i = 0; i < m_AxeList.Count; i++)
        {
            Destroy(m_AxeList[i]);
        }
        m_AxeList.Clear();
    }

    /// <summary>
    /// Waits 0.5 s, then for 2 s moves f back and forth between white and red at 4 units per
    /// second. Because f starts at 0 and falls first, it flips to rising on the first frame, and
    /// Color.Lerp clamps any value outside 0 to 1. When ma is null only the timing runs, so
    /// ShootEnd still follows.
    /// </summary>
    public IEnumerator ShanSuo(Material ma)
    {
        bool hasMa = false;
        if (ma != null)
        {
            hasMa = true;
        }
        yield return new WaitForSeconds(0.5f);

        float timer = 2;
        float f = 0;
        bool add = false;
        while (timer > 0)
        {
            if (add)
            {
                f += Time.deltaTime * 4;
                if (f > 1)
                {
                    add = false;
                }
            }
            else
            {
                f -= Time.deltaTime * 4;
                if (f < 0)
                {
                    add = true;
                }
            }
            if (hasMa)
                ma.SetColor("_Color", Color.Lerp(Color.white, Color.red, f));
            timer -= Time.deltaTime;
            // A value that is not a yield instruction resumes the coroutine on the next frame, so
            // the loop steps once per frame.
            yield return 1f;
        }
        if (hasMa)
            ma.SetColor("_Color", Color.white);

        ShootEnd();
    }

}
