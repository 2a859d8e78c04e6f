/*
 * Runs player one's turn on a 63-square serpentine board. Each frame it places the piece "1" from
 * the square count allNum1. While the mouse is held on col1 it rolls a die, and it resolves the
 * roll on release: a 1 moves one square at once, and 2 to 6 start a repeating invoke that moves
 * one square every 0.8 s. OnWalk marks a walk in progress, and JianCe1 marks a roll whose landing
 * square is still unchecked. Once the walk stops, that square is matched against the bat, bagua
 * and cloud lists held in all, and a matching square spawns prompt objects or sets xiang.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
 
//骰子控制中枢
public class NumTurn : MonoBehaviour
{
    //骰子6个面数字
    public Sprite Num1;
    /// <summary>
    /// The rolled face is read back later by comparing the displayed sprite with Num1 to Num6, so
    /// these six must be distinct assets; two equal ones would run two result branches on one
    /// release.
    /// </summary>
    public Sprite Num2;
    public Sprite Num3;
    public Sprite Num4;
    public Sprite Num5;
    public Sprite Num6;
    //骰子6个面带来的额外奖惩的数字
    public Sprite YNum1;
    public Sprite YNum2;
    public Sprite YNum3;
    public Sprite YNum4;
    public Sprite YNum5;
    public Sprite YNum6;
    //额外奖惩物体
    public GameObject[] YPrefabs;
    //检测玩家回答可不可以
    public GameObject Right;
    public GameObject Wrong;
    //因为翻转扑克牌可能会飞，我就把翻转扑克牌的位置换了一下，开始的这个棋子为了不和飞起来的牌撞到，就设置一开始不显示，踩到蝙蝠时再显示。
    public GameObject Switch1;
    public GameObject Switch2;
    public int ZZ;         
    //微枢组件
    public ALL all;
    //扑克牌显示的组件
    public Conti conti;
    //计时器
    public Timer timer;
    //确定第一个棋子的起始位置，因为棋子位置会改变
    public Vector3 StartPos1;
    /// <summary>
    /// Square index of piece one. 0 is the start, 1 to 63 follow the board path, 63 ends the game,
    /// and values below 0 are clamped to 0.
    /// </summary>
    public int allNum1 = 1;
    //专用用来控制一轮结束
    public bool JianCe1 = false;
    //检测玩家有没有踩到祥云的bool变量
    public bool xiang = false;
    //检测玩家有没有步数
    public bool OnWalk = false;
    //步数计数
    public int Count = 0;
    //确定第一个棋子的碰撞器
    public Collider col1;
    //确定第二个棋子的碰撞器
    public Collider col2;
    // Start is called before the first frame update
    void Start()
    {
        //这部分就说了，获得各种玩意....
        all = GameObject.Find("GameManager").GetComponent<ALL>();
        // Read once, before Update starts moving "1"; every later position is an offset from this
        // point, so the board layout follows wherever the piece starts in the scene.
        StartPos1 = GameObject.Find("1").transform.position;
        conti = GameObject.Find("Canvas").GetComponent<Conti>();
        timer = GameObject.Find("Timer").GetComponent<Timer>();
        // Invoke timing runs on scaled time, so the 0.8 s walk steps only advance with a nonzero
        // time scale; this sets normal speed when the scene starts.
        Time.timeScale = 1;

    }

    // Update is called once per frame
    void Update()
    {
        // Built every frame from the cursor and tested against col1 below for both the hold and
        // the release.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        // Any count at or below zero puts the piece back on its start point and pins the count at
        // 0, the square that no landing check accepts.
        if (allNum1 <= 0)
        {
            GameObject.Find("1").transform.position = StartPos1;
            allNum1 = 0;

        }
        //让扑克牌和棋盘格子对的上号
        if (allNum1 <= 7 && allNum1 > 0)
        {
            // The first row holds squares 1 to 7 with the x offset equal to the index; square 5
            // sits at (5, 0) from the start.
            GameObject.Find("1").transform.position = StartPos1 + new Vector3(1 * allNum1, 0, 0);
        }

        if (allNum1 > 7 && allNum1 <= 15)
        {
            // Rows of eight alternate direction one unit lower each time: odd rows run right to
            // left from x = 7, so 8 is at (7, -1), 10 at (5, -1) and 15 at (0, -1).
            GameObject.Find("1").transform.position = StartPos1 + new Vector3(7 - 1 * (allNum1 - 8), -1, 0);
        }
        if (allNum1 > 15 && allNum1 <= 23)
        {
            // Even rows run left to right from x = 0; for example 20 gives 20 - 16 = 4, so (4,
            // -2).
            GameObject.Find("1").transform.position = StartPos1 + new Vector3(1 * (allNum1 - 16), -2, 0);
        }
        if (allNum1 > 23 && allNum1 <= 31)
        {
            GameObject.Find("1").transform.position = StartPos1 + new Vector3(7 - 1 * (allNum1 - 24), -3, 0);
        }
        if (allNum1 > 31 && allNum1 <= 39)
        {
            GameObject.Find("1").transform.position = StartPos1 + new Vector3(1 * (allNum1 - 32), -4, 0);
        }
        if (allNum1 > 39 && allNum1 <= 47)
        {
            GameObject.Find("1").transform.position = StartPos1 + new Vector3(7 - 1 * (allNum1 - 40), -5, 0);
        }
        if (allNum1 > 47 && allNum1 <= 55)
        {
            GameObject.Find("1").transform.position = StartPos1 + new Vector3(1 * (allNum1 - 48), -6, 0);
        }
        // The last row stops before 63: 56 is at x = 7 and 62 at x = 1, leaving x = 0 for the goal
        // square.
        if (allNum1 > 55 && allNum1 < 63)
        {
            GameObject.Find("1").transform.position = StartPos1 + new Vector3(7 - 1 * (allNum1 - 56), -7, 0);
        }
        if (allNum1 == 63)
        {
            GameObject.Find("1").transform.position = StartPos1 + new Vector3(0, -7, 0);
            // The End scene loads only when the walk has stopped on 63 exactly; passing over 63
            // mid-walk does not end the game.
            if (OnWalk == false) Application.LoadLevel("End");
        }

        if (allNum1 > 63)
        {
            GameObject.Find("1").transform.position = StartPos1 + new Vector3(1 * (allNum1 - 63), -7, 0);
            // A count past 63 bounces back by the overshoot, so 65 becomes 61. During a walk the
            // piece is shown on the reflected square and the count is reflected once it stops.
            if (OnWalk == false) allNum1 = 63 - (allNum1 - 63);
        }




        // Rolling is possible only after the card has been flipped. Every resolved roll clears
        // SwitchOn, so each flip allows one roll.
        if (conti.SwitchOn == true)//检测玩家是不是翻过牌了
        {

            RaycastHit hit;
            // Piece one acts only while all.Next is false; NumTurn1 handles the same input while
            // it is true.
            if (all.Next == false)
            {
                // For as long as the button is held over col1, a new face is drawn every frame,
                // and the face showing at release is the result. Each frame also restarts the
                // timer at 30 and shows its text.
                if (col1.Raycast(ray, out hit, 100) && Input.GetMouseButton(0))//玩家按住鼠标左键
                {
                    OnWalk = true;
                    timer.TimerStart = true;
                    GameObject.Find("Timer").GetComponent<Text>().enabled = true;
                    timer.timer = 30;
                    // The integer overload of Random.Range excludes its upper bound, so face is 1
                    // to 6.
                    int face = UnityEngine.Random.Range(1, 7);//对骰子随机初始化
                    if (face == 1)
                    {
                        GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite = Num1;
                    }
                    if (face == 2)
                    {
                        GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite = Num2;
                    }
                    if (face == 3)
                    {
                        GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite = Num3;
                    }
                    if (face == 4)
                    {
                        GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite = Num4;
                    }
                    if (face == 5)
                    {
                        GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite = Num5;
                    }
                    if (face == 6)
                    {
                        GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite = Num6;
                    }
                }
            }



            if (all.Next == false)
            {
                // A release away from col1 resolves nothing; the face stays displayed until a
                // later release over col1.
                if (col1.Raycast(ray, out hit, 100) && Input.GetMouseButtonUp(0))//玩家松开左键
                {
                    // If no hold has happened yet, the sprite matches none of the six and the
                    // release does nothing.
                    if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == Num1)
                    {
                        // A 1 is applied directly with no invoke. OnWalk ends false in the same
                        // frame, so the landing check below can run on this frame.
                        OnWalk = true;
                        allNum1 += 1;
                        OnWalk = false;
                        JianCe1 = true;
                        Right.SetActive(true);
                        Wrong.SetActive(true);
                        conti.SwitchOn = false;
                        timer.TimerStart = true;
                        conti.Wrn1 = false;
                    }
                    if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == Num2)
                    {
                        OnWalk = true;
                        // Walk2 only schedules the steps, so allNum1 has not moved yet here;
                        // JianCe1 makes the landing check wait until the last step clears OnWalk.
                        Walk2();
                        JianCe1 = true;
                        Right.SetActive(true);
                        Wrong.SetActive(true);
                        conti.SwitchOn = false;
                        timer.TimerStart = true;
                        conti.Wrn1 = false;
                        Count = 0;
                    }

                    if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == Num3)
                    {
                        OnWalk = true;
                        Walk3();
                        JianCe1 = true;
                        Right.SetActive(true);
                        Wrong.SetActive(true);
                        conti.SwitchOn = false;
                        timer.TimerStart = true;
                        conti.Wrn1 = false;
                        Count = 0;
                    }
                    if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == Num4)
                    {
                        OnWalk = true;
                        Walk4();
                        JianCe1 = true;
                        Right.SetActive(true);
                        Wrong.SetActive(true);
                        conti.SwitchOn = false;
                        timer.TimerStart = true;
                        conti.Wrn1 = false;
                        Count = 0;
                    }
                    if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == Num5)
                    {
                        OnWalk = true;
                        Walk5();
                        JianCe1 = true;
                        Right.SetActive(true);
                        Wrong.SetActive(true);
                        conti.SwitchOn = false;
                        timer.TimerStart = true;
                        conti.Wrn1 = false;
                        Count = 0;
                    }
                    if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == Num6)
                    {
                        OnWalk = true;
                        Walk6();
                        JianCe1 = true;
                        Right.SetActive(true);
                        Wrong.SetActive(true);
                        conti.SwitchOn = false;
                        timer.TimerStart = true;
                        conti.Wrn1 = false;
                        Count = 0;
                    }
                }
            }
            }
            // Landing checks need a finished walk (OnWalk false) and an unchecked roll (JianCe1
            // true). If the square matches no list, JianCe1 stays true and the loops re-run each
            // frame with no effect until the next roll.
            if (OnWalk == false)//玩家结束了走路再检测
            {
                if (JianCe1 == true)
                {
                    //查看蝙蝠
                    for (int i = 0; i < all.BianNum.Length; i++)
                    {
                        // Square 0 is excluded. The loops keep running after JianCe1 is cleared,
                        // so a square listed twice, or in more than one list, triggers every
                        // matching branch in the same frame. A bat hides Right and Wrong and shows
                        // both Switch objects.
                        if (allNum1 == all.BianNum[i] && allNum1 != 0)
                        {
                            Debug.Log("蝙蝠1");
                            JianCe1 = false;
                            Right.SetActive(false);
                            Wrong.SetActive(false);
                            Switch1.SetActive(true);
                            Switch2.SetActive(true);
                            //生成文字和牌
                            GameObject switchNumWord = Instantiate(all.Prefabs[Random.Range(0, 180)], new Vector3(-7.5f, 0.6f, 0), Quaternion.identity);
                            GameObject switchNum = Instantiate(YPrefabs[Random.Range(0, 6)], new Vector3(-5.5f, 0f, 0), Quaternion.identity);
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
                        // A bagua spawns the same pair of random prefabs under the names Y and
                        // YNum, but leaves Right and Wrong visible.
                        if (allNum1 == all.GuaNum[a] && allNum1 != 0)
                        {
                            Debug.Log("八卦1");
                            GameObject yWord = Instantiate(all.Prefabs[Random.Range(0, 180)], new Vector3(-7.5f, 0.6f, 0), Quaternion.identity);
                            GameObject yNum = Instantiate(YPrefabs[Random.Range(0, 6)], new Vector3(-5.5f, 0f, 0), Quaternion.identity);
                            yNum.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                            yWord.name = "Y";
                            yNum.name = "YNum";
                            yWord.GetComponent<SpriteRenderer>().sortingLayerName = "Chess";
                            yNum.GetComponent<SpriteRenderer>().sortingLayerName = "Chess";
                            yWord.GetComponent<SpriteRenderer>().sortingOrder = 2;
                            yNum.GetComponent<SpriteRenderer>().sortingOrder = 2;
                            JianCe1 = false;
                        }
                    }
                    for (int s = 0; s < all.XiangNum.Length; s++)
                    {
                        if (allNum1 == all.XiangNum[s] && allNum1 != 0)
                        {
                            Debug.Log("祥云1");
                            // Only sets the flag; nothing here reads or resets xiang.
                            xiang = true;
                            JianCe1 = false;
                        }
                    }
                }


            }


            // Logs the square count every frame, including frames where nothing changes.
            Debug.Log(allNum1);
        }
        //点数加步骤函数
        public void WalkTwo()
        {
            // InvokeRepeating calls this every 0.8 s, and each call moves one square. It stops
            // when Count reaches 2 or conti.Wrn1 is raised; a raised flag still lets that step
            // count. CancelInvoke() with no arguments cancels every pending invoke on this
            // component, then Count and the flag reset for the next roll.
            OnWalk = true;
            allNum1 += 1;
            Count += 1;
            if (Count == 2 || conti.Wrn1 == true)//保证循环结束
            {
                OnWalk = false;
                CancelInvoke();
                conti.Wrn1 = false;
                Count = 0;
            }
            // Runs on every step and clears conti.Wrn, the flag that NumTurn1's steps watch as
            // their stop signal.
            conti.Wrn = false;

        }
        /// <summary>
        /// Same pattern with a limit of three. From square 20 the steps fire at 0, 0.8 and 1.6 s
        /// and end on 23.
        /// </summary>
        public void WalkThree()
        {
            OnWalk = true;
            allNum1 += 1;
            Count += 1;
            if (Count == 3 || conti.Wrn1 == true)
            {
                OnWalk = false;
                CancelInvoke();
                conti.Wrn1 = false;
                Count = 0;
            }
            conti.Wrn = false;
        }
        /// <summary>
        /// Four-step version; from 60 the count reaches 64, which Update reflects back to 62 once
        /// OnWalk is false.
        /// </summary>
        public void WalkFour()
        {
            OnWalk = true;
            allNum1 += 1;
            Count += 1;
            if (Count == 4 || conti.Wrn1 == true)
            {
                OnWalk = false;
                CancelInvoke();
                conti.Wrn1 = false;
                Count = 0;
            }
            conti.Wrn = false;
        }
        /// <summary>
        /// Five-step version of the same loop.
        /// </summary>
        public void WalkFive()
        {
            OnWalk = true;
            allNum1 += 1;
            Count += 1;
            if (Count == 5 || conti.Wrn1 == true)
            {
                OnWalk = false;
                CancelInvoke();
                conti.Wrn1 = false;
                Count = 0;
            }
            conti.Wrn = false;
        }

        /// <summary>
        /// Six-step version of the same loop.
        /// </summary>
        public void WalkSix()
        {
            OnWalk = true;
            allNum1 += 1;
            Count += 1;
            if (Count == 6 || conti.Wrn1 == true)
            {
                OnWalk = false;
                CancelInvoke();
                conti.Wrn1 = false;
                Count = 0;
            }
            conti.Wrn = false;
        }
        public void Walk2()
        {
            // Schedules the step by method name as a string, first with no delay and then every
            // 0.8 s; renaming WalkTwo would leave this call without a target.
            InvokeRepeating("WalkTwo", 0, 0.8f);
        }
        public void Walk3()
        {
            InvokeRepeating("WalkThree", 0, 0.8f);
        }
        public void Walk4()
        {
            InvokeRepeating("WalkFour", 0, 0.8f);
        }
        public void Walk5()
        {
            InvokeRepeating("WalkFive", 0, 0.8f);
        }
        public void Walk6()
        {
            InvokeRepeating("WalkSix", 0, 0.8f);
        }
    }
