/*
 * Builds a random 8 by 8 board of sprite tiles when the scene starts, and records which tiles came
 * from certain prefab indices. Each tile picks its prefab from a three-wide window of indices that
 * moves forward by three after every tile. Rows are laid out as a snake path, and each tile's
 * index is stored in children. A tile's path position goes into BianNum, XiangNum or GuaNum when
 * its index falls in that list's set. Next is the shared turn flag that Conti flips.
 */
using UnityEngine;
using UnityEngine.UI;

public class ALL : MonoBehaviour
{
    public GameObject[] Prefabs;
    /// <summary>
    /// zz is the start of the current prefab window, and dd is the index drawn from it for the tile
    /// being placed.
    /// </summary>
    public int zz;
    public int dd;
    /// <summary>
    /// Starts false, which matches Num1 being drawn larger in Start.
    /// </summary>
    public bool Next = false;
    /// <summary>
    /// The tile's position along the snake path. It starts at 0 and rises once per tile, so it
    /// always equals 8 * i + j.
    /// </summary>
    public int Name = 0;
    /// <summary>
    /// These lists must be sized in the inspector to hold every matching tile, because writing past
    /// their length throws.
    /// </summary>
    public int[] BianNum;
    public int[] XiangNum;
    public int[] GuaNum;
    public int BianNumnum=0;
    public int XiangNumnum = 0;
    public int GuaNumnum = 0;
    /// <summary>
    /// Needs at least 64 entries, one per board cell.
    /// </summary>
    public int[] children;
    private void Start()
    {
        // Num1 is drawn at 0.55 and Num2 at 0.45, so Num1 shows as the side that acts first.
        GameObject.Find("Num1").transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
        GameObject.Find("Num2").transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);
        // The integer Random.Range excludes its upper bound, so zz runs from 0 to Length - 3. That
        // keeps zz..zz+2 inside the array; for example, with 300 prefabs, zz is at most 297.
        zz = UnityEngine.Random.Range(0, Prefabs.Length - 2);
        for (int i = 0; i < 8; i++)
        {
            for (int j = 0; j < 8; j++)
            {
                // Draws an index from zz, zz+1 or zz+2.
                dd = UnityEngine.Random.Range(zz, zz + 3);
                // Even rows run left to right from x = -4.15, so consecutive Name values sit next
                // to each other.
                if (i == 0 || i == 2 || i == 4 || i == 6)
                {

                    GameObject tile = Instantiate(Prefabs[dd], new Vector3(-4.15f + 1f * j, 4.15f - 1f * i, 0), Quaternion.identity);

                    // 设置父对象为Board
                    tile.transform.parent = GameObject.Find("Board").transform;
                    // 设置当前物体名字为X dd
                    tile.GetComponent<SpriteRenderer>().sortingOrder = 2;
                    // Tiles are black by default; only the GuaNum set below turns white.
                    tile.GetComponent<SpriteRenderer>().color = Color.black;
                    tile.name = "X" + dd;
                    // 找到边转换i
                    if (dd == 190 || dd == 191 || dd == 192)
                    {
                        BianNum[BianNumnum] = Name;
                        BianNumnum++;
                    }
                    // 找到相变换i
                    if (dd == 210 || dd == 211 || dd == 212 || dd == 289 || dd == 293 || dd == 294)
                    {
                        XiangNum[XiangNumnum] = Name;
                        XiangNumnum++;
                    }
                    // 找到卦转换i
                    if (dd == 280 || dd == 281 || dd == 282 || dd == 225 || dd == 226 || dd == 227)
                    {
                        GuaNum[GuaNumnum] = Name;
                        tile.GetComponent<SpriteRenderer>().color = Color.white;
                        GuaNumnum++;
                    }
                    // After 277 the window wraps to 0. For example, 276 becomes 279, which is
                    // above 277, so it resets to 0. Windows can start as high as 277, so indices
                    // up to 279 can be drawn.
                    zz += 3;
                    if (zz > 277)
                    {

                        zz = 0;
                    }
                    Name++;
                    // Because Name equals 8 * i + j, this slot also matches the tile's Name.
                    children[8 * i + j] = dd;
                }
                if (i == 1 || i == 3 || i == 5 || i == 7)
                {
                    // Odd rows run right to left from x = 2.85, which gives the serpentine order.
                    GameObject tile = Instantiate(Prefabs[dd], new Vector3(2.85f - 1f * j, 4.15f - 1f * i, 0), Quaternion.identity);

                    // 设置父对象为Board
                    tile.transform.parent = GameObject.Find("Board").transform;
                    // 设置当前物体名字为X dd
                    tile.GetComponent<SpriteRenderer>().sortingOrder = 2;
                    tile.GetComponent<SpriteRenderer>().color = Color.black;
                    tile.name = "X" + dd;
                    // 找到边转换i
                    if (dd == 190 || dd == 191 || dd == 192)
                    {
                        BianNum[BianNumnum] = Name;
                        BianNumnum++;
                    }
                    // 找到相变换i
                    if (dd == 210 || dd == 211 || dd == 212 || dd == 289 || dd == 293 || dd == 294)
                    {
                        XiangNum[XiangNumnum] = Name;
                        XiangNumnum++;
                    }
                    // 找到卦转换i
                    if (dd == 280 || dd == 281 || dd == 282 || dd == 225 || dd == 226 || dd == 227)
                    {
                        GuaNum[GuaNumnum] = Name;
                        tile.GetComponent<SpriteRenderer>().color = Color.white;
                        GuaNumnum++;
                    }
                    zz += 3;
                    if (zz > 277)
                    {
                        zz = 0;
                    }
                    Name++;
                    children[8 * i + j] = dd;
                }
                
            }
        }
    }
    private void Update()
    {
    }
}
