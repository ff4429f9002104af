/*
 * Each frame this reads input axes and steers a rigidbody boat. The vertical axis pushes the boat
 * along its forward direction with a force scaled by frame time, then caps its speed. The
 * horizontal axis turns the boat about world up and tilts a visual pivot into the turn, and mouse
 * X spins a camera transform in place. Other scripts reach it through Self() to use body,
 * boatLights and colList, and disable it while docking.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class BoatController : Singleton<BoatController> {

    #region Variable

    private float normalZRotation = 0f;

    [Header("Components References")]
    public Transform boatPivot = null;
    public Transform boatCam = null;
    [HideInInspector]
    public Rigidbody body = null;
    public List<Collider> colList;
    public GameObject boatLights;

    [Header("Movement Stats")]
    public float forwardSpeed = 5f;
    public float backwardSpeed = 2.5f;
    public float horizontalSpeed = 5f;
    public float maxForwardSpeed = 10f;
    public float maxBackwardSpeed = 5f;
    public float maxRotationSpeed =7.5f;
    public float sideRotationSensitivity = 12.0f;
    public float maxSideRotation = 50f;
    [Header("Camera Movement")]
    public float mouseSensitivity = 5;
    #endregion Variable

    #region Function

    private void Awake() {
        body = GetComponent<Rigidbody>();
        // The pivot's resting Z angle is stored so each lean is set as an offset from rest instead
        // of building up frame after frame.
        normalZRotation = boatPivot.localEulerAngles.z;
        // Putting the centre of mass at the local origin makes the body turn about its transform
        // position.
        body.centerOfMass = Vector3.zero;
    }

    private void Start() {
    }

    private void Update() {
        VerticalMoveCheck();
        HorizontalMove();
        CameraMove();
    }

    private void VerticalMoveCheck() {
        if (Input.GetAxis("Vertical") != 0) {
            // The sign of the axis inside VerticalMove gives the direction, so forward and
            // backward speeds are both positive magnitudes.
            if (Input.GetAxis("Vertical") > 0) {
                VerticalMove(forwardSpeed, maxForwardSpeed);
            }
            else {
                VerticalMove(backwardSpeed, maxBackwardSpeed);
            }
        }
    }

    private void VerticalMove(float speed, float maxSpeed) {
        body.AddForce(speed * Input.GetAxis("Vertical") * transform.forward * Time.deltaTime);
        // The cap applies to the whole velocity, including sideways and vertical parts; with
        // maxForwardSpeed 10, a velocity of length 12 is scaled to length 10 and keeps its
        // direction.
        if (body.velocity.magnitude > maxSpeed) {
            body.velocity = body.velocity.normalized * maxSpeed;
        }
    }

    private void HorizontalMove() {
        if (Input.GetAxis("Horizontal") != 0) {
            float rotation = horizontalSpeed * Input.GetAxis("Horizontal") * Time.deltaTime;
            // The rotation is rebuilt from yaw alone, so any pitch or roll on the body returns to
            // zero on each frame that steering input is held.
            body.MoveRotation(Quaternion.Euler(0, body.rotation.eulerAngles.y + rotation, 0));
            SideRotation(rotation);
            if (body.angularVelocity.magnitude > maxRotationSpeed) {
                body.angularVelocity = body.angularVelocity.normalized * maxRotationSpeed;
            }
        }
    }

    private void SideRotation(float rotation) {
        // Example: a turn of 0.1 degrees this frame times sensitivity 12 gives 1.2, which is
        // subtracted from the resting Z angle; the clamp keeps the offset within plus or minus
        // maxSideRotation.
        boatPivot.localEulerAngles = new Vector3(boatPivot.localEulerAngles.x, boatPivot.localEulerAngles.y,
            normalZRotation - Mathf.Clamp(rotation * sideRotationSensitivity, -maxSideRotation, maxSideRotation));
    }

    private void CameraMove() {
        // Rotating around its own position turns the camera in place; the angle in degrees is axis
        // times deltaTime times mouseSensitivity.
        boatCam.RotateAround(boatCam.position, Vector3.up, Input.GetAxis("Mouse X") * Time.deltaTime * mouseSensitivity);
    }

    #endregion Function
}
