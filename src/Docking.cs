/*
 * A trigger on the dock. While the Player-tagged collider is inside, a prompt is shown. Holding
 * Dock freezes the sharks and the onboard fish, then glides the boat onto this transform, sells
 * the catch, opens the upgrade menu and gives control back. isDocked stays true until LeaveDock is
 * called, and PauseManager checks it before pausing.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Docking : Singleton<Docking> {

    public Image ImageDocking;
    public float DockingSpeed;
    public float RotateSpeed;
    public GameObject UpgradeMenu;
    public bool isDocked;

    private void OnTriggerStay(Collider other) {
        if (other.CompareTag("Player")) {
            if (!ImageDocking.IsActive()) {
                ImageDocking.gameObject.SetActive(true);
            }
            // isDocked blocks a second dock while the first is still moving in. The held button is
            // read, as a one-frame press can fall between physics steps.
            if (Input.GetButton("Dock") && !isDocked) {
                isDocked = true;
                ImageDocking.gameObject.SetActive(false);
                // The object that holds the Rigidbody is moved, so the whole boat follows. The
                // entering collider is disabled, and the colList colliders are enabled again when
                // the move ends.
                Dock(other.GetComponentInParent<Rigidbody>().transform.gameObject);
                other.enabled = false;
            }
        }
    }

    private void OnTriggerExit(Collider other) {
        if (other.CompareTag("Player")) {
            ImageDocking.gameObject.SetActive(false);
            // Leaving the trigger releases every shark listed in SqualeManager.
            foreach (Squale i in SqualeManager.Self().list) {
                i.IsDocked = false;
            }
        }
    }

    private void Dock(GameObject player) {
        foreach (Squale i in SqualeManager.Self().list) {
            i.IsDocked = true;
        }
        // Fish are parented to the boat and made kinematic so they ride along while its transform
        // is moved directly.
        foreach (Poisson i in Fishing.Self().Onboardfish) {
            i.transform.SetParent(player.transform);
            i.GetComponent<Rigidbody>().isKinematic = true;
        }
        // A kinematic body and a disabled controller keep physics and input from acting against
        // the scripted move.
        BoatController.Self().body.isKinematic = true;
        BoatController.Self().enabled = false;
        StartCoroutine(MoveToDock(player));
    }

    IEnumerator MoveToDock(GameObject player) {
        // The boat needs to land exactly on the dock position. The step grows as the distance
        // shrinks, because _InverseDistance is 1/distance.
        while (player.transform.position != transform.position) {
            float _InverseDistance = 1f / Vector3.Distance(transform.position, player.transform.position);
            // Example: at 10 units with DockingSpeed 0.5 the step is 0.05; at 1 unit it is 0.5.
            // Once the distance is at most DockingSpeed the factor reaches 1, Lerp lands exactly
            // on the dock, and the loop ends.
            player.transform.rotation = Quaternion.Lerp(player.transform.rotation, Quaternion.LookRotation((transform.position - player.transform.position).normalized), _InverseDistance * RotateSpeed);
            player.transform.position = Vector3.Lerp(player.transform.position, transform.position, _InverseDistance * DockingSpeed);
            yield return 0;
        }

        // Selling runs before the HUD refresh, so the HUD shows the new gold.
        Selling();
        UpgradeMenu.SetActive(true);
        UIManager.Self().HUDManager();
        BoatController.Self().body.isKinematic = false;
        BoatController.Self().enabled = true;
        foreach (var col in BoatController.Self().colList) {
            col.enabled = true;
        }

        UIManager.Self().SetCursorVisibility(true);
    }

    void Selling() {
        float _Gold = 0;
        // The count is taken before the fish are destroyed and the list is cleared, because the
        // feedback needs it.
        int _Nbr = Fishing.Self().Onboardfish.Count;

        foreach (Poisson i in Fishing.Self().Onboardfish) {
            _Gold += i.prix;
            Destroy(i.gameObject);
        }
        // The sum is truncated to an int once; for example 2.6 + 3.7 = 6.3 adds 6 gold.
        PlayerManager.Self().gold += (int)_Gold;
        Fishing.Self().Onboardfish.Clear();
        UIManager.Self().OnPaying();
        UIManager.Self().FishCount();
        if ((int) _Gold > 0) {
            StartCoroutine(UpgradeScript.Self().FishMoneyFeedback(_Nbr, (int) _Gold));
        }
    }

    public void LeaveDock() {
        isDocked = false;
    }
}
