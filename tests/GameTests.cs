/*
 * xUnit tests that drive the level through Level.Run and read object state by name. The
 * constructor rebuilds scene 0 before each test, so every test starts with fresh objects. Static
 * values such as Input.escape, Application.hasQuit and Time.frameCount are not reset by
 * Engine.Load.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Level;

public class GameTests
{
    public GameTests()
    {
        Engine.build = Build;
        Engine.Load(0);
    }

    /// <summary>
    /// First throws when no object has the name; with duplicate names, the earliest created object
    /// wins.
    /// </summary>
    static GameObject O(string name) => Engine.objects.First(o => o.name == name);

    static string State(string name) => O(name).GetComponent<Animator>().state;

    static bool Playing(string name) => O(name).GetComponent<AudioSource>().isPlaying;

    [Fact]
    public void ChickenThatSeesThePlayerAttacksEveryGrowlRate()
    {
        Run("");
        Assert.Equal(("AttackB", true), (State("ChickenModel"), O("ChickenHurt").activeSelf));
        Run("wait 0.5");
        Assert.Equal((false, true, 15), (O("ChickenHurt").activeSelf, Playing("Chicken"), GlobalHealth.healthValue));
        Run("wait 3.1");
        Assert.Equal(10, GlobalHealth.healthValue);
        // At x = 8, the wall (x 2 to 10, z 4.5 to 5.5) lies on the line between the player and the
        // chicken at (0, 10).
        Run("move 8 0");
        Assert.Equal("Idle", State("ChickenModel"));
    }

    [Theory]
    [InlineData("Blaster", -2, "PaintBallBlasting")]
    [InlineData("BlasterJulia", -4, "PaintBallBlastingJulia")]
    public void PickedUpBlasterHitsOncePerBlast(string blaster, int z, string blasting)
    {
        // Moving to (0, z) overlaps the fake blaster's trigger; the player then returns to the
        // origin before firing.
        Run($"move 0 {z}");
        Assert.Equal((true, false), (O(blaster).activeSelf, O("Fake" + blaster).activeSelf));
        Run($"move 0 {-z}", "fire");
        Assert.Equal((blasting, true, true), (State(blaster), O(blaster + "FX").activeSelf, Playing(blaster)));
        Run("fire");
        Assert.Equal(15, O("ChickenModel").GetComponent<EnemyFall>().enemyHealth);
        Run("wait 0.5");
        Assert.Equal("New State", State(blaster));
    }

    [Theory]
    [InlineData("Chicken", "move 0 0", 1)]
    [InlineData("SmallChicken", "move 10 9", 0)]
    public void FourHitsMakeTheChickenFallOnce(string chicken, string move, int scene)
    {
        // The player ends at (0, -2) for the big chicken or at (10, 7) for the small one, having
        // first overlapped the Blaster pickup at (0, -2).
        Run("move 0 -2", move);
        for (int i = 0; i < 4; i++)
            Run("fire", "wait 0.5");
        Assert.Equal(("Fall", false, false), (State(chicken + "Model"), O(chicken).activeSelf, O(chicken).GetComponent<LookAt>().enabled));
        O(chicken + "Model").GetComponent<Animator>().Play("Down");
        Run("");
        Assert.Equal(("Down", 0), (State(chicken + "Model"), Engine.scene));
        Run("wait 2.5");
        Assert.Equal(scene, Engine.scene);
    }

    [Fact]
    public void CoinTurnsAboutY()
    {
        Time.timeScale = 0.5f;
        Run("");
        Time.timeScale = 1;
        Assert.Equal(1, O("Coin").transform.eulerAngles.y);
    }

    [Fact]
    public void EscapeQuits()
    {
        Run("esc");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void HealthIsShownAndAtZeroTheLevelRestarts()
    {
        Run("wait 1");
        Assert.Equal("15", O("HealthDisplay").GetComponent<Text>().text);
        Run("wait 9");
        Assert.Equal("20", O("HealthDisplay").GetComponent<Text>().text);
    }

    [Fact]
    public void ChickenFacesThePlayer()
    {
        Run("move -2 0");
        // The player at (-2, 0) and the chicken at (0, 10) give a look direction of (-2, 0, -10)
        // and a yaw of atan2(-2, -10) ≈ -168.7°. That makes forward.x = sin(yaw) = -2/√104 ≈
        // -0.196.
        Assert.Equal(-0.196, O("Chicken").transform.forward.x, 3);
    }

    [Fact]
    public void DoorOpensAndClosesFourSecondsLater()
    {
        var box = O("DoorTrigger").GetComponent<BoxCollider>();
        // 3.9 s is 195 frames, just short of four seconds; the extra 0.1 s reaches the close.
        Run("move 2 0", "move -2 0", "wait 3.9");
        Assert.Equal(("DoorOpenAnim", false), (State("Door"), box.enabled));
        Run("wait 0.1");
        Assert.Equal(("DoorCloseAnim", true), (State("Door"), box.enabled));
    }

    [Fact]
    public void CoinHealsAndHides()
    {
        Run("move -2 0");
        Assert.Equal((25, true, false), (GlobalHealth.healthValue, Playing("CoinSound"), O("Coin").activeSelf));
    }

    [Fact]
    public void DistanceIsToWhatThePlayerFaces()
    {
        Run("turn 90");
        // Turning 90° makes forward (1, 0, 0). Along that line from the origin, the nearest box is
        // the DoorTrigger at x = 2 with half-width 0.5, entered at 1.5, since Raycast also counts
        // triggers.
        Assert.Equal(1.5f, PlayerCasting.distanceFromTarget, 3);
    }

    [Fact]
    public void SarahTriggerOpensThreeDoors()
    {
        Run("move -4 0");
        Assert.Equal(("SarahDoorOpenAnim", "AlyssaDoor", "RachelDoor", false), (State("SarahDoor"), State("AlyssaDoor"), State("RachelDoor"), O("SarahTrigger").GetComponent<BoxCollider>().enabled));
    }

    [Fact]
    public void WinnerSceneRestartsAfter18Point5Seconds()
    {
        Engine.Load(1);
        // 18.4 s is 920 frames, short of the restart; the next 0.2 s passes 18.5 s.
        Run("wait 18.4");
        Assert.Equal(1, Engine.scene);
        Run("wait 0.2");
        Assert.Equal(0, Engine.scene);
    }
}
