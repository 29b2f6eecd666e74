// The start: builds the first scene and plays a frame a line read.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Game
{
    /// <summary>
    /// Set anew each time Scene runs, so after a restart these point at the new objects that Play
    /// reports on.
    /// </summary>
    public static Health playerHealth, enemyHealth;
    static UIManager manager;
    static CanvasHealth canvasHealth;

    /// <summary>
    /// Runs inside Engine.Frame after the object list is cleared and before Awake is sent, so every
    /// component set up here exists by the time Awake runs.
    /// </summary>
    public static void Scene()
    {
        // The attack clip's end event calls Attack.
        Animator.clip = "isAttacking";
        Animator.clipEvent = "Attack";

        var player = new GameObject { tag = "Player" };
        var movement = player.AddComponent<charackter_movment>();
        movement.agent = player.AddComponent<NavMeshAgent>();
        movement.agent.speed = 3.5f;
        movement.anim = player.AddComponent<Animator>();
        playerHealth = player.AddComponent<Health>();
        // Of the objects built here, only the player and the NPC have a Collider, so trigger
        // messages pass between those two.
        player.AddComponent<Collider>();

        var enemy = new GameObject { tag = "Enemy" };
        enemy.transform.position = new Vector3(0, 0, 3);
        enemyHealth = enemy.AddComponent<Health>();
        enemy.AddComponent<EnemyMovement>().anim = enemy.AddComponent<Animator>();

        var npc = new GameObject { tag = "NPC" };
        npc.transform.position = new Vector3(-4, 0, 0);
        npc.AddComponent<Collider>();
        npc.AddComponent<NPCDialog>().content = "Bring me the enemy's sword.";

        var canvas = new GameObject();
        manager = canvas.AddComponent<UIManager>();
        manager.windowText = new GameObject();
        // Hidden at start; Play appends the quest text only while this is active.
        manager.windowText.SetActive(false);
        manager.questText = manager.windowText.AddComponent<Text>();
        canvasHealth = canvas.AddComponent<CanvasHealth>();
        canvasHealth.health = playerHealth;
        canvasHealth.textHealth = canvas.AddComponent<Text>();

        var camera = new GameObject { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        var follow = camera.AddComponent<CameraFollow>();
        follow.target = player;
        follow.offset = new Vector3(0, 10, 0);
        // Starts the camera at (0, 10, 0), so the first click maps straight to world x and z.
        camera.transform.position = player.transform.position + follow.offset;
    }

    public static string Play(string line)
    {
        var words = line.Split(' ');
        // Gives 1 or 0 per word, so "w d" sets Vertical 1 and Horizontal 1, while "w s" cancels to
        // 0.
        int Held(string key) => words.Contains(key) ? 1 : 0;
        Input.axes["Vertical"] = Held("w") - Held("s");
        Input.axes["Horizontal"] = Held("d") - Held("a");
        // Needs exactly three words: "click 2 1" presses mouse button 0 at screen (2, 1).
        if (words is ["click", var a, var b] && float.TryParse(a, out var x) && float.TryParse(b, out var y))
        {
            Input.pressed.Add(0);
            Input.mousePosition = new Vector3(x, y, 0);
        }
        // "hit" and "F5" must be the whole line; Engine.Frame clears pressed at its end, so each
        // press lasts one frame.
        if (line == "hit")
            Input.pressed.Add(1);
        if (line == "F5")
            Input.pressed.Add(KeyCode.F5);
        Engine.Frame();
        var player = playerHealth.transform;
        return $"player {player.position} heading {player.rotation.eulerAngles.y:0} health {canvasHealth.textHealth.text}"
            + $" camera {Camera.main.transform.position} enemy {enemyHealth.maxHealth:0.0}"
            + (enemyHealth.GetComponent<EnemyMovement>().anim.GetBool("isDead") ? " dead" : "")
            + (manager.windowText.activeSelf ? " quest: " + manager.questText.text : "");
    }

    public static void Main()
    {
        // LoadScene only queues scene 0; the first frame that Play runs builds it.
        SceneManager.scenes = new Action[] { Scene };
        SceneManager.LoadScene(0);
        string line;
        while ((line = Console.ReadLine()) != null)
            Console.WriteLine(Play(line));
    }
}
