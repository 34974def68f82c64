/*
 * Menu buttons that show or hide the help and level panels and quit the application. For each
 * difficulty they store the turret count in static_data before loading the next scene in build
 * order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class help_button : MonoBehaviour {
    public GameObject help;
    public GameObject level;
    private void Start() {
        
    }
    public void gotohelp() {
        help.SetActive(true);
    }
    public void exithelp() {
        help.SetActive(false);
    }

    public void select_level() {
        level.SetActive(true);
    }
    public void stopgame() {
        Application.Quit();
    }
    public void easy() {
        // begin_game reads this value as the number of turrets to spawn, so easy means 10 targets.
        static_data.value_to_keep = 10;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
    public void medium() {
        static_data.value_to_keep = 25;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
    public void hard() {
        static_data.value_to_keep = 50;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
