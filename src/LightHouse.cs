/*
 * Rotate spins lightHouse about world up by speed degrees each frame while DayNightCycle's dot
 * stays at or below 0.2.
 */
using System.Collections;
using UnityEngine;

public class LightHouse : Singleton<LightHouse> {

    public GameObject lightHouse;
    public float speed;

    public IEnumerator Rotate() {
        while (DayNightCycle.Self().dot <= 0.2f) {
            lightHouse.transform.Rotate(Vector3.up * speed, Space.World);
            yield return null;
        }
    }
}
