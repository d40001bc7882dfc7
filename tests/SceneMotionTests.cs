/*
 * Checks the per-frame motion scripts on the map scene: drifting clouds, scrolling layers that
 * wrap, frame-by-frame sprite animation, and skin-based offsets. Run builds each component with
 * the given setup. FrameDriver.Frame then moves time by the step given, so the movement per step
 * can be checked.
 */
using UnityEngine;
using Xunit;

public class SceneMotionTests : TestBase
{
    [Fact]
    public void CloudDriftsRightAndWraps()
    {
        CloudMovement cloud = Run<CloudMovement>(c => { });
        float x = cloud.transform.localPosition.x;
        // After Run the cloud sits near 0.05: the range from 1.4/30 to 1.6/30 fits a drift of
        // about 1.5 per second over one step of 1/30 second.
        Assert.InRange(x, 1.4f / 30, 1.6f / 30);
        cloud.transform.localPosition = new Vector3(34.99f, 0, 0);
        FrameDriver.Frame(1f);
        // Starting from 34.99, a one-second step passes 35, and the cloud jumps to exactly -35,
        // with the overshoot dropped.
        Assert.Equal(-35f, cloud.transform.localPosition.x);
    }

    [Fact]
    public void LayerWrapsKeepingTheOvershoot()
    {
        LayerMovement layer = Run<LayerMovement>(l => l.speed = -10);
        layer.transform.localPosition = new Vector3(-505, 3, 0);
        // One second at speed -10 takes the layer from -505 to -515. It lands at 505, so the
        // distance past the edge carries over, and y stays untouched.
        FrameDriver.Frame(1f);
        Assert.Equal(505f, layer.transform.localPosition.x, 3);
        Assert.Equal(3f, layer.transform.localPosition.y);
    }

    [Fact]
    public void FramedSpriteStepsThroughFramesAndStopsOnDefault()
    {
        FramedSprite looping = Run<FramedSprite>(f => { f.prefix = "f"; f.frameCount = 4; f.frameRate = 10; });
        UISprite sprite = looping.GetComponent<UISprite>();
        FrameDriver.Frame(0.2f);
        int frame = int.Parse(sprite.spriteName.Substring(1));
        FrameDriver.Frame(0.2f);
        // Each 0.2-second step moves one sprite forward, and f4 wraps back to f1.
        Assert.Equal("f" + (frame % 4 + 1), sprite.spriteName);

        FramedSprite once = null;
        for (int i = 0; i < 8; i++)
        {
            // Each copy starts at a random offset, yet plays its frames before stopping.
            once = Run<FramedSprite>(f => { f.prefix = "g"; f.frameCount = 4; f.frameRate = 10; f.bLoop = false; f.defaultSprite = "idle"; });
            Assert.NotEqual("idle", once.GetComponent<UISprite>().spriteName);
        }
        // Five steps of 0.2 seconds take every copy past its last frame, and then the default
        // sprite shows.
        FrameDriver.RunFrames(5, 0.2f);
        Assert.Equal("idle", once.GetComponent<UISprite>().spriteName);
    }

    [Fact]
    public void SkinOffsetMovesToTheCurrentSkinsSlot()
    {
        GameEnviroment.Instance.CurSkin = SkinName.FishCrush;
        SkinOffset offset = Run<SkinOffset>(s =>
        {
            s.SkinsName = new[] { "CookieCrush", "CandyWorld", "FishCrush" };
            s.xOffSet = new[] { 1f, 2f, 3f };
            s.yOffSet = new[] { 4f, 5f, 6f };
        });
        // FishCrush is at index 2 in SkinsName, so the third x and y offsets are used.
        Assert.Equal(new Vector3(3, 6, 0), offset.transform.localPosition);
    }

    [Fact]
    public void SkinOffsetCapturesThePositionInTheEditor()
    {
        // When not playing, SkinOffset copies the current position into every skin slot. The
        // finally block sets playing back on for the tests that follow.
        Application.isPlaying = false;
        try
        {
            SkinOffset offset = Run<SkinOffset>(s => s.transform.localPosition = new Vector3(7, 8, 0));
            Assert.Equal(new[] { 7f, 7f, 7f }, offset.xOffSet);
            Assert.Equal(new[] { 8f, 8f, 8f }, offset.yOffSet);
        }
        finally
        {
            Application.isPlaying = true;
        }
    }
}
