// The host's part: builds each scene's objects, plays frames and turns typed lines into the player's input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// One sixtieth of a second: "wait 2" plays 120 frames, and every command is also followed by
    /// one more frame before the output line is printed.
    /// </summary>
    const float Frame = 1 / 60f;

    /// <summary>
    /// The new GameObject joins the scene in its constructor, and only the single added component
    /// is returned.
    /// </summary>
    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();
    static AudioClip Clip(string name) => new AudioClip { name = name };
    // A prefab is an asset, not in the scene: only its copies are.
    static GameObject Prefab(string tag)
    {
        var prefab = new GameObject(tag) { tag = tag };
        GameObject.scene.Remove(prefab);
        return prefab;
    }

    /// <summary>
    /// Index 1 builds the level and returns early; any other index, the end screen 2 included, gets
    /// the "Menu" object that the play and quit commands talk to.
    /// </summary>
    static void Build(int scene)
    {
        if (scene == 1)
        {
            var player = new GameObject("ThePlayer");
            var death = player.AddComponent<PlayerDeath>();
            player.AddComponent<AudioSource>();
            death.ouch = Clip("ouch");
            death.car = Clip("car");
            death.celebrate = Clip("celebrate");
            death.lifeLeft = Add<Text>("Life");
            death.collected = Add<Text>("Collected");
            var clock = Add<Text>("Clock");
            death.red = Add<Image>("Red");
            death.red.gameObject.AddComponent<CanvasRenderer>();
            Add<Timer>("Timer").clock = clock;
            Add<CameraShake>("Main Camera");
            var spawner = Add<SpawnItems>("Spawner");
            // The same five transforms, all at the origin, serve as both kinds of spawn point.
            spawner.SpawnPoints = spawner.ObjectSpawnPoints = Enumerable.Range(0, 5).Select(i => new GameObject("SpawnPoint").transform).ToArray();
            // Each word becomes both the prefab's name and its tag, which the damage and ground
            // scripts can tell apart.
            spawner.Blocks = "car pig house tree coil lamp box hotel".Split(' ').Select(Prefab).ToArray();
            foreach (var block in spawner.Blocks)
            {
                block.AddComponent<Rigidbody>();
                block.AddComponent<ObjectShake>();
            }
            spawner.Collectibles = new[] { Prefab("pickup") };
            spawner.Collectibles[0].AddComponent<ItemKill>();
            var ground = Add<GroundShake>("Ground");
            ground.gameObject.tag = "ground";
            ground.sound = ground.gameObject.AddComponent<AudioSource>();
            ground.car = Clip("car");
            ground.pig = Clip("pig");
            Add<Level1to2>("Goal").player = player;
            // The player's first-person controller, not among the scripts, would do this.
            Cursor.visible = false;
            Cursor.lockState = CursorLockMode.Locked;
            return;
        }
        if (scene == 2)
        {
            var end = Add<EndGame>("EndGame");
            end.finalOne = Add<Text>("Time");
            end.finalThing = Add<Text>("Amount");
        }
        Add<Game>("Menu");
    }

    /// <summary>
    /// Finds the first scene object with that tag, or makes a new one that stays in the scene. For
    /// example, "hit rock" creates a "rock" object, and "hit car" before any car has spawned makes
    /// a plain car that has no prefab components.
    /// </summary>
    static GameObject Tagged(string tag) => GameObject.scene.Find(g => g.tag == tag) ?? new GameObject(tag) { tag = tag };

    public static void Main()
    {
        var quit = false;
        // The flag is checked both by the loop condition and right after a command, so a quit ends
        // the run before another frame or output line.
        Application.quitting += () => quit = true;
        // This must be set before LoadScene, which calls it to fill the scene.
        SceneManager.buildScene = Build;
        SceneManager.LoadScene(0);
        // Input that runs out, where ReadLine gives null, ends the run as well.
        while (!quit && Console.ReadLine() is { } line)
        {
            var words = line.Split(' ');
            // A command without a second word gets an empty argument, which float.Parse rejects
            // with an exception for wait and walk.
            var arg = words.Length > 1 ? words[1] : "";
            // Null outside the level scene, so hit and walk then do nothing.
            var player = GameObject.Find("ThePlayer");
            switch (words[0])
            {
                case "play": GameObject.Find("Menu")?.SendMessage("Play"); break;
                case "quit": GameObject.Find("Menu")?.SendMessage("Quit"); break;
                case "wait": for (var i = 0; i < float.Parse(arg) * 60; i++) MonoBehaviour.PlayFrame(Frame); break;
                case "hit": player?.SendMessage("OnCollisionEnter", new Collision { gameObject = Tagged(arg) }); break;
                case "land":
                    var ground = GameObject.Find("Ground");
                    var thing = Tagged(arg);
                    // Both sides receive the collision, the ground first.
                    ground?.SendMessage("OnCollisionEnter", new Collision { gameObject = thing });
                    thing.SendMessage("OnCollisionEnter", new Collision { gameObject = ground });
                    break;
                case "walk": if (player != null) player.transform.position = new Vector3(0, 0, float.Parse(arg)); break;
                case "click": GameObject.Find("Goal")?.SendMessage("OnMouseDown"); break;
                // Only spawned copies can match, since the pickup prefab is not in the scene; with
                // none present, nothing happens.
                case "kill": GameObject.scene.Find(g => g.tag == "pickup")?.SendMessage("ILoveBalls"); break;
            }
            if (quit) break;
            MonoBehaviour.PlayFrame(Frame);
            // Each Text is printed as name and text in scene order, joined by two spaces, for
            // example "Life: 100  Collected: 0  Clock: 0:00", followed by the red image's alpha.
            var shown = GameObject.scene.Select(g => g.GetComponent<Text>()).Where(t => t != null).Select(t => $"{t.name}: {t.text}").ToList();
            var red = GameObject.Find("Red");
            if (red != null) shown.Add($"Red: {red.GetComponent<CanvasRenderer>().GetAlpha()}");
            Console.WriteLine(string.Join("  ", shown));
        }
    }
}
