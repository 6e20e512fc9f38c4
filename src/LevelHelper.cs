/*
 * Tracks the player's level from a saved point total, where every 1000 points is one level. Start
 * rebuilds Level and the within-level Points from "AllPoints". AddPoints and AddPointsPromo add to
 * both counters, save the total, and raise Level when Points reaches 1000. A normal level-up plays
 * an animation, and 2.3 seconds later DisableLevelUP pays Level × 1000 money and hides the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelHelper : MonoBehaviour
{
    public static int Level = 0;
    public Text LevelText;
    public Slider LevelSlider;
    public Text LevelUPText;
    private static int Points;
    public static int AllPoints;
    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = LevelUPText.gameObject.GetComponent<Animator>();
        if (PlayerPrefs.HasKey("AllPoints"))
        {
            AllPoints = PlayerPrefs.GetInt("AllPoints");
            // For example, AllPoints 2350 gives Level 2 and Points 350, which the slider shows.
            Level = AllPoints / 1000;
            Debug.Log("AllPoint = " + AllPoints);
            Points = AllPoints % 1000;


        }
    }

    // Update is called once per frame
    void Update()
    {
        LevelText.text = "Level " + Level;
        LevelSlider.value = Points;
        if (Input.GetKeyDown(KeyCode.E))
        {
            AddPoints(150);
        }
        if (Input.GetKeyDown(KeyCode.R))
        {
            PlayerPrefs.DeleteKey("AllPoints");
        }
    }
    public void AddPoints(int point)
    {
        Points += point;
        AllPoints += point;
        Debug.Log("AllPoint = " + AllPoints);
        PlayerPrefs.SetInt("AllPoints", AllPoints);
        // At most one level is gained per call, since 1000 is subtracted only once.
        if (Points >= 1000)
        {
            LevelUPText.gameObject.SetActive(true);
            anim.SetBool("LevelUP", true);
            Level++;
            LevelUPText.text = "+" + (Level * 1000).ToString();
            Invoke("DisableLevelUP", 2.3f);
            Points -= 1000;
            OpenPlayServices.LeaderboardAddLevel();
        }
    }
    void DisableLevelUP()
    {
        // Uses Level at the time the delayed call runs. Reaching level 3 pays 3000, matching the
        // "+3000" text.
        MoneyNums.Money += Level * 1000;
        LevelUPText.gameObject.SetActive(false);
        anim.SetBool("LevelUP", false);
    }
    public void AddPointsPromo(int point)
    {
        Points += point;
        AllPoints += point;
        Debug.Log("AllPoint = " + AllPoints);
        PlayerPrefs.SetInt("AllPoints", AllPoints);
        // No animation, reward or delayed hide is scheduled here; LevelUPText is only shown.
        if (Points >= 1000)
        {
            LevelUPText.gameObject.SetActive(true);
            Points -= 1000;
            Level++;
            OpenPlayServices.LeaderboardAddLevel();
        }
    }

}
