/*
 * Each test starts the "03 - RandomTop" scene, drives it with host commands, waits and direct
 * calls on the game's singletons and components, then checks scene objects, the log, the prefs
 * file or counters. Waits give the game frames to act before a check.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules and error paths that the game rests on, where no test in JobTests already takes them.
public class RuleTests : Play
{
    /// <summary>
    /// Takes a spawner's first prefab, so a test places what that spawner makes.
    /// </summary>
    static GameObject Prefab(string spawner) { return Get<clsInstantiateObject>(spawner).gobjObjectPrefabs[0]; }
    /// <summary>
    /// Follows the camera's projectile prefab to what its bomb inventory spawns, the same explosion
    /// a bomb sets off.
    /// </summary>
    static GameObject Explosion { get { return Find("Main Camera").GetComponent<clsWeaponProjectile>().objProjectilePrefab.GetComponent<clsBombInventory>().toSpawn.gameObject; } }

    [Fact]
    public void PointsRaiseTheSavedHighScoreAndEarnPartialsThenASuperAttack()
    {
        Start("03 - RandomTop", "highscore=5");
        // 3 points stay below the saved 5, so the high score holds.
        clsGlobalsPlayer.INST.setAddPoints(3);
        Assert.Equal(5, clsGlobalsPlayer.INST.getHighScore());
        // 3 + 19 = 22 passes 5, so 22 is written back to the prefs file.
        clsGlobalsPlayer.INST.setAddPoints(19);
        Assert.Contains("highscore=22", File.ReadAllLines(Prefs));
        Assert.Equal(2, clsGlobalsPlayer.INST.getPartialSuperAttacks());
        Run("wait 0.1");
        Assert.True(Get<MeshRenderer>("Partial2").enabled);
        // 8 more points, 30 in all, turn both partials into a super attack: 2, against the 1 the
        // scene starts with.
        clsGlobalsPlayer.INST.setAddPoints(8);
        Assert.Equal(0, clsGlobalsPlayer.INST.getPartialSuperAttacks());
        Assert.Equal(2, clsGlobalsPlayer.INST.getSuperAttacks());
    }

    [Fact]
    public void AnAdShowsOnlyAfterEnoughRoundsAndThenLoadsTheRound()
    {
        Start("03 - RandomTop");
        for (int i = 1; i <= 3; i++)
        {
            // Each pass ends a round and continues; the ad is logged on the third pass only, after
            // which the round counter is back to 0.
            clsGlobalsGameState.INST.setLoadNextScene();
            Run("wait 2.1", "tap 360 640", "press Continue");
            Assert.Equal(i == 3, Logged("ad shown"));
            Assert.Equal("03 - RandomTop", Engine.SceneName);
        }
        Assert.Equal(0, clsAdMngr.AD.intRoundsPlayed);
    }

    [Fact]
    public void LowFrameRateKeepsToTheLightestBuilding()
    {
        Start("03 - RandomTop");
        // Five 0.1 s frames mean 10 per second; 20 draws all giving 0, not one lucky draw, show
        // the choice is held to 0.
        for (int i = 0; i < 5; i++) Engine.Frame(0.1f);
        Assert.All(Enumerable.Range(0, 20), i => Assert.Equal(0, clsFrameRate.getBuildingToSpawn()));
        Run("wait 0.1");
        Assert.Contains(1, Enumerable.Range(0, 20).Select(i => clsFrameRate.getBuildingToSpawn()));
    }

    [Fact]
    public void ResetAndQuitFlagShuttingDownAndNothingSpawnsThen()
    {
        Start("03 - RandomTop");
        Run("wait 0.1", "press Pause");
        // Reset replaces the game-state singleton, so the old one is kept to check its flag.
        clsGlobalsGameState gsOld = clsGlobalsGameState.INST;
        Run("press Reset");
        Assert.True(gsOld.getShuttingDown());
        Assert.False(clsGlobalsGameState.INST.getShuttingDown());
        // A crate destroyed at this spot leaves an explosion in the next test, so none here is
        // down to the Quit flag.
        GameObject goCrate = Object.Instantiate(Get<clsInstantiateSimple>("CrateSpawner").gobjObjectPrefabs[0], new Vector3(30, 1, -60), Quaternion.identity);
        Run("wait 0.1", "press Pause", "press Quit");
        Assert.True(clsGlobalsGameState.INST.getShuttingDown());
        Object.Destroy(goCrate);
        Engine.Frame(0.01f);
        Assert.Equal(0, Count("Explosion(Clone)"));
    }

    [Fact]
    public void DestroyedSpawnerGoesOutWithABangUnlessALayer15ObjectIsNear()
    {
        Start("03 - RandomTop");
        GameObject goCratePrefab = Get<clsInstantiateSimple>("CrateSpawner").gobjObjectPrefabs[0];
        // Destroyed in the same frame, only the crate at (30, 1, -60) leaves an explosion, exactly
        // at its place.
        GameObject goNear = Object.Instantiate(goCratePrefab, new Vector3(3, 1, 0), Quaternion.identity);
        GameObject goFar = Object.Instantiate(goCratePrefab, new Vector3(30, 1, -60), Quaternion.identity);
        Object.Destroy(goNear);
        Object.Destroy(goFar);
        Run("wait 0.05");
        Assert.Equal(new Vector3(30, 1, -60), Find("Explosion(Clone)").transform.position);
        Assert.Equal(1, Count("Explosion(Clone)"));
        Assert.Equal(1, clsGlobalsStats.INST.intGetObject(1));
    }

    [Fact]
    public void SpawnerWaitsWhileItsClearanceSphereIsBlocked()
    {
        Start("03 - RandomTop");
        Get<clsInstantiateObject>("CarSpawner").intMaxToInstantiate = 2;
        Run("wait 0.1");
        GameObject goFirst = Find("Car(Clone)");
        GameObject goBlock = new GameObject("Blocker");
        // A layer-10 sphere collider at the spawner's origin blocks its clearance check.
        goBlock.layer = 10;
        goBlock.AddComponent<SphereCollider>();
        goBlock.transform.parent = Find("CarSpawner").transform;
        goBlock.transform.localPosition = Vector3.zero;
        // No second car in 3.1 s while blocked; Single proves exactly one new car 3 s after
        // removal, and the limit of 2 stops a third.
        Run("wait 3.1");
        Assert.Equal(goFirst, Find("Car(Clone)"));
        Assert.Equal(1, Count("Car(Clone)"));
        Object.Destroy(goBlock);
        Run("wait 3");
        GameObject goSecond = Engine.SceneObjects.Single(go => go.name == "Car(Clone)" && go != goFirst);
        Run("wait 3");
        Assert.DoesNotContain(Engine.SceneObjects, go => go.name == "Car(Clone)" && go != goFirst && go != goSecond);
    }

    [Fact]
    public void ShortSwipeIsATapAndKeepsTheSuperAttack()
    {
        Start("03 - RandomTop");
        // A 300-pixel vertical drag counts as a tap: one bomb drops and the super attack is kept.
        Run("swipe 360 600 360 900");
        Assert.Equal(0, Count("SuperWeapon(Clone)"));
        Assert.Equal(1, clsGlobalsPlayer.INST.getSuperAttacks());
        Assert.Equal(1, Count("Bomb(Clone)"));
    }

    [Fact]
    public void HitFreesExactlyOneShotAndATurretsFirstBulletFliesAtThePlayer()
    {
        Start("03 - RandomTop");
        clsWeaponProjectile wp = Get<clsWeaponProjectile>("Main Camera");
        // The three taps fill the shots; frames then run until a hit frees one, and the count must
        // drop to exactly 2.
        Run("tap 360 640", "tap 360 640", "tap 360 640");
        while (wp.intCurrentShots == 3) Engine.Frame(Host.FrameTime);
        Assert.Equal(2, wp.intCurrentShots);
        // The bullet's move over 0.1 s is compared with the direction to the camera; a dot product
        // above 0.95 means within about 18 degrees.
        Run("wait 4");
        Transform tfmBullet = Find("EnemyBullet(Clone)").transform;
        Vector3 v3From = tfmBullet.position;
        Run("wait 0.1");
        Vector3 v3ToPlayer = Camera.main.transform.position - v3From;
        Assert.True(Vector3.Dot((tfmBullet.position - v3From).normalized, v3ToPlayer.normalized) > 0.95f);
    }

    [Fact]
    public void RecyclerAndPooledBlockHideTheirObjectsAfterTheirLife()
    {
        Start("03 - RandomTop");
        GameObject goBlockPrefab = Get<clsInstantiateBuilding>("BuildingSpawner").gobjObjectPrefabs[0].GetComponent<clsBuildFloor>().goBldgBlockPrefab;
        // Set on the prefab before the block is made from it, so this copy lives only 1 s.
        goBlockPrefab.GetComponent<clsPooledBlock>().fltLifeSpan = 1f;
        GameObject goBlock = Object.Instantiate(goBlockPrefab, new Vector3(40, 3, -60), Quaternion.identity);
        // Two joints check that every joint is removed, not just one.
        goBlock.AddComponent<FixedJoint>();
        goBlock.AddComponent<FixedJoint>();
        Run("wait 1.1");
        Assert.False(goBlock.activeSelf);
        Assert.Null(goBlock.GetComponent<FixedJoint>());
        Assert.True(goBlock.GetComponent<Rigidbody>().isKinematic);
        GameObject goDust = Engine.SceneObjects.Single(go => go.name == "Dust(Clone)");
        Run("wait 1.1");
        Assert.False(goDust.activeSelf);
    }

    [Fact]
    public void BlastThrowsTurretsOffTheGroundAndCarsOutOfTheirDrive()
    {
        Start("03 - RandomTop");
        Run("wait 1");
        Vector3 v3Turret = Find("Turret").transform.position;
        // The blast goes off 2 units along x and 1 below, between turret and car, so the car at 4
        // units is pushed along +x.
        Rigidbody rbCar = Object.Instantiate(Prefab("CarSpawner"), v3Turret + new Vector3(4, 0, 0), Quaternion.identity).GetComponent<Rigidbody>();
        Run("wait 0.1");
        Object.Instantiate(Explosion, v3Turret + new Vector3(2, -1, 0), Quaternion.identity);
        Run("wait 0.5");
        Assert.True(Get<clsWheelSimple>("Turret").bolHitByExplosion);
        Assert.True(rbCar.velocity.x > 1f);
        // The thrown turret fires nothing for the next 3 s.
        Run("wait 3");
        Assert.Equal(0, Count("EnemyBullet(Clone)"));
    }

    [Fact]
    public void OldOnScreenButtonsPauseAndQuit()
    {
        Start("03 - RandomTop");
        Run("wait 0.1", "tap 80 1190");
        Assert.Equal(0f, Time.timeScale);
        Run("tap 600 1190");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void VideoButtonPlaysAKeptHighlight()
    {
        Start("03 - RandomTop");
        Run("wait 0.1");
        // The highlight is marked for playing before the round ends, so the later Video press has
        // one to play.
        Get<clsEveryplayRecord>("Target").setPlayRecording();
        clsGlobalsGameState.INST.setLoadNextScene();
        Run("wait 2.1", "tap 360 640", "press Video");
        Assert.True(Logged("replay played"));
    }
}
