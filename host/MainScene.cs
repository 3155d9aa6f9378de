// Scene 2 (main): menu, play, pause and game over, built as its scene file would hold it.
using UnityEngine;
using static Build;

public static class MainScene
{
    public static void Build()
    {
        IntroScenes.Sounds(null);
        Obj("GameManager", null).AddComponent<GameManager>();
    }
}
