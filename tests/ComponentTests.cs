/*
 * Test gameplay and camera components one at a time, each built on its own object, driven by stick
 * axes set through CnInputManager and stepped with the Engine clock before positions, angles,
 * animation clips or text are checked. Put builds a component inside Engine.Build after an
 * optional callback has prepared its object, Indy assembles the player with a camera and its
 * parts, and Clip reads the clip of the Animation on a component's first child.
 */
using System;
using CnControls;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.Copy._2D;
using Xunit;

public class ComponentTests : Game
{
    /// <summary>
    /// Subclassed only to expose the rig's protected camera and pivot fields to the assertions.
    /// </summary>
    class Rig : PivotBasedCameraRig
    {
        public Transform Cam => m_Cam;
        public Transform Pivot => m_Pivot;
    }

    /// <summary>
    /// The callback runs on the bare object before T is added, so any tag, child or component T
    /// looks for is already in place when it is attached.
    /// </summary>
    static T Put<T>(string name = "Thing", Action<GameObject> before = null) where T : Component
    {
        T made = null;
        Engine.Build(() =>
        {
            var go = new GameObject(name);
            before?.Invoke(go);
            made = go.AddComponent<T>();
        });
        return made;
    }

    static void Camera(Vector3 angles = default)
    {
        // Tagged MainCamera, the tag Unity's Camera.main selects; angles default to zero.
        var cam = Put<Camera>("Camera", c => c.tag = "MainCamera");
        cam.transform.eulerAngles = angles;
    }

    static void Stick(float x, float y)
    {
        CnInputManager.SetAxis("Horizontal", x);
        CnInputManager.SetAxis("Vertical", y);
    }

    static PlayerController Indy()
    {
        Camera();
        return Put<PlayerController>("Indy", go =>
        {
            // The Model child carries the Animation that Clip reads; the controller and bodies sit
            // on the root.
            new GameObject("Model") { transform = { parent = go.transform } }.AddComponent<Animation>();
            go.AddComponent<CharacterController>();
            go.AddComponent<Rigidbody>();
        });
    }

    static string Clip(Component c) => c.transform.GetChild(0).GetComponent<Animation>().clip;

    [Fact]
    public void PlayerControllerMovesAtWalkOrRunSpeedAndCrossFades()
    {
        var indy = Indy();
        Stick(1, 0);
        // Full stick right for one second moves 2 units along x, a walking speed of 2 per second,
        // and turns the player to yaw 90.
        Engine.Run(1);
        Assert.Equal(2f, indy.transform.position.x, 1);
        Assert.Equal(90f, indy.transform.eulerAngles.y, 1);
        indy.WalkingAndRuning();
        Assert.Equal("Indy_Run", Clip(indy));
        // Once the run is chosen, one more second adds 4 units, 2 to 6.
        Engine.Run(1);
        Assert.Equal(6f, indy.transform.position.x, 1);
        Stick(0.2f, 0.2f);
        // A stick of (0.2, 0.2) must not move the player at all.
        Engine.Run(1);
        Assert.Equal(6f, indy.transform.position.x, 1);
        indy.Walking();
        Assert.Equal("Indy_Walk", Clip(indy));
        indy.GotHitting();
        Assert.Equal("Indy_Got_Hit", Clip(indy));
        indy.StopWalkingAndRunning();
        Assert.StartsWith("Indy_Idle", Clip(indy));
    }

    [Theory]
    [InlineData(1, "Indy_Light_Attack Indy_Light_Attack Indy_Light_Attack")]
    [InlineData(2, "Indy_Light_Attack Indy_Medium_Attack Indy_Medium_Attack")]
    [InlineData(3, "Indy_Light_Attack Indy_Medium_Attack Indy_Heavy_Attack")]
    [InlineData(5, "Indy_Light_Attack Indy_Medium_Attack Indy_Heavy_Attack Indy_Light_Attack Indy_Medium_Attack")]
    public void AttackPressesChainIntoCombosOfUpToThreeClips(int presses, string clips)
    {
        var indy = Indy();
        // Presses only queue attacks; no clip plays until time runs.
        for (int i = 0; i < presses; i++) indy.Attacking();
        Assert.Null(Clip(indy));
        // Checks fall at 0.6, 1.9, 4.3, 7.2 and 8.5 s in total. The combo goes light, medium,
        // heavy, holds the last queued step once presses run out, and after heavy starts again at
        // light, as the five-press case shows.
        var waits = new[] { 0.6f, 1.3f, 2.4f, 2.4f + 0.5f, 1.3f };
        var expected = clips.Split(' ');
        for (int i = 0; i < expected.Length; i++)
        {
            Engine.Run(waits[i]);
            Assert.Equal(expected[i], Clip(indy));
        }
    }

    [Fact]
    public void FourWayControllerMovesOneUnitASecondInTheNearestDirection()
    {
        Camera();
        var mover = Put<CustomJoystick.FourWayController>();
        // (0.9, 0.3) has x dominant, so one second moves 1 along x and none along z; (-0.2, -0.6)
        // then moves 1 toward -z.
        Stick(0.9f, 0.3f);
        Engine.Run(1);
        Assert.Equal(1f, mover.transform.position.x, 1);
        Assert.Equal(0f, mover.transform.position.z, 2);
        Stick(-0.2f, -0.6f);
        Engine.Run(1);
        Assert.Equal(-1f, mover.transform.position.z, 1);
    }

    [Fact]
    public void RotateCameraTurnsItsOriginByStickX()
    {
        var origin = new GameObject("Origin").transform;
        Put<Examples.Scenes.TouchpadCamera.RotateCamera>().OriginTransform = origin;
        // Half stick for 2 s turns the origin 15 degrees: 0.5 × 2 s × 15 degrees per second.
        Stick(0.5f, 0);
        Engine.Run(2);
        Assert.Equal(15f, origin.eulerAngles.y, 1);
    }

    [Fact]
    public void CamerasEaseTowardTheirTargets()
    {
        var target = new GameObject("Target").transform;
        target.position = new Vector3(10, 0, 0);
        target.eulerAngles = new Vector3(0, 90, 0);
        var second = Put<CameraSecondOption>("Second");
        second.target = target;
        second.offset = new Vector3(0, 5, 0);
        second.speed = 3;
        second.temp = new GameObject("Temp").transform;
        var smooth = Put<CameraSmoothPos>("Smooth");
        smooth.Target = target;
        smooth.speed = 3;
        // One 0.1 s frame closes speed × dt = 0.3 of each gap: 10 × 0.3 = 3 in x, and for the
        // offset height of 5, 5 × 0.3 = 1.5 in y.
        Engine.Frame(0.1f);
        Assert.Equal(3f, second.transform.position.x, 2);
        Assert.Equal(1.5f, second.transform.position.y, 2);
        Assert.Equal(3f, smooth.transform.position.x, 2);
        // After 5 s CameraSecondOption sits on the target and pitches 90 degrees down from its
        // offset, while CameraSmoothPos takes the target's yaw of 90.
        Engine.Run(5);
        Assert.Equal(10f, second.transform.position.x, 2);
        Assert.Equal(90f, second.transform.eulerAngles.x, 1);
        Assert.Equal(90f, smooth.transform.eulerAngles.y, 1);
    }

    [Fact]
    public void WaypointSnapsToTheTerrainAndLimitXKeepsOnlyTheTurnAboutY()
    {
        var point = Put<AlignWaypoint1>();
        point.transform.position = new Vector3(1, 2, 3);
        Engine.Frame(0.1f);
        // With no terrain present the point keeps its height.
        Assert.Equal(2f, point.transform.position.y);
        // Once a Terrain of height 7 exists only y snaps to it; comparing ToString texts rounds to
        // two decimals.
        Put<Terrain>("Ground").height = 7;
        Engine.Frame(0.1f);
        Assert.Equal(new Vector3(1, 7, 3).ToString(), point.transform.position.ToString());
        var limit = Put<LimitX>();
        limit.transform.eulerAngles = new Vector3(30, 40, 50);
        Engine.Frame(0.1f);
        // LimitX drops pitch and roll, keeping only the yaw of 40.
        Assert.Equal(new Vector3(0, 40, 0).ToString(), limit.transform.eulerAngles.ToString());
        limit.transform.parent = new GameObject("Turned").transform;
        limit.transform.parent.eulerAngles = new Vector3(0, 30, 0);
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        // With its parent turned 30 degrees the world yaw still reads 40, so the limit holds the
        // world rotation, not the local one.
        Assert.Equal(40f, limit.transform.eulerAngles.y, 1);
    }

    [Fact]
    public void PivotBasedCameraRigFindsItsCameraAndPivot()
    {
        Transform pivot = null, cam = null;
        // Camera under Pivot under the rig: m_Cam must be the camera's transform and m_Pivot its
        // parent.
        var rig = Put<Rig>("Rig", go =>
        {
            pivot = new GameObject("Pivot") { transform = { parent = go.transform } }.transform;
            cam = new GameObject("Camera") { transform = { parent = pivot } }.transform;
            cam.gameObject.AddComponent<Camera>();
        });
        Assert.Same(cam, rig.Cam);
        Assert.Same(pivot, rig.Pivot);
    }

    [Fact]
    public void PlatformerRunsAndJumpsAndRestarterReloadsForThePlayer()
    {
        // Built when the scene loads: a Player-tagged Hero with the 2D user control and a
        // collider, and a Pit holding the Restarter.
        Engine.Register("Platform", () =>
        {
            new GameObject("Hero") { tag = "Player" }.AddComponent<Platformer2DUserControl>();
            Find("Hero").AddComponent<Collider2D>();
            new GameObject("Pit").AddComponent<Restarter>();
        });
        Engine.LoadScene("Platform");
        var hero = Find("Hero").transform;
        Stick(1, 0);
        // Half a second of full right with a jump must cover 5 units in x, 10 per second, and rise
        // above height 1.
        Do("press Jump", "wait 0.5");
        Assert.Equal(5f, hero.position.x, 1);
        Assert.True(hero.position.y > 1);
        // The Player touching the Pit reloads the scene, so Hero is then found as a fresh object.
        Do("touch Pit Hero", "wait 0.1");
        Assert.NotSame(hero, Find("Hero").transform);
    }

    [Fact]
    public void LevelFormulaShowsTheXp()
    {
        var formula = Put<LevelFormula>();
        formula.xpText = new GameObject("Xp").AddComponent<Text>();
        // currentXp is static, so it is shared by every LevelFormula.
        LevelFormula.currentXp = 30;
        formula.levelUpfunction();
        Assert.Equal("xp: 30 / 100", formula.xpText.text);
    }

    [Fact]
    public void SavedFlagsReadBackAsOneOrZero()
    {
        // Each flag must read false before any write, then read back true or false, stored as 1 or
        // 0 under its key.
        var flags = new (Action<bool> set, Func<bool> get, string key)[]
        {
            (Constant.SetPuppiesAdult, Constant.GetPuppiesAdult, Constant.PuppyAdult),
            (Constant.SetFriend1Status, Constant.Getfriend1Status, Constant.Friend1),
            (Constant.SetFriend2Status, Constant.Getfriend2Status, Constant.Friend2),
            (Constant.SetWifeStatus, Constant.GetWifeStatus, Constant.Wife),
            (Constant.SetMusicStatus, Constant.GetMusicStatus, Constant.MenuMusic),
            (Constant.SetSoundStatus, Constant.GetSoundStatus, Constant.Sound),
            (Constant.SetRateUsStatus, Constant.GetRateUsStatus, Constant.RateUs),
        };
        foreach (var (set, get, key) in flags)
        {
            Assert.False(get());
            set(true);
            Assert.True(get());
            Assert.Equal(1, PlayerPrefs.GetInt(key));
            set(false);
            Assert.False(get());
            Assert.Equal(0, PlayerPrefs.GetInt(key));
        }
    }
}
