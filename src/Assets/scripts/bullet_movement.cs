/*
 * Moves an enemy bullet forward each frame while the game is not paused, marks the player dead
 * when the bullet comes within its radius of the player layer, and removes the bullet after about
 * 20 seconds.
 */
using UnityEngine;

/// <summary>
/// Move bullets
/// </summary>
public class bullet_movement : MonoBehaviour {
    public CharacterController bullet;
    private float speed = 30f;
    private Vector3 direction;
    private float life;
    public LayerMask player;
    private float radius = .7f;
    private player_movement plane;

    private void Start() {
        plane = GameObject.FindGameObjectWithTag("Player").GetComponent<player_movement>();
    }
    private void Update() {
        direction = bullet.transform.forward * speed * Time.deltaTime;
        if(plane.isplaying) {
            bullet.Move(direction);
            check();
        }
        // The lifetime counter keeps running during pause, since it sits outside the isplaying
        // check.
        if (life < 20) {
            life += Time.deltaTime;
        }
        else {
            life = 0;
            Destroy(gameObject);
        }
    }
    private void check() {
        if(Physics.CheckSphere(transform.position, radius, player)) {
            plane.isalive = false;
        }
    }

    
}
