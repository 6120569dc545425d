/*
 * Flies a thrown axe forward with wind drift and spin, probing 0.6 units ahead by raycast each
 * frame. On the first Target or Ground hit it sticks at the hit point, stops moving and reports
 * the hit to GamePlay. A Breath hit is reported once as a miss, and the axe is hidden three
 * seconds later.
 */
using UnityEngine;

public class AxeMove : MonoBehaviour
{
    public GameObject lizi;
    public Transform rotateTrans;
    public float speed;
    public float rotateSpeed;
    public Vector3 hitEuler;
    private bool hit = false;
    bool notHit=true;
    public float x;
    public float y;
    public float strength;
    Vector3 temp;
    AudioSource audio;

    void Start()
    {
        audio = gameObject.AddComponent<AudioSource>();

        PlayAudio(MusicName.Sound_Throw_Fuzi);
    }

    void Update()
    {
        if (!hit)
        {
            // Forward motion and the wind offset from SetWind are both scaled by deltaTime, so the
            // drift rate is x·strength and y·strength units per second.
            transform.Translate(Vector3.forward * speed * Time.deltaTime);
            temp = transform.position;
            temp.x += x *Time.deltaTime* strength;
            temp.y += y * Time.deltaTime * strength;
            transform.position = temp;
            rotateTrans.Rotate(Vector3.right * Time.deltaTime * rotateSpeed);
            RaycastHit hit;
            if (Physics.Raycast(transform.position, transform.forward, out hit, 0.6f))
            {
                OnHit(hit.collider.gameObject, hit.point);
            }
        }

    }

    void OnHit(GameObject hitObj, Vector3 hitPoint)
    {
        // lizi is destroyed on any hit, including tags that are otherwise ignored.
        if (lizi)
            Destroy(lizi);
        if (hitObj.CompareTag(Tag.Target) && !hit)
        {
            // Reparenting to the target's parent makes the stuck axe follow whatever moves that
            // object.
            transform.parent = hitObj.transform.parent;
            transform.position = hitPoint;
            // rotateTrans is reset so the stuck axe shows its fixed hitEuler pose rather than the
            // spin angle it had when it hit.
            transform.rotation = Quaternion.Euler(hitEuler);
            rotateTrans.localRotation = Quaternion.Euler(Vector3.zero);

            hit = true;
            Renderer mat = hitObj.GetComponent<MeshRenderer>();
            GamePlay.Instance.OnHit(hitPoint, hitObj.name, mat.material);
            PlayAudio(MusicName.Sound_Hit_Wood);
        }
        else if (hitObj.CompareTag(Tag.Ground) && !hit)
        {
            transform.parent = hitObj.transform.parent;
            transform.position = hitPoint;
            // Adds 90 degrees about x to the target pose, so the axe lies differently in the
            // ground.
            transform.rotation = Quaternion.Euler(hitEuler + new Vector3(90, 0, 0));
            rotateTrans.localRotation = Quaternion.Euler(Vector3.zero);
            hit = true;
            GamePlay.Instance.OnHit(hitPoint, hitObj.name, null);

        }
        else if (hitObj.CompareTag(Tag.Breath) && !hit&&notHit)
        {
            // notHit limits this branch to one call. Because hit stays false, the axe keeps flying
            // until SetFalse hides it.
            notHit = false;
            GamePlay.Instance.OnHitNull();
            Invoke("SetFalse", 3);
        }


    }

    void SetFalse()
    {
        gameObject.SetActive(false);
    }

    void OnDrawGizmos()
    {
        Gizmos.DrawSphere(transform.position, 0.05f);
    }

    public void SetWind(float x,float y,float strength)
    {
        this.x = x;
        this.y = y;
        // When wufeng is set, strength is zeroed, so the wind direction is stored but has no
        // effect.
        if (GamePlay.Instance.wufeng) {
            this.strength = 0;
        } else {
            this.strength = strength;
        }
    }
    void PlayAudio(string audioName)
    {
        // Requires Start to have created the AudioSource first.
        AudioClip clip = Singleton<ResManager>.Instance.LoadPrefab("Audio/" + audioName) as AudioClip;
        audio.clip = clip;
        audio.Play();
    }
}
