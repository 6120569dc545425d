/*
 * Follow camera for a thrown axe. SetStartPoint places it, aims it at the axe and activates it.
 * SetEndPoint then makes Update ease it toward the hit point until it is within 3 units, while it
 * keeps looking at the target on every frame.
 */
using UnityEngine;
public class SpecialCamera : MonoBehaviour
{

    public Transform target;

    private Vector3 endPos;

    private bool m_Move;

    // Update is called once per frame
    void Update()
    {
        if (m_Move)
        {
            // A Lerp by a fraction of the distance never quite arrives, so movement stops 3 units
            // short of endPos.
            if (Vector3.Distance(transform.position, endPos) > 3)
            {
                transform.position = Vector3.Lerp(transform.position, endPos, Time.deltaTime * 3);
            }
            else
            {
                m_Move = false;
            }
        }
        transform.LookAt(target);
    }

    public void SetStartPoint(Transform target, Vector3 startPos)
    {
        this.target = target;
        transform.position = startPos;
        gameObject.SetActive(true);
    }

    public void SetEndPoint(Vector3 endPos)
    {
        this.endPos = endPos;
        m_Move = true;
    }
}
