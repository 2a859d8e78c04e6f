/*
 * Shows a hint panel for the square that the acting piece stands on, and settles the turn after a
 * wrong answer or a switch. Start caches the scene's timer, piece, manager and canvas scripts, and
 * splits the text asset on '-' into entries. QiuZhu maps the acting piece's position through
 * allScr.children to an entry, splits that entry on '|' and shows fields 1 and 2, unless the
 * square value is in an excluded list. When Wrong or Switch2 is showing, the same call stops the
 * timer, flips allScr.Next and swaps the piece scales; for Wrong it also moves the piece back by
 * the value of its step sprite. Update closes the panel on a left click.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class CreatScr: MonoBehaviour{
    /// <summary>
    /// Entries shown by QiuZhu, copied from m_txtdata in Start. Its inspector size must be at least
    /// the number of '-'-separated entries, or Start throws IndexOutOfRangeException.
    /// </summary>
    public string[] m_trantxt;
    /// <summary>
    /// Raw entries from the text asset. QiuZhu copies the entry for the current square from here
    /// into m_trantxt before splitting it.
    /// </summary>
    private string[] m_txtdata;
    private NumTurn numTurnScr;
    private NumTurn1 numTurnScr1;
    private ALL allScr;
    private Timer timerScr;
    /// <summary>
    /// Public, but Start overwrites it with the Conti on the object named Canvas. It supplies the
    /// sprites Num1..Num6 and Num11..Num66 compared below, and the SwitchOn and isRight flags.
    /// </summary>
    public Conti contiScr;

    public GameObject Txt;
    public GameObject Txt2;
    public GameObject QiuZhuPlane;
    /// <summary>
    /// QiuZhu picks the wrong-answer handling or the switch handling by whether Wrong or Switch2 is
    /// active, and hides these objects again when it is done.
    /// </summary>
    public GameObject Wrong;
    public GameObject Right;
    public GameObject Switch1;
    public GameObject Switch2;

    public TextAsset text;

     /// <summary>
     /// Objects are looked up by name, so Timer, Num1, Num2, GameManager and Canvas must each exist
     /// with the named component; otherwise later calls dereference null.
     /// </summary>
     private void Start()
    {   
        timerScr = GameObject.Find("Timer").GetComponent<Timer>();
        numTurnScr = GameObject.Find("Num1").GetComponent<NumTurn>();
        numTurnScr1 = GameObject.Find("Num2").GetComponent<NumTurn1>();
        allScr = GameObject.Find("GameManager").GetComponent<ALL>();
        contiScr = GameObject.Find("Canvas").GetComponent<Conti>();

        // Example: text 'a|b|c-d|e|f' gives two entries; entry 1 later splits into 'd', 'e', 'f',
        // and the panel shows 'e' and 'f'.
        m_txtdata = text.text.Split('-');
        for (int i = 0; i < m_txtdata.Length; i++)
        {
            m_trantxt[i] = m_txtdata[i];
        }

    }
    void Update()
    {
        // Once open, the hint panel stays up until the next left button press anywhere, which
        // hides it.
        if (QiuZhuPlane.activeSelf)
        {
            if (Input.GetMouseButtonDown(0))
            {
                QiuZhuPlane.SetActive(false);
            }

        }

    }
    /// <summary>
    /// Takes no arguments. allScr.Next picks the acting piece: when false it is Num1 with allNum1,
    /// when true it is Num2 with allNum2. The panel opens only while the Timer's Text component is
    /// enabled.
    /// </summary>
    public void QiuZhu() {
        if (!allScr.Next)
        {
            if (GameObject.Find("Timer").GetComponent<Text>().enabled == true)
            {
                // allNum1 is the piece position, and children maps it to an entry index; for
                // example, allNum1 = 5 with children[5] = 37 reads entry 37. The entry must hold
                // at least three '|' fields, because fields 1 and 2 are read.
                m_trantxt[allScr.children[numTurnScr.allNum1]] = m_txtdata[allScr.children[numTurnScr.allNum1]];
                string[] strs = m_trantxt[allScr.children[numTurnScr.allNum1]].Split('|');
                // The listed children values get no panel, though the split above has still run
                // for them.
                if (allScr.children[numTurnScr.allNum1] != 190 && allScr.children[numTurnScr.allNum1] != 191 && allScr.children[numTurnScr.allNum1] != 192 && allScr.children[numTurnScr.allNum1] != 210
                   && allScr.children[numTurnScr.allNum1] != 211 && allScr.children[numTurnScr.allNum1] != 212 && allScr.children[numTurnScr.allNum1] != 225 && allScr.children[numTurnScr.allNum1] != 226
                    && allScr.children[numTurnScr.allNum1] != 227 && allScr.children[numTurnScr.allNum1] != 280 && allScr.children[numTurnScr.allNum1] != 281 && allScr.children[numTurnScr.allNum1] != 282
                    && allScr.children[numTurnScr.allNum1] != 289 && allScr.children[numTurnScr.allNum1] != 293 && allScr.children[numTurnScr.allNum1] != 294 && allScr.children[numTurnScr.allNum1] != 295)
                {
                    QiuZhuPlane.SetActive(true);
                    Txt.GetComponent<Text>().text = strs[1];
                    Txt2.GetComponent<Text>().text = strs[2];
                }
            }

        }
        else {
            // Same steps as the Num1 branch, but for the Num2 piece and its allNum2 position.
            if (GameObject.Find("Timer").GetComponent<Text>().enabled == true)
            {
                m_trantxt[allScr.children[numTurnScr1.allNum2]] = m_txtdata[allScr.children[numTurnScr1.allNum2]];
                string[] strs = m_trantxt[allScr.children[numTurnScr1.allNum2]].Split('|');
                if (allScr.children[numTurnScr1.allNum2] != 190 && allScr.children[numTurnScr1.allNum2] != 191 && allScr.children[numTurnScr1.allNum2] != 192 && allScr.children[numTurnScr1.allNum2] != 210
                   && allScr.children[numTurnScr1.allNum2] != 211 && allScr.children[numTurnScr1.allNum2] != 212 && allScr.children[numTurnScr1.allNum2] != 225 && allScr.children[numTurnScr1.allNum2] != 226
                    && allScr.children[numTurnScr1.allNum2] != 227 && allScr.children[numTurnScr1.allNum2] != 280 && allScr.children[numTurnScr1.allNum2] != 281 && allScr.children[numTurnScr1.allNum2] != 282
                    && allScr.children[numTurnScr1.allNum2] != 289 && allScr.children[numTurnScr1.allNum2] != 293 && allScr.children[numTurnScr1.allNum2] != 294 && allScr.children[numTurnScr1.allNum2] != 295)
                {
                    QiuZhuPlane.SetActive(true);
                    Txt.GetComponent<Text>().text = strs[1];
                    Txt2.GetComponent<Text>().text = strs[2];
                }
            }

        }
        // This exclusion check indexes the square of the acting player, as the panel check above
        // does. It decides whether the wrong and switch handling runs at all.
        int square = allScr.Next ? numTurnScr1.allNum2 : numTurnScr.allNum1;
        if (allScr.children[square] != 190 && allScr.children[square] != 191 && allScr.children[square] != 192 && allScr.children[square] != 210
                   && allScr.children[square] != 211 && allScr.children[square] != 212 && allScr.children[square] != 225 && allScr.children[square] != 226
                    && allScr.children[square] != 227 && allScr.children[square] != 280 && allScr.children[square] != 281 && allScr.children[square] != 282
                    && allScr.children[square] != 289 && allScr.children[square] != 293 && allScr.children[square] != 294 && allScr.children[square] != 295)
        {
            // Wrong handling stops the timer, clears isRight, gives the turn to the other piece
            // and moves the acting piece back by its last step.
            if (Wrong.activeSelf)
            {
                // Disabling the Timer's Text also makes later QiuZhu calls skip the hint panel,
                // because both panel branches test it.
                GameObject.Find("Timer").GetComponent<Text>().enabled = false;
                timerScr.TimerStart = false;
                contiScr.isRight = false;
                if (!allScr.Next)
                {
                    // Next flips to true, so Num2 acts next; Num2 is scaled to 0.55 and Num1 to
                    // 0.45 to show the change.
                    allScr.Next = true;
                    GameObject.Find("Num2").transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
                    GameObject.Find("Num1").transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);
                    contiScr.SwitchOn = true;
                    // With no YNum object, the step is read from Num1's own sprite. When YNum
                    // exists, its sprite decides the step, and the Y and YNum objects are removed.
                    if (GameObject.Find("YNum") == null)
                    {
                        // Sprites Num1..Num6 subtract 1..6 from allNum1 and set JianCe1. If xiang
                        // was set, the same amount is added back. Example: allNum1 = 12 on Num4
                        // gives 8 when xiang is false, but stays 12 when xiang is true. xiang ends
                        // false either way.
                        if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == contiScr.Num1)
                        {
                            numTurnScr.allNum1 -= 1;
                            numTurnScr.JianCe1 = true;
                            if (numTurnScr.xiang)
                            {
                                numTurnScr.allNum1 += 1;
                                numTurnScr.xiang = false;
                            }
                            else
                                numTurnScr.xiang = false;
                        }
                        if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == contiScr.Num2)
                        {
                            numTurnScr.allNum1 -= 2;
                            numTurnScr.JianCe1 = true;
                            if (numTurnScr.xiang)
                            {
                                numTurnScr.allNum1 += 2;
                                numTurnScr.xiang = false;
                            }
                            else
                                numTurnScr.xiang = false;
                        }
                        if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == contiScr.Num3)
                        {
                            numTurnScr.allNum1 -= 3;
                            numTurnScr.JianCe1 = true;
                            if (numTurnScr.xiang)
                            {
                                numTurnScr.allNum1 += 3;
                                numTurnScr.xiang = false;
                            }
                            else
                                numTurnScr.xiang = false;
                        }
                        if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == contiScr.Num4)
                        {
                            numTurnScr.allNum1 -= 4;
                            numTurnScr.JianCe1 = true;
                            if (numTurnScr.xiang)
                            {
                                numTurnScr.allNum1 += 4;
                                numTurnScr.xiang = false;
                            }
                            else
                                numTurnScr.xiang = false;
                        }
                        if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == contiScr.Num5)
                        {
                            numTurnScr.allNum1 -= 5;
                            numTurnScr.JianCe1 = true;
                            if (numTurnScr.xiang)
                            {
                                numTurnScr.allNum1 += 5;
                                numTurnScr.xiang = false;
                            }
                            else
                                numTurnScr.xiang = false;
                        }
                        if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == contiScr.Num6)
                        {
                            numTurnScr.allNum1 -= 6;
                            numTurnScr.JianCe1 = true;
                            if (numTurnScr.xiang)
                            {
                                numTurnScr.allNum1 += 6;
                                numTurnScr.xiang = false;
                            }
                            else
                                numTurnScr.xiang = false;
                        }
                    }

                    else {
                        // This branch has no xiang add-back, so the YNum sprite's value is
                        // subtracted outright; for example, allNum1 = 12 with YNum showing Num2
                        // gives 10.
                        if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == contiScr.Num1)
                        {
                            numTurnScr.allNum1 -= 1;
                            numTurnScr.JianCe1 = true;
                        }
                        if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == contiScr.Num2)
                        {
                            numTurnScr.allNum1 -= 2;
                            numTurnScr.JianCe1 = true;
                        }
                        if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == contiScr.Num3)
                        {
                            numTurnScr.allNum1 -= 3;
                            numTurnScr.JianCe1 = true;
                        }
                        if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == contiScr.Num4)
                        {
                            numTurnScr.allNum1 -= 4;
                            numTurnScr.JianCe1 = true;
                        }
                        if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == contiScr.Num5)
                        {
                            numTurnScr.allNum1 -= 5;
                            numTurnScr.JianCe1 = true;
                        }
                        if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == contiScr.Num6)
                        {
                            numTurnScr.allNum1 -= 6;
                            numTurnScr.JianCe1 = true;
                        }
                        // Y and YNum must both exist here, because a null result from Find would
                        // throw on .gameObject.
                        Destroy(GameObject.Find("Y").gameObject);
                        Destroy(GameObject.Find("YNum").gameObject);
                    }
                    if (GameObject.Find("YNum") != null) 
                    {
                        Destroy(GameObject.Find("Y").gameObject);
                        Destroy(GameObject.Find("YNum").gameObject);
                    }
                    // Hides the Conti's Right object and Wrong, so the wrong handling does not run
                    // again on the next call.
                    contiScr.Right.SetActive(false);
                    Wrong.SetActive(false);
                    numTurnScr.xiang = false;
                    numTurnScr1.xiang = false;
                }
                else
                {
                    // Mirrors the branch above with the roles swapped. Next becomes false, Num1 is
                    // enlarged, and Num2's sprites Num11..Num66 subtract 1..6 from allNum2,
                    // setting JianCe rather than JianCe1.
                    allScr.Next = false;
                    GameObject.Find("Num1").transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
                    GameObject.Find("Num2").transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);
                    contiScr.SwitchOn = true;
                    if (GameObject.Find("YNum") == null)
                    {
                        // Example: allNum2 = 20 on Num55 gives 15 when xiang is false; when xiang
                        // is true it goes to 15 and then back to 20.
                        if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == contiScr.Num11)
                        {
                            numTurnScr1.allNum2 -= 1;
                            numTurnScr1.JianCe = true;
                            if (numTurnScr1.xiang)
                            {
                                numTurnScr1.allNum2 += 1;
                                numTurnScr1.xiang = false;
                            }
                            else
                                numTurnScr1.xiang = false;
                        }
                        if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == contiScr.Num22)
                        {
                            numTurnScr1.allNum2 -= 2;
                            numTurnScr1.JianCe = true;
                            if (numTurnScr1.xiang)
                            {
                                numTurnScr1.allNum2 += 2;
                                numTurnScr1.xiang = false;
                            }
                            else
                                numTurnScr1.xiang = false;
                        }
                        if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == contiScr.Num33)
                        {
                            numTurnScr1.allNum2 -= 3;
                            numTurnScr1.JianCe = true;
                            if (numTurnScr1.xiang)
                            {
                                numTurnScr1.allNum2 += 3;
                                numTurnScr1.xiang = false;
                            }
                            else
                                numTurnScr1.xiang = false;
                        }
                        if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == contiScr.Num44)
                        {
                            numTurnScr1.allNum2 -= 4;
                            numTurnScr1.JianCe = true;
                            if (numTurnScr1.xiang)
                            {
                                numTurnScr1.allNum2 += 4;
                                numTurnScr1.xiang = false;
                            }
                            else
                                numTurnScr1.xiang = false;
                        }
                        if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == contiScr.Num55)
                        {
                            numTurnScr1.allNum2 -= 5;
                            numTurnScr1.JianCe = true;
                            if (numTurnScr1.xiang)
                            {
                                numTurnScr1.xiang = false;
                                numTurnScr1.allNum2 += 5;
                            }
                            else
                                numTurnScr1.xiang = false;
                        }
                        if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == contiScr.Num66)
                        {
                            numTurnScr1.allNum2 -= 6;
                            numTurnScr1.JianCe = true;
                            if (numTurnScr1.xiang)
                            {
                                numTurnScr1.xiang = false;
                                numTurnScr1.allNum2 += 6;
                            }
                            else
                                numTurnScr1.xiang = false;
                        }
                    }

                    else {
                        // As in the Num1 branch, YNum's value is subtracted with no add-back.
                        if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == contiScr.Num11)
                        {
                            numTurnScr1.allNum2 -= 1;
                            numTurnScr1.JianCe = true;
                        }
                        if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == contiScr.Num22)
                        {
                            numTurnScr1.allNum2 -= 2;
                            numTurnScr1.JianCe = true;
                        }
                        if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == contiScr.Num33)
                        {
                            numTurnScr1.allNum2 -= 3;
                            numTurnScr1.JianCe = true;
                        }
                        if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == contiScr.Num44)
                        {
                            numTurnScr1.allNum2 -= 4;
                            numTurnScr1.JianCe = true;
                        }
                        if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == contiScr.Num55)
                        {
                            numTurnScr1.allNum2 -= 5;
                            numTurnScr1.JianCe = true;
                        }
                        if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == contiScr.Num66)
                        {
                            numTurnScr1.allNum2 -= 6;
                            numTurnScr1.JianCe = true;
                        }
                        Destroy(GameObject.Find("Y").gameObject);
                        Destroy(GameObject.Find("YNum").gameObject);
                    }
                    if (GameObject.Find("YNum") != null)
                    {
                        Destroy(GameObject.Find("Y").gameObject);
                        Destroy(GameObject.Find("YNum").gameObject);
                    }
                    Right.SetActive(false);
                    Wrong.SetActive(false);
                    numTurnScr.xiang = false;
                    numTurnScr1.xiang = false;
                }
                // Both xiang flags end false, whichever side was handled.
                numTurnScr.xiang = false;
                numTurnScr1.xiang = false;


            }
            // Switch handling stops the timer and hands over the turn like the wrong path, but it
            // sets isRight and leaves both positions unchanged. If Wrong was also active, the
            // block above has already flipped Next, so this block flips it back.
            if (Switch2.activeSelf)
            {
                GameObject.Find("Timer").GetComponent<Text>().enabled = false;
                    timerScr.TimerStart = false;
                // isRight is set to true here, while the wrong path sets it to false; Conti reads
                // this flag together with SwitchOn.
                contiScr.isRight = true;
                if (!allScr.Next)
                {   
                    allScr.Next = true;
                    GameObject.Find("Num2").transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
                    GameObject.Find("Num1").transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);
                    contiScr.SwitchOn = true;
                    Switch1.SetActive(false);
                    Switch2.SetActive(false);
                    // SwitchNum and SwitchNumWord must exist while Switch2 is active, because
                    // their Find results are dereferenced without a check.
                    Destroy(GameObject.Find("SwitchNum").gameObject);
                    Destroy(GameObject.Find("SwitchNumWord").gameObject);
                }
                else
                {   
                    // Next was true, so the turn returns to Num1, which is enlarged while Num2 is
                    // shrunk.
                    allScr.Next = false;
                    GameObject.Find("Num1").transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
                    GameObject.Find("Num2").transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);
                    contiScr.SwitchOn = true;
                    Switch1.SetActive(false);
                    Switch2.SetActive(false);
                    Destroy(GameObject.Find("SwitchNum").gameObject);
                    Destroy(GameObject.Find("SwitchNumWord").gameObject);
                } 
            }
        }
    }
}
