/*
 * Loads the next scene when an object tagged plane collides with it, and while below a height of
 * -9 keeps moving itself along its up direction each frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Player execute script
/// </summary>
public class hit_target : MonoBehaviour {
    private void OnCollisionEnter(Collision collision) {
        if(collision.gameObject.tag == "plane") {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
    }
    private void Update() {
        if(transform.position.y < -9) {
            transform.Translate(transform.up * Time.deltaTime*10);
        }
    }
}
