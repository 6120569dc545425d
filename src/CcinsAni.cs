/*
 * Pulls the object toward targetPos, covering three times deltaTime of the remaining distance each
 * frame, and destroys it after one second.
 */
using UnityEngine;

public class CcinsAni : MonoBehaviour
{
    public Transform targetPos;
    float t;

    void Update()
    {
        t += Time.deltaTime;
        transform.position = Vector3.Lerp(transform.position, targetPos.position, Time.deltaTime * 3);
        if (t>=1)
        {
            Destroy(gameObject);
        }
    }
}
