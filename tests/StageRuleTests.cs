/*
 * Each fact builds a small scene inside the RuleTests.Load callback and keeps the objects it needs
 * in outer locals. It then advances time with Program.Play frame counts and checks activity,
 * positions, volume or colour. Most facts cut an object off mid-action, by switching it off and on
 * or by stopping its spawner, and then require its next use to work. Active is the shared check:
 * it passes when any scene object has the exact name, is active in the hierarchy and has a
 * position the predicate accepts.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Build;

/// <summary>
/// The rules that the stages' spawners, pools and effects rest on, each in a small scene.
/// </summary>
public class StageRuleTests
{
    /// <summary>
    /// Names must match exactly, so pooled copies are looked up by their clone name. Objects under
    /// an inactive parent do not count.
    /// </summary>
    private static bool Active(string name, Func<Vector3, bool> where)
    {
        return Engine.SceneObjects().Any(go => go.name == name && go.activeInHierarchy && where(go.transform.position));
    }

    [Fact]
    public void DuckFormationsShortOfBirdsSpreadTheirWholePairsAndFallenDucksGoBackToThePool()
    {
        BirdDuckPool pool = null;
        BirdDuckSpawner spawner = null;
        GameObject vane = null;
        RuleTests.Load(() =>
        {
            pool = Obj("BirdDuckPool", null).AddComponent<BirdDuckPool>();
            // The pool's prefab field is set by name, before any duck is spawned.
            Set(pool, "pooledObject", World.Bird("Duck"));
            spawner = Obj("BirdDuckSpawner", null).AddComponent<BirdDuckSpawner>();
            // The vane is a solid tagged as a windmill vane, placed at z 500.
            vane = World.Solid(Obj("Vane", null, new Vector3(0f, 0f, 500f)), GameConstants.windmillVane, new Vector3(8f, 30f, 2f), 0f, false, false);
        });
        StringWriter output = new StringWriter();
        // Output is captured so the run can be checked for any line containing "error:".
        Engine.Out = output;
        // 7, 7 and 3 of the pool's 21 leave the gap formation four birds: its two outer pairs
        // lack a bird, its inner pair is whole.
        spawner.BringOutLeftFormationBirds();
        spawner.BringOutRightFormationBirds();
        spawner.BringOutSmallVShapedFormationBirds();
        spawner.BringOutUpsideDownVWithGapInMiddleFormationBirds();
        Program.Play(70, null, 0f);
        Assert.DoesNotContain("error:", output.ToString());
        // One active duck must sit at exactly x −16 and another at exactly x 16, so birds appear
        // on both sides.
        Assert.True(Active("DuckBird", p => p.x == -16f) && Active("DuckBird", p => p.x == 16f));

        // All have passed the player; one flies into a vane and falls, but not to the ground.
        Program.Play(200, null, 0f);
        GameObject duck = pool.GetPooledObject();
        duck.SetActive(true);
        // Placing the duck at the vane's centre makes it overlap the vane's solid at once.
        duck.transform.position = vane.transform.position;
        Program.Play(135, null, 0f);
        // No ground is built in this scene, so the duck must be switched off by its fall ending,
        // not by a landing.
        Assert.False(duck.activeSelf);
    }

    [Fact]
    public void AQuietAmbienceFadesOutFromItsOwnVolume()
    {
        RuleTests.Load(() => { });
        // The volume is read from the AudioSource on the es instance.
        AudioSource source = EnviornmentSounds.es.GetComponent<AudioSource>();
        EnviornmentSounds.es.PlayOceanSectionSounds();
        Program.Play(120, null, 0f);
        // After 120 frames the ocean ambience has settled at 0.02.
        Assert.Equal(0.02f, source.volume);
        EnviornmentSounds.es.PlayRainSectionSounds();
        // No frame runs between the switch and this check, so the rain change must start from the
        // current 0.02 and never jump above it.
        Assert.True(source.volume <= 0.02f);
    }

    [Fact]
    public void AShellShowsItsExplosionOnEveryHit()
    {
        GameObject plane = null;
        GameObject shell = null;
        PirateShipCannonAmmoParticles particles = null;
        RuleTests.Load(() =>
        {
            plane = World.Solid(IntroScenes.TutorialPlane(), GameConstants.player, new Vector3(6f, 3f, 8f), 0f, false, true);
            shell = World.Solid(Obj("CannonBall", null, typeof(PirateShipCannonAmmo)), GameConstants.enemy, new Vector3(2f, 2f, 2f), 0f, false, false);
            // Turning off gravity stops the shell from dropping away from the plane's height.
            shell.AddComponent<Rigidbody>().useGravity = false;
            particles = Obj("CannonBallExplosion", shell, typeof(ParticleSystem)).AddComponent<PirateShipCannonAmmoParticles>();
            // The shell starts 20 units behind the plane on z.
            shell.transform.position = new Vector3(0f, 0f, -20f);
        });
        Program.Play(80, null, 0f);

        // The same shell, fired again from elsewhere, hits again.
        plane.transform.position = new Vector3(30f, 0f, 0f);
        shell.transform.position = new Vector3(30f, 0f, -20f);
        shell.SetActive(true);
        Program.Play(30, null, 0f);
        // The explosion is a child of the shell and must show again. At 3 decimals its x must be
        // 30, where the second hit happened, not 0.
        Assert.True(particles.gameObject.activeInHierarchy);
        Assert.Equal(30f, particles.transform.position.x, 3);
    }

    [Fact]
    public void ASkyFadeCutOffBySwitchingOffDoesNotBlockTheNext()
    {
        // Fixing the start colour gives blue a known value of 1, so the final check can tell
        // whether any fade moved it.
        RenderSettings.skybox.SetColor(GameConstants.skyboxColor, new Color(0.5f, 0.75f, 1f, 1f));
        SkyboxController sky = null;
        RuleTests.Load(() => sky = Obj("Skybox", null).AddComponent<SkyboxController>());
        sky.TransitionFromSunToSnow();
        Program.Play(30, null, 0f);
        // Switching the object off and on 30 frames into the snow fade cuts that fade short.
        sky.gameObject.SetActive(false);
        sky.gameObject.SetActive(true);
        sky.TransitionFromSunToDark();
        Program.Play(60, null, 0f);
        // Blue below 0.9 shows that the dark fade, started after the cut, actually ran.
        Assert.True(RenderSettings.skybox.GetColor(GameConstants.skyboxColor).b < 0.9f);
    }

    [Fact]
    public void SmallBoatsComeBackInEveryLaneAfterAQuickRestart()
    {
        // A fixed seed makes the lanes' random waits the same on every run.
        UnityEngine.Random.InitState(1);
        SmallBoatSpawner spawner = null;
        RuleTests.Load(() =>
        {
            Set(Obj("SmallBoatPool", null).AddComponent<SmallBoatPool>(), "pooledObject", IntroScenes.SmallBoatPrefab());
            spawner = Obj("SmallBoatSpawner", null).AddComponent<SmallBoatSpawner>();
        });
        spawner.BringOutTheSmallBoats();
        // Restarted at each moment of the lanes' waits, so at some restart one lane is still
        // waiting while the others have stopped.
        for (int frames = 1; frames <= 30; frames++)
        {
            spawner.StopSpawn = true;
            // The loop tries every stop time from 1 to 30 frames.
            Program.Play(frames, null, 0f);
            foreach (GameObject boat in Engine.SceneObjects().Where(go => go.name == "SmallBoat(Clone)").ToList())
            {
                boat.SetActive(false);
            }
            spawner.BringOutTheSmallBoats();
            // After 36 frames each lane must have an active boat: one left of −30, one between −25
            // and 26, and one at 30 or beyond. The message reports which restart failed.
            Program.Play(36, null, 0f);
            Assert.True(Active("SmallBoat(Clone)", p => p.x < -30f) && Active("SmallBoat(Clone)", p => p.x >= -25f && p.x <= 26f)
                && Active("SmallBoat(Clone)", p => p.x >= 30f), "a lane stayed empty after a restart " + frames + " frames on");
        }
    }

    [Fact]
    public void AWhaleCutOffMidArcRisesAgainOnItsNextUse()
    {
        WhaleAttackPlayer whale = null;
        RuleTests.Load(() =>
        {
            GameObject body = Obj("WhaleBody", null, typeof(Animator));
            whale = body.AddComponent<WhaleAttackPlayer>();
            ParticleSystem splash = Obj("Splash", body, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
            // One splash system serves all four particle fields.
            whale.whaleLeftFinParticles = whale.whaleRightFinParticles = whale.whaleTailParticles = whale.whaleBodyParticles = splash;
        });
        whale.InitiateWhaleSequence();
        Program.Play(30, null, 0f);
        whale.gameObject.SetActive(false);
        whale.gameObject.SetActive(true);
        // After the off-and-on cycle the Animator is left disabled, so the second rise cannot
        // depend on animation.
        Assert.False(whale.GetComponent<Animator>().enabled);
        whale.InitiateWhaleSequence();
        Program.Play(30, null, 0f);
        // Thirty frames into the second sequence the whale's local height must pass 10.
        Assert.True(whale.transform.localPosition.y > 10f);
    }
}
