/*
 * Glides the menu camera onto the gameplay camera's pose, then switches rendering to the gameplay
 * camera. OnCallLaunch starts that glide and, in the same call, hides the menu, enables boat and
 * fishing control, toggles the HUD and locks the hidden cursor.
 */
using UnityEngine;
using System.Collections;

public class CameraMenuPlay : Singleton<CameraMenuPlay>
{
    public Camera cam;
    public Camera mainCam;
    public GameObject mainMenu;
    [HideInInspector]
    public bool isPlaying = false;
    float progress = 0;

    //  Call this method from a button that will launch the game
    public void OnCallLaunch()
    {
        StartCoroutine(LaunchGame());
        mainMenu.SetActive(false);
        Singleton<BoatController>.Self().enabled = true;
        Singleton<Fishing>.Self().enabled = true;
        isPlaying = true;
        Singleton<UIManager>.Self().HUDManager();
        Singleton<UIManager>.Self().SetCursorVisibility(false);
    }

    public IEnumerator LaunchGame()
    {
        // Each step blends from the current pose, so progress 0 moves nothing and 0.5 closes half
        // the remaining gap; about 50 steps of 0.02 s take roughly one second.
        while(progress < 1)
        {
            cam.gameObject.transform.position = Vector3.Lerp(cam.gameObject.transform.position, mainCam.gameObject.transform.position, progress);
            cam.gameObject.transform.rotation = Quaternion.Lerp(cam.gameObject.transform.rotation, mainCam.gameObject.transform.rotation, progress);
            progress += 0.02f;
            yield return new WaitForSeconds(0.02f);    
        }
        cam.enabled = false;
        mainCam.enabled = true;
    }
}
