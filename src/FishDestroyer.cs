/*
 * A trigger volume that removes any fish entering it. The fish is taken off the onboard list and
 * destroyed, and the HUD count is refreshed. Every shark within squaleDetectionRange of that spot
 * is sent toward it.
 */
using UnityEngine;

public class FishDestroyer : Singleton<FishDestroyer> {

    public float squaleDetectionRange = 30;

    private void OnTriggerEnter(Collider other) {
        if (other.GetComponentInParent<Poisson>()) {

            Poisson fish = other.GetComponentInParent<Poisson>();
            Fishing.Self().Onboardfish.Remove(fish);
            foreach (Squale i in SqualeManager.Self().list) {
                // The distance is measured from the entering collider; sharks farther away keep
                // their current target.
                if (Vector3.Distance(i.transform.position, other.transform.position) < squaleDetectionRange) {
                    i.TargetTransformPos = other.transform.position;
                }
            }
            Destroy(fish.gameObject); 
            UIManager.Self().FishCount();
        }
    }
}
