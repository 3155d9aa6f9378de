using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A player who watches the screen. Each frame it looks at what can hit the plane, guesses where
/// each will be from how it moved the frame before, tries flying to each lane and stopping there,
/// and picks the lane whose way meets nothing for longest, the nearer and the level the better.
/// It only touches the left or right of the screen.
/// </summary>
public sealed class Autopilot
{
    private const float SpeedChange = 8f / 60f;
    private const int Horizon = 100;

    private static readonly HashSet<string> Hazards = new HashSet<string>
    {
        GameConstants.enemy, GameConstants.mountain, GameConstants.windmillVane, GameConstants.badPlane,
        GameConstants.enemyPirateship, GameConstants.smallBoat,
    };

    private readonly Dictionary<GameObject, Vector3> lastPositions = new Dictionary<GameObject, Vector3>();
    private int side;
    private float lastX;
    private float speed;
    private float lane;

    /// <summary>
    /// Flies for the given seconds; it needs the sensitivity at its highest (acceleration 8).
    /// </summary>
    public void Fly(float seconds)
    {
        for (int frame = 0; frame < seconds * 60f; frame++)
        {
            PlayerHealth health = PlayerHealth.playerHealth;
            if (health == null || !health.IsPlayerAlive || Time.timeScale == 0f)
            {
                Program.Play(1, null, 0f);
                continue;
            }
            Transform plane = health.transform;
            float x = plane.position.x;
            // The plane moves along its banked wings, so its speed is the sideways step over cos(bank).
            if (Math.Abs(x - lastX) < 5f)
            {
                speed = (x - lastX) / (float)Math.Cos(plane.eulerAngles.z * Mathf.Deg2Rad);
            }
            lastX = x;
            int want = Choose(plane, speed, side);
            if (want == 0 || (want != side && side != 0))
            {
                side = 0;
                Program.Play(1, null, 0f);
                continue;
            }
            Input.touches.Clear();
            Input.touches.Add(new Touch { position = new Vector2(want < 0 ? 200f : 1700f, 500f), phase = side == want ? TouchPhase.Stationary : TouchPhase.Began });
            side = want;
            Engine.Frame();
            Input.touches.Clear();
        }
    }

    /// <summary>
    /// Each hazard near the plane's height: its box now and its step a frame.
    /// </summary>
    private List<Vector3[]> Ahead(Transform plane)
    {
        List<Vector3[]> ahead = new List<Vector3[]>();
        foreach (GameObject go in Engine.SceneObjects())
        {
            Collider box = go.GetComponent<Collider>();
            if (box == null || box.isTrigger || !Hazards.Contains(go.tag) || !go.activeInHierarchy)
            {
                continue;
            }
            Vector3 scale = go.transform.lossyScale;
            Vector3 middle = go.transform.position + go.transform.rotation * Vector3.Scale(scale, box.center);
            Vector3 half = Vector3.Scale(scale, box.size) * 0.5f;
            half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
            Vector3 last;
            Vector3 step = lastPositions.TryGetValue(go, out last) ? middle - last : Vector3.zero;
            lastPositions[go] = middle;
            if (step.magnitude > 10f || middle.z + half.z < plane.position.z - 10f || middle.z - half.z > plane.position.z + 200f)
            {
                continue;
            }
            ahead.Add(new[] { middle, half, step });
        }
        return ahead;
    }

    /// <summary>
    /// Which side to hold to bring the plane to a stop at lane: toward it until the plane could
    /// just stop in time, then the other way; nothing once there or at cruising speed.
    /// </summary>
    private static int Control(float x, float s, float target)
    {
        float distance = target - x;
        if (Math.Abs(distance) < 1f && Math.Abs(s) < SpeedChange)
        {
            return 0;
        }
        if (s * distance > 0f && s * s / (2f * SpeedChange) * 0.7f >= Math.Abs(distance))
        {
            return -Math.Sign(s);
        }
        if (s * distance < 0f || Math.Abs(s) < 1.2f)
        {
            return Math.Sign(distance);
        }
        return 0;
    }

    private int Choose(Transform plane, float speed, int side)
    {
        List<Vector3[]> ahead = Ahead(plane);
        float bestScore = float.MinValue;
        float best = lane;
        // Sunk low, it may fly on past a tower, which brings the plane back level on the other side.
        bool low = plane.position.y < -8f;
        for (float target = low ? -81f : -60f; target <= (low ? 81f : 60f); target += 3f)
        {
            float score = Flight(plane, speed, side, target, ahead) - Math.Abs(target - plane.position.x) * 0.05f - (Math.Abs(target - lane) < 2f ? 0f : 2f)
                + (Math.Abs(target) > 70f ? (-plane.position.y - 8f) * 3f : 0f);
            if (score > bestScore)
            {
                bestScore = score;
                best = target;
            }
        }
        lane = best;
        return Control(plane.position.x, speed, lane);
    }

    /// <summary>
    /// How many frames the plane flies clear of every hazard on its way to the lane. It steps as
    /// TouchController does: the held side adds half a step a frame, a new touch adds nothing on
    /// its first frame, and the plane moves along its banked wings.
    /// </summary>
    private static float Flight(Transform plane, float speed, int side, float target, List<Vector3[]> ahead)
    {
        float x = plane.position.x;
        float y = plane.position.y;
        float z = plane.position.z;
        float bank = plane.eulerAngles.z > 180f ? plane.eulerAngles.z - 360f : plane.eulerAngles.z;
        float s = speed;
        float held = side;
        for (int t = 1; t <= Horizon; t++)
        {
            int want = Control(x, s, target);
            if (want == 0 || (want != side && side != 0))
            {
                side = 0;
                held = 0f;
            }
            else
            {
                held = side == want ? Mathf.Clamp(held + 0.5f * want, -1f, 1f) : held;
                side = want;
            }
            s = Mathf.Clamp(s + held * SpeedChange, -2.5f, 2.5f);
            bank += (-55f * held - bank) * Math.Min(1f, 14f / 60f);
            x += s * (float)Math.Cos(bank * Mathf.Deg2Rad);
            y += s * (float)Math.Sin(bank * Mathf.Deg2Rad);
            if (y < -27f)
            {
                return t;
            }
            if (Math.Abs(x) > 69f)
            {
                // TeleportPlayer puts the default plane 31 in from the other tower, level.
                x = Math.Sign(x) * (31f - 73f);
                y = 0f;
                target = x;
            }
            foreach (Vector3[] hazard in ahead)
            {
                Vector3 at = hazard[0] + hazard[2] * t;
                Vector3 half = hazard[1];
                // The further ahead, the less sure the guess, so the wider the berth.
                float margin = 0.5f + 3f * t / Horizon;
                if (Math.Abs(at.x - x) < half.x + 3f + margin && Math.Abs(at.y - y) < half.y + 1.5f + margin && Math.Abs(at.z - z) < half.z + 4f + margin)
                {
                    return t;
                }
            }
        }
        // Clear all the way: better still when the plane stays level, since every turn sinks it.
        return Horizon + 20f - Math.Max(0f, -y - 6f) * 4f;
    }
}
