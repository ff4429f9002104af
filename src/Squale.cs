/*
 * A shark that glides toward TargetTransformPos at its own height. In reach, it bites the player,
 * then waits AtkCooldown seconds before it can bite again. Vector3.zero means no target. The
 * trigger callbacks set and clear the target, and other scripts set it too, while IsDocked freezes
 * the shark.
 */
using System.Collections;
using UnityEngine;

public class Squale : MonoBehaviour {
    public float SqualeRotSpeed;
    public float SqualeSpeed;
    public Vector3 TargetTransformPos;
    public int degat;
    public float StopDist = 2;
    public float AtkCooldown = 3;
    public float Shakeing = 10;
    public float ShakeSpeed;
    public bool IsDocked;

    private bool NextAtk = true;

    // Update is called once per frame
    void Update() {
        if (TargetTransformPos != Vector3.zero && !IsDocked) {
            // The step is inversely proportional to distance, so it grows as the shark gets
            // closer, as in MoveToDock.
            float _InverseDistance = 1f / Vector3.Distance(TargetTransformPos, transform.position);
            if (Vector3.Distance(transform.position, TargetTransformPos) > StopDist) {
                TargetTransformPos.y = transform.position.y;
                transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation((TargetTransformPos - transform.position).normalized), _InverseDistance * SqualeRotSpeed);
                transform.position = Vector3.Lerp(transform.position, TargetTransformPos, _InverseDistance * SqualeSpeed);
            }
            else if (NextAtk && Vector3.Distance(transform.position, TargetTransformPos) < 2) {
                NextAtk = false;
                PlayerManager.Self().Damages(degat);
                StartCoroutine("Wait");
            }
        }

    }

    private void OnTriggerStay(Collider other) {
        if (other.CompareTag("Player")) {
            TargetTransformPos = other.transform.position;
        }
    }

    private void OnTriggerExit(Collider other) {
        if (other.CompareTag("Player")) {
            TargetTransformPos = Vector3.zero;
        }
    }

    IEnumerator Wait() {
        // The realtime wait keeps the cooldown running even when timeScale is 0.
        yield return new WaitForSecondsRealtime(AtkCooldown);
        NextAtk = true;
    }
}
