using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void LevelStartResetsStateAndLaysOutTheHud()
    {
        GameLogic.numberOfStars = 3;
        GameLogic.isWin = GameLogic.isDie = true;
        GameLogic logic = Scenes.GameLevel1().logic;

        Frames(1);

        Rect pause = logic.PauseButton.pixelInset;
        Assert.Equal(new[] { 1181.87f, 627.47f, 85.33f, 85.33f }, new[] { pause.x, pause.y, pause.width, pause.height }, (a, b) => System.Math.Abs(a - b) < 0.01f);
        Assert.Equal("0/5", logic.starGUIText.text);
        Assert.Equal("0/5", logic.keyGUIText.text);
        Assert.Equal("0/60", logic.gameTimeText.text);
        Assert.Equal(0, GameLogic.numberOfStars);
        Assert.False(GameLogic.isWin || GameLogic.isDie);
    }
}
