/*
 * Fires a bullet from the spawn point with the player's rotation on a left click, allowed only
 * while the player is alive and playing, then blocks firing until a two-second timer wraps.
 */
using UnityEngine;

/// <summary>
/// Spawn bullets
/// </summary>
public class fire_arm_movement : MonoBehaviour {
    public GameObject bullet;
    public Transform spawn;
    private player_movement player;
    private float radius = 1f;
    private bool canshoot = true;
    private float cooldown;

    private void Start() {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<player_movement>();
    }
    private void Update() {
        if(Input.GetKeyDown(KeyCode.Mouse0) && player.isalive && player.isplaying && canshoot) {
            Instantiate(bullet, spawn.position, player.transform.rotation);
            canshoot = false;
        }
        // The timer runs whether or not a shot was fired, so the wait after a shot can be anything
        // up to two seconds.
        if(cooldown < 2) {
            cooldown +=Time.deltaTime;
        }
        else {
            cooldown = 0;
            canshoot = true;
        }
    }
    private void check_hit() {
        if(Physics.CheckSphere(bullet.transform.position, radius)) {
            Debug.Log("bullet hit");
            Destroy(bullet);
        }
    }
}
