/*
 * Runs the light and the spark maker frame by frame. The lamp must keep intensity 1 through 0.4
 * seconds, be near half at 1 second and reach zero by 2. The maker's spark copy must be gone 2.6
 * seconds in, with a new copy under the maker; with DeadTime set to 0, the first copy stays.
 */
using UnityEngine;
using Xunit;

public class EffectTests : SceneTest
{
    [Fact]
    public void LightKeepsItsIntensityUntilDelayThenFadesToZero()
    {
        Light lamp = Get<Light>("lamp");
        PlayerLoop.Run(0.4f);
        Assert.Equal(1f, lamp.intensity);
        PlayerLoop.Run(0.6f);
        Assert.InRange(lamp.intensity, 0.35f, 0.65f);
        PlayerLoop.Run(1f);
        Assert.Equal(0f, lamp.intensity);
    }

    [Fact]
    public void PrefabCopyIsRemadeAfterDeadTimeAndStaysWithZero()
    {
        PlayerLoop.Run(0.1f);
        GameObject copy = Find("spark(Clone)");
        PlayerLoop.Run(2.5f);
        Assert.False(copy);
        Assert.Same(Find("maker").transform, Find("spark(Clone)").transform.parent);

        World.Build();
        Get<csPrefebMake>("maker").DeadTime = 0f;
        PlayerLoop.Run(0.1f);
        copy = Find("spark(Clone)");
        Assert.Same(Find("maker").transform, copy.transform.parent);
        PlayerLoop.Run(5f);
        Assert.True(copy);
    }
}
