/*
 * Sets up one map entry. Init stores the id and adds a Button that passes that id to the given
 * callback. It then shows either the locked background or the score sprite and level number.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SelectedMap : MonoBehaviour
{
    public Image imgMap;
    public Image imgScore;
    public Image imgLocked;
    public Text txtLevel;

    private int id;
    public void Init(int mapid, bool locked, Sprite score, UIViewMap uiViewMap, Action<int> action)
    {
        this.id = mapid;
        this.gameObject.AddComponent<Button>().onClick.AddListener(() =>
        {
            action(id);
        });
        if (locked)//未解锁
        {
            imgMap.sprite = uiViewMap.mapLockedBg;
            imgScore.gameObject.SetActive(false);
            txtLevel.gameObject.SetActive(false);
        }
        else//解锁
        {
            imgLocked.gameObject.SetActive(false);
            imgScore.gameObject.SetActive(true);
            // A null score sprite hides the score image instead of leaving the prefab's sprite in
            // place.
            if (score != null)
            {
                imgScore.sprite = score;
            }
            else
            {
                imgScore.gameObject.SetActive(false);
            }

            // Level text is one-based: mapid 0 shows "1".
            txtLevel.text = (mapid + 1).ToString();
        }
    }
}
