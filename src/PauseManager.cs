/*
 * Escape pauses play by setting timeScale to 0, showing the pause panel, hiding the HUD and
 * freeing the cursor. Pausing is allowed only while playing, not docked and not dead. UnPaused
 * reverses all of this. ReturnBouttonOptionInPause closes the option panels and returns to the
 * pause panel or to the main menu, depending on isPaused.
 */
using UnityEngine;

public class PauseManager : MonoBehaviour
{
    #region SIMPLE PAUSE
    private bool isPaused;
    public GameObject panelPause;
    [Header("Option Pause")]
    public GameObject option;
    public GameObject optionKey;
    public GameObject mainMenu;

    void Update()
    {
        // isPaused blocks a second pause; Escape here only pauses and never resumes.
        if (Input.GetKeyDown(KeyCode.Escape) && !isPaused && CameraMenuPlay.Self().isPlaying && !Docking.Self().isDocked && !PlayerManager.Self().isDead) {
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            isPaused = true;
            Paused();
        }
    }

    void Paused()
    {
        Time.timeScale = 0f;
        panelPause.SetActive(true);
        UIManager.Self().hud.SetActive(false);
    }
    public void UnPaused()
    {
        Time.timeScale = 1f;
        panelPause.SetActive(false);
        isPaused = false;
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        UIManager.Self().hud.SetActive(true);
    }

    public void ReturnBouttonOptionInPause()
    {
        if (isPaused)
        {
            option.SetActive(false);
            optionKey.SetActive(false);
            panelPause.SetActive(true);

        }
        else
        {
            option.SetActive(false);
            optionKey.SetActive(false);
            mainMenu.SetActive(true);
        }
    }
    #endregion
}
