/*
 * Runs each tank script against a fighter at (100, 20, 50) and checks the recorded shots'
 * velocities, timing and lifetime.
 */
using UnityEngine;
using Xunit;
using static Program;

public class TankTests {
    // Seen from above, the fighter lies along (0.8944, 0.4472); only the first shot leaves before the tank turns.
    static void fire(string script, float seconds, float along, float up) {
        load(script, new(100, 20, 50));
        play(seconds);
        // Only shots fired after 0.1 s must match the expected velocity, and only shots from the
        // last 2.5 s may remain in the scene.
        Assert.All(shots, s => Assert.Equal((s.time > 0.1f, s.time > Time.time - 2.5f),
            ((s.velocity - new Vector3(along * 0.8944f, up, along * 0.4472f)).n.Length() < 0.1f, Engine.objects.Contains(s.shot))));
    }

    [Fact]
    public void miniTankTurnsToTheFighterAndFiresBurstsOf15Shots() {
        fire("MiniTankAI", 6.6f, 190, 100);
        for (int i = 1; i < 15; i++) Assert.InRange(shots[i].time - shots[i - 1].time, 0.19f, 0.25f);
        // If shot 15 leaves at 3.9 s, stop is 4, so the next burst must begin between 4 and 4.05
        // s.
        int stop = (int)(1 + shots[14].time);
        Assert.InRange(shots[15].time, stop, stop + 0.05f);
    }

    [Fact]
    public void burstTankFiresOneShotEach2sAfterThe2sDelay() {
        fire("BurstMiniTankAI", 8.6f, 100.1f, 0);
        Assert.Equal(4, shots.Count);
        for (int i = 0; i < 4; i++) Assert.InRange(shots[i].time - (i > 0 ? shots[i - 1].time : 0), 2, 2.1f);
    }
}
