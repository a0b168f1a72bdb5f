/*
 * Holds the player list that HeliController fills and Manager scans.
 */
using System.Collections.Generic;
using UnityEngine;

public static class NetworkInfo {
	public static List<GameObject> players = new List<GameObject>();
}
