/*
 * Shows the player's profile page and a change page for picking a new icon and name. OnStart
 * builds the icon grid from Global.Instance.Icons and wires up the input field. ShowInfo and
 * UpdateIconAndName fill both pages, and confirming dispatches ChangeIconName with a ChangeArge.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIViewPlayerInfo : UIBase
{
    [SerializeField]
    private GameObject Info, Change;
    [SerializeField]
    private Image imgIcon;
    [SerializeField]
    private Text txtPlayerName, txtCoins, txtOne, txtTwo, txtThree, txtDes0, txtDes1;
    [SerializeField]
    private Image imgIcon2;
    [SerializeField]
    private InputField txtPlayerName2;
    [SerializeField]
    private Transform imgSelect;
    [SerializeField]
    private Image[] images;

    private int IconId;
    private string newName;

    protected override void OnStart()
    {
        base.OnStart();
        // Each image is renamed to its index so that OnIconClick can parse the id back;
        // Global.Instance.Icons needs at least as many entries as images.
        for (int i = 0; i < images.Length; i++)
        {
            images[i].name = i.ToString();
            images[i].sprite = Global.Instance.Icons[i];
        }
        foreach (var image in images)
        {
            // foreach gives each iteration its own variable, so every listener captures its own
            // image.
            image.gameObject.AddComponent<Button>().onClick.AddListener(() =>
            {
                OnIconClick(image.gameObject);
            });
        }

        // Replaces the field's event object with one that only calls OnValueChanged, which drops
        // any listeners set in the inspector.
        var valueChangeAction = new InputField.OnChangeEvent();
        valueChangeAction.AddListener(OnValueChanged);
        txtPlayerName2.onValueChanged = valueChangeAction;

        SystemCtrlBase<InfoCtrl>.Instance.SetView(this);
    }

    protected override void OnBtnClick(GameObject go)
    {
        base.OnBtnClick(go);
        PlayAudio(MusicName.Sound_Button, 0);
        switch (go.name)
        {
            case "btnSure":
                OnbtnSureClick();
                break;
            case "btnCloseChange":
                OnbtnCloseChangeClick();
                break;
            case "btnClose":
                OnbtnCloseClick();
                break;
            case "btnOpenChange":
                OnbtnOpenChangeClick();
                break;
        }
    }

    private void OnIconClick(GameObject go)
    {
        imgSelect.position = go.transform.position;
        IconId = int.Parse(go.name);
    }

    private void OnValueChanged(string str)
    {
        // Caps names at 14 characters; writing the text back can raise the event again, but on
        // that pass the string is already short enough and nothing more changes.
        if (str.Length > 14)
        {
            str = str.Substring(0, 14);
        }
        newName = str;
        txtPlayerName2.text = str;
    }

    public void ShowInfo(InfoArges infoArges)
    {
        Info.SetActive(true);
        Change.SetActive(false);
        imgIcon2.sprite = imgIcon.sprite = infoArges.icon;
        // Seeding newName here means that confirming without typing keeps the current name.
        txtPlayerName2.text = txtPlayerName.text = newName = infoArges.playerName;
        txtCoins.text = infoArges.coins.ToString();
        txtOne.text = infoArges.one.ToString();
        txtTwo.text = infoArges.two.ToString();
        txtThree.text = infoArges.three.ToString();
        txtDes0.text = infoArges.des0;
        txtDes1.text = infoArges.des1;
    }

    public void UpdateIconAndName(Sprite icon, string str)
    {
        imgIcon2.sprite = imgIcon.sprite = icon;
        txtPlayerName2.text = txtPlayerName.text = str;
    }

    private void OnbtnCloseClick()
    {
        Close();
    }
    private void OnbtnCloseChangeClick()
    {
        Info.SetActive(true);
        Change.SetActive(false);
    }
    private void OnbtnOpenChangeClick()
    {
        IconId = Singleton<PlayerManager>.Instance.PlayerIconId;
        Info.SetActive(false);
        Change.SetActive(true);
    }

    /// <summary>
    /// IconId starts from the player's icon when the change page opens, so confirming without a
    /// pick keeps it.
    /// </summary>
    private void OnbtnSureClick()
    {
        ChangeArge changeArge = new ChangeArge()
        {
            iconid = IconId,
            playerName = newName
        };
        Dispatch(ConstDefine.ChangeIconName, changeArge);
    }
}
/// <summary>
/// Payload for ChangeIconName: the index of the chosen icon, matching Global.Instance.Icons, and
/// the new name.
/// </summary>
public class ChangeArge
{
    public int iconid;
    public string playerName;
    public ChangeArge() { }
}
