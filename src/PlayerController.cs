/*
 * Handles the thrower's aim and throw from the press and release callbacks that Start registers on
 * TouchMove. While the press is held, Update eases the camera's field of view toward the zoom
 * target, scales joystick input by aimFactor, turns the thrower using a smoothed average of recent
 * angles and reports the hold time to the UI. Releasing after more than 1 s asks GamePlay.Shoot to
 * throw, and a shorter press only returns to idle. Recover and NotShoot reset the aim after a
 * turn.
 */
using System.Collections.Generic;
using UnityEngine;
public class PlayerController : MonoBehaviour
{
    #region 变量
    [Header("X Axis")]
    public float sensitivityX = 4F;
    [Header("Y Axis")]
    public float sensitivityY = 4F;

    [Range(-360, 360)]
    public float maximumY = 60F;
    [Range(-360, 360)]
    public float minimumY = -60F;

    [Range(-360, 360)]
    public float maximumX = 60F;
    [Range(-360, 360)]
    public float minimumX = -60F;
    /// <summary>
    ///Frame counter
    /// </summary>
    [Space]
    public int frameCounter = 10;

    private float rotationX;
    private float rotationY;

    private float rotAverageX;
    private float rotAverageY;

    private List<float> rotArrayX = new List<float>();
    private List<float> rotArrayY = new List<float>();

    public Quaternion xQuaternion;
    public Quaternion yQuaternion;
    public Quaternion originalRotation;

    public Animation m_Animation;

    public GameObject[] weapons;

    private bool down;

    private float timer = 0;

    /// <summary>
    /// Set through SetAiOrPlayer. When true, presses skip the breath sound, the zoom update and the
    /// crosshair.
    /// </summary>
    private bool aiControl;

    public bool show;
    #endregion

    // Use this for initialization
    void Start()
    {
        originalRotation = transform.localRotation;
        TouchMove.Instance.ClickUp = ClickUp;
        TouchMove.Instance.ClickDown = ClickDown;
    }
    /// <summary>
    /// The zoom target is 20 for the AI. For the player it is 10 when GamePlay.fangda is set and 20
    /// otherwise.
    /// </summary>
    public void SetAiOrPlayer(bool ai)
    {
        aiControl = ai;
        if (!ai)
        {
            if (GamePlay.Instance.fangda)
            {
                fieldOfView = 10;

            }
            else
            {
                fieldOfView = 20;
            }
        }
        else
        {
            fieldOfView = 20;

        }

    }
    // Update is called once per frame
    void Update()
    {
        if (down)
        {
            timer += Time.deltaTime;

            // The breath sound plays once per press, as soon as a player's hold passes 1 s.
            if (timer > 1 && !aiControl &&  playAudioBreath)
            {
                playAudioBreath = false;
                SoundManager.Instance.PlayAudio(MusicName.Sound_Breath);
            }


            // Eases toward the zoom target while held and back to 60 when released. aimFactor
            // follows the actual field of view.
            GamePlay.Instance.m_PlayerCamera.fieldOfView = Mathf.Lerp(GamePlay.Instance.m_PlayerCamera.fieldOfView, fieldOfView, Time.deltaTime);
            UpdateAimFactor(GamePlay.Instance.m_PlayerCamera.fieldOfView);
            PlayerRotate(TouchMove.Instance.moveJoys.TouchedAxis.x, TouchMove.Instance.moveJoys.TouchedAxis.y);
            SystemCtrlBase<GameCtrl>.Instance.UpdateAimPos(timer);

        }
        else
        {
            // After release the field of view eases back toward 60 rather than jumping to it.
            GamePlay.Instance.m_PlayerCamera.fieldOfView = Mathf.Lerp(GamePlay.Instance.m_PlayerCamera.fieldOfView, 60, Time.deltaTime);
        }
    }
    public void ClickDown()
    {
        down = true;
        timer = 0;
        m_Animation.CrossFade("juqi");
        playAudioBreath = true;
        if (!aiControl)
        {
            // The zoom target follows fangda on each press, in a level as in a bout.
            SetAiOrPlayer(false);
            SystemCtrlBase<GameCtrl>.Instance.SetZhunXin(true);
        }
    }
    public void ClickUp(int weaponid)
    {
        down = false;
        // A hold must be longer than 1 s to throw. A shorter hold cancels and returns to daiji.
        if (timer > 1)
        {
            GamePlay.Instance.Shoot(weaponid);
            m_Animation.CrossFade("reng");
        }
        else
        {
            m_Animation.CrossFade("daiji");
        }
        timer = 0;
        SystemCtrlBase<GameCtrl>.Instance.SetZhunXin(false);
    }

    /// <summary>
    /// Cancels a turn without throwing, as on a timeout. It snaps the field of view to 60 and
    /// resets both the aim and the on-screen joystick.
    /// </summary>
    public void NotShoot()
    {
        down = false;
        m_Animation.CrossFade("daiji");
        timer = 0;
        GamePlay.Instance.m_PlayerCamera.fieldOfView = 60f;
        Recover();
        TouchMove.Instance.Recover();
    }
    private void PlayerRotate(float x, float y)
    {
        // aimFactor is fieldOfView * 0.01, so aiming slows as the view zooms: 0.6 at 60, 0.2 at 20.
        rotationX += x * sensitivityX * aimFactor;
        // The accumulated angle is wrapped once and then clamped to the configured range, which is
        // ±60 by default.
        rotationX = ClampAngle(rotationX, minimumX, maximumX);

        rotArrayX.Add(rotationX);
        if (rotArrayX.Count >= frameCounter)
        {
            rotArrayX.RemoveAt(0);
        }
        for (int i = 0; i < rotArrayX.Count; i++)
        {
            rotAverageX += rotArrayX[i];
        }
        // The window average smooths the motion. For example, stored angles of 10, 12 and 14 give
        // 12.
        rotAverageX /= rotArrayX.Count;
        rotationY += y * sensitivityY * aimFactor;
        rotationY = ClampAngle(rotationY, minimumY, maximumY);
        rotArrayY.Add(rotationY);
        if (rotArrayY.Count >= frameCounter)
        {
            rotArrayY.RemoveAt(0);
        }

        for (int j = 0; j < rotArrayY.Count; j++)
        {
            rotAverageY += rotArrayY[j];
        }
        rotAverageY /= rotArrayY.Count;
        xQuaternion = Quaternion.AngleAxis(rotAverageX, Vector3.up);
        yQuaternion = Quaternion.AngleAxis(rotAverageY, Vector3.left);
        // Turns about the up axis by the X average, then about the left axis by the Y average, on
        // top of the rotation captured in Start.
        transform.localRotation = originalRotation * xQuaternion * yQuaternion;
        // The averages are summed fresh on every call, so they must start again from zero.
        rotAverageX = 0;
        rotAverageY = 0;

    }

    private float aimFactor = 1;


    private bool playAudioBreath = true;


    /// <param name="angle">value between -360 and 360</param>
    /// <param name="min">value between -360 and 360</param>
    /// <param name="max">value between -360 and 360</param>
    private float ClampAngle(float angle, float min, float max)
    {
        // Wraps only once. For example, -370 becomes -10, while -800 becomes -440 and is then
        // clamped to min.
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp(angle, min, max);
    }

    private float fieldOfView = 20;

    public void UpdateAimFactor(float fieldOfView)
    {
        // Turns the current field of view into a speed factor for the aim.
        aimFactor = fieldOfView * 0.01f;
    }

    public void Recover()
    {
        timer = 0;
        gameObject.SetActive(true);
        m_Animation.Play("daiji");

        // Fresh lists and angles drop the aim history so the next aim starts from rest.
        rotationX = 0;
        rotationY = 0;
        rotArrayX = new List<float>();
        rotArrayY = new List<float>();
        rotAverageX = 0;
        rotAverageY = 0;
        xQuaternion = Quaternion.identity;
        yQuaternion = Quaternion.identity;
        transform.localRotation = Quaternion.Euler(Vector3.zero);
    }

    /// <summary>
    /// Treats weaponId as an index into weapons and shows only that entry. An id outside the array
    /// hides every weapon.
    /// </summary>
    public void SetWeaponById(int weaponId)
    {
        for (int i = 0; i < weapons.Length; i++)
        {
            if (weaponId != i)
            {
                weapons[i].SetActive(false);
            }
            else
            {
                weapons[i].SetActive(true);
            }
        }
    }
}
