/*
 * Checks the game through Host by feeding input lines and reading the returned status line,
 * rigidbodies and spawned walls. Each test starts with Load, which empties the shared player and
 * spawn lists before rebuilding the scene. Player 0 is the local helicopter and player 1 is the
 * remote one.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

public class GameTests {
    static GameObject Load() {
        NetworkInfo.players.Clear();
        NetworkServer.spawned.Clear();
        Host.Load();
        return NetworkInfo.players[0];
    }

    [Fact]
    public void JumpLiftsAndSpinsRotorWhileHeldStrafesAndTurnsWhileRotateHeld() {
        Rigidbody rb = Load().GetComponent<Rigidbody>();
        Host.Frame("Jump");
        // Jump is held from the previous frame here, so only Horizontal and Rotate are new.
        Assert.Contains("rotor True", Host.Frame("Jump, Horizontal, -Rotate"));
        Assert.Equal((0.1f, 0.6f, -0.5f), (rb.velocity.x, rb.velocity.y, rb.angularVelocity.y));
        // Releasing everything stops the rotor and the turn, but the upward velocity of 0.6 is
        // kept.
        Assert.Contains("rotor False", Host.Frame(""));
        Assert.Equal((0.6f, 0f), (rb.velocity.y, rb.angularVelocity.y));
    }

    [Fact]
    public void ToggleCameraSwitchesOnEachPress() {
        Load();
        Assert.Contains("first person False", Host.Frame("Toggle Camera"));
        // Still held from the last frame, so it is not a new press and the camera stays put.
        Assert.Contains("first person False", Host.Frame("Toggle Camera"));
        Host.Frame("");
        // Pressed again after an empty frame, so it counts as a new press and switches back.
        Assert.Contains("first person True", Host.Frame("Toggle Camera"));
    }

    [Fact]
    public void ForwardSpeedShowsDistanceAndClampedPitch() {
        Load();
        string line = "";
        for (int i = 0; i < 50; i++) line = Host.Frame("Vertical");
        Assert.StartsWith("Distance: 2m, pitch 0.50", line);
        for (int i = 0; i < 60; i++) line = Host.Frame("Vertical");
        Assert.Contains("pitch 1.00", line);
        // Reloading resets speed, so one frame of reverse input shows pitch held at its lower
        // bound of 0.
        Load();
        Assert.Contains("pitch 0.00", Host.Frame("-Vertical"));
    }

    [Fact]
    public void RemoteCopyHasNoCameraIgnoresInputAndItsLeadSpawnsNextSegmentOnATunnelSide() {
        Load();
        Transform remote = NetworkInfo.players[1].transform;
        Host.Frame("Jump");
        Assert.Equal(0f, remote.GetComponent<Rigidbody>().velocity.y);
        Assert.DoesNotContain(GameObject.scene, g => g.transform.parent == remote && g.activeSelf);
        // Moving the remote copy ahead to z 11 makes one frame spawn walls up to 11 in total. The
        // eleventh wall is expected at z 110, on one of four points around the tunnel.
        remote.position = new Vector3(0, 0, 11);
        Assert.EndsWith("walls 11", Host.Frame(""));
        Vector3 p = NetworkServer.spawned[10].transform.position;
        Assert.Contains((MathF.Round(p.x), MathF.Round(p.y), p.z), new[] { (0f, 0f, 110f), (5f, 5f, 110f), (0f, 10f, 110f), (-5f, 5f, 110f) });
    }
}
