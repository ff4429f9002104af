using System.Collections.Generic;
using UnityEngine;

public class SqualeManager : Singleton<SqualeManager> {

    /// <summary>
    /// This list is filled in the inspector. Docking, FishDestroyer and Death reach sharks only
    /// through it.
    /// </summary>
    public List<Squale> list;
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
}
