using UnityEngine;
using UnityEngine.UI;

public class score_board : MonoBehaviour {
    public Text score;
    private begin_game game;
    private float kills;
    private string s;
    private void Start() {
       game = GameObject.FindGameObjectWithTag("Respawn").GetComponent<begin_game>();
    }
    private void Update() {
        kills = game.max - game.destroyed;
        s = "targets remaining: " + kills.ToString();
        score.text = (s);
    }
}
