/*
 * Builds the level-select menu from saved progress. Start reads each of the 25 levels' star count
 * from PlayerPrefs, shows the matching star sprite and sums the counts into the static allStars.
 * It then compares that total with the static thresholds to hide locks on reachable levels, and
 * writes "total / maximum" into a label. Other code reads the total and thresholds through the
 * static properties after Start has run.
 */
using System.Collections.Generic;
using UnityEngine;

public class MenuLogic : MonoBehaviour {

	public UILabel[] starsLabels; 

	public UISprite[] starsSprites1;
	public UISprite[] starsSprites2;
	public UISprite[] starsSprites3;
	public UISprite[] starsSprites4;
	public UISprite[] starsSprites5;

	public UISprite[] starsSprites6;
	public UISprite[] starsSprites7;
	public UISprite[] starsSprites8;
	public UISprite[] starsSprites9;
	public UISprite[] starsSprites10;

	public UISprite[] starsSprites11;
	public UISprite[] starsSprites12;
	public UISprite[] starsSprites13;
	public UISprite[] starsSprites14;
	public UISprite[] starsSprites15;

	public UISprite[] starsSprites16;
	public UISprite[] starsSprites17;
	public UISprite[] starsSprites18;
	public UISprite[] starsSprites19;
	public UISprite[] starsSprites20;

	public UISprite[] starsSprites21;
	public UISprite[] starsSprites22;
	public UISprite[] starsSprites23;
	public UISprite[] starsSprites24;
	public UISprite[] starsSprites25;

	private int levelStars;

	static int[] starsToUnlockLevels = new int[] {0, 1, 3, 6, 9, 12, 15, 18, 21, 
	                                             24, 27, 30, 33, 36, 39, 42, 45, 
	                                             48, 51, 54, 57, 60, 63, 66, 69};

	static int allStars = 0;
	static int maxStarsOnUnlockLevels = 0;

	public static bool UnlockAllLevels = false;

	public UILabel allStarsLabel;
	public UILabel[] starsUnlockLabels;
	public UISprite[] lockSprites;

	// Use this for initialization
	void Start () 
	{
		// Maps level numbers 1 to 25 to their sprite arrays so the loop can index by i + 1; Add
		// throws on a duplicate key.
		Dictionary<int, UISprite[]> levelsDict = new Dictionary<int, UISprite[]>();
		levelsDict.Add(1, starsSprites1);
		levelsDict.Add(2, starsSprites2);
		levelsDict.Add(3, starsSprites3);
		levelsDict.Add(4, starsSprites4);
		levelsDict.Add(5, starsSprites5);
		levelsDict.Add(6, starsSprites6);
		levelsDict.Add(7, starsSprites7);
		levelsDict.Add(8, starsSprites8);
		levelsDict.Add(9, starsSprites9);
		levelsDict.Add(10, starsSprites10);
		levelsDict.Add(11, starsSprites11);
		levelsDict.Add(12, starsSprites12);
		levelsDict.Add(13, starsSprites13);
		levelsDict.Add(14, starsSprites14);
		levelsDict.Add(15, starsSprites15);
		levelsDict.Add(16, starsSprites16);
		levelsDict.Add(17, starsSprites17);
		levelsDict.Add(18, starsSprites18);
		levelsDict.Add(19, starsSprites19);
		levelsDict.Add(20, starsSprites20);
		levelsDict.Add(21, starsSprites21);
		levelsDict.Add(22, starsSprites22);
		levelsDict.Add(23, starsSprites23);
		levelsDict.Add(24, starsSprites24);
		levelsDict.Add(25, starsSprites25);

		// Reset because allStars is static and would otherwise add to the sum left from an earlier
		// Start.
		allStars = 0;

		for(int i = 0; i < levelsDict.Count; i++)
		{
			if(PlayerPrefs.HasKey("Level" + (i + 1) + "Stars"))
			{
				levelStars = PlayerPrefs.GetInt("Level" + (i + 1) + "Stars");
				allStars += levelStars;

				// Sprite index j stands for j stars, so only the sprite whose index equals the
				// saved count is shown. For example, a saved 2 enables index 2 alone, and a count
				// at or past the array length shows none.
				for(int j = 0; j < levelsDict[i + 1].GetLength(0); j++)
				{
					if(levelStars == j)
					{
						levelsDict[i + 1][j].enabled = true;
					}
					else
					{
						levelsDict[i + 1][j].enabled = false;
					}
				}
			}
			else
			{
				for(int j = 0; j < levelsDict[i + 1].GetLength(0); j++)
				{
					if(j == 0)
					{
						levelsDict[i + 1][j].enabled = true;
					}
					else
					{
						levelsDict[i + 1][j].enabled = false;
					}
				}
			}

		}

		// Only a stored 1 sets the flag; no key or another value leaves it as it was.
		if(PlayerPrefs.HasKey("unlock_levels"))
		{
			if(PlayerPrefs.GetInt("unlock_levels") == 1)
			{
				UnlockAllLevels = true;
			}
		}

		allStarsLabel.text = allStars.ToString();

		maxStarsOnUnlockLevels = 0;

		// Each reached threshold adds 4 to the maximum. For example, allStars = 7 meets 0, 1, 3
		// and 6, so the maximum is 16 and the label reads "7 / 16".
		for(int i = 0; i < starsToUnlockLevels.GetLength(0); i++)
		{
			if(allStars >= starsToUnlockLevels[i] || UnlockAllLevels)
			{
				starsUnlockLabels[i].enabled = false;
				lockSprites[i].enabled = false;
				maxStarsOnUnlockLevels += 4;
			}
			else
			{
				// Locked entries show the threshold total needed.
				starsUnlockLabels[i].text = starsToUnlockLevels[i].ToString();
			}
		}

		allStarsLabel.text += " / " + maxStarsOnUnlockLevels.ToString();

		// Calls init only while isInited reads false.
		if(!GPaymnetManagerExample.isInited)
		{
			GPaymnetManagerExample.init();
		}
	}

	static public int AllStars
	{
		get{return allStars;}
	}

	static public int[] StarsToUnlockLevels
	{
		get{return starsToUnlockLevels;}
	}

	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();
	}
}
