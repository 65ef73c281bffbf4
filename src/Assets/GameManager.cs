/*
 * Holds the game state and the current level, switches between the start and game panels, and
 * spawns and throws knives. clickedStart lays out the level on CircleController, enters play and
 * replaces all knives with one fresh knife. Taps throw that knife. CircleController either asks
 * for another through giveKnife or ends the level through levelup, and KnifeScript reports a loss
 * through playerDead. Both outcomes return to the start panel after a short wait.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
public enum GameState
{
    lobby,
    ingame,
    end
}
public class GameManager : MonoBehaviour
{
    public GameState gameState;
    private GameObject knife;
    public GameObject knifePrefab;
    public GameObject startpanel;
    public GameObject gamepanel;
    public GameObject leveltext;
    public static GameManager instance;
    private int level;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;

        // Progress is kept under the levelv2 key and starts at 1 on first run; waitAndLevelUp
        // writes it back.
        level = PlayerPrefs.GetInt("levelv2", 1);
        leveltext.GetComponent<TextMeshProUGUI>().SetText("LEVEL " + level.ToString());
    }
   
    // Update is called once per frame
    void Update()
    {
        
    }
    public void onSpaceTap()
    {
        if(gameState == GameState.ingame)
        {
            throwKnife();
        }
    }
    void throwKnife()
    {
        // Only the knife from the latest spawn is pushed.
        knife.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 1000);
    }
    public void levelup()
    {
        StartCoroutine(waitAndLevelUp());
    }
    IEnumerator waitAndLevelUp()
    {
        yield return new WaitForSeconds(1);
        level++;
        PlayerPrefs.SetInt("levelv2", level);
        leveltext.GetComponent<TextMeshProUGUI>().SetText("LEVEL " + level.ToString());
        gamepanel.SetActive(false);
        startpanel.SetActive(true);
     
    }
    public void playerDead()
    {
        // The end-state guard makes the ad and the reset happen once per loss, even if several
        // collisions report it.
        if (gameState != GameState.end)
        {
            gameState = GameState.end;
            print("adsasa");
            AdManager.current.showAd();
            StartCoroutine(waitAndReset());
        }
    }
    IEnumerator waitAndReset()
    {
        yield return new WaitForSeconds(1.5f);

        gamepanel.SetActive(false);
        startpanel.SetActive(true);
  
    }
    public void clickedStart()
    {
        CircleController.instance.playLevel(level);
        gameState = GameState.ingame;
        startpanel.SetActive(false);
        gamepanel.SetActive(true);
        GameObject[] allknifes = GameObject.FindGameObjectsWithTag("knife");
        foreach (GameObject g in allknifes)
        {
            Destroy(g);
        }
        knife = Instantiate(knifePrefab);
    }
        
    public void giveKnife()
    {
        knife = Instantiate(knifePrefab);
    }
    
}
