/*
 * Makes the turret face the player and fire bullets from its spawn point at random intervals. When
 * anything on the fire layer comes within 2.2 units of its center, it adds one to the destroyed
 * count and removes itself.
 */
using UnityEngine;

/// <summary>
/// Spawn Bullets
/// </summary>
public class spawn_bullets : MonoBehaviour {
    public GameObject bullet;
    public Transform spawn;
    public Transform center;
    private float count;
    public LayerMask fire;
    private player_movement player;
    begin_game game;

    private void Start() {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<player_movement>();
        game = GameObject.FindGameObjectWithTag("Respawn").GetComponent<begin_game>();
    }
    private void Update() {
        check_kill();
        if(player.isalive && player.isplaying) {
            transform.LookAt(player.transform.position);
            // A new limit from 3 to 9 is drawn each frame, so the wait between shots varies.
            if (count < Random.Range(3, 10)) {
                count += Time.deltaTime;
            }
            else {
                count = 0;
                Instantiate(bullet, spawn.position, spawn.rotation.normalized);
            }
        }
        
    }
    private void check_kill() {
        if(Physics.CheckSphere(center.position, 2.2f, fire)) {
            game.destroyed++;
            Destroy(gameObject);
        }
    }
}
