/*
 * Frees and shows the cursor for this screen and loads the scene two build indices earlier.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class end_script : MonoBehaviour {
    private void Start() {
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }
    public void endgame() {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 2);
    }
}
