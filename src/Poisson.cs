/*
 * Fish data; Awake sets the rigidbody mass from poids, and Fishing uses that mass when it scales a
 * spawned fish's velocity.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class Poisson : MonoBehaviour {
    public string nameFish;
    public int poids;
    public int size = 1;
    public float prix;
    public float spawnHour;
    [HideInInspector]
    public Rigidbody body;

    void Awake() {
        body = GetComponent<Rigidbody>();
        body.mass = poids;
    }
}
