/*
 * Sets up one weapon entry. Init adds a Button that plays the button sound and passes the weapon
 * id to the callback, then shows the price and the weapon model.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SelectedWeapon : MonoBehaviour
{
    public ShowWeaponAni showWeaponAni;
    public Text txtPrice;

    private int weaponid;

    public void Init(int weaponid, bool locked, int price, Action<int> action)
    {
        this.weaponid = weaponid;
        Button btn = this.gameObject.AddComponent<Button>();
        btn.onClick.AddListener(() =>
        {
            SoundManager.Instance.PlayAudio(MusicName.Sound_Button);
            action(this.weaponid);
        });
        UpdateInfo(locked, price);
        showWeaponAni.ShowWeaponById(weaponid, true);
    }

    public void UpdateInfo(bool locked, int price)
    {
        if (locked)
        {
            txtPrice.text = price.ToString();
        }
        else
        {
            // Once the weapon is unlocked the price text is deactivated, and this method never
            // turns it back on.
            txtPrice.gameObject.SetActive(false);
        }
    }
}
