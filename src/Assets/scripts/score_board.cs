/*
 * Shows the number of targets left each frame, taken as max minus destroyed from the begin_game on
 * the object tagged Respawn.
 */
using UnityEngine;
using UnityEngine.UI;

public class score_board : MonoBehaviour {
    public Text score;
    private begin_game game;
    private float remaining;
    private void Start() {
       game = GameObject.FindGameObjectWithTag("Respawn").GetComponent<begin_game>();
    }
    private void Update() {
        remaining = game.max - game.destroyed;
        score.text = "targets remaining: " + remaining.ToString();
    }
}
