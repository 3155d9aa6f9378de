using UnityEngine;

public static class GameConstants
{
    // The Player
    public static readonly string player = "Player";
    public static readonly string planePropeller = "Propeller";
    public static readonly string enemy = "Enemy";

    // Enemies
    public static readonly string mountain = "Mountain";
    public static readonly string windmillVane = "Vane";
    public static readonly string badPlane = "BadPlane";
    public static readonly string smallBoat = "SmallBoat";
    public static readonly string ground = "Ground";
    /// <summary>
    /// A path holding a slash, not a single tag.
    /// </summary>
    public static readonly string enemyPirateship = "Enemy/PirateShip";

    // Environment Objects
    public static readonly string house = "House";
    public static readonly string pineTree = "PineTree";
    public static readonly string windmillTower = "Windmill";
    public static readonly string volcano = "Volcano";
    public static readonly string snowman = "Snowman";
    
	// Speed for all objects moving toward the player along the z axis.
	public const float objectSpeed = 45;
    public const float birdSpeed = 100;
    public const float enemySpeed = 120;
    public const float shipSpeed = 40;
    public const float whaleSpeed = 40;

    // Timer stuff
    // TIMER SPAWNING STUFF
    public const float WAIT_FOR_TIMER_TO_START = 3.923f;


    // this int is use to change the color of objects in the skyboxxy
    public static readonly int skyboxColor = Shader.PropertyToID("_Color2");


    // Each plane tag!
    public static readonly string PAPERPLANE = "PAPERPLANE";
    public static readonly string OGPLANE = "OGPLANE";
    public static readonly string BIRDPLANE = "BIRDPLANE";
    public static readonly string PLANE_TPlane = "PLANE_T_PLANE";
    public static readonly string HOOGEPLANE = "HOOGEPLANE";
    public static readonly string CARPLANE = "CARPLANE";
}
