/*
 * Runs the spinning target for each level. playLevel turns every coin back on, shows the level's
 * obstacles, sets how many knife hits are needed and starts an endless DOTween rotation chosen by
 * level band. During play, each knife collision lowers that count and shows it on the TextMeshPro
 * label. The hit that brings it to zero asks GameManager to level up, and any other hit asks it
 * for a new knife. Start must run before playLevel, because it sets the shared instance, the label
 * and the coin list.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using TMPro;
public class CircleController : MonoBehaviour
{
    public GameObject text;
    public List<GameObject> obstacles;
    private TextMeshPro tmp;
    private int count;
    public static CircleController instance;
    /// <summary>
    /// Collected once in Start by the coin tag, so coins must exist then; KnifeScript hides them
    /// and playLevel re-enables them.
    /// </summary>
    private GameObject[] coins;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        tmp = text.GetComponent<TextMeshPro>();
        coins = GameObject.FindGameObjectsWithTag("coin");
       
    }
   
    // Update is called once per frame
    void Update()
    {

    }
    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "knife" && GameManager.instance.gameState == GameState.ingame)
        {
            // The count comes from playLevel; at level 3 it is 8, so the eighth hit ends the
            // level.
            count--;
            tmp.SetText(count.ToString());
            if (count == 0)
            {
                GameManager.instance.levelup();
            }
            else
            {
                GameManager.instance.giveKnife();
            }
        }
    }
    public void playLevel(int level)
    {
        foreach(GameObject g in coins)
        {
            g.SetActive(true);
        }
        foreach(GameObject g in obstacles)
        {
            g.SetActive(false);
        }
        // Old tweens are killed and the angle is zeroed, so the new rotation starts from rest
        // instead of stacking on the previous level's.
        DOTween.KillAll(transform);
        transform.eulerAngles = new Vector3(0, 0, 0);

        // Bands of five levels choose obstacles, hit count and motion; from level 20 on, obstacles
        // needs at least three entries.
        if (level < 5)
        {
                   
            count = 5 + level;
            Sequence mySequence = DOTween.Sequence();
            // Level 3: 8 hits, ten full turns (3600 degrees) over 57 s, repeated forever.
            mySequence.Append(transform.DORotate(new Vector3(0,0,3600),60-level, RotateMode.LocalAxisAdd)).SetLoops(-1);
        }
        else if (level < 10)
        {
            obstacles[0].SetActive(true);
            count = 1 + level;
            Sequence mySequence = DOTween.Sequence();
            // Level 7: 8 hits, one turn every 6 - 1.26 = 4.74 s.
            mySequence.Append(transform.DORotate(new Vector3(0, 0, 360), 6- level* 0.18f, RotateMode.LocalAxisAdd)).SetLoops(-1);

        }
        else if(level < 15)
        {
            obstacles[1].SetActive(true);
            // Level 12: 7 + 2 = 9 hits, two half-turns to absolute angles of 2.8 s each after a
            // 0.3 s pause.
            count = 7 + level % 10;
            Sequence mySequence = DOTween.Sequence();
            mySequence.Append(transform.DORotate(new Vector3(0,0,180), 4 - level* 0.1f, RotateMode.Fast))
            .Append(transform.DORotate(new Vector3(0,0,360), 4-level * 0.1f, RotateMode.Fast)).PrependInterval(0.3f)
            .SetLoops(-1);

        }
        else if(level < 20)
        {
            obstacles[0].SetActive(true);
            obstacles[1].SetActive(true);
            count = 8 + level % 14;
            Sequence mySequence = DOTween.Sequence();
            // Level 17: 8 + 3 = 11 hits, one turn forward then one back, 5.15 s each.
            mySequence.Append(transform.DORotate(new Vector3(0,0,360),6-level * 0.05f,RotateMode.LocalAxisAdd))
                .Append(transform.DORotate(new Vector3(0,0,-360),6-level *0.05f ,RotateMode.LocalAxisAdd))
                .SetLoops(-1);
        }
        else if(level < 25)
        {
            obstacles[0].SetActive(true);
            obstacles[1].SetActive(true);
            obstacles[2].SetActive(true);
            count = 5 + level % 17;
            Sequence mySequence = DOTween.Sequence();
            mySequence.Append(transform.DORotate(new Vector3(0,0,360),6-level *0.02f,RotateMode.LocalAxisAdd))
                .SetLoops(-1);
        }
        else
        {
            obstacles[1].SetActive(true);
            obstacles[2].SetActive(true);
            // Level 30: 6 + 6 = 12 hits, half-turns of 3 - 0.36 = 2.64 s.
            count = 6 + level % 12;
            Sequence mySequence = DOTween.Sequence();
            mySequence.Append(transform.DORotate(new Vector3(0,0,180),3-level*0.012f,RotateMode.Fast)).PrependInterval(0.3f)
                .Append(transform.DORotate(new Vector3(0,0,360),3-level * 0.012f,RotateMode.Fast))
                .SetLoops(-1);
        }
        tmp.SetText(count.ToString());
    }
}
