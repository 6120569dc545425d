/*
 * Spins a weapon display about the vertical axis. It either shows one weapon from a fixed list or
 * destroys all but one and stops the spin.
 */
using DG.Tweening;
using UnityEngine;

public class ShowWeaponAni : MonoBehaviour
{
    public GameObject[] weapons;

    void Update()
    {
        // 180 degrees per second, or one full turn every two seconds.
        transform.Rotate(Vector3.up * 180 * Time.deltaTime);
    }

    public void ShowWeaponById(int id)
    {
        for (int i = 0; i < weapons.Length; i++)
        {
            weapons[i].SetActive(false);
        }
        // id must index into weapons.
        weapons[id].SetActive(true);
    }

    /// <summary>
    /// del is not read. After this call the array still holds the destroyed entries, so the
    /// one-argument overload must not be used again.
    /// </summary>
    public void ShowWeaponById(int id,bool del)
    {
        for (int i = 0; i < weapons.Length; i++)
        {
            if(i!=id)
                Destroy(weapons[i].gameObject);
        }
        this.enabled=false;
    }

}
