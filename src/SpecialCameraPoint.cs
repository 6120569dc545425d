/*
 * Holds the candidate start points for the follow camera. OnStart enables it and it moves forward
 * at moveSpeed for a random 1 to 2 s. StopMove disables it, and OnEnd also moves it back to the
 * world origin. Awake disables it so that Update runs only between OnStart and a stop.
 */
using UnityEngine;
public class SpecialCameraPoint : MonoBehaviour
{
    public Transform[] points;

    public float moveSpeed;

    private float moveTimer;


    void Awake()
    {
        enabled = false;
    }

    void Update()
    {
        moveTimer -= Time.deltaTime;
        if (moveTimer > 0)
        {
            transform.Translate(Vector3.forward * Time.deltaTime * moveSpeed);
        }
    }

    public void OnStart()
    {
        enabled = true;
        moveTimer = Random.Range(1f, 2f);
    }
    public void OnEnd()
    {
        enabled = false;
        transform.position = Vector3.zero;
    }

    public void StopMove()
    {
        enabled = false;
    }


    void OnDrawGizmos()
    {
        Gizmos.color = Color.green;
        for (int i = 0; i < points.Length; i++)
        {
            Gizmos.DrawSphere(points[i].position, 0.5f);
        }
    }
}
