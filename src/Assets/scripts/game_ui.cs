using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Game buttons restart or quit
/// </summary>
public class game_ui : MonoBehaviour {

    public void restart() {
        // Reloading by name rebuilds the scene and resets all its state.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    public void quit() {
        // Goes to the scene one build index back.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex -1);
    }
}
