using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test for each thing the game does, each through the example's scene where it happens.
public class JobTests : Play
{
    /// <summary>
    /// Find returns null for a missing name, as the Null checks below rely on, so reading transform
    /// here throws rather than yielding a position.
    /// </summary>
    static Vector3 Pos(string name) { return Find(name).transform.position; }

    [Fact]
    public void LoadingScreenHidesItsImageSetsTheResolutionAndLoadsTheTutorial()
    {
        Start("01 - Load");
        Image img = Get<Image>("LoadingImage");
        // Splitting the wait at 4.9 s pins the scene change to the window after 4.9 s and by 6 s.
        Run("wait 4.9");
        Assert.Equal("01 - Load", Engine.SceneName);
        Run("wait 1.1");
        Assert.False(img.enabled);
        Assert.Equal((180, 320), (Screen.width, Screen.height));
        Assert.Equal("02 - Tutorial", Engine.SceneName);
    }

    [Fact]
    public void TutorialShowsTheHighScoreAndStepsThroughItsScreensOnTaps()
    {
        Start("02 - Tutorial", "highscore=42");
        // The cap is set before the first wait, so goCar should stay the only TutCar clone, which
        // the check after the later taps depends on.
        Get<clsTutInstantiateObject>("CarSpawner").intMaxToInstantiate = 1;
        Run("wait 0.5");
        Assert.Equal("42", Get<Text>("HighScore").text);
        Assert.Equal(1, Count("TutSuperWeapon(Clone)"));
        Assert.Equal(-300f, Get<Image>("SwipeFinger").rectTransform.anchoredPosition.x);
        GameObject goCar = Find("TutCar(Clone)");
        Run("tap 360 640");
        Assert.NotNull(Find("TutorialSwipe"));
        Run("wait 1", "tap 360 640");
        Assert.Null(Find("TutorialSwipe"));
        GameObject goBullet = Find("TutBullet");
        // The tap fires TutBullet; 0.5 s later it has exploded and is inactive, and at 1.7 s the
        // same object is active again, so it is reused rather than replaced.
        Run("wait 0.5");
        Assert.Equal(1, Count("TutExplosion(Clone)"));
        Assert.False(goBullet.activeSelf);
        Run("wait 1.2");
        Assert.True(goBullet.activeSelf);
        Run("wait 2");
        Assert.DoesNotContain(Engine.SceneObjects, go => go.name == "TutCar(Clone)" && go != goCar);
        Run("tap 360 640", "tap 360 640");
        Assert.Equal("03 - RandomTop", Engine.SceneName);
        // A fresh Start isolates the Escape check from the state stepped through above.
        Start("02 - Tutorial");
        Run("key Escape");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void TapFiresABombThatExplodesWhereItHitsAndFreesItsShot()
    {
        Start("03 - RandomTop");
        clsWeaponProjectile wp = Get<clsWeaponProjectile>("Main Camera");
        Run("tap 360 640");
        GameObject goBomb = Find("Bomb(Clone)");
        Assert.Equal(1, wp.intCurrentShots);
        Vector3 v3Dir = goBomb.GetComponent<Rigidbody>().velocity.normalized;
        // A dot product above 0.99 keeps the launch direction within about 8 degrees of camera
        // forward, since acos(0.99) is about 8.1 degrees.
        Assert.True(Vector3.Dot(v3Dir, Camera.main.transform.forward) > 0.99f);
        Run("wait 0.8");
        // Assert.False on a GameObject uses its bool conversion, which is false once the object
        // has been destroyed.
        Assert.False(goBomb);
        GameObject goBoom = Find("Explosion(Clone)");
        Assert.True(goBoom.transform.position.y < 0.6f);
        Assert.Equal(0, wp.intCurrentShots);
        // Four quick taps leave only three bombs in flight, so something limits the fourth.
        Run("tap 360 640", "tap 360 640", "tap 360 640", "tap 360 640");
        Assert.Equal(3, Count("Bomb(Clone)"));
    }

    [Fact]
    public void LaserDestroysAnEnemyBulletUnderTheTapOnly()
    {
        Start("03 - RandomTop");
        // By 4.1 s the turret has fired an EnemyBullet for the taps to aim at.
        Run("wait 4.1");
        GameObject goBullet = Find("EnemyBullet(Clone)");
        Transform tfmCam = Camera.main.transform;
        Run("tap 100 100");
        // Placing the bullet 20 units along camera forward puts it under the 360,640 tap used
        // throughout, while the tap at 100,100 leaves it alive.
        goBullet.transform.position = tfmCam.position + tfmCam.forward * 20f;
        Run("tap 100 100");
        Assert.True(goBullet);
        goBullet.transform.position = tfmCam.position + tfmCam.forward * 20f;
        Run("tap 360 640");
        Assert.False(goBullet);
        // Exactly one Laser sound across three taps; the counter read through intGetObject(3)
        // reaches 1.
        Assert.Equal(1, Engine.Log.Count(l => l == "sound Laser"));
        Assert.Equal(1, clsGlobalsStats.INST.intGetObject(3));
    }

    [Fact]
    public void SwipeSpendsTheSuperAttackAndDropsTheSuperWeaponAlongIt()
    {
        Start("03 - RandomTop");
        Assert.True(Get<MeshRenderer>("Super1").enabled);
        Run("swipe 360 100 360 1000");
        GameObject goSuper = Find("SuperWeapon(Clone)");
        Vector3 v3Target = Find("SuperTarget").transform.position;
        // The weapon spawns 40 up and 30 back in z from SuperTarget: a target at (5, 0, -100)
        // gives (5, 40, -130).
        Assert.Equal(new Vector3(v3Target.x, 40f, v3Target.z - 30f), goSuper.transform.position);
        Assert.Equal(0, clsGlobalsPlayer.INST.getSuperAttacks());
        Run("wait 0.1");
        // The count drops at the swipe, but the Super1 HUD mesh only turns off after the 0.1 s
        // wait.
        Assert.False(Get<MeshRenderer>("Super1").enabled);
        // With no super attacks left, a second swipe adds no weapon.
        Run("swipe 360 100 360 1000");
        Assert.Equal(1, Count("SuperWeapon(Clone)"));
    }
    [Fact]
    public void WeaponButtonSwapsInTheRemoteBombThatASwipePushesAndATapDestroys()
    {
        Start("03 - RandomTop");
        Run("press Weapon");
        Assert.False(Get<clsWeaponProjectile>("Main Camera").enabled);
        Assert.True(Get<clsWeaponRemoteBomb>("Main Camera").enabled);
        Run("tap 360 640");
        Rigidbody rbRemote = Get<Rigidbody>("RemoteBomb-Projectile(Clone)");
        Vector3 v3Before = rbRemote.velocity;
        Run("swipe 100 600 700 600");
        // A 600 pixel left-to-right swipe adds 4 to the remote bomb's x velocity, within 0.01.
        Assert.Equal(4f, rbRemote.velocity.x - v3Before.x, 0.01f);
        Vector3 v3Last = rbRemote.transform.position;
        Run("tap 360 640");
        Assert.False(rbRemote);
        Assert.True((Find("Explosion(Clone)").transform.position - v3Last).magnitude < 5f);
    }

    [Fact]
    public void EditorPassBuildsJointedBuildingsWithMeshesFromTheGlobals()
    {
        Start("03 - RandomTop");
        // Polls in 1 s steps for up to 10 s until the first building clone exists.
        for (int i = 0; i < 10 && !Find("BuildingA(Clone)"); i++) Run("wait 1");
        Transform tfmA = Find("BuildingA(Clone)").transform;
        Assert.Equal(16, tfmA.childCount);
        Transform tfmBlock = tfmA.GetChild(5);
        Assert.Equal("BldgBlock Flr1 2 5", tfmBlock.name);
        FixedJoint[] fjJoints = All<FixedJoint>(tfmBlock.gameObject);
        // Block 5's two FixedJoints connect, in this order, to Flr1 1 4 and Flr0 2 1.
        Assert.Equal(new[] { "BldgBlock Flr1 1 4", "BldgBlock Flr0 2 1" }, fjJoints.Select(j => j.connectedBody.name));
        // Child 1's second joint has a null connectedBody, which Unity treats as a joint to the
        // world.
        Assert.Null(All<FixedJoint>(tfmA.GetChild(1).gameObject)[1].connectedBody);
        Assert.StartsWith("Cube", tfmBlock.GetComponent<MeshFilter>().mesh.name);
        for (int i = 0; i < 10 && !Find("BuildingB(Clone)"); i++) Run("wait 1");
        Transform tfmShell = Find("BuildingB(Clone)").transform.GetChild(0);
        Assert.StartsWith("Shell", tfmShell.GetComponent<MeshFilter>().mesh.name);
        Assert.StartsWith("ShellDetail", tfmShell.GetChild(0).GetComponent<MeshFilter>().mesh.name);
    }
    [Fact]
    public void DelayedBlastBreaksTheNearBuildingAndTheDamageExplosionTogglesInItsBox()
    {
        Start("03 - RandomTop");
        Run("wait 4.9");
        Assert.False(Logged("BOOM!"));
        Vector3 v3Bomb = Pos("TimedBomb");
        // Takes blocks within 8 units of the bomb and their positions just before the blast, which
        // is logged between 4.9 and 5.3 s.
        GameObject[] goNear = Engine.SceneObjects.Where(go => go.name.StartsWith("Bldg") && (go.transform.position - v3Bomb).magnitude < 8f).ToArray();
        Vector3[] v3Before = goNear.Select(go => go.transform.position).ToArray();
        Run("wait 0.4");
        Assert.True(Logged("BOOM!"));
        Assert.Contains(goNear, go => All<FixedJoint>(go).Length == 0);
        // At least one block must end more than 2 units farther from the bomb: one at 5 pushed to
        // 7.5 passes.
        Assert.True(goNear.Select((go, i) => (go.transform.position - v3Bomb).magnitude - (v3Before[i] - v3Bomb).magnitude).Max() > 2f);
        GameObject goBlast = Find("DamageZone").transform.GetChild(0).gameObject;
        // The blast child should be active exactly when level time mod 6 exceeds 3. Checking 3 s
        // later lands in the other half: at 5.3 s it is on, and at 8.3 s (2.3 mod 6) it is off.
        Assert.True(goBlast.activeSelf == (Time.timeSinceLevelLoad % 6f > 3f));
        Run("wait 3");
        Assert.True(goBlast.activeSelf == (Time.timeSinceLevelLoad % 6f > 3f));
        Vector3 v3Off = goBlast.transform.position - Pos("DamageZone");
        // The active blast stays inside a box around DamageZone: x within ±12.4, y within ±16, z
        // from -4.5 to 12.5.
        Assert.True(Mathf.Abs(v3Off.x) <= 12.4f && Mathf.Abs(v3Off.y) <= 16f && v3Off.z >= -4.5f && v3Off.z <= 12.5f);
    }

    [Fact]
    public void CrateRestsOnTheGroundAndTheCleanUpRemovesItWithoutABlast()
    {
        Start("03 - RandomTop");
        // Polls in 0.1 s steps for up to 9 s for a crate to spawn.
        for (int i = 0; i < 90 && !Find("Crate(Clone)"); i++) Run("wait 0.1");
        GameObject goCrate = Find("Crate(Clone)");
        Run("wait 2");
        Assert.True(goCrate);
        Assert.True(goCrate.transform.position.y < 1.1f);
        Vector3 v3Last = goCrate.transform.position;
        // Tracks the crate's last position until it is removed, so the check below can confirm no
        // Explosion clone appeared within 3 units of where it vanished.
        for (int i = 0; i < 90 && goCrate; i++) { v3Last = goCrate.transform.position; Run("wait 0.1"); }
        Assert.False(goCrate);
        Assert.DoesNotContain(Engine.SceneObjects, go => go.name == "Explosion(Clone)" && (go.transform.position - v3Last).magnitude < 3f);
        Assert.Equal(0, clsGlobalsStats.INST.intGetObject(1));
    }

    [Fact]
    public void SuperWeaponOnTheBarrelRecyclesAPooledExplosionThereAndTakesTheStand()
    {
        Start("03 - RandomTop");
        Run("swipe 360 100 360 1000");
        Vector3 v3Barrel = Pos("Barrel");
        // Drops the super weapon from 6 units above the barrel so it lands there.
        Find("SuperWeapon(Clone)").transform.position = v3Barrel + new Vector3(0, 6, 0);
        Run("wait 1");
        Assert.Null(Find("Barrel"));
        Assert.Null(Find("BarrelStand"));
        // The explosion reused at the barrel is a PooledExplosion clone within 1 unit of it, and
        // the intGetObject(4) counter reaches 1.
        Assert.Contains(Engine.SceneObjects, go => go.name == "PooledExplosion(Clone)" && (go.transform.position - v3Barrel).magnitude < 1f);
        Assert.Equal(1, clsGlobalsStats.INST.intGetObject(4));
    }

    [Fact]
    public void ThreeBlastsTakeTheTargetDownPieceByPiece()
    {
        Start("03 - RandomTop");
        GameObject goPiece3 = Find("TargetPiece3");
        Run("wait 2.6");
        // Three taps 0.36 s apart, aimed at a point offset (-1, -5, 6) from Target, produce the
        // three blasts.
        for (int i = 0; i < 3; i++) { TapAt(Pos("Target") + new Vector3(-1, -5, 6), 40f); Run("wait 0.36"); }
        // Hit polls every 0.03 s for at most 60 steps (1.8 s) until its condition holds; it never
        // fails itself, so the asserts after each call do.
        void Hit(System.Func<bool> done)
        {
            for (int i = 0; i < 60 && !done(); i++) Run("wait 0.03");
        }
        Hit(() => !Find("TargetPiece1"));
        Assert.Null(Find("TargetPiece1"));
        Assert.NotNull(Find("TargetPiece2"));
        Assert.NotNull(Find("MarkerLight2"));
        // After the first piece falls, MarkerLight2 is present while Marker3 is not; the second
        // piece leaves MarkerLight4.
        Assert.Null(Find("Marker3"));
        Hit(() => !Find("TargetPiece2"));
        Assert.Null(Find("TargetPiece2"));
        Assert.NotNull(Find("MarkerLight4"));
        Assert.False(Logged("sound TargetDown"));
        Hit(() => Logged("sound TargetDown"));
        Assert.True(Logged("sound TargetDown"));
        Assert.False(Get<Animator>("Target").enabled);
        // When the target is down, its Animator stops and the last piece is frozen in both
        // position and rotation.
        Assert.Equal(RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation, goPiece3.GetComponent<Rigidbody>().constraints);
        Assert.True(clsGlobalsEveryPlay.INST.bolHighlightReelCreated);
        Assert.True(goPiece3);
        Run("wait 2.1");
        Assert.False(goPiece3);
        for (int i = 0; i < 300 && Engine.SceneName == "03 - RandomTop"; i++) Run("wait 0.1");
        // These steps get through the score screens to Video, and "replay played" is only logged
        // by Replay when a recording was kept, so the highlight from this round must exist.
        Run("tap 360 640", "wait 2", "tap 360 640", "press Video");
        Assert.True(Logged("replay played"));
    }

    [Fact]
    public void BlastOnTheDragonsWeakLinkDropsTheLinksAfterIt()
    {
        Start("03 - RandomTop");
        GameObject goLink2 = Find("DragonLink2");
        // A swipe at 1.07 s is what strikes the link and breaks the dragon.
        Run("wait 1.07", "swipe 280 100 446 700");
        for (int i = 0; i < 40 && Find("Dragon"); i++) Run("wait 0.1");
        Assert.Null(Find("Dragon"));
        Assert.Null(goLink2.transform.parent);
        Assert.False(goLink2.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(1, clsGlobalsStats.INST.intGetObject(2));
        float fltVy = goLink2.GetComponent<Rigidbody>().velocity.y;
        Run("wait 0.5");
        // Under Unity's default gravity of 9.81 a free body loses about 4.9 vertical speed in 0.5
        // s; the check asks for more than 4.
        Assert.True(goLink2.GetComponent<Rigidbody>().velocity.y < fltVy - 4f);
        Run("wait 2.6");
        Assert.False(goLink2);
    }

    [Fact]
    public void CityAppearsAtEachThresholdAndTheDelayedSpawnerWaits()
    {
        Start("03 - RandomTop");
        Run("wait 0.1");
        GameObject goFirst = Engine.SceneObjects.First(go => go.name.StartsWith("BuildingA("));
        Assert.Equal(new Vector3(15, 0, -120), goFirst.transform.position);
        Assert.Equal(new Vector3(-10, 0, -120), Pos("Shop(Clone)"));
        // One building clone at 3.9 s and two at 4.2 s show the second threshold falling between
        // them.
        Run("wait 3.8");
        Assert.Equal(1, Engine.SceneObjects.Count(go => go.name.StartsWith("Building") && go.name.EndsWith("(Clone)")));
        Run("wait 0.3");
        Assert.Equal(2, Engine.SceneObjects.Count(go => go.name.StartsWith("Building") && go.name.EndsWith("(Clone)")));
        Assert.True(Find("Car(Clone)"));
        Run("wait 5.5");
        // Total waits of 9.7 s and 10.2 s bracket the delayed spawner's turret.
        Assert.Null(Find("Turret(Clone)"));
        Run("wait 0.5");
        Assert.NotNull(Find("Turret(Clone)"));
        Run("wait 2");
        // By 12.2 s the first building has been destroyed.
        Assert.False(goFirst);
    }
    [Fact]
    public void ShopNearThePlayerSwapsInAPooledDetailThatFollowsItAndGoesBack()
    {
        Start("03 - RandomTop");
        Assert.Equal(5, clsPooledExplosions.goExplosion.Length);
        // The pool holds five explosions, all inactive at scene start.
        Assert.DoesNotContain(clsPooledExplosions.goExplosion, go => go.activeSelf);
        Run("wait 0.1");
        GameObject goShop = Find("Shop(Clone)"), goLow = goShop.transform.GetChild(0).gameObject;
        // At 11.6 s the shop is near the player: its low-detail child is off and exactly one
        // Detail clone sits at the shop's position.
        Run("wait 11.5");
        Assert.False(goLow.activeSelf);
        GameObject goDetail = Engine.SceneObjects.Single(go => go.name.StartsWith("Detail") && go.name.EndsWith("(Clone)"));
        Assert.Equal(goShop.transform.position, goDetail.transform.position);
        // A second LOD-tagged trigger at the shop must not make another Detail. The kinematic
        // Rigidbody is there because Unity needs a body on one side for trigger events.
        GameObject goOther = new GameObject("OtherProbe");
        goOther.tag = "LOD";
        goOther.AddComponent<SphereCollider>().isTrigger = true;
        goOther.AddComponent<Rigidbody>().isKinematic = true;
        goOther.transform.position = goShop.transform.position;
        Run("wait 0.1");
        Assert.Equal(goDetail, Engine.SceneObjects.Single(go => go.name.StartsWith("Detail") && go.name.EndsWith("(Clone)")));
        Run("wait 1.6");
        // After another 1.6 s the detail is put away and the low-detail child is back.
        Assert.False(goDetail.activeSelf);
        Assert.True(goLow.activeSelf);
    }

    [Fact]
    public void TurretsAimAndFireAtThePlayerUntilHealthRunsOut()
    {
        Start("03 - RandomTop");
        Transform tfmTurret = Find("Turret").transform;
        clsBullet blPrefab = Get<clsEnemyBullet>("Turret").gobjProjectilePrefab.GetComponent<clsBullet>();
        Run("wait 4.1");
        Vector3 v3ToPlayer = Camera.main.transform.position - tfmTurret.position;
        // Zeroing y compares only the horizontal heading, so the turret's yaw is what must face
        // the player.
        v3ToPlayer.y = 0;
        Assert.True(Vector3.Dot(tfmTurret.forward, v3ToPlayer.normalized) > 0.99f);
        Assert.Equal(1, Count("EnemyBullet(Clone)"));
        Run("wait 3");
        // By 7.1 s the player's health is 4.
        Assert.Equal(4, clsGlobalsPlayer.INST.getHealth());
        // Polls for up to 20 s until health runs out and the score scene loads.
        for (int i = 0; i < 200 && Engine.SceneName == "03 - RandomTop"; i++) Run("wait 0.1");
        Assert.Equal("04 - Score", Engine.SceneName);
        Assert.Equal(0, clsGlobalsPlayer.INST.getHealth());
        // Field reads the private target off the prefab's clsBullet, which must be null at the
        // end.
        Assert.Null(Field(blPrefab, "tfrmTarget"));
    }

    [Fact]
    public void CarBrakesBehindAnotherAndWaitsWhileItCannotSqueezeThrough()
    {
        Start("03 - RandomTop");
        GameObject goCar = Get<clsInstantiateObject>("CarSpawner").gobjObjectPrefabs[0];
        Rigidbody rbBack = Object.Instantiate(goCar, new Vector3(-30, 0.5f, -300), Quaternion.identity).GetComponent<Rigidbody>();
        // Two cars 4.5 apart in the same lane. The back one is at 0 speed after 0.1 s, 10 at 0.3
        // s, and 20 at 1.3 s.
        Object.Instantiate(goCar, new Vector3(-30, 0.5f, -295.5f), Quaternion.identity);
        Run("wait 0.1");
        Assert.Equal(0f, rbBack.velocity.z, 0.01f);
        Run("wait 0.2");
        Assert.Equal(10f, rbBack.velocity.z, 0.01f);
        Run("wait 1");
        Assert.Equal(20f, rbBack.velocity.z, 0.01f);
    }

    [Fact]
    public void HudFollowsScoreHealthAndSuperAttacks()
    {
        Start("03 - RandomTop");
        clsGlobalsPlayer.INST.setAddPoints(7);
        Run("wait 0.1");
        Assert.Equal("7", Get<Text>("Score").text);
        Assert.True(Get<MeshRenderer>("Health3").enabled);
        Assert.True(Get<MeshRenderer>("Super1").enabled);
        Assert.False(Get<MeshRenderer>("Super2").enabled);
        Assert.Equal(Find("Turret").transform.position, Find("ActionLabel(Clone)").transform.position);
        // After the shutting-down flag is set, added points no longer reach the score text, which
        // stays 7.
        clsGlobalsGameState.INST.setShuttingDownTrue();
        clsGlobalsPlayer.INST.setAddPoints(5);
        Run("wait 0.1");
        Assert.Equal("7", Get<Text>("Score").text);
    }

    [Fact]
    public void PauseMenuStopsTimeAndItsButtonsSwitchMuteResetAndQuit()
    {
        Start("03 - RandomTop");
        GameObject goCam = Find("Main Camera");
        // Pausing sets timeScale to 0, turns off the main camera, and shows a pause camera, a
        // panel and a Play sprite.
        Run("wait 0.1", "press Pause");
        Assert.Equal(0f, Time.timeScale);
        Assert.False(goCam.activeSelf);
        Assert.NotNull(Find("PauseCameraParent"));
        Assert.NotNull(Find("PausePanel"));
        Assert.Equal("Play", Get<Image>("Pause").sprite.name);
        float fltZ = Find("PlayerRig").transform.position.z;
        Run("wait 1", "press Weapon", "press Mute");
        // While paused, the rig does not move, yet Weapon still advances the switch index to 1 and
        // Mute disables the camera's AudioSource.
        Assert.Equal(fltZ, Find("PlayerRig").transform.position.z);
        Assert.Equal(1, Field(goCam.GetComponent<clsSwitchWeapon>(), "intCurrentIndex"));
        Assert.False(goCam.GetComponent<AudioSource>().enabled);
        Run("press Pause");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(goCam.activeSelf);
        Assert.Null(Find("PausePanel"));
        // Reset brings back a new main camera and restores timeScale to 1.
        Run("press Pause", "press Reset");
        Assert.NotSame(goCam, Find("Main Camera"));
        Assert.Equal(1f, Time.timeScale);
        // Restarting through Host with the saved Prefs keeps the mute: audio stays off, and no
        // Siren or Explosion sound is logged in 3 s.
        Host.Start("03 - RandomTop", Prefs);
        Run("wait 3");
        Assert.False(Get<AudioSource>("Main Camera").enabled);
        Assert.DoesNotContain(Engine.Log, l => l == "sound Siren" || l == "sound Explosion");
        Run("press Pause", "press Quit");
        Assert.True(Engine.QuitRequested);
    }
    [Fact]
    public void ScoreScreenShowsTheRoundAndContinuesToTheNext()
    {
        Start("03 - RandomTop", "highscore=3");
        clsGlobalsPlayer.INST.setAddPoints(2);
        clsGlobalsStats.INST.setDestroyed(1);
        // Flagging the next scene moves to 04 - Score within 0.1 s, with the round's 2 points and
        // the stored high score of 3.
        clsGlobalsGameState.INST.setLoadNextScene();
        Run("wait 0.1");
        Assert.Equal("04 - Score", Engine.SceneName);
        Assert.True(Logged("analytics Screen Loaded Score"));
        Assert.Equal("2", Get<Text>("CurrentScore").text);
        Assert.Equal("3", Get<Text>("HighScore").text);
        Assert.False(Get<Text>("Directions").enabled);
        Run("tap 360 640");
        Assert.Null(Find("StatsScreen"));
        Run("wait 2", "tap 360 640");
        Assert.Null(Find("ScoreScreen"));
        Assert.Equal("1", Get<Text>("Destroyed1").text);
        // The encouragement shown is one of the entries in strWordsOfWsidom.
        Assert.Contains(Get<Text>("Encouragement").text, Get<clsWordsOfWisdom>("StatsScreen").strWordsOfWsidom);
        Assert.False(Get<Button>("Video").interactable);
        // With no highlight this round, Video is not interactable, its text says so, and pressing
        // it logs no replay.
        Assert.Equal("you have no Highlights this Round", Get<Text>("VideoText").text);
        Run("press Video");
        Assert.False(Logged("replay played"));
        Run("press Continue");
        Assert.Equal("03 - RandomTop", Engine.SceneName);
        // Continue returns to the game without an ad being shown, and the score is 0 after 0.1 s.
        Assert.False(Logged("ad shown"));
        Run("wait 0.1");
        Assert.Equal(0, clsGlobalsPlayer.INST.getScore());
        clsGlobalsGameState.INST.setLoadNextScene();
        Run("wait 0.1");
        // On a second visit to the score scene, only one EncouragementScripts object exists.
        Assert.Equal(1, Count("EncouragementScripts"));
        Run("key Escape");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void EffectsAnimateBlinkLoopAndKeepTheirBodiesAsleepOrAwake()
    {
        Start("03 - RandomTop");
        Run("wait 0.1");
        Transform tfmMill = Find("Windmill").transform;
        Vector3 v3Up = tfmMill.up;
        Material mtBeacon = Get<clsBlinkMaterial>("Beacon").mtMaterial;
        Vector2 v2Offset = mtBeacon.GetTextureOffset("_MainTex");
        Run("wait 0.04");
        // The windmill turns 1 degree in 0.04 s, which is 25 degrees a second.
        Assert.Equal(1f, Mathf.Acos(Vector3.Dot(v3Up, tfmMill.up)) * Mathf.Rad2Deg, 0.1f);
        Assert.NotEqual(v2Offset, mtBeacon.GetTextureOffset("_MainTex"));
        Assert.Equal(1, Engine.Log.Count(l => l == "sound Siren"));
        Run("wait 2");
        // Siren plays once at start and again within the next 2 s.
        Assert.Equal(2, Engine.Log.Count(l => l == "sound Siren"));
        Assert.True(Engine.SceneObjects.Where(go => go.name.StartsWith("BldgBlock")).All(go => go.GetComponent<Rigidbody>().IsSleeping()));
        // All building blocks are asleep, yet this block carries no clsStartAsleep; the turret's
        // body stays awake.
        Assert.Null(Find("BldgBlock Flr0 1 0").GetComponent<clsStartAsleep>());
        Assert.False(Get<Rigidbody>("Turret").IsSleeping());
        Run("wait 1.2");
        Assert.True(Find("DamageBlast"));
        // DamageBlast exists by 3.34 s with no Damage sound yet; the sound is logged once by 4.14
        // s.
        Assert.DoesNotContain("sound Damage", Engine.Log);
        Run("wait 0.8");
        Assert.Equal(1, Engine.Log.Count(l => l == "sound Damage"));
    }
}
