/*
 * Drives the main game's level sequence. Awake fills any unassigned spawner and effect references
 * from the scene, Start subscribes to StartGame.OnPlayerStart, and that event launches LevelCycle.
 * LevelCycle runs a short intro, then loops through six stages for as long as the player is alive.
 * Each stage starts spawners with their BringOut methods, stops them through StopSpawn, and sets
 * waitCycle as the pause before the next stage. Pirate waves, storm length and duck formations
 * grow on every lap up to fixed caps.
 */
using System.Collections;
using UnityEngine;

public class SpawnManager : MonoBehaviour {
    private const int numberOfStages = 6;
    [SerializeField]
    private MountainSpawner mountainSpawner;
    [SerializeField]
    private EnemyPlaneSpawner enemyPlaneSpawner;
    [SerializeField]
    private WindmillSpawner windmillSpawner;
    [SerializeField]
    private HouseSpawner houseSpawner;
    [SerializeField]
    private TreeSpawner treeSpawner;
    [SerializeField]
    private RockSpawner rockSpawner;
    [SerializeField]
    private PirateShipSpawner pirateShipSpawner;
    [SerializeField]
    private TheOcean theOcean;
    [SerializeField]
    private BirdCardinalSpawner birdCardinalSpawner;
    [SerializeField]
    private BirdDuckSpawner birdDuckSpawner;
    [SerializeField]
    private WhaleSpawner whaleSpawner;
    [SerializeField]
    private SmallBoatSpawner smallBoatSpawner;
    [SerializeField]
    private SnowmanSpawner snowmanSpawner;
    [SerializeField]
    private SnowPineTreeSpawner snowPineTreeSpawner;
    [SerializeField]
    private SnowParticles snowParticles;
    [SerializeField]
    private RainParticles rainParticles;
    [SerializeField]
    private SkyboxController skybox;
    [SerializeField]
    private LightningSystem lightning;
    [SerializeField]
    private SnowGroundSystem snowGroundSystem;
    /// <summary>
    /// Pause after the current stage, overwritten by each case. The starting 15 s is how long the
    /// intro cardinals fly.
    /// </summary>
    private float waitCycle = 15f;
    /// <summary>
    /// Pirate waves in stage 3, one more per lap up to 12: 5 on the first lap and 12 from the
    /// eighth lap on.
    /// </summary>
    private byte numberOfPirateShipsToSpawn = 5;
    /// <summary>
    /// Seconds of the storm stage: 30, 35 and so on, reaching the 55 s cap on the sixth lap.
    /// </summary>
    private float lengthOfWhaleTime = 30f;
    /// <summary>
    /// Duck formations in stage 5, two more per lap: 7, 9 and so on, reaching 25 on the tenth lap
    /// and capped there.
    /// </summary>
    private byte numberOfBirdFormationsToSpawn = 7;

    private void Awake() {
        // Each reference left empty in the inspector is looked up here in Awake, so it is set
        // before Start or the game-start event uses it.
        if (mountainSpawner == null) {
            mountainSpawner = FindObjectOfType<MountainSpawner>();
        }
        if (enemyPlaneSpawner == null) {
            enemyPlaneSpawner = FindObjectOfType<EnemyPlaneSpawner>();
        }
        if (windmillSpawner == null) {
            windmillSpawner = FindObjectOfType<WindmillSpawner>();
        }
        if (houseSpawner == null) {
            houseSpawner = FindObjectOfType<HouseSpawner>();
        }
        if (treeSpawner == null) {
            treeSpawner = FindObjectOfType<TreeSpawner>();
        }
        if (rockSpawner == null) {
            rockSpawner = FindObjectOfType<RockSpawner>();
        }
        if (pirateShipSpawner == null) {
            pirateShipSpawner = FindObjectOfType<PirateShipSpawner>();
        }
        if (theOcean == null) {
            theOcean = FindObjectOfType<TheOcean>();
        }
        if (birdCardinalSpawner == null) {
            birdCardinalSpawner = FindObjectOfType<BirdCardinalSpawner>();
        }
        if (birdDuckSpawner == null) {
            birdDuckSpawner = FindObjectOfType<BirdDuckSpawner>();
        }
        if (whaleSpawner == null) {
            whaleSpawner = FindObjectOfType<WhaleSpawner>();
        }
        if (smallBoatSpawner == null) {
            smallBoatSpawner = FindObjectOfType<SmallBoatSpawner>();
        }
        if (snowParticles == null) {
            snowParticles = FindObjectOfType<SnowParticles>();
        }
        if (rainParticles == null) {
            rainParticles = FindObjectOfType<RainParticles>();
        }
        if (skybox == null) {
            skybox = FindObjectOfType<SkyboxController>();
        }
        if (lightning == null) {
            lightning = FindObjectOfType<LightningSystem>();
        }
        if (snowGroundSystem == null) {
            snowGroundSystem = FindObjectOfType<SnowGroundSystem>();
        }
        if (snowmanSpawner == null) {
            snowmanSpawner = FindObjectOfType<SnowmanSpawner>();
        }
        if (snowPineTreeSpawner == null) {
            snowPineTreeSpawner = FindObjectOfType<SnowPineTreeSpawner>();
        }
    }

    private void Start() {
        // The event is static and outlives this object across a scene reload, which is why
        // OnDisable removes this handler again.
        StartGame.OnPlayerStart += StartTheGame;
        EnviornmentSounds.es.PlayFirstGreenAreaSectionSounds();
    }

    private void StartTheGame() {
        StartCoroutine(LevelCycle());
    }

    IEnumerator LevelCycle() {
        // Intro: after 3 s one random duck formation appears, 2 s later cardinals start, and after
        // waitCycle (15 s) they are stopped.
        GameMusic.gm.PlayBeginningSectionMusic();
        yield return new WaitForSeconds(3f);
        ChooseRandomBirdFormationInBeginning();
        yield return new WaitForSeconds(2f);
        birdCardinalSpawner.BringOutRandomPositionEnemyBirds();
        yield return new WaitForSeconds(waitCycle);
        birdCardinalSpawner.StopSpawn = true;

        int levelCycle = 0;
        // Alive is checked only between stages. Waits inside a stage still run out after death,
        // though each music call inside is guarded again.
        while (PlayerHealth.playerHealth.IsPlayerAlive) {
            // Keeps the index in 0 to 5, so the increment after stage 5 wraps back to the snow
            // stage and default is never reached.
            levelCycle = levelCycle % numberOfStages;
            switch (levelCycle) {
                case 0:
                    if (PlayerHealth.playerHealth.IsPlayerAlive) {
                        GameMusic.gm.PlaySnowSectionMusic();
                    }
                    EnviornmentSounds.es.PlaySnowSectionSounds();
                    // Houses and trees from the green stage stop while the snow spawners start.
                    // The snow lasts the 25 s set below.
                    PhaseOne();
                    waitCycle = 25f;
                    break;

                case 1:
                    // Snowmen and mountains stop first. 2.5 s later the snow ground leaves and
                    // pine trees give way to ordinary trees, and 2.5 s after that the sky clears
                    // and houses and planes begin.
                    PhaseOneTransitionToTwo();
                    yield return new WaitForSeconds(2.5f);
                    snowGroundSystem.MoveOutTheSnowSection();
                    snowPineTreeSpawner.StopSpawn = true;
                    treeSpawner.BringOutTheTrees();
                    yield return new WaitForSeconds(2.5f);
                    if (PlayerHealth.playerHealth.IsPlayerAlive) {
                        GameMusic.gm.PlayCardinalSectionMusic();
                    }
                    EnviornmentSounds.es.PlayFirstGreenAreaSectionSounds();
                    PhaseTwo();
                    // Only 3 s pass before stage 2 adds cardinals and windmills.
                    waitCycle = 3f;
                    break;

                case 2:
                    PhaseThree();
                    waitCycle = 24f;
                    break;

                case 3:
                    // Land spawners and cardinals stop 2 s before the ocean comes in, then 5 s
                    // pass before the first pirate wave.
                    PhaseThreeTransitionToFour();
                    yield return new WaitForSeconds(2f);
                    PhaseThreeTransitionToFourPartTwo();
                    if (PlayerHealth.playerHealth.IsPlayerAlive) {
                        GameMusic.gm.PlayPirateShipSectionMusic();
                    }
                    EnviornmentSounds.es.PlayOceanSectionSounds();
                    yield return new WaitForSeconds(5f);
                    // One wave every 4 s. On the first lap, 5 waves plus the earlier 2 s and 5 s
                    // make this stage about 27 s, before the 0.5 s pause.
                    for (byte i = 0; i < numberOfPirateShipsToSpawn; i++) {
                        PhaseFour();
                        yield return new WaitForSeconds(4f);
                    }
                    waitCycle = 0.5f;
                    numberOfPirateShipsToSpawn++;
                    if (numberOfPirateShipsToSpawn > 12) {
                        numberOfPirateShipsToSpawn = 12;
                    }
                    break;

                case 4:
                    PhaseFourAndAHalf();
                    if (PlayerHealth.playerHealth.IsPlayerAlive) {
                        GameMusic.gm.PlayWhaleSectionMusic();
                    }
                    EnviornmentSounds.es.PlayRainSectionSounds();
                    // The storm runs for lengthOfWhaleTime, then boats and whales stop. 5 s later
                    // the storm and ocean clear, and 1.5 s after that land spawning resumes under
                    // a sunny sky.
                    yield return new WaitForSeconds(lengthOfWhaleTime);
                    PhaseFourAndAHalfEnd();
                    yield return new WaitForSeconds(5f);
                    PhaseFourTransition();
                    yield return new WaitForSeconds(1.5f);
                    PhaseEnd();
                    waitCycle = 5f;
                    lengthOfWhaleTime += 5f;
                    if (lengthOfWhaleTime > 55f) {
                        lengthOfWhaleTime = 55f;
                    }
                    if (PlayerHealth.playerHealth.IsPlayerAlive) {
                        // Mallard music starts here, 5 s before stage 5 releases its first
                        // formation.
                        GameMusic.gm.PlayMallardSectionMusic();
                    }
                    EnviornmentSounds.es.PlaySecondGreenSectionSounds();
                    break;

                case 5:
                    // One formation every 1.2 s, so 7 formations take 8.4 s before the 2 s pause.
                    for (byte i = 0; i < numberOfBirdFormationsToSpawn; i++) {
                        ChooseRandomBirdFormationAfterWater();
                        yield return new WaitForSeconds(1.2f);
                    }
                    waitCycle = 2f;
                    numberOfBirdFormationsToSpawn += 2;
                    if (numberOfBirdFormationsToSpawn > 25) {
                        numberOfBirdFormationsToSpawn = 25;
                    }
                    break;

                default:
                    break;
            }

            yield return new WaitForSeconds(waitCycle);
            levelCycle++;
        }
    }

    private void ChooseRandomBirdFormationInBeginning() {
        // Integer Random.Range excludes its upper bound, so this yields 0 or 1 and the default
        // case never runs.
        byte randomBirdFormation = (byte)Random.Range(0, 2);
        switch (randomBirdFormation) {
            case 0:
                birdDuckSpawner.BringOutSpawnBigVShapeFormationBirds();
                break;

            case 1:
                birdDuckSpawner.BringOutUpsideDownVWithGapInMiddleFormationBirds();
                break;

            default:
                break;
        }
    }

    private void ChooseRandomBirdFormationAfterWater() {
        // Yields 0 to 5. A 5 falls to default, so each of the six outcomes is equally likely.
        byte randomBirdFormation = (byte)Random.Range(0, 6);
        switch (randomBirdFormation) {
            case 0:
                birdDuckSpawner.BringOutLeftFormationBirds();
                break;

            case 1:
                birdDuckSpawner.BringOutRightFormationBirds();
                break;

            case 2:
                birdDuckSpawner.BringOutWeaveThroughRightLeftMiddleBirds();
                break;

            case 3:
                birdDuckSpawner.BringOutWeaveThroughLeftRightMiddleBirds();
                break;

            case 4:
                birdDuckSpawner.BringOutUpsideDownVWithGapInMiddleFormationBirds();
                break;

            default:
                birdDuckSpawner.BringOutSpawnBigVShapeFormationBirds();
                break;
        }
    }

    private void PhaseZero() {

    }

    private void PhaseOne() {
        snowPineTreeSpawner.BringOutTheSnowPineTrees();
        snowmanSpawner.BringOutTheSnowmen();
        snowGroundSystem.BringOutTheSnowSection();
        skybox.TransitionFromSunToSnow();
        snowParticles.PlaySnowParticles();
        mountainSpawner.BringOutTheMountains();
        // Trees start again in stage 1 and houses in PhaseTwo.
        houseSpawner.StopSpawn = true;
        treeSpawner.StopSpawn = true;
    }

    private void PhaseOneTransitionToTwo() {
        snowmanSpawner.StopSpawn = true;
        mountainSpawner.StopSpawn = true;
    }

    private void PhaseTwo() {
        skybox.TransitionFromSnowToSun();
        snowParticles.StopSnowParticles();
        houseSpawner.BringOutTheHouses();
        enemyPlaneSpawner.BringOutTheEnemyPlanes();
    }

    private void PhaseThree() {
        birdCardinalSpawner.BringOutRandomPositionEnemyBirds();
        windmillSpawner.BringOutTheWindmills();
    }

    private void PhaseThreeTransitionToFour() {
        treeSpawner.StopSpawn = true;
        rockSpawner.StopSpawn = true;
        houseSpawner.StopSpawn = true;
        birdCardinalSpawner.StopSpawn = true;
    }

    private void PhaseThreeTransitionToFourPartTwo() {
        theOcean.BringOutTheOcean();
    }

    private void PhaseFour() {
        // Yields 2 to 5 ships per wave, because the upper bound is excluded.
        byte randomNumbOfPirateShips = (byte)Random.Range(2, 6);
        pirateShipSpawner.BringOutThePirateShips(randomNumbOfPirateShips);
    }

    private void PhaseFourAndAHalf() {
        lightning.StartLightning();
        rainParticles.PlayRainParticles();
        skybox.TransitionFromSunToDark();
        smallBoatSpawner.BringOutTheSmallBoats();
        whaleSpawner.BringOutTheWhales();
    }

    private void PhaseFourAndAHalfEnd() {
        smallBoatSpawner.StopSpawn = true;
        whaleSpawner.StopSpawn = true;
    }

    private void PhaseFourTransition() {
        lightning.StopLightning();
        rainParticles.StopRainParticles();
        skybox.TransitionFromDarkToEvil();
        theOcean.MoveOutTheOcean();
    }

    private void PhaseEnd() {
        skybox.TransitionFromEvilToSun();
        treeSpawner.BringOutTheTrees();
        rockSpawner.BringOutTheRocks();
        houseSpawner.BringOutTheHouses();
    }

    private void OnDisable() {
        StartGame.OnPlayerStart -= StartTheGame;
    }
}
