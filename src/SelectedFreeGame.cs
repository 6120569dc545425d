/*
 * Turns a horizontal ScrollRect into a pager over items 0 to 4. Next, Last and a finished drag
 * each move currentItemID by one and clamp it. Each then takes that item's thevalue as the target
 * normalized position and raises CurrentItemChange. Update eases the scroll toward the target
 * whenever no drag is in progress.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SelectedFreeGame : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{

    private Vector2 m_DragBeginPos = Vector2.zero;
    private Vector2 m_DragEndPos = Vector2.zero;
    /// <summary>
    /// Needs at least five entries, because indices up to 4 are used.
    /// </summary>
    public List<FreeGameItem> imgs;
    public ScrollRect rect;
    /// <summary>
    /// This is the Lerp factor per second. At 4 and 60 frames per second, each frame closes about a
    /// fifteenth of the remaining distance.
    /// </summary>
    public float smooting = 4;
    private float targethorizontal;
    private bool isDrag = false;
    public int currentItemID;
    public Action<int> CurrentItemChange;

    private void Update()
    {
        if (!isDrag)
        {
            rect.horizontalNormalizedPosition = Mathf.Lerp(rect.horizontalNormalizedPosition, targethorizontal, Time.deltaTime * smooting);
        }
    }

    private void SetPageIndex(float value)
    {
        if (targethorizontal != value)
        {
            targethorizontal = value;
        }
    }

    public void Next()
    {
        currentItemID++;
        if (currentItemID > 4)
            currentItemID = 4;
        SetPageIndex(imgs[currentItemID].thevalue);
        CurrentItemChange(currentItemID);
    }
    public void Last()
    {
        currentItemID--;
        if (currentItemID < 0)
            currentItemID = 0;
        SetPageIndex(imgs[currentItemID].thevalue);
        CurrentItemChange(currentItemID);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        isDrag = true;
        m_DragBeginPos = eventData.position;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        m_DragEndPos = eventData.position;
        float deltaX = m_DragBeginPos.x - m_DragEndPos.x;
        // A swipe of more than 20 pixels to the left (begin x greater than end x) moves forward
        // one item, and more than 20 to the right moves back one. Shorter drags keep the same item
        // and snap back to its position.
        if (deltaX > 20)
        {
            currentItemID++;
            if (currentItemID > 4)
                currentItemID = 4;
        }
        else if (deltaX < -20)
        {
            currentItemID--;
            if (currentItemID < 0)
                currentItemID = 0;
        }
        targethorizontal = imgs[currentItemID].thevalue;
        isDrag = false;
        SetPageIndex(imgs[currentItemID].thevalue);
        CurrentItemChange(currentItemID);
    }
}
