// The Unity player's part: makes the three scenes, runs frames on input lines and shows the screen.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {
    /// <summary>
    /// Runs until input ends or Application.isPlaying turns false.
    /// </summary>
    public static void Main() {
        Register();
        string line;
        while (Application.isPlaying && (line = Console.ReadLine()) != null) {
            Do(line);
        }
    }

    // Registers the scenes and opens the first.
    public static void Register() {
        // List order is build order, so index 0 is the menu; LoadScene only records it, and the
        // Frame below builds it.
        SceneManager.scenes = new() { ("menu", Menu), ("game", Game), ("end", End) };
        SceneManager.LoadScene(0);
        SceneManager.Frame();
    }

    public static void Do(string line) {
        var words = line.Split(' ');
        if (words[0] == "click") {
            // Takes the first active behaviour, in scene and component order, whose own class
            // declares a public method of that name; DeclaredOnly skips inherited ones.
            var button = GameObject.scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>())
                .FirstOrDefault(b => b.GetType().GetMethod(words[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
            if (button == null) {
                Console.WriteLine("no " + words[1] + " here");
                return;
            }
            // Called with no arguments; control then falls through to the one frame at the end.
            button.GetType().GetMethod(words[1]).Invoke(button, null);
        }
        // Frame clears keys and axes when it ends, so a key or axis set here lasts exactly one
        // frame.
        if (words[0] == "key") Input.keys.Add(Enum.Parse<KeyCode>(words[1]));
        // Words between the first and last form the name: "axis Mouse X 5" sets "Mouse X" to 5.
        if (words[0] == "axis") Input.axes[string.Join(" ", words[1..^1])] = float.Parse(words[^1]);
        if (words[0] == "wait") {
            // At deltaTime 0.02, "wait 1" loops 49 frames and the Frame below makes 50; "wait 0"
            // still runs that one.
            for (var i = 1; i < MathF.Round(float.Parse(words[1]) / Time.deltaTime); i++) SceneManager.Frame();
        }
        if (words[0] == "show") {
            Console.WriteLine(SceneManager.GetActiveScene().name + ", cursor " + Cursor.lockState);
            foreach (var o in GameObject.scene.Where(o => o.activeSelf)) {
                Console.WriteLine(o.name + " " + o.transform.position + " " + o.GetComponent<Text>()?.text);
            }
            return;
        }
        SceneManager.Frame();
    }

    static void Menu() {
        var menu = new GameObject("menu").AddComponent<help_button>();
        menu.help = new GameObject("help") { activeSelf = false };
        menu.level = new GameObject("levels") { activeSelf = false };
    }

    /// <summary>
    /// Masks match layers through 1 &lt;&lt; layer: the plane is on 8 with bullet mask 1 &lt;&lt;
    /// 8, the shot on 9 with turret mask 1 &lt;&lt; 9, and the floor on 10 with shot mask 1
    /// &lt;&lt; 10.
    /// </summary>
    static void Game() {
        var plane = new GameObject("plane") { tag = "Player", layer = 8 };
        plane.transform.position = new Vector3(0, 15, -100);
        var movement = plane.AddComponent<player_movement>();
        movement.player = plane.AddComponent<CharacterController>();
        movement.canvas = new GameObject("game over") { activeSelf = false };
        movement.canvas.AddComponent<game_ui>();
        movement.pause = new GameObject("pause") { activeSelf = false };
        var gun = plane.AddComponent<fire_arm_movement>();
        gun.spawn = plane.transform;
        gun.bullet = Prefab("shot", 9);
        var shot = gun.bullet.AddComponent<fire_arm_move>();
        shot.direction = gun.bullet.AddComponent<CharacterController>();
        shot.ground = 1 << 10;
        new GameObject("body") { tag = "plane" }.transform.parent = plane.transform;
        new GameObject("camera").AddComponent<camera_movement>().obj = plane.transform;

        var game = new GameObject("field") { tag = "Respawn" }.AddComponent<begin_game>();
        game.floor = new GameObject("floor") { layer = 10 };
        game.floor.transform.localScale = new Vector3(400, 1, 400);
        game.turrets = Prefab("turret", 0);
        var turret = game.turrets.AddComponent<spawn_bullets>();
        // Instantiate redirects fields that point at the prefab's own components to the copy's, so
        // each turret's spawn and center are its own transform.
        turret.spawn = turret.center = game.turrets.transform;
        turret.fire = 1 << 9;
        turret.bullet = Prefab("bullet", 0);
        var bullet = turret.bullet.AddComponent<bullet_movement>();
        bullet.bullet = turret.bullet.AddComponent<CharacterController>();
        bullet.player = 1 << 8;
        game.towers = Prefab("tower", 0);
        game.towers.transform.localScale = new Vector3(10, 60, 10);
        game.towers.AddComponent<hit_target>();
        var score = new GameObject("score");
        score.AddComponent<score_board>().score = score.AddComponent<Text>();
    }

    static void End() {
        new GameObject("end").AddComponent<end_script>();
    }

    // Kept out of the scene, for Instantiate.
    static GameObject Prefab(string name, int layer) {
        var prefab = new GameObject(name) { layer = layer };
        // The constructor adds every object to the scene list; once removed, the prefab gets no
        // frames, collisions or show lines, while Instantiate adds each copy.
        GameObject.scene.Remove(prefab);
        return prefab;
    }
}
