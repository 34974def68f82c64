/*
 * Checks the game by feeding Program.Do the player's command lines, then reading the static
 * GameObject.scene list. Each line except show runs at least one frame, so wait lengths fix when a
 * check lands; objects are found by name, inactive ones included.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The jobs of shared/jobs.md, played through the start's scenes, frames and input.
public class GameTests {
    /// <summary>
    /// Register queues scene 0 and runs a frame whose end clears the scene list, so each test
    /// starts from fresh menu objects.
    /// </summary>
    static void Start(params string[] lines) {
        Program.Register();
        Play(lines);
    }
    static void Play(params string[] lines) => lines.ToList().ForEach(Program.Do);
    /// <summary>
    /// First match in scene order, active or not; throws when no object has the name.
    /// </summary>
    static GameObject Find(string name) => GameObject.scene.First(o => o.name == name);
    static bool Shown(string name) => Find(name).activeSelf;
    static GameObject[] All(string name) => GameObject.scene.Where(o => o.name == name).ToArray();
    static player_movement Plane => Find("plane").GetComponent<player_movement>();
    static string Scene => SceneManager.GetActiveScene().name;
    static string Score => Find("score").GetComponent<Text>().text;
    /// <summary>
    /// Removes every turret copy, so the flight and shot checks run with no turret in the scene.
    /// </summary>
    static void NoTurrets() => All("turret").ToList().ForEach(Object.Destroy);

    [Fact]
    public void MenuPanels() {
        Start();
        Assert.False(Shown("help") || Shown("levels"));
        Play("click gotohelp");
        Assert.True(Shown("help"));
        Play("click exithelp", "click select_level");
        Assert.False(Shown("help"));
        Assert.True(Shown("levels"));
    }

    [Theory]
    [InlineData("easy", 10)]
    [InlineData("medium", 25)]
    [InlineData("hard", 50)]
    public void Difficulty(string level, int turrets) {
        // The click runs one frame and the wait two more before the turrets are counted.
        Start("click " + level, "wait 0.04");
        Assert.Equal(turrets, All("turret").Length);
        Assert.All(All("turret"), t => Assert.True(t.transform.position is { y: 6, x: >= -150 and < 150, z: >= -150 and < 150 }));
        Assert.Equal("targets remaining: " + turrets, Score);
    }

    [Fact]
    public void StopGameQuits() {
        Start("click stopgame");
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void FlightTurnsRollsAndTheCameraFollows() {
        // Each axis line holds only for its own frame, since Frame clears the axes afterwards.
        Start("click easy", "wait 1", "axis Mouse X 5", "axis Mouse Y 5");
        NoTurrets();
        var plane = Find("plane").transform;
        var start = plane.position;
        Play("wait 1");
        // Offset after "wait 1", which is 50 frames at 0.02 s.
        Assert.Equal("(3.2, 3.4, 8.8)", (plane.position - start).ToString());
        Assert.Equal(plane.rotation, Find("camera").transform.rotation);
        Assert.Equal(plane.position, Find("camera").transform.position);
        Play("axis Horizontal 200");
        Assert.Equal(-60, plane.rotation.eulerAngles.z);
        Play("wait 2");
        Assert.Equal(0, plane.rotation.eulerAngles.z);
    }

    [Fact]
    public void BoostLastsTenSecondsEachTime() {
        Start("click easy", "wait 1");
        NoTurrets();
        foreach (var wait in new[] { "wait 0", "wait 25" }) {
            // After the press frame, "wait 9.9" adds 495 frames (9.92 s) and "wait 0.2" 10 more
            // (10.12 s); "wait 25" delays the second press.
            Play(wait, "key Space", "wait 9.9");
            Assert.Equal(45, Plane.speed);
            Play("wait 0.2");
            Assert.Equal(15, Plane.speed);
        }
    }

    [Fact]
    public void PauseStopsEverythingUntilResume() {
        Start("click easy", "axis Mouse Y 20", "wait 5", "key Escape");
        Assert.True(Shown("pause"));
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        // Positions are in scene order, and the plane is the first object Game creates, so
        // paused[0] is the plane's.
        var paused = GameObject.scene.Select(o => o.transform.position).ToList();
        Play("key Mouse0", "wait 5");
        Assert.Equal(paused, GameObject.scene.Select(o => o.transform.position));
        Play("click Resume");
        Assert.False(Shown("pause"));
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.NotEqual(paused[0], Find("plane").transform.position);
    }

    [Fact]
    public void ShotsFlyAlongTheHeadingOncePerCooldown() {
        // The two Mouse0 lines are consecutive frames; Assert.Single below checks that the second
        // made no shot.
        Start("click easy", "wait 1", "axis Mouse X 5", "key Mouse0", "key Mouse0");
        NoTurrets();
        var shot = Assert.Single(All("shot")).transform;
        var start = shot.position;
        Play("wait 1");
        Assert.Equal("(10.3, 0.0, 28.2)", (shot.position - start).ToString());
        Play("wait 2.1");
        Assert.Empty(All("shot"));
        Play("axis Mouse Y -20", "key Mouse0", "wait 0.5");
        Assert.Empty(All("shot"));
    }

    [Fact]
    public void TurretBulletsKillThePlane() {
        Start("click easy", "wait 0.02");
        // Puts the first turret 60 units ahead of the plane along z.
        All("turret")[0].transform.position = Find("plane").transform.position + new Vector3(0, 0, 60);
        Play("wait 6");
        Assert.True(Shown("game over"));
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        NoTurrets();
        Assert.NotEmpty(All("bullet"));
        Play("wait 21");
        Assert.Empty(All("bullet"));
    }

    [Fact]
    public void AShotDestroysATurret() {
        Start("click easy", "wait 1");
        // Puts the plane 5 units short of the first turret on z; the key frame and ten more run
        // before the count.
        Find("plane").transform.position = All("turret")[0].transform.position - new Vector3(0, 0, 5);
        Play("key Mouse0", "wait 0.2");
        Assert.Equal(9, All("turret").Length);
        Assert.Equal("targets remaining: 9", Score);
    }

    [Fact]
    public void TheTowerRisesAfterTheLastTurretAndEndsTheGame() {
        Start("click easy", "wait 1");
        var shot = Find("plane").GetComponent<fire_arm_movement>().bullet;
        // Each copy of the shot prefab lands on a turret; copies join the scene list and act from
        // the next frame.
        foreach (var turret in All("turret")) Object.Instantiate(shot, turret.transform.position, Quaternion.identity);
        Play("wait 0.04");
        Assert.False(Shown("floor"));
        var tower = Find("tower").transform;
        Play("wait 3");
        Assert.InRange(tower.position.y, -9, -8.7);
        Play("wait 6");
        Assert.Equal("end", Scene);
    }

    [Fact]
    public void GameOverRestartsOrQuits() {
        Start("click medium", "wait 0.02", "click restart");
        Assert.Equal(25, All("turret").Length);
        // Sets the flag directly instead of the plane being shot down.
        Plane.isalive = false;
        Play("wait 0.02", "click restart", "wait 0.02");
        Assert.True(Plane.isalive);
        Assert.Equal(25, All("turret").Length);
        Plane.isalive = false;
        Play("wait 0.02", "click quit");
        Assert.Equal("menu", Scene);
    }

    [Fact]
    public void EndFreesTheCursorAndGoesToTheMenu() {
        Start("click easy", "wait 0.02");
        // Queues the end scene, which the next frame builds at its end.
        SceneManager.LoadScene(2);
        Play("wait 0.04");
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Play("click endgame");
        Assert.Equal("menu", Scene);
    }
}
