/*
 * Runs player two's turn. It mirrors player one's logic but uses piece "2", die sprite "Num2",
 * col2 and allNum2, and it acts only while all.Next is true. Each frame it places the piece from
 * allNum2 on the serpentine board, and a hold on col2 rolls a die that is resolved on release. A 1
 * steps once immediately, while 2 to 6 start an invoke that steps every 0.8 s until the count is
 * reached or conti.Wrn is raised. After the walk, JianCe gates one check of the landing square
 * against the bat, bagua and cloud lists in all, with prompts spawned on the right side.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
 
//骰子控制总枢
public class NumTurn1 : MonoBehaviour
{
    //骰子点数显示
    public Sprite Num1;
    /// <summary>
    /// The release code tells the face by comparing the displayed sprite with these, so the six
    /// must be different assets.
    /// </summary>
    public Sprite Num2;
    public Sprite Num3;
    public Sprite Num4;
    public Sprite Num5;
    public Sprite Num6;
    //骰子点数额外奖惩显示
    public Sprite YNum11;
    public Sprite YNum22;
    public Sprite YNum33;
    public Sprite YNum44;
    public Sprite YNum55;
    public Sprite YNum66;
    //额外奖惩物体
    public GameObject[] YPrefabs2;
    //记录回答是否正确
    public GameObject Right;
    public GameObject Wrong;
    public int ZZ;
    //扑克牌翻牌可能会飞，这里为了防止撞击到，等翻牌后再显示
    public GameObject Switch1;
    public GameObject Switch2;
    //总枢脚本
    public ALL all;
    //第二个人与棋盘对应数字
    public int allNum2 = 1;
    //第二个人开始的位置
    public Vector3 StartPos2;
    //记录是否踩到祥云
    public bool xiang = false;
    //玩家是否在走步
    public bool OnWalk = false;
    /// <summary>
    /// Set by every resolved roll and cleared when a bat, bagua or cloud square is found, so each
    /// roll's landing triggers at most once.
    /// </summary>
    public bool JianCe = false;
    //扑克牌显示的组件
    public Conti conti;
    //计时器
    public Timer timer;
    //步数计数
    public int Count = 0;
    //碰撞器
    public Collider col1;
    public Collider col2;
    // Start is called before the first frame update
    void Start()
    {
        //获得各种玩意的过程....
        all = GameObject.Find("GameManager").GetComponent<ALL>();
        // Captured once at startup; every board position of piece "2" is an offset from this
        // point.
        StartPos2 = GameObject.Find("2").transform.position;
        conti = GameObject.Find("Canvas").GetComponent<Conti>();
        timer = GameObject.Find("Timer").GetComponent<Timer>();
    }

    // Update is called once per frame
    void Update()
    {
        // The mouse ray, tested against col2 for both the hold and the release.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        //根据数字查看并修正位置.......
        if (allNum2 <= 0)
        {
            // Counts at or below zero are pinned to 0, and the piece returns to its start point.
            GameObject.Find("2").transform.position = StartPos2;
            allNum2 = 0;

        }
        if (allNum2 <= 7 && allNum2 > 0)
        {
            // First row: square n sits n units to the right, e.g. 3 at (3, 0).
            GameObject.Find("2").transform.position = StartPos2 + new Vector3(1 * allNum2, 0, 0);
        }

        if (allNum2 > 7 && allNum2 <= 15)
        {
            // Odd rows run right to left a unit lower; 12 gives 7 - 4 = 3, so (3, -1).
            GameObject.Find("2").transform.position = StartPos2 + new Vector3(7 - 1 * (allNum2 - 8), -1, 0);
        }
        if (allNum2 > 15 && allNum2 <= 23)
        {
            GameObject.Find("2").transform.position = StartPos2 + new Vector3(1 * (allNum2 - 16), -2, 0);
        }
        if (allNum2 > 23 && allNum2 <= 31)
        {
            GameObject.Find("2").transform.position = StartPos2 + new Vector3(7 - 1 * (allNum2 - 24), -3, 0);
        }
        if (allNum2 > 31 && allNum2 <= 39)
        {
            GameObject.Find("2").transform.position = StartPos2 + new Vector3(1 * (allNum2 - 32), -4, 0);
        }
        if (allNum2 > 39 && allNum2 <= 47)
        {
            GameObject.Find("2").transform.position = StartPos2 + new Vector3(7 - 1 * (allNum2 - 40), -5, 0);
        }
        if (allNum2 > 47 && allNum2 <= 55)
        {
            GameObject.Find("2").transform.position = StartPos2 + new Vector3(1 * (allNum2 - 48), -6, 0);
        }
        // The last row covers 56 to 62, from x = 7 down to x = 1; 63 alone sits at x = 0.
        if (allNum2 > 55 && allNum2 < 63)
        {
            GameObject.Find("2").transform.position = StartPos2 + new Vector3(7 - 1 * (allNum2 - 56), -7, 0);
        }
        if (allNum2 == 63)
        {
            GameObject.Find("2").transform.position = StartPos2 + new Vector3(0, -7, 0);
            // Loading the End scene waits for the walk to stop, so only a finished roll that lands
            // exactly on 63 ends the game.
            if (OnWalk == false) Application.LoadLevel("End");
        }

        if (allNum2 > 63)
        {
            GameObject.Find("2").transform.position = StartPos2 + new Vector3(1 * (allNum2 - 63), -7, 0);
            // Overshoot is reflected, so 66 becomes 60, once the walk has stopped.
            if (OnWalk == false) allNum2 = 63 - (allNum2 - 63);
        }


        // No roll is accepted until the card has been flipped; each resolved roll clears SwitchOn
        // again.
        if (conti.SwitchOn == true)//检测玩家有没有翻过牌
        {
            RaycastHit hit;
            // Piece two's turn is all.Next being true, the opposite of NumTurn.
            if (all.Next == true)
            {
                // Every held frame draws a new face and resets the timer to 30. Unlike NumTurn,
                // holding does not set OnWalk.
                if (col2.Raycast(ray, out hit, 100) && Input.GetMouseButton(0))//玩家按住鼠标左键
                {

                    timer.TimerStart = true;
                    GameObject.Find("Timer").GetComponent<Text>().enabled = true;
                    timer.timer = 30;
                    // Integer Random.Range excludes the maximum, giving faces 1 to 6.
                    int face = UnityEngine.Random.Range(1, 7);
                    if (face == 1)
                    {
                        GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite = Num1;
                    }
                    if (face == 2)
                    {
                        GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite = Num2;
                    }
                    if (face == 3)
                    {
                        GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite = Num3;
                    }
                    if (face == 4)
                    {
                        GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite = Num4;
                    }
                    if (face == 5)
                    {
                        GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite = Num5;
                    }
                    if (face == 6)
                    {
                        GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite = Num6;
                    }
                }
            }



            if (all.Next == true)
            {
                // Only a release over col2 resolves the roll; a release elsewhere leaves the face
                // showing for a later release.
                if (col2.Raycast(ray, out hit, 100) && Input.GetMouseButtonUp(0))//玩家松开鼠标左键
                {
                    // A sprite that matches none of the six, as before the first hold, makes the
                    // release a no-op.
                    if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == Num1)
                    {
                        // A 1 moves one square without any invoke and leaves OnWalk unchanged, so
                        // if no walk is running, the landing check runs later in this same frame.
                        allNum2 += 1;
                        JianCe = true;
                        Right.SetActive(true);
                        Wrong.SetActive(true);
                        conti.SwitchOn = false;
                        timer.TimerStart = true;
                        conti.Wrn = false;
                        Count = 0;
                    }
                    if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == Num2)
                    {
                        OnWalk = true;
                        // Walk2 only schedules the steps, so the count moves over the next frames,
                        // and the landing check waits for the final step to clear OnWalk.
                        Walk2();
                        JianCe = true;
                        Right.SetActive(true);
                        Wrong.SetActive(true);
                        conti.SwitchOn = false;
                        timer.TimerStart = true;
                        // Clears conti.Wrn before the walk, since the step methods treat a raised
                        // Wrn as a stop signal.
                        conti.Wrn = false;
                        Count = 0;
                    }

                    if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == Num3)
                    {
                        OnWalk = true;
                        Walk3();
                        JianCe = true;
                        Right.SetActive(true);
                        Wrong.SetActive(true);
                        conti.SwitchOn = false;
                        timer.TimerStart = true;
                        conti.Wrn = false;
                        Count = 0;
                    }
                    if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == Num4)
                    {
                        OnWalk = true;
                        Walk4();
                        JianCe = true;
                        Right.SetActive(true);
                        Wrong.SetActive(true);
                        conti.SwitchOn = false;
                        timer.TimerStart = true;
                        conti.Wrn = false;
                        Count = 0;
                    }
                    if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == Num5)
                    {
                        OnWalk = true;
                        Walk5();
                        JianCe = true;
                        Right.SetActive(true);
                        Wrong.SetActive(true);
                        conti.SwitchOn = false;
                        timer.TimerStart = true;
                        conti.Wrn = false;
                        Count = 0;
                    }
                    if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == Num6)
                    {
                        OnWalk = true;
                        Walk6();
                        JianCe = true;
                        Right.SetActive(true);
                        Wrong.SetActive(true);
                        conti.SwitchOn = false;
                        timer.TimerStart = true;
                        conti.Wrn = false;
                        Count = 0;
                    }
                }
            }
        }

            // Landing checks run once OnWalk is false and a roll is still unchecked; a square
            // found in no list keeps JianCe set and re-checks harmlessly every frame.
            if (OnWalk == false)
            {
                if (JianCe == true)
                {
                    //查看蝙蝠
                    for (int i = 0; i < all.BianNum.Length; i++)
                    {
                        // Square 0 never matches. The loops are not cut short when JianCe is
                        // cleared, so duplicate or shared entries in the lists fire every match in
                        // the same frame. A bat hides Right and Wrong and reveals both Switch
                        // objects.
                        if (allNum2 == all.BianNum[i] && allNum2 != 0)
                        {
                            Debug.Log("蝙蝠2");
                            JianCe = false;
                            Right.SetActive(false);
                            Wrong.SetActive(false);
                            Switch1.SetActive(true);
                            Switch2.SetActive(true);
                            //奖惩图案和文字生成
                            GameObject switchNumWord = Instantiate(all.Prefabs[Random.Range(0, 180)], new Vector3(4.75f, 0.6f, 0), Quaternion.identity);
                            GameObject switchNum = Instantiate(YPrefabs2[Random.Range(0, 6)], new Vector3(6.75f, 0f, 0), Quaternion.identity);
                            switchNum.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                            switchNum.name = "SwitchNum";
                            switchNumWord.name = "SwitchNumWord";
                            switchNum.GetComponent<SpriteRenderer>().sortingLayerName = "Chess";
                            switchNumWord.GetComponent<SpriteRenderer>().sortingLayerName = "Chess";
                            switchNum.GetComponent<SpriteRenderer>().sortingOrder = 2;
                            switchNumWord.GetComponent<SpriteRenderer>().sortingOrder = 2;
                        }


                    }
                    //查看八卦
                    for (int a = 0; a < all.GuaNum.Length; a++)
                    {
                        if (allNum2 == all.GuaNum[a] && allNum2 != 0)
                        {
                            Debug.Log("八卦2");
                            // A bagua spawns a prefab pair named Y and YNum on the right side and
                            // keeps Right and Wrong showing.
                            GameObject yWord = Instantiate(all.Prefabs[Random.Range(0, 180)], new Vector3(4.75f, 0.6f, 0), Quaternion.identity);
                            GameObject yNum = Instantiate(YPrefabs2[Random.Range(0, 6)], new Vector3(6.75f, 0f, 0), Quaternion.identity);
                            yNum.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                            yWord.name = "Y";
                            yNum.name = "YNum";
                            yWord.GetComponent<SpriteRenderer>().sortingLayerName = "Chess";
                            yNum.GetComponent<SpriteRenderer>().sortingLayerName = "Chess";
                            yWord.GetComponent<SpriteRenderer>().sortingOrder = 2;
                            yNum.GetComponent<SpriteRenderer>().sortingOrder = 2;
                            JianCe = false;
                        }
                    }
                    for (int s = 0; s < all.XiangNum.Length; s++)
                    {
                        if (allNum2 == all.XiangNum[s] && allNum2 != 0)
                        {
                            Debug.Log("祥云2");
                            // Sets xiang only; this class never resets it.
                            xiang = true;
                            JianCe = false;
                        }
                    }
                }


            }
        
        
        
    }
    //玩家步数
    public void WalkTwo1()
    {
        // Each invoke moves one square. A walk ends when Count reaches 2 or when conti.Wrn is
        // raised, and the step that sees the flag still counts. CancelInvoke() stops every invoke
        // on this component, and the flag and Count reset for the next roll. Unlike NumTurn's
        // steps, this one leaves conti.Wrn1 alone.
        OnWalk = true;
        allNum2 += 1;
        Count += 1;
        if (Count == 2 || conti.Wrn == true)
        {
            OnWalk = false;
            CancelInvoke();
            conti.Wrn = false;
            Count = 0;
        }

    }
    /// <summary>
    /// Three-step version; from square 40 it ends on 43, about 1.6 s after the first step.
    /// </summary>
    public void WalkThree1()
    {
        OnWalk = true;
        allNum2 += 1;
        Count += 1;
        if (Count == 3 || conti.Wrn == true)
        {
            OnWalk = false;
            CancelInvoke();
            conti.Wrn = false;
            Count = 0;
        }
    }
    /// <summary>
    /// Four-step version of the same loop.
    /// </summary>
    public void WalkFour1()
    {
        OnWalk = true;
        allNum2 += 1;
        Count += 1;
        if (Count == 4 || conti.Wrn == true)
        {
            OnWalk = false;
            CancelInvoke();
            conti.Wrn = false;
            Count = 0;
        }
    }
    /// <summary>
    /// Five-step version; from 61 the count reaches 66, which Update turns into 60 once the walk
    /// stops.
    /// </summary>
    public void WalkFive1()
    {
        OnWalk = true;
        allNum2 += 1;
        Count += 1;
        if (Count == 5 || conti.Wrn == true)
        {
            OnWalk = false;
            CancelInvoke();
            conti.Wrn = false;
            Count = 0;
        }
    }

    /// <summary>
    /// Six-step version of the same loop.
    /// </summary>
    public void WalkSix1()
    {
        OnWalk = true;
        allNum2 += 1;
        Count += 1;
        if (Count == 6 || conti.Wrn == true)
        {
            OnWalk = false;
            CancelInvoke();
            conti.Wrn = false;
            Count = 0;
        }
    }
    public void Walk2()
    {
        // Starts WalkTwo1 by its name string, with no initial delay and a 0.8 s period; the name
        // must match the method exactly.
        InvokeRepeating("WalkTwo1", 0, 0.8f);
    }
    public void Walk3()
    {
        InvokeRepeating("WalkThree1", 0, 0.8f);
    }
    public void Walk4()
    {
        InvokeRepeating("WalkFour1", 0, 0.8f);
    }
    public void Walk5()
    {
        InvokeRepeating("WalkFive1", 0, 0.8f);
    }
    public void Walk6()
    {
        InvokeRepeating("WalkSix1", 0, 0.8f);
    }
}
