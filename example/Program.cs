using System;
using UnityEngine;

/// <summary>
/// The start: does the engine's part for GameLevel1 and then MainMenu. It holds the right arrow,
/// prints the HUD as it changes and the result, clicks Quit and shows the level menu.
/// </summary>
public static class Program
{
    const float FrameTime = 0.02f;

    public static void Main()
    {
        Screen.width = 1280;
        Screen.height = 720;
        Console.WriteLine("loading GameLevel1");
        GameLevel level = Scenes.GameLevel1();
        GameLogic logic = level.logic;

        Input.SetAxis("Horizontal", 1);
        string hud = "";
        for (int frame = 0; frame < 3000 && !GameLogic.isWin && !GameLogic.isDie; frame++)
        {
            Engine.RunFrame(FrameTime);
            string now = "stars " + logic.starGUIText.text + "  keys " + logic.keyGUIText.text + "  time " + logic.gameTimeText.text;
            if (now != hud) Console.WriteLine(hud = now);
        }
        Input.SetAxis("Horizontal", 0);
        for (int frame = 0; frame < 50; frame++) Engine.RunFrame(FrameTime);

        Console.WriteLine(GameLogic.isWin ? "won in " + GameLogic.CurrentGameTime.ToString("F2") + " s" : "lost");
        Console.WriteLine("result stars: " + (logic.winStarGUITexture1.enabled ? "win " : "")
            + (logic.winStarGUITexture2.enabled ? "all-stars " : "") + (logic.winStarGUITexture3.enabled ? "in-time " : "")
            + (logic.winStarGUITexture4.enabled ? "bonus" : ""));
        Console.WriteLine("saved Level1Stars = " + PlayerPrefs.GetInt("Level1Stars"));

        Rect quit = logic.QuitButton.pixelInset;
        Input.mousePosition = new Vector3(quit.x + quit.width / 2, quit.y + quit.height / 2, 0);
        Input.SetMouseButton(0, true);
        Engine.RunFrame(FrameTime);
        Input.SetMouseButton(0, false);
        Console.WriteLine("clicked Quit: loaded " + Application.loadedLevelName);
        if (Application.loadedLevelName != "MainMenu") return;

        MenuLogic menu = Scenes.MainMenu();
        Engine.RunFrame(FrameTime);
        Console.WriteLine("total stars: " + menu.allStarsLabel.text);
        string open = "";
        for (int i = 0; i < menu.lockSprites.Length; i++)
            if (!menu.lockSprites[i].enabled) open += " " + (i + 1);
        Console.WriteLine("open levels:" + open);
    }
}
