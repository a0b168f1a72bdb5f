/*
 * Runs the game's behaviours headless, with text lines standing in for frames of input. Load
 * builds the objects the behaviours need: a manager, one local and one remote helicopter. It then
 * calls Start on each behaviour. Each Frame sets the input from a line and calls Update on each
 * behaviour. It then moves the players by their velocity and reports the resulting game state as
 * one status line.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public static class Host {
    /// <summary>
    /// Holds the manager first, then the helicopters in creation order, so Call always reaches the
    /// manager before the helicopters.
    /// </summary>
    private static List<NetworkBehaviour> behaviours = new List<NetworkBehaviour>();
    private static GameObject local;

    public static void Load() {
        // Clearing matters because GameObject.Find returns the first match in the scene list, so
        // objects left from an earlier Load would be read instead.
        GameObject.scene.Clear();
        behaviours.Clear();
        new GameObject("DistanceText").AddComponent<Text>();
        new GameObject("BGMusic").AddComponent<AudioSource>();
        Manager manager = new GameObject("Manager").AddComponent<Manager>();
        manager.wallPrefabs.Add(new GameObject("Walls"));
        behaviours.Add(manager);
        local = Helicopter(true);
        Helicopter(false);
        Call("Start");
    }

    static GameObject Helicopter(bool isLocalPlayer) {
        GameObject heli = new GameObject("Helicopter");
        heli.AddComponent<Rigidbody>();
        heli.AddComponent<Animation>();
        new GameObject("First Person").transform.parent = heli.transform;
        new GameObject("Third Person").transform.parent = heli.transform;
        behaviours.Add(heli.AddComponent<HeliController>());
        behaviours[^1].isLocalPlayer = isLocalPlayer;
        return heli;
    }

    /// <summary>
    /// Finds a non-public instance method by exact name on each behaviour's type; a type lacking it
    /// yields null from GetMethod and Invoke then throws.
    /// </summary>
    static void Call(string method) {
        foreach (NetworkBehaviour b in behaviours) {
            b.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(b, null);
        }
    }

    public static string Frame(string line) {
        // A new dictionary is built rather than the old one cleared, because before still points
        // at the last frame's names for button down and up checks. For example, "Jump, -Rotate"
        // gives Jump 1 and Rotate -1, while an empty line releases everything.
        Input.before = Input.axes;
        Input.axes = new Dictionary<string, float>();
        foreach (string name in line.Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries)) {
            Input.axes[name.TrimStart('-')] = name[0] == '-' ? -1 : 1;
        }
        Call("Update");
        // Integrates positions with a fixed 0.02 step, so a velocity of 5 along z moves a player
        // 0.1 per frame; rotation is not integrated.
        foreach (GameObject player in NetworkInfo.players) {
            player.transform.position += player.GetComponent<Rigidbody>().velocity * 0.02f;
        }
        // Wall count comes from NetworkServer.spawned, which Load does not clear.
        return $"{GameObject.Find("DistanceText").GetComponent<Text>().text}, pitch {GameObject.Find("BGMusic").GetComponent<AudioSource>().pitch:0.00}"
            + $", rotor {local.GetComponent<Animation>().isPlaying}, first person {local.transform.Find("First Person").gameObject.activeSelf}, walls {NetworkServer.spawned.Count}";
    }

    public static void Main() {
        Load();
        for (string line; (line = Console.ReadLine()) != null;) {
            Console.WriteLine(Frame(line));
        }
    }
}
