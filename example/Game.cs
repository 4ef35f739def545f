// The start, playing the Unity engine's part: Load builds the game's scene anew and sends Start; Frame sends FixedUpdate, Update,
// then LateUpdate; Touch reports a ball's trigger.
using System;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Game
{
    /// <summary>
    /// Set by each Load, so after a reload it names the new game while older references keep the
    /// old objects.
    /// </summary>
    public static Game current;
    public Check check;
    public PlayerController player1, player2;
    public CameraController camera1, camera2;
    public GameObject[] pickups;
    public SceneLoader quit, playAgain;

    /// <summary>
    /// Runs before Game is first used and routes every SceneManager.LoadScene call to Load,
    /// whatever index is passed.
    /// </summary>
    static Game() => SceneManager.sceneLoader = _ => Load();

    public static Game Load()
    {
        // Clearing the shared scene list drops the previous game's objects, so Send reaches only
        // the new build.
        GameObject.scene.Clear();
        var game = current = new Game();
        var container = new GameObject();
        game.pickups = new[] { "Cube", "Sphere", "Cylinder", "Capsule", "Cube", "Sphere" }.Select(shape =>
        {
            var pickup = new GameObject { tag = "Pick Up" };
            pickup.transform.SetParent(container.transform);
            pickup.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            pickup.AddComponent<MeshFilter>().mesh = new Mesh { name = shape };
            pickup.AddComponent<MeshRenderer>();
            pickup.AddComponent<Collider>();
            pickup.AddComponent<Rotator>();
            return pickup;
        }).ToArray();

        var check = game.check = new GameObject().AddComponent<Check>();
        // meshContainer is non-public, so it is set by reflection; if the field is renamed,
        // GetField gives null and SetValue throws.
        typeof(Check).GetField("meshContainer", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(check, container);
        // The result text and both buttons start hidden, so Send gives them no Start; the score
        // texts start shown.
        check.point1Text = Add<TextMeshProUGUI>(true);
        check.point2Text = Add<TextMeshProUGUI>(true);
        check.check = Add<TextMeshProUGUI>(false);
        check.quitGame = (game.quit = Add<SceneLoader>(false)).gameObject;
        check.playAgain = (game.playAgain = Add<SceneLoader>(false)).gameObject;
        // Player 1 reads the unprefixed axes from x = -3, player 2 the P2 axes from x = 3.
        check.player1 = game.player1 = Ball("", -3, out game.camera1);
        check.player2 = game.player2 = Ball("P2", 3, out game.camera2);

        Send("Start");
        return game;

        // Uses the check captured above, so it is called only after check exists; the camera sits
        // (0, 10, -10) off the ball, e.g. at (-3, 10.5, -10) for player 1.
        PlayerController Ball(string prefix, float x, out CameraController camera)
        {
            var player = Add<PlayerController>(true);
            player.prefix = prefix;
            player.speed = 10;
            player.checker = check;
            player.transform.position = new Vector3(x, 0.5f, 0);
            var ball = player.gameObject;
            ball.AddComponent<Rigidbody>();
            ball.AddComponent<MeshFilter>().mesh = new Mesh { name = "Sphere" };
            ball.AddComponent<MeshRenderer>();
            camera = Add<CameraController>(true);
            camera.player = ball;
            camera.transform.position = player.transform.position + new Vector3(0, 10, -10);
            return player;
        }
    }

    static T Add<T>(bool shown) where T : Component, new()
    {
        var o = new GameObject();
        o.SetActive(shown);
        return o.AddComponent<T>();
    }

    static void Send(string message)
    {
        // ToList takes a snapshot, so a handler that reloads the scene cannot change the list
        // under the loop; objects inactive at that moment are skipped.
        foreach (var o in GameObject.scene.Where(o => o.activeSelf).ToList()) o.SendMessage(message);
    }

    public static bool Frame()
    {
        // Once Application.isPlaying is false, nothing is sent and false is returned.
        if (!Application.isPlaying) return false;
        Send("FixedUpdate");
        Send("Update");
        Send("LateUpdate");
        return true;
    }

    /// <summary>
    /// Stands in for a trigger contact: the ball's scripts get OnTriggerEnter with the other
    /// object's Collider, or null if it has none.
    /// </summary>
    public static void Touch(PlayerController player, GameObject other) =>
        player.gameObject.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());

    static void Main()
    {
        var game = Load();
        var check = game.check;
        Input.axes["Horizontal"] = Input.axes["P2Vertical"] = 1;
        Input.axes["Vertical"] = Input.axes["P2Horizontal"] = -1;
        // Fifty frames at the fixed 0.02 s step make one second of play.
        for (int i = 0; i < 50; i++) Frame();
        Console.WriteLine($"Balls at {game.player1.transform.position} and {game.player2.transform.position}, cameras at " +
            $"{game.camera1.transform.position} and {game.camera2.transform.position}; a pickup turned by {game.pickups[0].transform.eulerAngles}");
        for (int i = 0; i < game.pickups.Length; i++)
        {
            var pickup = game.pickups[i];
            // Read before Touch, so the printed colour is the one the pickup had when taken; any
            // other colour prints as blue.
            Color c = pickup.GetComponent<MeshRenderer>().material.color;
            Touch(i % 2 == 0 ? game.player1 : game.player2, pickup);
            Console.WriteLine($"Player {i % 2 + 1} takes a {(c == Color.red ? "red" : c == Color.green ? "green" : "blue")} " +
                $"{pickup.GetComponent<MeshFilter>().mesh.name}: {check.point1Text.text}, {check.point2Text.text}");
        }
        Console.WriteLine($"{check.check.text.Trim()} Quit shown: {game.quit.gameObject.activeSelf}; Play Again: {game.playAgain.gameObject.activeSelf}");
        game.playAgain.PlayAgain();
        // After PlayAgain, Game.current is the fresh game while game still holds the old one, so
        // both reads go through current.
        Console.WriteLine($"Play Again, a new scene: {current.check.point1Text.text}, {current.check.point2Text.text}");
        current.quit.QuitGame();
        Console.WriteLine($"Quit; frames run on: {Frame()}");
    }
}
