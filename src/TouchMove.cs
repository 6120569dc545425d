using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Reads full-screen pointer input. While control is allowed, a press shows the joystick at the
/// touch point and fires ClickDown, drags go to the joystick, and release hides the joystick and
/// fires ClickUp with the current weapon's id. While control is refused, a press only passes its
/// screen position to the handler given to SetNotControl. Recover hides the joystick without firing
/// ClickUp.
/// </summary>
public class TouchMove : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
    public static TouchMove Instance;



    public Joystick moveJoys;

    /// <summary>
    /// Set only by an accepted press, so drags and releases that follow a refused press are
    /// ignored.
    /// </summary>
    bool isDown;

    public System.Action ClickDown;
    public System.Action<int> ClickUp;

    private bool canControl;

    private System.Action<Vector3> NotCanControlAction;

    void Awake()
    {
        Instance = this;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!canControl)
        {
            if (NotCanControlAction != null)
            {
                NotCanControlAction(eventData.position);
            }
            return;
        }


        isDown = true;
        moveJoys.gameObject.SetActive(true);
        moveJoys.transform.parent.gameObject.SetActive(true);

        // Centres the joystick knob and moves its base to the touch position.
        moveJoys.transform.localPosition = Vector3.zero;
        moveJoys.transform.parent.position = eventData.position;


        if (ClickDown != null)
        {
            ClickDown();
        }
    }



    public void OnDrag(PointerEventData eventData)
    {
        if (isDown)
        {
            moveJoys.OnDrag(eventData);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (!isDown)
        {
            return;
        }
        isDown = false;
        this.moveJoys.gameObject.SetActive(false);
        moveJoys.transform.parent.gameObject.SetActive(false);
        moveJoys.OnPointerUp(eventData);


        if (ClickUp != null)
        {
            ClickUp(Singleton<WeaponManager>.Instance.CurrentWeapon.Id);
        }
    }

    public void Recover()
    {
        isDown = false;
        this.moveJoys.gameObject.SetActive(false);
        moveJoys.transform.parent.gameObject.SetActive(false);
        moveJoys.OnPointerUp(null);
    }

    /// <summary>
    /// Refuses control and stores the handler. SetControl(true) allows control again but leaves the
    /// stored handler in place.
    /// </summary>
    public void SetNotControl(System.Action<Vector3> action)
    {
        canControl = false;
        NotCanControlAction = action;
    }


    public void SetControl(bool canControl)
    {
        this.canControl = canControl;
    }
}
