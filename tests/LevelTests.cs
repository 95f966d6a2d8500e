/*
 * Builds level one for each test and plays it through Play's helpers to check the level rules. It
 * covers the reset and HUD at start, a timer that waits for input and skips pauses, winning at the
 * door while keeping the best star count, the time and bonus stars, death by an enemy ball, the
 * scenes the result buttons load, and quitting on Escape.
 */
using System;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    readonly GameLevel level;

    public LevelTests() { level = Scenes.GameLevel1(); }

    [Fact]
    public void LevelStartResetsStateAndLaysOutTheHud()
    {
        // Stale values set before the first frame are cleared by that frame, so the reset happens
        // when the level starts, not when it is built.
        GameLogic.numberOfStars = 3;
        GameLogic.isWin = GameLogic.isDie = true;
        GameLogic logic = level.logic;

        Frames(1);

        Rect pause = logic.PauseButton.pixelInset;
        Assert.Equal(new[] { 1181.87f, 627.47f, 85.33f, 85.33f }, new[] { pause.x, pause.y, pause.width, pause.height }, (a, b) => Math.Abs(a - b) < 0.01f);
        Assert.Equal("0/5", logic.starGUIText.text);
        Assert.Equal("0/5", logic.keyGUIText.text);
        Assert.Equal("0/60", logic.gameTimeText.text);
        Assert.Equal(0, GameLogic.numberOfStars);
        Assert.False(GameLogic.isWin || GameLogic.isDie);
    }

    [Fact]
    public void TimerStartsWithInputAndSkipsPausedTime()
    {
        GameLogic logic = level.logic;
        // 50 frames before any input and 250 in the pause menu leave the clock at 0, so it waits
        // for the first input.
        Frames(50);
        Click(logic.PauseButton);
        Frames(250);
        Click(logic.MenuPauseButton);
        Assert.Equal("0/60", logic.gameTimeText.text);

        Nudge();
        // Nudge plus 500 frames give about 10 s. The 250 frames in the pause menu add nothing.
        Frames(500);
        Click(logic.PauseButton);
        Frames(1);
        Assert.True(GameLogic.isPause && GameLogic.isPauseMenu);
        Assert.True(logic.MenuPauseButton.enabled && logic.resultTextPauseMenu.enabled);
        Frames(250);
        Assert.Equal("10/60", logic.gameTimeText.text);

        // Closing the menu leaves a plain pause that the next axis input lifts. 150 more frames (3
        // s) bring the clock to 13.
        Click(logic.MenuPauseButton);
        Frames(1);
        Assert.False(GameLogic.isPauseMenu || logic.resultWindow.enabled);
        Assert.True(GameLogic.isPause);
        Nudge();
        Assert.False(GameLogic.isPause);
        Frames(150);
        Assert.Equal("13/60", logic.gameTimeText.text);
    }

    [Fact]
    public void DoorWithAllKeysWinsAndTheBestCountIsKept()
    {
        Frames(1);
        // The door at (20, 1) does nothing without keys. Running right from x 0 then wins, shows
        // three of the four result stars and saves 3.
        Visit(level.player, 20, 1);
        Assert.False(GameLogic.isWin);
        Visit(level.player, 0);

        RunRight();
        Frames(1);
        GameLogic logic = level.logic;
        Assert.True(logic.winStarGUITexture1.enabled && logic.winStarGUITexture2.enabled && logic.winStarGUITexture3.enabled);
        Assert.False(logic.winStarGUITexture4.enabled);
        Assert.Equal(3, PlayerPrefs.GetInt("Level1Stars"));

        // A second run takes only the keys at x 4.5, 7.5, 10.5, 13.5 and 16.5 and still wins. The
        // saved count, which survived the unload, is still 3 afterwards.
        Engine.Unload();
        GameLevel again = Scenes.GameLevel1();
        Frames(1);
        for (int key = 0; key < 5; key++) Visit(again.player, 4.5f + 3 * key);
        Visit(again.player, 20, 1);
        Assert.True(GameLogic.isWin && again.logic.winStarGUITexture3.enabled && !again.logic.winStarGUITexture2.enabled);
        Assert.Equal(3, PlayerPrefs.GetInt("Level1Stars"));
    }

    [Theory]
    [InlineData(0f, 4)]
    [InlineData(-0.01f, 3)]
    public void TimeStarCountsUpToTheLimitAndTheBonusAddsOne(float limitOffset, int stars)
    {
        Frames(1);
        Spawn(level.generator.bonusPrefab1, level.player.position);
        Assert.True(GameLogic.bonusSmileyCaught);

        // Before every frame, the limit is reset to the current game time plus the offset. Offset
        // 0 gives four stars, and -0.01 gives three.
        RunRight(() => level.logic.timeToGetBonusStar = GameLogic.CurrentGameTime + limitOffset);
        Assert.True(GameLogic.isWin && GameLogic.CurrentGameTime > 0.5f);
        Assert.Equal(stars, PlayerPrefs.GetInt("Level1Stars"));
    }

    [Fact]
    public void EnemyBallKillsThePlayerAndBonusBallIsCaught()
    {
        Frames(1);
        // A bonus ball spawned on the player is caught and hidden without harm. An enemy ball
        // there kills the player on the next frame, hides them and plays the death animation where
        // they stood.
        Transform bonus = Spawn(level.generator.bonusPrefab1, level.player.position);
        Assert.True(GameLogic.bonusSmileyCaught && !bonus.gameObject.activeSelf);
        Assert.False(GameLogic.isDie);

        Spawn(level.generator.enemyPrefab1, level.player.position);
        Frames(1);
        Assert.True(GameLogic.isDie);
        Assert.True(level.logic.resultWindow.enabled && level.logic.resultTextLose.enabled);
        Assert.False(level.player.gameObject.activeSelf);
        Assert.True(level.logic.playerDieAnimation.isPlaying);
        Assert.Equal(level.player.position, level.logic.playerDieAnimation.transform.position);
    }

    [Theory]
    [InlineData("RestartButton", false, "GameLevel1")]
    [InlineData("QuitButton", true, "MainMenu")]
    [InlineData("NextButton", false, "GameLevel2")]
    [InlineData("NextButton", true, "GameLevel2")]
    public void ResultButtonsLoadTheirScenes(string button, bool touch, string scene)
    {
        Frames(1);
        Spawn(level.generator.enemyPrefab1, level.player.position);
        Frames(1);
        // Reads the button's GUITexture field by name through reflection. After the click, the old
        // GameLogic converts to false, as a destroyed Unity object does, so the scene was
        // replaced.
        GUITexture texture = (GUITexture)typeof(GameLogic).GetField(button).GetValue(level.logic);
        Assert.True(texture.enabled);

        Click(texture, touch);

        Assert.Equal(scene, Application.loadedLevelName);
        Assert.False(level.logic);
    }

    [Fact]
    public void EscapeQuits()
    {
        Frames(1);
        Input.SetKey(KeyCode.Escape, true);
        Frames(1);
        Assert.True(Application.quitRequested);
    }
}
