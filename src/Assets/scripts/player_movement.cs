/*
 * Flies the player forward at the current speed, steering with the mouse and rolling with the
 * horizontal axis, and handles pause, resume and a speed boost. Other scripts read isalive and
 * isplaying to stop their own movement, and the camera copies mouse_x, mouse_y and mouse_sens.
 * Once isalive is false, movement stops and the death canvas is shown with a free cursor.
 */
using UnityEngine;

/// <summary>
/// Player movement
/// </summary>
public class player_movement : MonoBehaviour {
    public CharacterController player;
    public GameObject canvas;
    public float speed = 10f;
    private float boost_off = 10;
    private float boost_cooldown = 30;
    private Vector3 velocity;
    private float count;
    private bool boost_on;
    public float mouse_sens = 4f;
    public bool isalive = true;
    public bool isplaying = true;
    private float roll;
    public float mouse_x, mouse_y;
    public GameObject pause;


    private void Start() {
        Cursor.lockState = CursorLockMode.Locked;
    }
    private void Update() {
        if(isalive == true && isplaying == true) {
            player_move();
            boost();
            player.Move(velocity * Time.deltaTime);
        }
        if (isalive == false) {
            canvas.SetActive(true);
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }
    }
    private void player_move() {
        if(Input.GetKeyUp(KeyCode.Escape)) {
            isplaying = false;
            pause.SetActive(true);
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }
        mouse_x += Input.GetAxisRaw("Mouse X");
        mouse_y -= Input.GetAxisRaw("Mouse Y");
        roll -= Input.GetAxisRaw("Horizontal") * .5f;
        // Roll is held between -60 and 60 degrees, and when no horizontal key is held it moves one
        // degree per frame back toward zero.
        roll = Mathf.Clamp(roll, -60, 60);
        player.transform.rotation = Quaternion.Euler(mouse_y * mouse_sens, mouse_x * mouse_sens, roll);
        velocity = player.transform.forward * speed;
        // Roll return to 0
        if(roll > 0 && !Input.GetButton("Horizontal")) {
            roll--;
        }
        if (roll < 0 && !Input.GetButton("Horizontal")) {
            roll++;
        }

    }
    /// <summary>
    /// Pressing Space sets speed to 45 and starts count. Once count passes 10 seconds, speed is set
    /// to 15 each frame, and past 30 the count resets to zero.
    /// </summary>
    private void boost() {
        if (Input.GetKeyDown(KeyCode.Space)) {
            boost_on = true;
            speed = 45;
        }
        if(count < boost_off && boost_on) {
            count += Time.deltaTime;  
        }
        if (count < boost_cooldown && count > boost_off) {
            speed = 15;
            count += Time.deltaTime;
        }
        if(count > boost_cooldown) {
            count = 0;
            boost_on = false;
        }
    }
    public void Resume() {
        isplaying = true;
        pause.SetActive(false);
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }
}
