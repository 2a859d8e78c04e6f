/*
 * Turns mouse releases over four on-screen controls into turn changes and total edits for two
 * counters. Each frame, Update casts a ray from the mouse through the main camera and tests the
 * Right, Wrong, Switch1 and Switch2 colliders in that order. A release over one of them hides the
 * Timer text, stops the timer and closes QiuZhuPlane. It then flips all.Next and swaps which of
 * Num1 and Num2 is drawn larger. The totals live in NumTurn.allNum1 and NumTurn1.allNum2: Wrong
 * subtracts a shown value, Switch1 adds SwitchNum's value, and JianCe1 or JianCe is raised after
 * each change.
 */
using UnityEngine;
using UnityEngine.UI;
public class Conti : MonoBehaviour
{
    /// <summary>
    /// Replaced in Start by the ALL on GameManager. Its Next flag chooses which counter a click
    /// acts on: num1 when false and num2 when true.
    /// </summary>
    public ALL all;
    /// <summary>
    /// num1 is the NumTurn on Num1 and num2 is the NumTurn1 on Num2. Start replaces both.
    /// </summary>
    public NumTurn num1;
    public NumTurn1 num2;
    public Timer timer;
    /// <summary>
    /// These objects are hidden once a choice is made. Their colliders below are not looked up in
    /// Start, so they must be assigned in the inspector or Update throws on the first frame.
    /// </summary>
    public GameObject Right;
    public GameObject Wrong;
    public GameObject Switch1;
    public GameObject Switch2;
    public Collider colRight;
    public Collider colWrong;
    public Collider colSwitch1;
    public Collider colSwitch2;
    /// <summary>
    /// Compared by reference against the sprite on Num1, YNum or SwitchNum to get a value from 1 to
    /// 6 for num1.allNum1.
    /// </summary>
    public Sprite Num1;
    public Sprite Num2;
    public Sprite Num3;
    public Sprite Num4;
    public Sprite Num5;
    public Sprite Num6;
    /// <summary>
    /// The same mapping for the Num2 side, giving values 1 to 6 for num2.allNum2.
    /// </summary>
    public Sprite Num11;
    public Sprite Num22;
    public Sprite Num33;
    public Sprite Num44;
    public Sprite Num55;
    public Sprite Num66;
    /// <summary>
    /// Closed by every handler if it is open.
    /// </summary>
    public GameObject QiuZhuPlane;
    /// <summary>
    /// Right and Switch2 set this true, Wrong sets it false, and Switch1 leaves it unchanged.
    /// </summary>
    public bool isRight = true;
    /// <summary>
    /// Every handler sets this to true; nothing in this class sets it to false.
    /// </summary>
    public bool SwitchOn = true;
    /// <summary>
    /// Wrn is set when Wrong is chosen while all.Next is true, and Wrn1 when all.Next is false.
    /// Neither is cleared here.
    /// </summary>
    public bool Wrn = false;
    public bool Wrn1 = false;
    /// <summary>
    /// The scene must contain active objects named GameManager, Num1, Num2 and Timer that carry
    /// these components. Otherwise Find returns null and GetComponent throws.
    /// </summary>
    void Start()
    {
        all = GameObject.Find("GameManager").GetComponent<ALL>();
        num1 = GameObject.Find("Num1").GetComponent<NumTurn>();
        num2 = GameObject.Find("Num2").GetComponent<NumTurn1>();
        timer = GameObject.Find("Timer").GetComponent<Timer>();
    }

    // 这里担心触发优先级的问题
    void Update()
    {
        // Collider.Raycast tests only the one collider, so other objects in front do not block it.
        // Hits farther than 100 units are ignored.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        // Right全部是改变相同
        if (colRight.Raycast(ray, out hit, 100.0f))
        {
            // GetMouseButtonUp is true only on the frame of release, so a handler runs once per
            // click. The pointer must be over the collider at that moment.
            if (Input.GetMouseButtonUp(0))
            {
                // Every handler starts this way, so neither the timer nor the help panel stays up
                // after a choice.
                GameObject.Find("Timer").GetComponent<Text>().enabled = false;
                timer.TimerStart = false;
                if (QiuZhuPlane.activeSelf == true)
                {
                    QiuZhuPlane.SetActive(false);
                }
                // Records that the last choice was Right.
                isRight = true;
                // 下一面判断
                if (all.Next == false)
                {
                    // 改变all.Next
                    all.Next = true;
                    // The side about to act is drawn at 0.55 and the other at 0.45. Here Num2
                    // becomes the larger one, matching all.Next now being true.
                    GameObject.Find("Num2").transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
                    GameObject.Find("Num1").transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);
                    // 打开可以接，换的可以接
                    SwitchOn = true;

                    // 关掉选择框
                    Right.SetActive(false);
                    Wrong.SetActive(false);
                }
                // 当前面判断
                else
                {
                    // 改变all.Next
                    all.Next = false;
                    // Swaps back so Num1 is the larger one while all.Next is false.
                    GameObject.Find("Num1").transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
                    GameObject.Find("Num2").transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);
                    // 打开可以接，换的可以接
                    SwitchOn = true;

                    // 关掉选择框
                    Right.SetActive(false);
                    Wrong.SetActive(false);
                }
                // Y is destroyed together with YNum, so Y must exist whenever YNum does. Otherwise
                // Find returns null and .gameObject throws.
                if (GameObject.Find("YNum") != null)
                {
                    Destroy(GameObject.Find("Y").gameObject);
                    Destroy(GameObject.Find("YNum").gameObject);
                }
                // Right clears xiang on both counters, so the Wrong handler's refund applies only
                // to a choice made since the last reset.
                num1.xiang = false;
                num2.xiang = false;
            }
        }
        // Runs after the Right check in the same frame, so it reads all.Next as that check left
        // it. The branch taken decides which counter is charged.
        if (colWrong.Raycast(ray, out hit, 100.0f))
        {
            if (Input.GetMouseButtonUp(0))
            {
                GameObject.Find("Timer").GetComponent<Text>().enabled = false;
                timer.TimerStart = false;
                if(QiuZhuPlane.activeSelf == true)
                {
                    QiuZhuPlane.SetActive(false);
                }
                isRight = false;
                if (all.Next == false)
                {
                    all.Next = true;
                    GameObject.Find("Num2").transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
                    GameObject.Find("Num1").transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);
                    SwitchOn = true;
                    // Marks that the Num1 side answered Wrong.
                    Wrn1 = true;
                    // With no YNum present, the penalty comes from the active marker's own sprite.
                    // Otherwise it comes from YNum's sprite.
                    if (GameObject.Find("YNum") == null)
                    {
                        // Sprite references map to values 1 to 6. For example, sprite Num3 with
                        // allNum1 at 10 leaves 7 and raises JianCe1. If num1.xiang was true, the 3
                        // is added back, so the total stays 10 and only the flag changes.
                        if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == Num1)
                        {
                            num1.allNum1 = num1.allNum1 - 1;
                            num1.JianCe1 = true;
                            if (num1.xiang == true)
                            {
                                num1.allNum1 = num1.allNum1 + 1;
                                num1.xiang = false;
                            }
                            else
                            {
                                num1.xiang = false;
                            }
                        }
                        if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == Num2)
                        {
                            // In the branches for 2 to 6, Count also records the matched value.
                            num1.Count = 2;
                            num1.allNum1 = num1.allNum1 - 2;
                            num1.JianCe1 = true;
                            if (num1.xiang == true)
                            {
                                num1.allNum1 = num1.allNum1 + 2;
                                num1.xiang = false;
                            }
                            else
                            {
                                num1.xiang = false;
                            }
                        }
                        if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == Num3)
                        {
                            num1.Count = 3;
                            num1.allNum1 = num1.allNum1 - 3;
                            num1.JianCe1 = true;
                            if (num1.xiang == true)
                            {
                                num1.allNum1 = num1.allNum1 + 3;
                                num1.xiang = false;
                            }
                            else
                            {
                                num1.xiang = false;
                            }
                        }
                        if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == Num4)
                        {
                            num1.Count = 4;
                            num1.allNum1 = num1.allNum1 - 4;
                            num1.JianCe1 = true;
                            if (num1.xiang == true)
                            {
                                num1.allNum1 = num1.allNum1 + 4;
                                num1.xiang = false;
                            }
                            else
                            {
                                num1.xiang = false;
                            }
                        }
                        if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == Num5)
                        {
                            num1.Count = 5;
                            num1.allNum1 = num1.allNum1 - 5;
                            num1.JianCe1 = true;
                            if (num1.xiang == true)
                            {
                                num1.allNum1 = num1.allNum1 + 5;
                                num1.xiang = false;
                            }
                            else
                            {
                                num1.xiang = false;
                            }
                        }
                        if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == Num6)
                        {
                            num1.Count = 6;
                            num1.allNum1 = num1.allNum1 - 6;
                            num1.JianCe1 = true;
                            if (num1.xiang == true)
                            {
                                num1.allNum1 = num1.allNum1 + 6;
                                num1.xiang = false;
                            }
                            else
                            {
                                num1.xiang = false;
                            }
                        }
                    }
                    else
                    {
                        // YNum's value is subtracted without the xiang refund. Both Y and YNum are
                        // removed afterwards.
                        if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == Num1)
                        {
                            num1.allNum1 = num1.allNum1 - 1;
                            num1.JianCe1 = true;
                        }
                        if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == Num2)
                        {
                            num1.allNum1 = num1.allNum1 - 2;
                            num1.JianCe1 = true;
                        }
                        if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == Num3)
                        {
                            num1.allNum1 = num1.allNum1 - 3;
                            num1.JianCe1 = true;
                        }
                        if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == Num4)
                        {
                            num1.allNum1 = num1.allNum1 - 4;
                            num1.JianCe1 = true;
                        }
                        if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == Num5)
                        {
                            num1.allNum1 = num1.allNum1 - 5;
                            num1.JianCe1 = true;
                        }
                        if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == Num6)
                        {
                            num1.allNum1 = num1.allNum1 - 6;
                            num1.JianCe1 = true;
                        }
                        Destroy(GameObject.Find("Y").gameObject);
                        Destroy(GameObject.Find("YNum").gameObject);
                    }
                    // Destroy takes effect only at the end of the frame, so Find can still return
                    // Y and YNum here even after the branch above destroyed them.
                    if (GameObject.Find("YNum") != null)
                    {
                        Destroy(GameObject.Find("Y").gameObject);
                        Destroy(GameObject.Find("YNum").gameObject);
                    }
                    // Closes the Right and Wrong choices and clears both xiang flags, the same way
                    // the Right handler ends.
                    Right.SetActive(false);
                    Wrong.SetActive(false);
                    num1.xiang = false;
                    num2.xiang = false;
                }
                else
                {
                    // all.Next was true, so the Num2 side is charged and Num1 becomes the larger
                    // marker again.
                    all.Next = false;
                    GameObject.Find("Num1").transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
                    GameObject.Find("Num2").transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);
                    SwitchOn = true;
                    // Marks that the Num2 side answered Wrong.
                    Wrn = true;

                    // 这两个都选过之后YNum就不存在 之前判断时的错误
                    if (GameObject.Find("YNum") == null)
                    {
                        // Uses the same mapping with Num11 to Num66. For example, Num55 with
                        // allNum2 at 8 leaves 3. If num2.xiang was true, the 5 is returned and the
                        // total stays 8.
                        if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == Num11)
                        {
                            num2.allNum2 = num2.allNum2 - 1;
                            num2.JianCe = true;
                            if (num2.xiang == true)
                            {
                                num2.allNum2 = num2.allNum2 + 1;
                                num2.xiang = false;
                            }
                            else
                            {
                                num2.xiang = false;
                            }
                        }
                        if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == Num22)
                        {
                            num2.Count = 2;
                            num2.allNum2 = num2.allNum2 - 2;
                            num2.JianCe = true;
                            if (num2.xiang == true)
                            {
                                num2.allNum2 = num2.allNum2 + 2;
                                num2.xiang = false;
                            }
                            else
                            {
                                num2.xiang = false;
                            }
                        }
                        if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == Num33)
                        {
                            num2.Count = 3;
                            num2.allNum2 = num2.allNum2 - 3;
                            num2.JianCe = true;
                            if (num2.xiang == true)
                            {
                                num2.allNum2 = num2.allNum2 + 3;
                                num2.xiang = false;
                            }
                            else
                            {
                                num2.xiang = false;
                            }
                        }
                        if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == Num44)
                        {
                            num2.Count = 4;
                            num2.allNum2 = num2.allNum2 - 4;
                            num2.JianCe = true;
                            if (num2.xiang == true)
                            {
                                num2.allNum2 = num2.allNum2 + 4;
                                num2.xiang = false;
                            }
                            else
                            {
                                num2.xiang = false;
                            }
                        }
                        if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == Num55)
                        {
                            num2.Count = 5;
                            num2.allNum2 = num2.allNum2 - 5;
                            num2.JianCe = true;
                            if (num2.xiang == true)
                            {
                                num2.xiang = false;
                                num2.allNum2 = num2.allNum2 + 5;
                            }
                            else
                            {
                                num2.xiang = false;
                            }
                        }
                        if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == Num66)
                        {
                            num2.Count = 6;
                            num2.allNum2 = num2.allNum2 - 6;
                            num2.JianCe = true;
                            if (num2.xiang == true)
                            {
                                num2.xiang = false;
                                num2.allNum2 = num2.allNum2 + 6;
                            }
                            else
                            {
                                num2.xiang = false;
                            }
                        }
                    }
                    else
                    {
                        // YNum's value is charged to allNum2 with no refund. Y and YNum are then
                        // removed.
                        if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == Num11)
                        {
                            num2.allNum2 = num2.allNum2 - 1;
                            num2.JianCe = true;
                        }
                        if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == Num22)
                        {
                            num2.allNum2 = num2.allNum2 - 2;
                            num2.JianCe = true;
                        }
                        if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == Num33)
                        {
                            num2.allNum2 = num2.allNum2 - 3;
                            num2.JianCe = true;
                        }
                        if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == Num44)
                        {
                            num2.allNum2 = num2.allNum2 - 4;
                            num2.JianCe = true;
                        }
                        if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == Num55)
                        {
                            num2.allNum2 = num2.allNum2 - 5;
                            num2.JianCe = true;
                        }
                        if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == Num66)
                        {
                            num2.allNum2 = num2.allNum2 - 6;
                            num2.JianCe = true;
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
                    num1.xiang = false;
                    num2.xiang = false;
                }
                // Runs after either branch, so both xiang flags end false whichever side was
                // charged.
                num1.xiang = false;
                num2.xiang = false;
            }
        }
        // Switch1 adds, rather than subtracts, SwitchNum's value to the counter of the side whose
        // turn it was. It then removes SwitchNum and SwitchNumWord. Both objects must exist when
        // it is clicked, because a null Find makes .gameObject throw.
        if (colSwitch1.Raycast(ray, out hit, 100.0f))
        {
            if (Input.GetMouseButtonUp(0))
            {
                GameObject.Find("Timer").GetComponent<Text>().enabled = false;
                timer.TimerStart = false;
                if (QiuZhuPlane.activeSelf == true)
                {
                    QiuZhuPlane.SetActive(false);
                }
                if (all.Next == false)
                {
                    // 改变all.Next
                    all.Next = true;
                    GameObject.Find("Num2").transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
                    GameObject.Find("Num1").transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);
                    // 打开可以接，换的可以接
                    SwitchOn = true;
                    // For example, SwitchNum showing Num4 with allNum1 at 5 raises it to 9 and
                    // sets JianCe1.
                    if (GameObject.Find("SwitchNum").GetComponent<SpriteRenderer>().sprite == Num1)
                    {
                        num1.allNum1 = num1.allNum1 + 1;
                        num1.JianCe1 = true;
                    }
                    if (GameObject.Find("SwitchNum").GetComponent<SpriteRenderer>().sprite == Num2)
                    {
                        num1.allNum1 = num1.allNum1 + 2;
                        num1.JianCe1 = true;
                    }
                    if (GameObject.Find("SwitchNum").GetComponent<SpriteRenderer>().sprite == Num3)
                    {
                        num1.allNum1 = num1.allNum1 + 3;
                        num1.JianCe1 = true;
                    }
                    if (GameObject.Find("SwitchNum").GetComponent<SpriteRenderer>().sprite == Num4)
                    {
                        num1.allNum1 = num1.allNum1 + 4;
                        num1.JianCe1 = true;
                    }
                    if (GameObject.Find("SwitchNum").GetComponent<SpriteRenderer>().sprite == Num5)
                    {
                        num1.allNum1 = num1.allNum1 + 5;
                        num1.JianCe1 = true;
                    }
                    if (GameObject.Find("SwitchNum").GetComponent<SpriteRenderer>().sprite == Num6)
                    {
                        num1.allNum1 = num1.allNum1 + 6;
                        num1.JianCe1 = true;
                    }
                    // 关掉选择框
                    Destroy(GameObject.Find("SwitchNum").gameObject);
                    Destroy(GameObject.Find("SwitchNumWord").gameObject);
                    // Hidden here and again after the if-else, so both branches end with the
                    // switch choices closed.
                    Switch1.SetActive(false);
                    Switch2.SetActive(false);
                }
                // 当前面判断
                else
                {
                    // 改变all.Next
                    all.Next = false;
                    GameObject.Find("Num1").transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
                    GameObject.Find("Num2").transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);
                    SwitchOn = true;
                    // all.Next was true, so Num11 to Num66 decide the amount added to
                    // num2.allNum2.
                    if (GameObject.Find("SwitchNum").GetComponent<SpriteRenderer>().sprite == Num11)
                    {
                        num2.allNum2 = num2.allNum2 + 1;
                        num2.JianCe = true;
                    }
                    if (GameObject.Find("SwitchNum").GetComponent<SpriteRenderer>().sprite == Num22)
                    {
                        num2.allNum2 = num2.allNum2 + 2;
                        num2.JianCe = true;
                    }
                    if (GameObject.Find("SwitchNum").GetComponent<SpriteRenderer>().sprite == Num33)
                    {
                        num2.allNum2 = num2.allNum2 + 3;
                        num2.JianCe = true;
                    }
                    if (GameObject.Find("SwitchNum").GetComponent<SpriteRenderer>().sprite == Num44)
                    {
                        num2.allNum2 = num2.allNum2 + 4;
                        num2.JianCe = true;
                    }
                    if (GameObject.Find("SwitchNum").GetComponent<SpriteRenderer>().sprite == Num55)
                    {
                        num2.allNum2 = num2.allNum2 + 5;
                        num2.JianCe = true;
                    }
                    if (GameObject.Find("SwitchNum").GetComponent<SpriteRenderer>().sprite == Num66)
                    {
                        num2.allNum2 = num2.allNum2 + 6;
                        num2.JianCe = true;
                    }
                    // 关掉选择框
                    Destroy(GameObject.Find("SwitchNum").gameObject);
                    Destroy(GameObject.Find("SwitchNumWord").gameObject);

                    
                }
                // Covers the branch where all.Next was true, which does not hide these itself.
                Switch1.SetActive(false);
                Switch2.SetActive(false);
            }
        }
        // Switch2 flips the turn and sets isRight. It removes SwitchNum and SwitchNumWord without
        // changing either total, and both objects must exist.
        if (colSwitch2.Raycast(ray, out hit, 100.0f))
        {
            if (Input.GetMouseButtonUp(0))
            {
                GameObject.Find("Timer").GetComponent<Text>().enabled = false;
                timer.TimerStart = false;
                if (QiuZhuPlane.activeSelf == true)
                {
                    QiuZhuPlane.SetActive(false);
                }
                // Counts as a Right choice, unlike Switch1, which leaves isRight unchanged.
                isRight = true;
                if (all.Next == false)
                {
                    // 改变all.Next
                    all.Next = true;
                    GameObject.Find("Num2").transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
                    GameObject.Find("Num1").transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);
                    // 打开可以接，换的可以接
                    SwitchOn = true;

                    // 关掉选择框
                    Switch1.SetActive(false);
                    Switch2.SetActive(false);
                    Destroy(GameObject.Find("SwitchNum").gameObject);
                    Destroy(GameObject.Find("SwitchNumWord").gameObject);
                }
                // 当前面判断
                else
                {
                    // 改变all.Next
                    all.Next = false;
                    GameObject.Find("Num1").transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
                    GameObject.Find("Num2").transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);
                    // 打开可以接，换的可以接
                    SwitchOn = true;

                    // 关掉选择框
                    Switch1.SetActive(false);
                    Switch2.SetActive(false);
                    Destroy(GameObject.Find("SwitchNum").gameObject);
                    Destroy(GameObject.Find("SwitchNumWord").gameObject);
                }
            }
        }

        
    }
    /// <summary>
    /// Has an empty body, so a button wired to it does nothing.
    /// </summary>
    public void OnButton()
    {
        
    }
}
