using UnityEngine;

/// <summary>
/// Camera movement
/// </summary>
public class camera_movement : MonoBehaviour {
    public Transform obj;
    public player_movement player;

    private void Start() {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<player_movement>();
    }
    /// <summary>
    /// Uses the same pitch and yaw formula as the player, leaving out roll, so the camera never
    /// banks.
    /// </summary>
    private void Update() {
        // Follow player
        transform.position = obj.position;
        //Rotate when the player rotates
        transform.rotation = Quaternion.Euler(player.mouse_y * player.mouse_sens, player.mouse_x * player.mouse_sens, 0f);
    }

}
