/*
 * Drives a computer opponent's aim and shot. Start places a helper look-at object near bazi and
 * then disables the component. Shoot waits two to four seconds, enables the component and presses
 * with ClickDown. While enabled, Update drifts the helper toward random points around bazi whose
 * spread shrinks over time. After five seconds it releases with ClickUp, restores the starting
 * values and disables itself again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AIControl : MonoBehaviour
{
    public PlayerController m_PlayerController;
    Transform target;
    public Transform bazi;
    Vector3 targetPoint;
    float timer;
    float radius;

    void Start()
    {
        timer = Random.Range(1f, 2f);
        radius = 1f;
        target = new GameObject("AiTarget").transform;
        target.position = GetRange(bazi.position, radius);
        targetPoint = GetRange(target.position, radius);
        this.enabled = false;
    }

    float shootTimer = 5;

    void Update()
    {
        timer -= Time.deltaTime;
        shootTimer -= Time.deltaTime;
        if (timer < 0)
        {
            timer = Random.Range(1f, 2f);
            // Each tick tightens the spread by 0.1. With ticks at 1.5, 3 and 4.5 seconds, the
            // radius is 0.7 when the shot fires.
            radius = radius - 0.1f;
            if (radius < 0)
                radius = 0;
            targetPoint = GetRange(bazi.position, radius);
        }
        // Lerping by deltaTime moves the helper a fraction of the remaining distance each frame,
        // so the aim glides toward its target.
        target.position = Vector3.Lerp(target.position, targetPoint, Time.deltaTime);
        transform.LookAt(target);

        if (shootTimer < 0)
        {
            m_PlayerController.ClickUp(Global.Instance.aiWeaponID);
            timer = Random.Range(1f, 2f);
            radius = 1f;
            shootTimer = 5;
            target.position = GetRange(bazi.position, radius);
            targetPoint = GetRange(target.position, radius);
            this.enabled = false;
        }

    }

    void OnDrawGizmos()
    {
        if (target)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawSphere(target.position, 0.1f);
        }
    }

    /// <summary>
    /// Offsets oldPos by a random point inside a sphere of this radius. Zeroing z means only x and
    /// y change.
    /// </summary>
    Vector3 GetRange(Vector3 oldPos, float radius)
    {
        Vector3 temp = Random.insideUnitSphere;
        temp *= radius;
        temp.z = 0;
        temp += oldPos;
        return temp;
    }

    public void Shoot()
    {
        StartCoroutine("StartShoot");
    }
    IEnumerator StartShoot()
    {
        yield return new WaitForSeconds(Random.Range(2f, 4f));
        this.enabled = true;
        m_PlayerController.ClickDown();
    }

}
