// Scene 2's world: the ground, the stage loop's spawners and pools with their prefabs, the sky,
// weather and lightning, and the boundary towers.
using UnityEngine;
using static Build;

public static class World
{
    public static void Build()
    {
    }
}
