// One test a job: each builds its scene and runs typed frames through the example, as the start does
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    public GameTests()
    {
        // Invariant culture so numbers that the scripts and stubs format use a point, as the
        // expected strings do.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
    }

    // Runs one frame a line; the player's body shows what the last frame added
    static Rigidbody2D Run(params string[] lines)
    {
        // Every Frame clears added force, torque and started sounds, so callers see only the frame
        // of the last line.
        foreach (string line in lines)
        {
            Game.Frame(line);
        }
        return GameObject.Find("Player")?.GetComponent<Rigidbody2D>();
    }

    static (string, float)[] Sounds()
    {
        return AudioSource.started.Select(s => (s.clip.name, s.volume)).ToArray();
    }

    [Fact]
    public void HorizontalRollsOnGroundAndSteersInAirBelowSpeedSix()
    {
        Game.Load("Level");
        var body = Run("land Horizontal=1");
        // On the ground Horizontal=1 gives torque -0.3 and no sideways force.
        Assert.Equal(-0.3, body.addedTorque, 4);
        Assert.Equal(0, body.addedForce.x);
        // After leaving, at x speed -5.9 the same input gives torque -0.06 and force 0.7; at 6 it
        // gives neither.
        Run("leave", "wait=0.2", "v=-5.9,0 Horizontal=1");
        Assert.Equal(-0.06, body.addedTorque, 4);
        Assert.Equal(0.7, body.addedForce.x, 4);
        Run("v=6,0 Horizontal=1");
        Assert.Equal(0, body.addedTorque);
        Assert.Equal(0, body.addedForce.x);
    }

    /// <summary>
    /// Each case is the expected upward force, then frames: a landed Space gives 45, a second Space
    /// 0.08 s later none but 0.12 s later 45 again, and Space after a bump into Wall, or sideways
    /// into Ground, none.
    /// </summary>
    [Theory]
    [InlineData(0, "wait=0.2 Space")]
    [InlineData(45, "wait=0.2 land Space")]
    [InlineData(0, "wait=0.2 land Space", "wait=0.08 Space")]
    [InlineData(45, "wait=0.2 land Space", "wait=0.12 Space")]
    [InlineData(0, "wait=0.2 land", "leave Space", "wait=0.06", "wait=0.06 Space")]
    [InlineData(45, "wait=0.2 land", "leave", "wait=0.12 Space")]
    [InlineData(0, "wait=0.2 land", "leave", "wait=0.16", "Space")]
    [InlineData(45, "wait=0.2 land", "leave", "wait=0.1 land", "leave", "wait=0.06", "wait=0.06 Space")]
    [InlineData(0, "wait=0.2 bump", "Space")]
    [InlineData(0, "wait=0.2 bump=Ground", "Space")]
    public void SpaceJumpsFromGroundWithinItsTimes(float jump, params string[] lines)
    {
        Game.Load("Level");
        Assert.Equal(jump, Run(lines).addedForce.y);
    }

    [Fact]
    public void RLiftsThePlayer()
    {
        Game.Load("Level");
        Assert.Equal(1.1, Run("R").transform.position.y, 4);
    }

    [Theory]
    [InlineData(50, "I", "R", "A", "M", "Space", "P", "U", "S", "Y")]
    [InlineData(45, "A", "I", "M", "P", "U", "S", "Y")]
    public void CheatCodeInOrderRaisesTheJump(float jump, params string[] keys)
    {
        Game.Load("Level");
        // One key a frame; the full sequence raises the next grounded jump from 45 to 50, while a
        // different order leaves it at 45.
        Run(keys);
        Assert.Equal(jump, Run("wait=0.2 land Space").addedForce.y);
    }

    [Theory]
    [InlineData("Level")]
    [InlineData("Level Touch")]
    public void HitsSoundBySpeedAndHardLandingsFall(string scene)
    {
        Game.Load(scene);
        // Landing at 16.5 plays HitSound at 0.5; the later land at 17 plays both HitSound and
        // Fall, each at 0.5.
        var body = Run("v=3,-4 land=16.5");
        Assert.Equal(new[] { ("HitSound", 0.5f) }, Sounds());
        Run("leave", "land=17");
        Assert.Equal(new[] { ("HitSound", 0.5f), ("Fall", 0.5f) }, Sounds());
        var sources = body.GetComponents<AudioSource>();
        Assert.Equal(("HitSound", "Fall"), (sources[0].clip.name, sources[1].clip.name));
    }

    [Fact]
    public void TouchButtonsRollAndJump()
    {
        Game.Load("Level Touch");
        var body = Run("wait=0.2 land", "press=Left");
        Assert.Equal(0.3, body.addedTorque, 4);
        Run("press=Right");
        Assert.Equal(-0.3, body.addedTorque, 4);
        Run("release=Right release=Left");
        Assert.Equal(0, body.addedTorque);
        Run("press=Jump");
        Assert.Equal(48.5, body.addedForce.y);
    }

    [Fact]
    public void CameraFollowsUntilPlayerIsAtCentre()
    {
        Game.Load("Level");
        var camera = Camera.main.transform;
        // The empty first line runs Start; right after the teleport the camera is only part way
        // toward the player at x 100.
        var player = Run("", "enter=Teleport").transform;
        Assert.InRange(camera.position.x, 1, 99);
        // 100 more frames of 0.02 s, 2 s in all, bring the player to the viewport centre while the
        // camera's z stays -10.
        Run(Enumerable.Repeat("", 100).ToArray());
        var view = Camera.main.WorldToViewportPoint(player.position);
        Assert.Equal((0.5, 0.5), (System.Math.Round(view.x, 4), System.Math.Round(view.y, 4)));
        Assert.Equal(-10, camera.position.z);
    }

    [Fact]
    public void RespawnReturnsOnlyThePlayerToSpawn()
    {
        Game.Load("Level");
        // A Respawn trigger from Wall leaves the player where R put it; one from Player returns it
        // to Spawn.
        var player = Run("R", "enter=Respawn:Wall").transform;
        Assert.Equal(1.1, player.position.y, 4);
        Run("enter=Respawn");
        Assert.Equal(GameObject.Find("Spawn").transform.position, player.position);
    }

    [Fact]
    public void TeleportMovesThePlayerAtMostAHundred()
    {
        Game.Load("Level");
        // From x 0 the first teleport stops at x 100, the most it moves; from there Far at 160 is
        // in reach.
        var player = Run("enter=Teleport").transform;
        Assert.Equal(new Vector3(100, 1, 0), player.position);
        Run("enter=Teleport");
        Assert.Equal(GameObject.Find("Far").transform.position, player.position);
    }

    [Fact]
    public void TimerRunsThenFreezesAtTheEnd()
    {
        Game.Load("Level");
        var timer = GameObject.Find("Timer").GetComponent<TextMesh>();
        // 3725.5 s is 3600 + 120 + 5.5, shown as 1 hours 2 minutes 5.50 seconds.
        Run("wait=3725.5");
        Assert.Equal("1 hours 2 minutes 5.50 seconds", timer.text);
        Run("enter=End");
        Assert.Equal(new[] { ("Congratulations", 0.5f) }, Sounds());
        // The End frame adds 0.02 s, to 5.52; after that the timer stays frozen and End plays no
        // more sound.
        Run("wait=10 enter=End");
        Assert.Equal("1 hours 2 minutes 5.52 seconds", timer.text);
        Assert.Empty(Sounds());
    }

    [Fact]
    public void MenuStartsExitsAndChangesScenes()
    {
        Game.Load("Menu");
        Run("wait=5 click=Start");
        // The new scene is loaded inside the click's frame, so the time is reset to 0 after that
        // frame's 5 s were added, and the menu's objects are gone.
        Assert.Equal(("Level", 0f, null), (Game.Scene, Time.timeSinceLevelLoad, GameObject.Find("Start")));
        Run("click=Menu", "press=Touch");
        Assert.Equal("Level Touch", Game.Scene);
        Run("click=Menu", "click=Touch");
        Assert.Equal("Level Touch", Game.Scene);
        Run("click=Menu", "click=Exit");
        Assert.True(Application.quitRequested);
    }
}
