/*
 * Marks a fishing zone: an object on layer 8 entering it sets Fishing.currentZonePeche to zoneNb,
 * an index into Fishing.zones, and updates the zone UI.
 */
using UnityEngine;

public class ZonePeche : MonoBehaviour
{
    public int zoneNb;


    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("zone " + zoneNb);
        if (other.gameObject.layer == 8)
        {
            Debug.Log("player enter in zone :  " + zoneNb);
            Fishing.Self().currentZonePeche = zoneNb;
            UIManager.Self().ZoneChange(zoneNb);
        }
    }

}
