/*
 * Draws the level-selection menu with Unity's immediate-mode GUI. OnGUI lays out thirty rows
 * inside a scroll view, and each row comes from levelButton. levelButton reads that level's best
 * time and cup flag from PlayerPrefs and compares totalCups against cupsRequired to decide whether
 * the row can be clicked. totalCups is cached by getNumCups in Start and again whenever the
 * component is enabled, so cups won while the menu was disabled show on return. Clicking an
 * unlocked row starts buttonPressed, which hands the level to ms and then calls ms.sStartGame.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class levelSelect : MonoBehaviour
{
    public masterScript ms;
    public GUISkin mySkin;
    public Texture scrollArrow;
    public Texture scrollArrowDown;
    /// <summary>
    /// Cached sum from getNumCups, refreshed only in Start and OnEnable rather than every GUI pass.
    /// </summary>
    private int totalCups;
    private Vector2 scrollPosition = Vector2.zero;
    /// <summary>
    /// Set by buttonPressed to the level most recently clicked.
    /// </summary>
    private int currentSelectedLevel = 1;
    /// <summary>
    /// Current page, from 1 to maxScrollIndex, for the five-rows-per-page layout in OnGUI_dontuse;
    /// six pages of five cover all thirty levels.
    /// </summary>
    private int scrollIndex = 1;
    private int maxScrollIndex = 6;
    public Texture cupTexture;
    public AudioSource buttonSound;
    /// <summary>
    /// Indexed directly by level number, so slot 0 is a placeholder and the array needs 31 entries
    /// for levels 1 to 30. For example, level 7 needs 5 cups, so with totalCups at 4 its row reads
    /// "5 stars to unlock".
    /// </summary>
    private int[] cupsRequired = { -1, 0, 0, 0, 2, 2, 2, 5, 5, 5, 7, 7, 7, 10, 10, 10, 15, 15, 15, 18, 18, 20, 20, 20, 23, 23, 23, 26, 26, 26, 29 };
    private int gridInt = 0;
    private string[] gridStrings;
    public levelSelect() { }

    public void Start()
    {
    totalCups = getNumCups();

    }

    public void OnEnable()
    {
    totalCups = getNumCups();
    }

    public void OnGUI()
    {
    GUI.skin = mySkin;
    // The viewport is 475x205, scrolling over 400x1080 of content. Thirty rows at 35 px take 1050
    // px, which fits inside that height.
    scrollPosition = GUI.BeginScrollView(new Rect(0, 0, 475, 205), scrollPosition, new Rect(0, 0, 400, 1080));
    levelButton(1, 1, ms.level1.name);
    levelButton(2, 2, ms.level2.name);
    levelButton(3, 3, ms.level3.name);
    levelButton(4, 4, ms.level4.name);
    levelButton(5, 5, ms.level5.name);
    levelButton(6, 6, ms.level6.name);
    levelButton(7, 7, ms.level7.name);
    levelButton(8, 8, ms.level8.name);
    levelButton(9, 9, ms.level9.name);
    levelButton(10, 10, ms.level10.name);
    levelButton(11, 11, ms.level11.name);
    levelButton(12, 12, ms.level12.name);
    levelButton(13, 13, ms.level13.name);
    levelButton(14, 14, ms.level14.name);
    levelButton(15, 15, ms.level15.name);
    levelButton(16, 16, ms.level16.name);
    levelButton(17, 17, ms.level17.name);
    levelButton(18, 18, ms.level18.name);
    levelButton(19, 19, ms.level19.name);
    levelButton(20, 20, ms.level20.name);
    levelButton(21, 21, ms.level21.name);
    levelButton(22, 22, ms.level22.name);
    levelButton(23, 23, ms.level23.name);
    levelButton(24, 24, ms.level24.name);
    levelButton(25, 25, ms.level25.name);
    levelButton(26, 26, ms.level26.name);
    levelButton(27, 27, ms.level27.name);
    levelButton(28, 28, ms.level28.name);
    levelButton(29, 29, ms.level29.name);
    levelButton(30, 30, ms.level30.name);
    GUI.EndScrollView();
    // Drawn after EndScrollView so the total stays fixed while the list scrolls.
    GUI.Label(new Rect(220, 195, 165, 55), "Total Stars Won: " + totalCups.ToString(), "plainText");
    // The tint applies to every control drawn until the color is reset, which is why white is
    // restored right after the hint label.
    GUI.color = new Color(1, 0.3f, 0.3f);
    GUI.Label(new Rect(155, 235, 165, 55), "Click on a level to start, scroll down for more!", "plainText");
    GUI.color = Color.white;
    if (GUI.Button(new Rect(100, 280, 320, 35), " Click Here - Available for iPhone", "levelSelectable"))
    Application.OpenURL("http://itunes.apple.com/us/app/mr-onions/idAPP_STORE_ID?mt=8");
    // Plays the click sound and passes control to ms.sInstructions.
    if (GUI.Button(new Rect(10, 210, 140, 30), " Instructions", "levelSelectable"))
    {
        buttonSound.Play();
        ms.sInstructions();
        }
        }

        /// <summary>
        /// Paged alternative to the scroll view. It draws the five levels chosen by scrollIndex,
        /// and buttonY restarts at 1 on each page so rows always stack from the top of the group.
        /// </summary>
        public void OnGUI_dontuse()
        {
        GUI.skin = mySkin;
            GUI.Box(new Rect(0, 0, 480, 320), string.Empty);
        GUI.BeginGroup(new Rect(5, 5, 400, 250));
            if (scrollIndex == 1)
            {
                levelButton(1, 1, ms.level1.name);
                levelButton(2, 2, ms.level2.name);
                levelButton(3, 3, ms.level3.name);
                levelButton(4, 4, ms.level4.name);
                levelButton(5, 5, ms.level5.name);
            }
            else if (scrollIndex == 2)
            {
                levelButton(1, 6, ms.level6.name);
                levelButton(2, 7, ms.level7.name);
                levelButton(3, 8, ms.level8.name);
                levelButton(4, 9, ms.level9.name);
                levelButton(5, 10, ms.level10.name);
            }
            else if (scrollIndex == 3)
            {
                levelButton(1, 11, ms.level11.name);
                levelButton(2, 12, ms.level12.name);
                levelButton(3, 13, ms.level13.name);
                levelButton(4, 14, ms.level14.name);
                levelButton(5, 15, ms.level15.name);
            }
            else if (scrollIndex == 4)
            {
                levelButton(1, 16, ms.level16.name);
                levelButton(2, 17, ms.level17.name);
                levelButton(3, 18, ms.level18.name);
                levelButton(4, 19, ms.level19.name);
                levelButton(5, 20, ms.level20.name);
            }
            else if (scrollIndex == 5)
            {
                levelButton(1, 21, ms.level21.name);
                levelButton(2, 22, ms.level22.name);
                levelButton(3, 23, ms.level23.name);
                levelButton(4, 24, ms.level24.name);
                levelButton(5, 25, ms.level25.name);
            }
            else if (scrollIndex == 6)
            {
                levelButton(1, 26, ms.level26.name);
                levelButton(2, 27, ms.level27.name);
                levelButton(3, 28, ms.level28.name);
                levelButton(4, 29, ms.level29.name);
                levelButton(5, 30, ms.level30.name);
            }
        GUI.EndGroup();
        GUI.Label(new Rect(390, 5, 80, 245), string.Empty);
    // The button is evaluated first, so it is still drawn at the limits. The index check then
    // keeps scrollIndex clamped to 1..maxScrollIndex.
    if (GUI.Button(new Rect(400, 135, 65, 115), scrollArrowDown, "scrollArrow") && (scrollIndex < maxScrollIndex))
        {
            scrollIndex++;
        }
    if (GUI.Button(new Rect(400, 5, 65, 115), scrollArrow, "scrollArrow") && (scrollIndex > 1))
        {
            scrollIndex--;
        }
    GUI.Label(new Rect(210, 240, 140, 55), "Total Stars Won: " + totalCups.ToString(), "plainText");

    if (GUI.Button(new Rect(160, 280, 300, 35), "CLICK HERE available for iPhone"))
        {
            Application.OpenURL("http://itunes.apple.com/us/app/mr-onions/idAPP_STORE_ID?mt=8");
        }
    if (GUI.Button(new Rect(15, 260, 125, 50), "Instructions"))
        {
            buttonSound.Play();
            ms.sInstructions();
        }
        }

    /// <summary>
    /// buttonY is the 1-based slot within the current layout and sets the row's y position.
    /// levelnum picks the PlayerPrefs keys and the cupsRequired entry. For example, slot 3 is drawn
    /// at y = 70 with height 31, which leaves a 4 px gap before the next row.
    /// </summary>
    public virtual void levelButton(int buttonY, int levelnum, string levelString)
    {
    int rowHeight = 35;
    int rowWidth = 380;
    int rowX = 10;
    string key = "level" + levelnum.ToString();
    // An unset key reads as 0. The "##.00" format turns 12.345 into 12.35 and shows 0 as .00.
    string text = "   Best Time: " + PlayerPrefs.GetFloat(key + "Time").ToString("##.00");
    // A missing cup key reads as 0, which means no cup is shown for this row.
    int cup = PlayerPrefs.GetInt(key + "Cup");
    Rect screenRect = new Rect(rowX, (buttonY - 1) * rowHeight, rowWidth, rowHeight - 4);
        // A level unlocks once the cached total reaches its threshold. Levels 1 to 3 need 0 cups,
        // so they are always open.
        if (totalCups >= cupsRequired[levelnum])
        {
            if (currentSelectedLevel == levelnum)
            {
                if (GUI.Button(screenRect, levelString + text, "levelSelectable"))
                    StartCoroutine_Auto(buttonPressed(levelnum));
                }
            else
            {
                if (GUI.Button(screenRect, levelString + text, "levelSelectable"))
                    StartCoroutine_Auto(buttonPressed(levelnum));
                }
            }
        else
        {
            // Drawn as a button in a dimmed style, but the return value is ignored, so clicking a
            // locked row does nothing.
            GUI.Button(screenRect, levelString + " - " + cupsRequired[levelnum].ToString() + " stars to unlock", new GUIStyle("levelLowLighted"));
        }
    // Any nonzero cup value shows the icon, placed as a 20x20 texture near the row's right edge (x
    // = 365, 6 px below the row top).
    if (cup != 0)
        {
            GUI.DrawTexture(new Rect(rowX + (rowWidth - 25), (buttonY - 1) * rowHeight + 6, 20, 20), cupTexture);
        }
        }

    /// <summary>
    /// ms.changeLevel runs before the delay, so the level is chosen before sStartGame is called.
    /// The click sound starts before the quarter-second wait.
    /// </summary>
    public virtual IEnumerator buttonPressed(int lev)
    {
    currentSelectedLevel = lev;
    ms.changeLevel(currentSelectedLevel);
    buttonSound.Play();
        yield return new WaitForSeconds(0.25f);
        ms.sStartGame();
        }

    /// <summary>
    /// Adds the stored cup values for levels 1 to 30 exactly as saved. Any level without a saved
    /// value adds 0.
    /// </summary>
    public virtual int getNumCups()
    {
        return PlayerPrefs.GetInt("level1Cup") + PlayerPrefs.GetInt("level2Cup") + PlayerPrefs.GetInt("level3Cup") + PlayerPrefs.GetInt("level4Cup") + PlayerPrefs.GetInt("level5Cup") + PlayerPrefs.GetInt("level6Cup") + PlayerPrefs.GetInt("level7Cup") + PlayerPrefs.GetInt("level8Cup") + PlayerPrefs.GetInt("level9Cup") + PlayerPrefs.GetInt("level10Cup") + PlayerPrefs.GetInt("level11Cup") + PlayerPrefs.GetInt("level12Cup") + PlayerPrefs.GetInt("level13Cup") + PlayerPrefs.GetInt("level14Cup") + PlayerPrefs.GetInt("level15Cup") + PlayerPrefs.GetInt("level16Cup") + PlayerPrefs.GetInt("level17Cup") + PlayerPrefs.GetInt("level18Cup") + PlayerPrefs.GetInt("level19Cup") + PlayerPrefs.GetInt("level20Cup") + PlayerPrefs.GetInt("level21Cup") + PlayerPrefs.GetInt("level22Cup") + PlayerPrefs.GetInt("level23Cup") + PlayerPrefs.GetInt("level24Cup") + PlayerPrefs.GetInt("level25Cup") + PlayerPrefs.GetInt("level26Cup") + PlayerPrefs.GetInt("level27Cup") + PlayerPrefs.GetInt("level28Cup") + PlayerPrefs.GetInt("level29Cup") + PlayerPrefs.GetInt("level30Cup");
        }
}
