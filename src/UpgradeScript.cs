/*
 * Runs the upgrade shop. It swaps the description image on hover, applies engine and hull upgrades
 * in order, sells nets when gold allows, and refreshes the HUD. It also shows a sold-fish message
 * that fades out.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UpgradeScript : Singleton<UpgradeScript>
{
    [Header("References")]
    public Image description;
    public Sprite noSelectionSprite;
    public Text soldFishsText;
    public Text[] netCountText;
    public GameObject[] hullButtons;
    public GameObject[] engineButtons;

    [Header("Tweakable")]
    public float soldFishsDisplayTime = 4.0f;
    public float soldFishFadeTime = 3f;

    public void UpdateDescription(Sprite sprite)
    {
        if(sprite == null)
        {
            // A null sprite comes from the pointer leaving a button, so the neutral sprite is
            // shown.
            description.sprite = noSelectionSprite;
        }
        else
        {
            description.sprite = sprite;
        }
    }

    public void UpgradeEngine(int upLvl, int cost)
    {
        // A wrong level or too little gold ends the call without any change or message.
        if (upLvl != Singleton<PlayerManager>.Self().engineLvl || cost > Singleton<PlayerManager>.Self().gold)
        {
            return;
        }
        // The level rises past the bought button, which is hidden; a button's id must equal the
        // current level, so each upgrade is bought once and in order.
        Singleton<PlayerManager>.Self().engineLvl = upLvl + 1;
        PlayerManager.Pay(cost);
        engineButtons[upLvl].SetActive(false);
        // The multipliers compound, so after two engine upgrades forward speed is 1.08 × 1.08 ≈
        // 1.166 times its start value.
        Singleton<BoatController>.Self().backwardSpeed *= 1.08f;
        Singleton<BoatController>.Self().forwardSpeed *= 1.08f;
        Singleton<BoatController>.Self().horizontalSpeed *= 1.05f;
        
    }
    public void UpgradeHull(int upLvl, int cost)
    {
        if (upLvl != Singleton<PlayerManager>.Self().hullLvl || cost > Singleton<PlayerManager>.Self().gold)
        {
            return;
        }
        Singleton<PlayerManager>.Self().hullLvl = upLvl + 1;
        PlayerManager.Pay(cost);
        hullButtons[upLvl].SetActive(false);
        // Each hull level adds 50 maximum hit points and fully heals, so 100 becomes 150 with
        // current HP also at 150.
        Singleton<PlayerManager>.Self().hpMax += 50;
        Singleton<PlayerManager>.Self().currentHp = Singleton<PlayerManager>.Self().hpMax;
        Singleton<UIManager>.Self().HpModifier();
    }

    public void BuyNet(int netType)
    {
        // Gold equal to the price is enough, and nets have no level check, so they can be bought
        // repeatedly.
        if (Singleton<PlayerManager>.Self().nets[netType].price <= Singleton<PlayerManager>.Self().gold)
        {
            Singleton<PlayerManager>.Self().netCount[netType]++;
            PlayerManager.Pay(Singleton<PlayerManager>.Self().nets[netType].price);
            Singleton<UIManager>.Self().NetManager();
        }
    }

    public IEnumerator FishMoneyFeedback(int fishCount, int benefit)
    {
        soldFishsText.gameObject.SetActive(true);
        soldFishsText.color = Color.yellow;
        soldFishsText.text = "You earned " + benefit.ToString() + " gold by selling " + fishCount.ToString() + " fishes.";
        yield return new WaitForSeconds(soldFishsDisplayTime);
        Color textColor = Color.yellow;
        // Alpha starts at 1 from Color.yellow and drops by deltaTime / soldFishFadeTime each
        // frame, so with 3 s at 60 fps it lasts about 180 frames.
        while(textColor.a > 0f)
        {
            textColor.a -= Time.deltaTime / soldFishFadeTime;
            soldFishsText.color = textColor;
            // A zero-second wait resumes on a later frame, so the fade advances once per frame.
            yield return new WaitForSeconds(0f);
        }
        soldFishsText.gameObject.SetActive(false);
    }
}
