/*
 * Spawns wall segments on the server, 10 units apart along z. Ten segments are spawned at Start.
 * Update then tracks the farthest z reached by any player and spawns one more segment whenever
 * that distance passes 10 × (wallCount − 10).
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections.Generic;

public class Manager : NetworkBehaviour {
    private int wallCount = 1;
    private float highestDistance;

    public List<GameObject> wallPrefabs = new List<GameObject>();

    void Start () {
        for (int i = 0; i < 10; i++) {
            SpawnNextWalls();
        }
    }
    
    void Update () {
	    if (isServer) {
            foreach (GameObject player in NetworkInfo.players) {
                if (player != null && player.transform.position.z > highestDistance) {
                    highestDistance = player.transform.position.z;
                    
                    // For example, after the initial ten spawns wallCount is 11, so a player
                    // passing z = 10 triggers a segment at z = 110.
                    if (highestDistance > (10 * (wallCount - 10))) {
                        SpawnNextWalls();
                    }
                }
            }
        }
	}
    
    [ServerCallback]
    public void SpawnNextWalls() {
        GameObject walls = Instantiate(wallPrefabs[UnityEngine.Random.Range(0, wallPrefabs.Count)]);
        walls.transform.position = new Vector3(0, 0, wallCount * 10);
        walls.transform.rotation = Quaternion.Euler(new Vector3(90, 0, 0));

        // Turns the segment by a random 0, 90, 180 or 270 degrees about a z-parallel axis through
        // (0, 5, z).
        walls.transform.RotateAround(new Vector3(0, 5, wallCount * 10), Vector3.forward, 90 * UnityEngine.Random.Range(0, 4));

        NetworkServer.Spawn(walls);

        wallCount++;
    }
}
