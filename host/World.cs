// Scene 2's world: the ground, the stage loop's spawners and pools with their prefabs, the sky,
// weather and lightning, and the boundary towers, which the tutorial has as well. Art is left out;
// each hazard has a plain box and the tag that the plane and the movers compare.
using UnityEngine;
using static Build;

public static class World
{
    public static void Build()
    {
        // Ground runs before Ocean because Ocean finds the GreenGround object by name; with the
        // two calls swapped, that lookup would find nothing.
        Ground();
        Sky();
        Scenery();
        Hazards();
        Ocean();
        Towers(null);
        Obj("SpawnManager", null).AddComponent<SpawnManager>();
    }

    /// <summary>
    /// A box; a kinematic body lets it meet other boxes that have none.
    /// </summary>
    public static GameObject Solid(GameObject go, string tag, Vector3 size, float height, bool trigger, bool body)
    {
        go.tag = tag;
        // Box is expected to leave a Collider on the object, because the next line reads one back
        // to move its center.
        Box(go, size, trigger);
        // Callers pass half of size.y as height, so the box stands on the object's origin instead
        // of being centred on it. For example, the tree's 16-high box centred at 8 spans 0 to 16.
        // A height of 0, as for birds and tower walls, centres the box on the origin.
        go.GetComponent<Collider>().center = new Vector3(0f, height, 0f);
        if (body)
        {
            // A kinematic body without gravity is moved only by scripts and never by forces, yet
            // it still lets this box meet boxes that carry no body.
            Rigidbody rigidbody = go.AddComponent<Rigidbody>();
            rigidbody.isKinematic = true;
            rigidbody.useGravity = false;
        }
        return go;
    }

    private static GameObject Particles(string name, GameObject parent)
    {
        // Each particle effect is its own object, created with a ParticleSystem that callers read
        // back with GetComponent when a script needs it.
        return Obj(name, parent, typeof(ParticleSystem));
    }

    private static void Ground()
    {
        // Low enough that a living plane that banks all the way from one tower to the other, at the
        // highest sensitivity, stays above it; the parts of a plane that crashed at flying height
        // are switched off before they fall this far.
        Solid(Obj("Floor", null, new Vector3(0f, -241f, 100f)), GameConstants.ground, new Vector3(400f, 2f, 600f), 0f, false, false);
        // Each ground is two tiles 120 apart along z, at 120 and 240 and at height -30. The snow
        // tiles below are placed at the same two points as the green ones.
        GameObject green = Obj("GreenGround", null);
        Obj("GreenTile", green, new Vector3(0f, -30f, 120f), typeof(GroundMovingScript));
        Obj("GreenTile", green, new Vector3(0f, -30f, 240f), typeof(GroundMovingScript));
        // SnowGroundSystem gets both ground parents: snowGroundObjects before its tiles are made
        // under it, and greenGroundObjects once the snow side is done.
        SnowGroundSystem snow = Obj("SnowGroundSystem", null).AddComponent<SnowGroundSystem>();
        snow.snowGroundObjects = Obj("SnowGround", snow.gameObject);
        Obj("SnowTile", snow.snowGroundObjects, new Vector3(0f, -30f, 120f), typeof(SnowGroundMoving));
        Obj("SnowTile", snow.snowGroundObjects, new Vector3(0f, -30f, 240f), typeof(SnowGroundMoving));
        snow.greenGroundObjects = green;
    }

    private static void Sky()
    {
        Obj("Skybox", null).AddComponent<SkyboxController>();
        RenderSettings.skybox.SetColor(GameConstants.skyboxColor, new Color(0.5f, 0.75f, 1f, 1f));
        Particles("SnowParticles", null).AddComponent<SnowParticles>();
        Particles("RainParticles", null).AddComponent<RainParticles>();
        // The AudioSource is created together with the object, so the object already has a source
        // when LightningStrikeSound is added to it.
        GameObject lightning = Obj("Lightning", null, typeof(AudioSource));
        Clips(lightning.AddComponent<LightningStrikeSound>());
        LightningSystem system = lightning.AddComponent<LightningSystem>();
        // The array length and the loop bound are the same 3, so every slot gets a strike, each
        // its own child of Lightning with a flash and a placement script.
        system.lightningStrikes = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            system.lightningStrikes[i] = Obj("LightningStrike", lightning, typeof(LightningFlash), typeof(LightningPositionAndScale));
        }

        // Four separate cloud templates, Cloud0 to Cloud3, go to the pool as one array, and the
        // spawner is then given that pool.
        GameObject[] clouds = new GameObject[4];
        for (int i = 0; i < clouds.Length; i++)
        {
            clouds[i] = Prefab(Obj("Cloud" + i, null, typeof(CloudScript)));
        }
        CloudPool cloudPool = Obj("CloudPool", null).AddComponent<CloudPool>();
        Set(cloudPool, "pooledObject", clouds);
        Set(Obj("CloudSpawner", null).AddComponent<CloudSpawner>(), "cloudObjectFromPool", cloudPool);
        Obj("CloudsLoadAtStartOfScene", null).AddComponent<CloudsLoadAtStartOfScene>();
    }

    private static void Scenery()
    {
        // Trees are triggers without a body: a 6 by 16 by 6 box that stands on the tree's origin.
        GameObject tree = Solid(Obj("Tree", null, typeof(TreeMove), typeof(TreeResize)), GameConstants.pineTree, new Vector3(6f, 16f, 6f), 8f, true, false);
        TreeChangeFace faces = tree.AddComponent<TreeChangeFace>();
        // Each face is made inactive under the tree and stored in the TreeChangeFace field of the
        // same name. Because the faces are children of the tree, a copy made by Instantiate brings
        // its own faces, and the copy's fields point at those faces.
        foreach (string face in new[] { "notSmilingFace", "happyFace", "sunglassFace" })
        {
            GameObject faceObject = Obj(face, tree);
            faceObject.SetActive(false);
            Set(faces, face, faceObject);
        }
        // The tree becomes a template only after its faces are in place, so the template the pool
        // receives already carries them.
        Set(Obj("TreePool", null).AddComponent<TreePool>(), "pooledObject", Prefab(tree));
        Obj("TreeSpawner", null).AddComponent<TreeSpawner>();
        Obj("TreesLoadAtStartOfScene", null).AddComponent<TreesLoadAtStartOfScene>();

        // Unlike trees and rocks, houses are triggers that also get a kinematic body.
        GameObject house = Solid(Obj("House", null, typeof(HouseScript)), GameConstants.house, new Vector3(14f, 14f, 14f), 7f, true, true);
        // The chimney sits at height 14, level with the top of the house's 14-high box, which
        // spans 0 to 14.
        GameObject chimney = Obj("Chimney", house, new Vector3(4f, 14f, 0f), typeof(AudioSource));
        chimney.GetComponent<AudioSource>().clip = new AudioClip("chimneySmokePuff");
        HouseChimneySmokeSpawner smokes = chimney.AddComponent<HouseChimneySmokeSpawner>();
        // The loop fills every slot that theSmokes already has; the array's length comes from
        // HouseChimneySmokeSpawner, not from here. Each smoke starts switched off.
        for (int i = 0; i < smokes.theSmokes.Length; i++)
        {
            smokes.theSmokes[i] = Obj("Smoke", chimney, typeof(HouseChimneySmoke));
            smokes.theSmokes[i].SetActive(false);
        }
        Set(Obj("HousePool", null).AddComponent<HousePool>(), "pooledObject", Prefab(house));
        Obj("HouseSpawner", null).AddComponent<HouseSpawner>();

        GameObject rock = Solid(Obj("Rock", null, typeof(RockMove), typeof(RockResize)), "Rock", new Vector3(6f, 4f, 6f), 2f, true, false);
        Set(Obj("RockPool", null).AddComponent<RockPool>(), "pooledObject", Prefab(rock));
        Obj("RockSpawner", null).AddComponent<RockSpawner>();

        // Snowmen, like houses, are triggers with a kinematic body.
        GameObject snowman = Solid(Obj("Snowman", null, typeof(SnowmanMove)), GameConstants.snowman, new Vector3(5f, 10f, 5f), 5f, true, true);
        Set(Obj("SnowmanPool", null).AddComponent<SnowmanPool>(), "pooledObject", Prefab(snowman));
        Obj("SnowmanSpawner", null).AddComponent<SnowmanSpawner>();
        // The snow pine shares the pine tree's tag and scripts, and differs only in its taller
        // box, 18 high and centred at 9.
        GameObject pine = Solid(Obj("SnowPineTree", null, typeof(TreeMove), typeof(TreeResize)), GameConstants.pineTree, new Vector3(6f, 18f, 6f), 9f, true, false);
        Set(Obj("SnowPineTreePool", null).AddComponent<SnowPineTreePool>(), "pooledObject", Prefab(pine));
        Obj("SnowPineTreeSpawner", null).AddComponent<SnowPineTreeSpawner>();
    }

    private static void Hazards()
    {
        // Mountains and volcanoes are solid rather than triggers, each with a kinematic body. The
        // mountain's 80-high box is centred at 40.
        GameObject mountain = Solid(Obj("Mountain", null, typeof(MountainScript)), GameConstants.mountain, new Vector3(8f, 80f, 16f), 40f, false, true);
        GameObject volcano = Solid(Obj("Volcano", null), GameConstants.volcano, new Vector3(16f, 24f, 16f), 12f, false, true);
        VolcanoScript volcanoScript = volcano.AddComponent<VolcanoScript>();
        volcanoScript.volcanoExplosionParticles = Particles("VolcanoExplosion", volcano).GetComponent<ParticleSystem>();
        // The solar bomb's particle object carries its explosion sound and starts switched off, as
        // the bomb does. The bomb is given that particle system, and the volcano script is given
        // both objects.
        GameObject bombParticles = Obj("SolarBombParticles", volcano, typeof(AudioSource));
        bombParticles.GetComponent<AudioSource>().clip = new AudioClip("solarBombExplosion");
        VolcanoSolarBombParticleSystem bombParticleSystem = bombParticles.AddComponent<VolcanoSolarBombParticleSystem>();
        bombParticles.SetActive(false);
        GameObject bomb = Obj("SolarBomb", volcano);
        Set(bomb.AddComponent<VolcanoSolarBomb>(), "bombParticleSystem", bombParticleSystem);
        bomb.SetActive(false);
        Set(volcanoScript, "volcanoSolarBomb", bomb);
        Set(volcanoScript, "volcanoSolarBombParticleSystem", bombParticles);
        // The mountain pool receives two templates, one mountain and one volcano.
        MountainPool mountains = Obj("MountainPool", null).AddComponent<MountainPool>();
        Set(mountains, "mountainObjs.mountain", Prefab(mountain));
        Set(mountains, "mountainObjs.volcano", Prefab(volcano));
        Obj("MountainSpawner", null).AddComponent<MountainSpawner>();

        GameObject windmill = Solid(Obj("Windmill", null, typeof(WindmillScript)), GameConstants.windmillTower, new Vector3(6f, 26f, 6f), 13f, false, true);
        GameObject vanes = Obj("Vanes", windmill, new Vector3(0f, 30f, -4f), typeof(WindmillVaneSpin));
        // The two solid vanes are 8 wide and sit at x = -10 and 10, so they cover 6 to 14 on each
        // side of the centre. The 12-wide gap trigger covers -6 to 6, meeting each vane at its
        // inner edge.
        foreach (float x in new[] { -10f, 10f })
        {
            Solid(Obj("Vane", vanes, new Vector3(x, 30f, -4f)), GameConstants.windmillVane, new Vector3(8f, 30f, 2f), 0f, false, false);
        }
        // Unlike the vanes, the gap carries no hazard tag, and its own script reacts to what
        // enters it.
        Solid(Obj("VaneGap", vanes, new Vector3(0f, 30f, -4f), typeof(WindmillVaneTrigger)), "Untagged", new Vector3(12f, 30f, 2f), 0f, true, false);
        Set(Obj("WindmillPool", null).AddComponent<WindmillPool>(), "pooledObject", Prefab(windmill));
        Obj("WindmillSpawner", null).AddComponent<WindmillSpawner>();

        // The enemy plane is solid with a kinematic body, and its engine clip goes on the
        // AudioSource created with it.
        GameObject enemyPlane = Solid(Obj("EnemyPlane", null, typeof(AudioSource), typeof(EnemyPlane)), GameConstants.badPlane, new Vector3(10f, 3f, 8f), 0f, false, true);
        enemyPlane.GetComponent<AudioSource>().clip = new AudioClip("enemyPlaneEngine");
        Obj("EnemyPropeller", enemyPlane, typeof(EnemyPlanePropeller));
        Set(Obj("EnemyPlanePool", null).AddComponent<EnemyPlanePool>(), "pooledObject", Prefab(enemyPlane));
        Obj("EnemyPlaneSpawner", null).AddComponent<EnemyPlaneSpawner>();

        // Each call to Bird builds a new template, so the cardinal and duck pools hold separate
        // ones.
        Set(Obj("BirdCardinalPool", null).AddComponent<BirdCardinalPool>(), "pooledObject", Bird("Cardinal"));
        Obj("BirdCardinalSpawner", null).AddComponent<BirdCardinalSpawner>();
        Set(Obj("BirdDuckPool", null).AddComponent<BirdDuckPool>(), "pooledObject", Bird("Duck"));
        Obj("BirdDuckSpawner", null).AddComponent<BirdDuckSpawner>();
    }

    /// <summary>
    /// A bird as the pools hold it: a parent that switches the bird back on, the bird, and the
    /// feathers that fly when it falls to the ground.
    /// </summary>
    public static GameObject Bird(string name)
    {
        GameObject group = Obj(name, null);
        // Solid adds no body here because a different kind of body is added on the next line.
        GameObject bird = Solid(Obj(name + "Bird", group), GameConstants.enemy, new Vector3(3f, 2f, 3f), 0f, false, false);
        // This body is left non-kinematic, with only gravity switched off, unlike the kinematic
        // bodies that Solid makes.
        Rigidbody body = bird.AddComponent<Rigidbody>();
        body.useGravity = false;
        // The feathers are a child of the group, beside the bird rather than under it, so
        // switching the bird off leaves them active.
        Set(bird.AddComponent<BirdMove>(), "birdParticles", Particles("Feathers", group).AddComponent<BirdFellParticles>());
        // The group's script is given the bird, and the group rather than the bird becomes the
        // template the pool holds.
        Set(group.AddComponent<BirdTurnOnChildrenObjects>(), "mainBirdObject", bird);
        return Prefab(group);
    }

    private static void Ocean()
    {
        TheOcean ocean = Obj("Ocean", null).AddComponent<TheOcean>();
        GameObject oceanObjects = Obj("OceanObjects", ocean.gameObject);
        // The surface sits at height -30, the same height as the ground tiles.
        Obj("OceanSurface", oceanObjects, new Vector3(0f, -30f, 0f));
        GameObject palms = Obj("PalmTrees", oceanObjects);
        // Each palm is one object that is both a particle system and a trigger with a kinematic
        // body. The palms stand 40 apart, at x = -40, 0 and 40.
        foreach (float x in new[] { -40f, 0f, 40f })
        {
            GameObject palm = Particles("PalmTree", palms);
            palm.transform.localPosition = new Vector3(x, -30f, -60f);
            Solid(palm, "Untagged", new Vector3(8f, 40f, 8f), 20f, true, true).AddComponent<PalmTreeParticlesCollision>();
        }
        Set(ocean, "allOceanObjects", oceanObjects);
        // This name lookup depends on Ground having run first, as Build arranges.
        Set(ocean, "theGround", GameObject.Find("GreenGround"));
        Set(ocean, "palmTrees", palms);

        // Like the birds, the cannonball is solid and tagged enemy, with a non-kinematic body
        // without gravity in place of Solid's.
        GameObject ammo = Solid(Obj("CannonBall", null, typeof(PirateShipCannonAmmo)), GameConstants.enemy, new Vector3(2f, 2f, 2f), 0f, false, false);
        ammo.AddComponent<Rigidbody>().useGravity = false;
        Particles("CannonBallExplosion", ammo).AddComponent<PirateShipCannonAmmoParticles>();
        Set(Obj("PirateShipCannonAmmoPool", null).AddComponent<PirateShipCannonAmmoPool>(), "pooledObject", Prefab(ammo));
        GameObject ship = Solid(Obj("PirateShip", null, typeof(PirateShipMove)), GameConstants.enemyPirateship, new Vector3(8f, 40f, 30f), 20f, false, true);
        GameObject cannon = Obj("Cannon", ship, new Vector3(0f, 8f, 0f));
        Particles("CannonFire", cannon);
        // The cannon starts with an ammo array of two empty slots.
        Set(cannon.AddComponent<PirateShipCannon>(), "ammo", new GameObject[2]);
        Set(Obj("PirateShipPool", null).AddComponent<PirateShipPool>(), "pooledObject", Prefab(ship));
        Obj("PirateShipSpawner", null).AddComponent<PirateShipSpawner>();

        // The small boat template is taken from IntroScenes rather than built here.
        Set(Obj("SmallBoatPool", null).AddComponent<SmallBoatPool>(), "pooledObject", IntroScenes.SmallBoatPrefab());
        Obj("SmallBoatSpawner", null).AddComponent<SmallBoatSpawner>();

        // The whale's root has no box of its own. Its fin trigger, body and back trigger are
        // separate objects below it.
        GameObject whale = Obj("Whale", null);
        WhaleMoveForward move = whale.AddComponent<WhaleMoveForward>();
        move.whaleDorsalFinParticles = Particles("DorsalFinSplash", whale).GetComponent<ParticleSystem>();
        Solid(Obj("DorsalFin", whale, new Vector3(0f, 15f, 0f), typeof(WhaleDorsalFinTrigger)), "Untagged", new Vector3(4f, 40f, 6f), 0f, true, false);
        // Only the body is solid and tagged enemy, with an Animator and a kinematic body; the fin
        // and back boxes are Untagged triggers.
        GameObject whaleBody = Solid(Obj("WhaleBody", whale, typeof(Animator)), GameConstants.enemy, new Vector3(8f, 8f, 24f), 0f, false, true);
        whaleBody.AddComponent<WhaleCollision>();
        WhaleAttackPlayer attack = whaleBody.AddComponent<WhaleAttackPlayer>();
        attack.whaleLeftFinParticles = Particles("LeftFinSplash", whaleBody).GetComponent<ParticleSystem>();
        attack.whaleRightFinParticles = Particles("RightFinSplash", whaleBody).GetComponent<ParticleSystem>();
        attack.whaleTailParticles = Particles("TailSplash", whaleBody).GetComponent<ParticleSystem>();
        attack.whaleBodyParticles = Particles("BodySplash", whaleBody).GetComponent<ParticleSystem>();
        // The back trigger repeats the body's 8 by 8 by 24 box, raised 8 higher.
        Solid(Obj("WhaleBack", whaleBody, new Vector3(0f, 8f, 0f), typeof(WhaleBackTrigger)), "Untagged", new Vector3(8f, 8f, 24f), 0f, true, false);
        Set(Obj("WhalePool", null).AddComponent<WhalePool>(), "pooledObject", Prefab(whale));
        Obj("WhaleSpawner", null).AddComponent<WhaleSpawner>();
    }

    /// <summary>
    /// The towers at the screen's edges; crossing one's wall, at any height a plane can fly at,
    /// brings the plane in at the other side. The tutorial sets the plane; the main scene leaves it
    /// to the chosen plane.
    /// </summary>
    public static void Towers(Transform planePosition)
    {
        BoundaryTowerPositionToResolution towers = Obj("BoundaryTowers", null).AddComponent<BoundaryTowerPositionToResolution>();
        // The two towers stand 146 apart, at x = -73 and 73.
        GameObject left = Obj("LeftTower", towers.gameObject, new Vector3(-73f, 0f, 0f));
        GameObject right = Obj("RightTower", towers.gameObject, new Vector3(73f, 0f, 0f));
        Set(towers, "boundaryTowerLeft", left.transform);
        Set(towers, "boundaryTowerRight", right.transform);
        // Each wall is a trigger 2 wide, 60 deep and 1000 high, centred on its tower, so it
        // reaches 500 above and below. The floor at -241 lies within that span.
        TeleportPlayer leftWall = Solid(left, "Untagged", new Vector3(2f, 1000f, 60f), 0f, true, false).AddComponent<TeleportPlayer>();
        // Only leftSide is set on this wall and only rightSide on the other; each wall keeps the
        // default for its other flag.
        leftWall.leftSide = true;
        // Build passes null here, so in that scene both walls have no planePosition.
        leftWall.planePosition = planePosition;
        // Each wall is given the other tower's transform: the left wall points at the right tower,
        // and the right wall at the left.
        Set(leftWall, "oppositePositionForTeleport", right.transform);
        TeleportPlayer rightWall = Solid(right, "Untagged", new Vector3(2f, 1000f, 60f), 0f, true, false).AddComponent<TeleportPlayer>();
        rightWall.rightSide = true;
        rightWall.planePosition = planePosition;
        Set(rightWall, "oppositePositionForTeleport", left.transform);
    }
}
