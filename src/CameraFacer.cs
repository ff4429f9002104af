/*
 * Turns this object every frame so its forward axis points at camTransform.
 */
using UnityEngine;

public class CameraFacer : MonoBehaviour {


    Transform transform;
    public Transform camTransform;
	
    void Awake()
    {
        transform = gameObject.transform;
    }

    void Update()
    {
        transform.LookAt(camTransform);
    }
}
