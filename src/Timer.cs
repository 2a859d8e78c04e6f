/*
 * Runs a per-turn countdown and settles the turn when time runs out or when Wrong1 is called
 * directly. Update lowers timer only while TimerStart is set and UIPlane is hidden, shows it in t,
 * and on reaching zero calls Wrong1 once and stops. Wrong1 checks whether Wrong and Switch2 are
 * active and flips all.Next to hand the turn over. It rescales Num1 and Num2 to mark the side now
 * playing and writes conti.isRight and conti.SwitchOn. It then changes num1.allNum1 when all.Next
 * was false, or num2.allNum2 when it was true, and hides the prompts.
 */
using UnityEngine;
using UnityEngine.UI;
public class Timer : MonoBehaviour {

    /// <summary>
    /// Object whose Text component shows the remaining seconds each frame.
    /// </summary>
    public GameObject t;

    /// <summary>
    /// conti, all, num1 and num2 are looked up by object name in Start, which replaces anything
    /// assigned in the Inspector.
    /// </summary>
    public Conti conti;

    public ALL all;

    public NumTurn num1;

    public NumTurn1 num2;

    /// <summary>
    /// Wrong1 runs its wrong-answer block only while Wrong is active, and hides both Right and
    /// Wrong at the end of it.
    /// </summary>
    public GameObject Right;

    public GameObject Wrong;

    /// <summary>
    /// Switch1 and Switch2 are hidden by Wrong1's second block, which runs only while Switch2 is
    /// active.
    /// </summary>
    public GameObject Switch1;

    public GameObject Switch2;

    /// <summary>
    /// While this object is active the countdown is frozen, but timer keeps its value.
    /// </summary>
    public GameObject UIPlane;

    /// <summary>
    /// Seconds left in the turn. Update counts it down and nothing in this class writes it back, so
    /// a new turn needs it set again from elsewhere.
    /// </summary>
    public float timer = 30;

    /// <summary>
    /// Set from outside to begin counting. It is cleared when time runs out and in each branch of
    /// Wrong1.
    /// </summary>
    public bool TimerStart = false;
        


	// Use this for initialization
	void Start () {
        // GameObject.Find only sees active objects, so Canvas, GameManager, Num1 and Num2 must be
        // active when this runs, or the fields are null and later member access throws.
        conti = GameObject.Find("Canvas").GetComponent<Conti>();
        all = GameObject.Find("GameManager").GetComponent<ALL>();
        num1 = GameObject.Find("Num1").GetComponent<NumTurn>();
        num2 = GameObject.Find("Num2").GetComponent<NumTurn1>();
    }
	
	// Update is called once per frame
	void Update () {
        if (TimerStart)
        {
            // A visible UIPlane pauses the countdown without ending it, and counting resumes from
            // the same value once the panel is hidden.
            if (!UIPlane.activeSelf)
            {
                if (timer > 0)
                {
                    // This is frame-rate independent: at 60 frames per second each frame removes
                    // about 0.0167 s, so 30 s lasts about 1800 frames.
                    timer = timer - Time.deltaTime;
                    // The "00" format rounds to whole seconds with at least two digits, so 29.6
                    // shows as 30 and 5.2 as 05.
                    t.GetComponent<Text>().text = timer.ToString("00");
                }
                else
                {
                    // This is reached once, because clearing TimerStart next stops later frames
                    // from calling Wrong1 again. If neither Wrong nor Switch2 is active, the call
                    // changes nothing.
                    Wrong1();
                    TimerStart = false;
                }
            }
        }
    }

    /// <summary>
    /// Settles a turn in two independent blocks, the wrong-answer block first and then the switch
    /// block. Each reads all.Next to decide which side just played and flips it. It scales the side
    /// now playing to 0.55 and the other to 0.45. Because the second block reads the value the
    /// first just wrote, running both in one call flips all.Next twice.
    /// </summary>
    public void Wrong1()
    {
        if (Wrong.activeSelf)
        {
            // Hides the on-screen countdown by looking up an object named Timer rather than going
            // through t.
            GameObject.Find("Timer").GetComponent<Text>().enabled = false;
            TimerStart = false;
            conti.isRight = false;
            // When all.Next is false the num1 side is changed below, and the turn passes to Num2,
            // marked by its larger scale.
            if (!all.Next)
            {
                all.Next = true;
                GameObject.Find("Num2").transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);

                GameObject.Find("Num1").transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);

                conti.SwitchOn = true;

                //反方向方向问题
                if (GameObject.Find("YNum") == null)
                {
                    // Without a YNum object, the played value comes from the Num1 sprite. The
                    // matching conti.Num1 to Num6 sprite gives the amount n taken off allNum1, and
                    // JianCe1 is set. If xiang was set, n is added back, so the count is
                    // unchanged. With Num3 and xiang false, allNum1 drops by 3; with xiang true it
                    // stays the same. xiang is cleared either way.
                    if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == conti.Num1)
                    {
                        num1.allNum1 = (num1.allNum1 - 1);
                        num1.JianCe1 = true;
                        if (num1.xiang == true)
                        {
                            num1.allNum1 = (num1.allNum1 + 1);
                            num1.xiang = false;
                        }

                        else

                        {
                            num1.xiang = false;
                        }
                    }
                    if(GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == conti.Num2)
                    {
                        num1.allNum1 = (num1.allNum1 - 2);
                        num1.JianCe1 = true;
                        if(num1.xiang == true)
                        {
                            num1.allNum1 = (num1.allNum1 + 2);
                            num1.xiang = false;
                        }
                        else

                        {
                            num1.xiang = false;
                        }

                    }
                    if(GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == conti.Num3)
                    {
                        num1.allNum1 = (num1.allNum1 - 3);
                        num1.JianCe1 = true;
                        if(num1.xiang == true)
                        {
                            num1.allNum1 = (num1.allNum1 + 3);
                            num1.xiang = false;
                        }
                        else
                        {
                            num1.xiang = false;
                        }

                    }
                    if(GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == conti.Num4)
                    {
                        num1.allNum1 = (num1.allNum1 - 4);
                        num1.JianCe1 = true;
                        if(num1.xiang == true)
                        {
                            num1.allNum1 = (num1.allNum1 + 4);
                            num1.xiang = false;
                        }
                        else

                        {
                            num1.xiang = false;
                        }

                    }
                    if(GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == conti.Num5)
                    {
                        num1.allNum1 = (num1.allNum1 - 5);
                        num1.JianCe1 = true;
                        if (num1.xiang == true)
                        {
                            num1.allNum1 = (num1.allNum1 + 5);
                            num1.xiang = false;
                        }
                        else

                        {
                            num1.xiang = false;
                        }

                    }
                    if(GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == conti.Num6)
                    {
                        num1.allNum1 = (num1.allNum1 - 6);
                        num1.JianCe1 = true;
                        if(num1.xiang == true)
                        {
                            num1.allNum1 = (num1.allNum1 + 6);
                            num1.xiang = false;
                        }
                        else {
                            num1.xiang = false;
                        }


                    }


                    
                }

                else

                {

                    // When YNum exists, its sprite decides the amount instead, and the amount is
                    // always subtracted with no xiang check. A YNum showing conti.Num4 lowers
                    // allNum1 by 4.
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == conti.Num1)
                    {
                        num1.allNum1 = (num1.allNum1 - 1);
                        num1.JianCe1 = true;
                    }
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == conti.Num2)
                    {
                        num1.allNum1 = (num1.allNum1 - 2);
                        num1.JianCe1 = true;

                    }
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == conti.Num3)
                    {
                        num1.allNum1 = (num1.allNum1 - 3);
                        num1.JianCe1 = true;

                    }
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == conti.Num4)
                    {
                        num1.allNum1 = (num1.allNum1 - 4);
                        num1.JianCe1 = true;

                    }
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == conti.Num5)
                    {
                        num1.allNum1 = (num1.allNum1 - 5);
                        num1.JianCe1 = true;

                    }
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == conti.Num6)
                    {
                        num1.allNum1 = (num1.allNum1 - 6);
                        num1.JianCe1 = true;


                    }
                }



                // Y is destroyed together with YNum, so an active Y must exist whenever YNum does.
                // Otherwise Find returns null and the .gameObject access throws before YNum is
                // removed.
                if (GameObject.Find("YNum")!= null)
                {
                    Destroy(GameObject.Find("Y").gameObject);
                    Destroy(GameObject.Find("YNum").gameObject);
                }


                     // Hiding Wrong makes later calls skip this block until it is shown again, and
                     // clearing xiang on both sides starts the next turn without it.
                     Right.SetActive(false);
                     Wrong.SetActive(false);
                     num1.xiang = false;
                     num2.xiang = false;




            }
            else
            {
                // When all.Next is true the num2 side is changed and the turn goes back to Num1,
                // which gets the larger scale.
                all.Next = false;

                GameObject.Find("Num1").transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);

                GameObject.Find("Num2").transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);

                conti.SwitchOn = true;

                //添加反方向，错了之后所选数字所在指针方向
                if (GameObject.Find("YNum") == null)
                {
                    // This follows the num1 rule but compares against conti.Num11 to Num66,
                    // changes allNum2 and sets JianCe. For example, a Num2 sprite equal to
                    // conti.Num55 with xiang set takes 5 off and adds it back, leaving allNum2
                    // unchanged.
                    if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == conti.Num11)
                    {
                        num2.allNum2 = (num2.allNum2 - 1);
                        num2.JianCe = true;
                        if(num2.xiang == true)
                        {
                            num2.allNum2 = (num2.allNum2 + 1);
                            num2.xiang = false;
                        }
                        else
                        {
                            num2.xiang = false;
                        }
                    }
                    if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == conti.Num22)
                    {
                        num2.allNum2 = (num2.allNum2 - 2);
                        num2.JianCe = true;
                        if(num2.xiang == true)
                        {
                            num2.allNum2 = (num2.allNum2 + 2);
                            num2.xiang = false;
                        }
                        else

                        {
                            num2.xiang = false;
                        }
                    }
                    if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == conti.Num33)
                    {
                        num2.allNum2 = (num2.allNum2 - 3);
                        num2.JianCe = true;
                        if (num2.xiang == true)
                        {
                            num2.allNum2 = (num2.allNum2 + 3);
                            num2.xiang = false;
                        }
                        else

                        {
                            num2.xiang = false;
                        }
                    }
                    if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == conti.Num44)
                    {
                        num2.allNum2 = (num2.allNum2 - 4);
                        num2.JianCe = true;
                        if (num2.xiang == true)
                        {
                            num2.allNum2 = (num2.allNum2 + 4);
                            num2.xiang = false;
                        }
                        else

                        {
                            num2.xiang = false;
                        }
                    }
                    if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == conti.Num55)
                    {
                        num2.allNum2 = (num2.allNum2 - 5);
                        num2.JianCe = true;
                        if (num2.xiang == true)
                        {
                            num2.xiang = false;
                            num2.allNum2 = (num2.allNum2 + 5);
                        }
                        else

                        {
                            num2.xiang = false;
                        }
                    }
                    if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == conti.Num66)
                    {
                        num2.allNum2 = (num2.allNum2 - 6);
                        num2.JianCe = true;
                        if (num2.xiang == true)
                        {
                            num2.xiang = false;
                            num2.allNum2 = (num2.allNum2 + 6);
                        }
                        else

                        {
                            num2.xiang = false;
                        }
                    }
                }
                else

                {
                    // With YNum present the subtraction always happens, as on the num1 side, so a
                    // YNum showing conti.Num22 lowers allNum2 by 2.
                    if(GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == conti.Num11)
                    {
                        num2.allNum2 = (num2.allNum2 - 1);
                        num2.JianCe = true;
                    }
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == conti.Num22)
                    {
                        num2.allNum2 = (num2.allNum2 - 2);
                        num2.JianCe = true;
                    }
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == conti.Num33)
                    {
                        num2.allNum2 = (num2.allNum2 - 3);
                        num2.JianCe = true;
                    }
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == conti.Num44)
                    {
                        num2.allNum2 = (num2.allNum2 - 4);
                        num2.JianCe = true;
                    }
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == conti.Num55)
                    {
                        num2.allNum2 = (num2.allNum2 - 5);
                        num2.JianCe = true;
                    }
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == conti.Num66)
                    {
                        num2.allNum2 = (num2.allNum2 - 6);
                        num2.JianCe = true;
                    }
                }
                // Same Y and YNum cleanup as above, again relying on Y existing whenever YNum
                // does.
                if (GameObject.Find("YNum")!= null)
                {
                    Destroy(GameObject.Find("Y").gameObject);
                    Destroy(GameObject.Find("YNum").gameObject);
                }

                    Right.SetActive(false);
                    Wrong.SetActive(false);
                    num1.xiang = false;
                    num2.xiang = false;

            }

            // Repeats the reset after either branch, so xiang ends cleared on both sides whichever
            // branch ran.
            num1.xiang = false;
            num2.xiang = false;


        }

        // Runs after the wrong-answer block rather than in place of it, and sees all.Next as that
        // block left it.
        if(Switch2.activeSelf)
        {
            GameObject.Find("Timer").GetComponent<Text>().enabled = false;
            TimerStart = false;

            // Marks the result as right, the opposite of the Wrong block, then swaps turns the
            // same way but leaves allNum1 and allNum2 alone.
            conti.isRight = true;

            if (!all.Next)
            {
                all.Next = true;

                GameObject.Find("Num2").transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);

                GameObject.Find("Num1").transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);

                conti.SwitchOn = true;

               

                // Hiding Switch1 and Switch2 makes later calls skip this block. SwitchNum and
                // SwitchNumWord must both exist and be active, or the .gameObject access on a null
                // Find result throws.
                Switch1.SetActive(false);

                Switch2.SetActive(false);

                
                Destroy(GameObject.Find("SwitchNum").gameObject);
                Destroy(GameObject.Find("SwitchNumWord").gameObject);
               

            }
            else
            {
                // Mirrors the branch above: the turn returns to Num1 and the same switch objects
                // are hidden or destroyed.
                all.Next = false;

                GameObject.Find("Num1").transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);

                GameObject.Find("Num2").transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);

                conti.SwitchOn = true;

                Switch1.SetActive(false);

                Switch2.SetActive(false);

                
                Destroy(GameObject.Find("SwitchNum").gameObject);
                Destroy(GameObject.Find("SwitchNumWord").gameObject);

            }

        }
    }
}
