/*
 * Shows the end-of-game panel: a GameOver event hides the in-game HUD through GameCtrl, activates
 * this panel and passes it the event's OverArges. SetView must have run first, and the payload
 * must be an OverArges or the cast throws.
 */
using UnityEngine;

public class OverCtrl : SystemCtrlBase<OverCtrl>, ISystemCtrl
{
    private UIViewOver m_UIViewOver;

    int adNum;


    public OverCtrl()
    {
        this.AddEventListener(ConstDefine.GameOver, ShowOverView);
    }

    public void SetView(UIViewOver view)
    {
        this.m_UIViewOver = view;
        m_UIViewOver.gameObject.SetActive(false);
    }



    public override void Dispose()
    {
        base.Dispose();
        this.RemoveEventListener(ConstDefine.GameOver, ShowOverView);
    }
    public void OpenView(UIType type, Transform parent)
    {
        switch (type)
        {
            case UIType.OverView:
                m_UIViewOver.gameObject.SetActive(true);
                break;
        }
    }

    
    
    public void ShowOverView(object o)
    {
        SystemCtrlBase<GameCtrl>.Instance.Hide();
        m_UIViewOver.gameObject.SetActive(true);
        m_UIViewOver.ShowView((OverArges)o);
    }
}
