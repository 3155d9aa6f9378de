using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A player who watches the screen. Each frame it looks at what can hit the plane, guesses where
/// each will be from how it moved the frame before, tries a few ways of holding the touch (left or
/// right for a while, then the other side as long to stop, or nothing), and takes the one that
/// meets nothing for longest, holding the least.
/// </summary>
public static class Autopilot
{
    private const float SpeedChange = 8f / 60f;
    private const int Horizon = 100;

    private static readonly HashSet<string> Hazards = new HashSet<string>
    {
        GameConstants.enemy, GameConstants.mountain, GameConstants.windmillVane, GameConstants.badPlane,
        GameConstants.enemyPirateship, GameConstants.smallBoat,
    };

    private static readonly Dictionary<GameObject, Vector3> lastPositions = new Dictionary<GameObject, Vector3>();

    /// <summary>
    /// Flies for the given seconds; it needs the sensitivity at its highest (acceleration 8).
    /// </summary>
    public static void Fly(float seconds)
    {
        int side = 0;
        float lastX = 0f;
        float speed = 0f;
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
            int want = Choose(plane, speed);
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
    private static List<Vector3[]> Ahead(Transform plane)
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

    private static int Choose(Transform plane, float speed)
    {
        List<Vector3[]> ahead = Ahead(plane);
        int bestWant = 0;
        float bestScore = float.MinValue;
        foreach (int direction in new[] { -1, 1 })
        {
            foreach (int hold in new[] { 0, 2, 4, 7, 10, 15, 22, 30 })
            {
                if (hold == 0 && direction == 1)
                {
                    continue;
                }
                float score = Flight(plane, speed, direction, hold, ahead) - hold * 0.5f - (hold == 0 ? 0f : 1f);
                if (score > bestScore)
                {
                    bestScore = score;
                    bestWant = hold == 0 ? 0 : direction;
                }
            }
        }
        // Braking now, towards a stop.
        if (Math.Abs(speed) > SpeedChange)
        {
            float brake = Flight(plane, speed, -Math.Sign(speed), 0, ahead, true) - 1.5f;
            if (brake > bestScore)
            {
                bestWant = -Math.Sign(speed);
            }
        }
        return bestWant;
    }

    /// <summary>
    /// How many frames the plane flies clear of every hazard: holding toward direction for hold
    /// frames, then the other way until it stops (or, braking, the other way from the start).
    /// </summary>
    private static float Flight(Transform plane, float speed, int direction, int hold, List<Vector3[]> ahead, bool braking = false)
    {
        float x = plane.position.x;
        float y = plane.position.y;
        float z = plane.position.z;
        float s = speed;
        int braked = 0;
        for (int t = 1; t <= Horizon; t++)
        {
            float h = 0f;
            if (braking || t > hold)
            {
                if (Math.Abs(s) > SpeedChange && (braking || braked < hold + 5))
                {
                    h = -Math.Sign(s);
                    braked++;
                }
            }
            else
            {
                h = direction;
            }
            s = Mathf.Clamp(s + h * SpeedChange, -2.5f, 2.5f);
            x += s * (h == 0f ? 1f : 0.6f);
            y -= s * h * 0.8f;
            if (x > 66f || x < -66f || y < -27f)
            {
                return t;
            }
            foreach (Vector3[] hazard in ahead)
            {
                Vector3 at = hazard[0] + hazard[2] * t;
                Vector3 half = hazard[1];
                if (Math.Abs(at.x - x) < half.x + 5.5f && Math.Abs(at.y - y) < half.y + 2f && Math.Abs(at.z - z) < half.z + 4.5f)
                {
                    return t;
                }
            }
        }
        return Horizon + 20f;
    }
}
