/*
 * Spawns the difficulty-chosen number of turret prefabs at random points, then, once that many
 * have been counted as destroyed, hides the floor and spawns the tower prefab a single time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Instantiate first game objects
/// </summary>
public class begin_game : MonoBehaviour {
    public GameObject turrets;
    public GameObject towers;
    public GameObject floor;
    public float destroyed;
    public float max;
    private bool spawned;

    private void Start() {
        max = static_data.value_to_keep;
        for(int i = 0; i < max; i++) {
            Instantiate(turrets, new Vector3(Random.Range(-150, 150), 6, Random.Range(-150, 150)), Quaternion.identity);
        }
    }
    private void Update() {
        // spawned stops the tower from being created again on later frames.
        if(destroyed == max && !spawned) {
            floor.SetActive(false);
            Instantiate(towers, new Vector3(0, -35,0), Quaternion.identity);
            spawned = true;
        }
    }
}
