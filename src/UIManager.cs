/*
 * Fills the HUD and upgrade-menu widgets from PlayerManager, Fishing and UpgradeScript whenever
 * other scripts call its refresh methods. It also sets the frame rate and antialiasing at wake and
 * fills the gold and fish counts at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : Singleton<UIManager> {
    [Header("HUD")]
    public GameObject hud;
    public Text goldHud;
    public Text fishNb;
    public Text nets;
    public Image netType;
    public Image lifeBar;
    public Image zoneImage;
    [Header("Zones")]
    public Sprite QuietBay;
    public Sprite BraverSea;
    public Sprite ForbiddenDepths;
    [Header("Upgrade Menu")]
    public Text golds;

    void Awake()
    {
        Application.targetFrameRate = 60;
        QualitySettings.antiAliasing = 16;
        // The zone image is set at wake from Fishing's current zone.
        ZoneChange(Singleton<Fishing>.Self().currentZonePeche);
    }

    void Start ()
    {
        golds.text = Singleton<PlayerManager>.Self().gold.ToString();
        goldHud.text = Singleton<PlayerManager>.Self().gold.ToString();
        // OnPaying overwrites both gold texts just set above, this time with the value cast to
        // int.
        OnPaying();
        FishCount();
    }

    public void ZoneChange(int zoneNb)
    {
        switch(zoneNb)
        {
            case 0 :
                zoneImage.sprite = QuietBay;
            break;
            case 1 :
                zoneImage.sprite = BraverSea;
            break;
            case 2 :
                zoneImage.sprite = ForbiddenDepths;
            break;
            // Zone numbers outside 0–2 leave the current image unchanged.
            default :
            break;
        }
    }

    public void FishCount()
    {
        fishNb.text = Singleton<Fishing>.Self().Onboardfish.Count.ToString();
    }

    public void HUDManager()
    {
        // This is a toggle, so calling it twice restores the earlier visibility.
        hud.SetActive(!hud.activeSelf);
    }

    public void OnPaying()
    {
        // If gold is fractional, the cast truncates it, so 12.7 shows as 12.
        int goldCount = (int)Singleton<PlayerManager>.Self().gold;
        golds.text = goldCount.ToString();
        goldHud.text = goldCount.ToString();
    }

    public void HpModifier()
    {
        lifeBar.fillAmount = Singleton<PlayerManager>.Self().currentHp / Singleton<PlayerManager>.Self().hpMax;
    }

    public void NetManager()
    {
        nets.text = Singleton<PlayerManager>.Self().netCount[Singleton<PlayerManager>.Self().currentNet].ToString();
        netType.sprite = Singleton<PlayerManager>.Self().nets[Singleton<PlayerManager>.Self().currentNet].netSprite;
        for (int i = 0; i < Singleton<UpgradeScript>.Self().netCountText.Length; i++)
        {
            // Text slot i shows netCount[i + 1], so net type 0 has no shop counter and netCount
            // needs one more entry than netCountText.
            Singleton<UpgradeScript>.Self().netCountText[i].text = Singleton<PlayerManager>.Self().netCount[i + 1].ToString();
        }
    }

    public void SetCursorVisibility(bool visible = true)
    {
        Cursor.visible = visible;
        // The cursor is locked while hidden for gameplay and freed when it is shown for menus.
        Cursor.lockState = visible ? CursorLockMode.None : CursorLockMode.Locked;
    }


    public void OnQuitButton()
    {
        Application.Quit();
    }
}
