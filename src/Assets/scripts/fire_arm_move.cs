/*
 * Flies the player's bullet forward at 30 units per second while play is running, and destroys it
 * after three seconds of unpaused flight or as soon as it comes near the ground layer.
 */
using UnityEngine;

/// <summary>
/// Move bullets
/// </summary>
public class fire_arm_move : MonoBehaviour {
    public CharacterController direction;
    private float speed = 30f;
    private player_movement player;
    private Vector3 velocity;
    private float radius = .7f;
    public LayerMask ground;
    private float count;

    private void Start() {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<player_movement>();
    }
    private void Update() {
        velocity = direction.transform.forward * speed;
        checkground();
        if(player.isplaying) {
            direction.Move(velocity * Time.deltaTime);
            if(count < 3) {
                count += Time.deltaTime;
            }
            else {
                count = 0;
                Destroy(gameObject);
            }
        }
    }
    private void checkground() {
        // The check uses a radius of 1.2, half a unit wider than the radius field.
        if(Physics.CheckSphere(transform.position, radius + .5f, ground)) {
            Destroy(gameObject);
        }
    }
}
