/*
 * Shop entries that show their description sprite while hovered and restore the default on exit.
 * When clicked, they pass their id and cost to UpgradeScript by ContentType.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[System.Serializable]
public enum ContentType
{
    Net,
    Engine,
    Hull,
}
public class ShopButton : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
    public Sprite descriptionSprite;
    public ContentType type;
    public int id;
    public int upgradeCost;

    public void OnPointerEnter(PointerEventData data)
    {
        Singleton<UpgradeScript>.Self().UpdateDescription(descriptionSprite);
    }

    public void OnPointerExit(PointerEventData data)
    {
        Singleton<UpgradeScript>.Self().UpdateDescription(null);
    }

    public void OnPointerClick(PointerEventData data)
    {
        switch(type)
        {
            case ContentType.Engine :
            Singleton<UpgradeScript>.Self().UpgradeEngine(id, upgradeCost);
            break;
            case ContentType.Hull :
            Singleton<UpgradeScript>.Self().UpgradeHull(id, upgradeCost);
            break;
            case ContentType.Net :
            // Nets pass no cost, because BuyNet reads the price from the player's net data and
            // uses id to index it.
            Singleton<UpgradeScript>.Self().BuyNet(id);
            break;
            default:
            break;
        }
    }
}
