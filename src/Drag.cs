/*
 * Lets a sprite be dragged with the mouse and dropped into one fixed rectangle of world space,
 * with the behaviour for each object picked by its name. Start records the local position and
 * sorting order. OnMouseDown stores the offset between cursor and object and lifts the sprite to
 * sorting order 50. OnMouseDrag moves the object each frame; once it is strictly inside the
 * rectangle, it pins the object at a spot set for its name, removes its own Drag and BoxCollider,
 * and calls the matching Ingredients method. OnMouseUp puts the object back where it started. All
 * three mouse handlers raise their event last, so subscribers see the state after this handling.
 */
using UnityEngine;
/// <summary>
/// ドラッグに付ける必要なスクリプトです
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
    /// <summary>
    /// ドラッグ開始イベント
    /// </summary>
    public event System.Action ActionDownEvent;

    /// <summary>
    /// ドラッグ中イベント
    /// </summary>
    public event System.Action ActionMoveEvent;

    /// <summary>
    /// ドラッグ終了イベント
    /// </summary>
    public event System.Action ActionUpEvent;


    // スクリーン座標
    private Vector3 screenPoint;
    // 位置情報
    private Vector3 offset;

    /// <summary>
    /// スタート時点でのポジション、ドラッグ終了時に元の位置に戻すために使う
    /// </summary>
    public Vector3 Pos;

    /// <summary>
    /// Sorting order read from the tk2dSprite at Start and written back on release, so lifting the
    /// sprite to 50 during a drag lasts only until the mouse is let go.
    /// </summary>
    public int Sort;

    /// <summary>
    /// Both values are captured once, before any drag, in local space, because OnMouseUp restores
    /// through localPosition. Besides the BoxCollider that RequireComponent guarantees, the object
    /// must carry a tk2dSprite, or the GetComponent result here is null and reading SortingOrder
    /// throws.
    /// </summary>
    void Start()
    {
        //スタート時点でのポジションを覚えておく
        Pos = transform.localPosition;
        Sort = GetComponent<tk2dSprite>().SortingOrder;

    }

    /// <summary>
    /// The offset is the object's world position minus the cursor's world position. It keeps the
    /// grab point under the cursor instead of snapping the object's centre to it. For example,
    /// object at (1, 2) and cursor mapping to (0.5, 1.5) give an offset of (0.5, 0.5).
    /// </summary>
    void OnMouseDown()
    {
        /// <summary>
        /// Draggableオブジェクトの中心がカーソルと一致しなかった為、カーソルとオブジェクトの位置をしている
        /// </summary>
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        // Every press notifies the object named "Ingredient", whatever this object's name is.
        // GameObject.Find returns null when no active object has that name, and the chained
        // GetComponent call then throws, so that object must exist in the scene.
        GameObject.Find("Ingredient").GetComponent<Ingredients>().down();
        // The name checks are separate ifs, not else-ifs, but the names are all distinct, so at
        // most one block runs. A name outside this list only gets the down() call and the event.
        if (transform.name == "MilkPack")
        {
            // Every listed name sends the same coordinate pair on press. Only the release
            // coordinates in OnMouseUp differ per object.
            GameObject.Find("Ingredient").GetComponent<Ingredients>().downArrow(-0.6007376f, 0.6722627f);
            // Order 50 draws the dragged sprite over the others while it moves. The value is
            // undone with the saved Sort on release.
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
        }
        if (transform.name == "SugarPack")
        {
            GameObject.Find("Ingredient").GetComponent<Ingredients>().downArrow(-0.6007376f, 0.6722627f);
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
        }
        if (transform.name == "FlourPack")
        {
            GameObject.Find("Ingredient").GetComponent<Ingredients>().downArrow(-0.6007376f, 0.6722627f);
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
        }
        if (transform.name == "VanillaPack")
        {
            GameObject.Find("Ingredient").GetComponent<Ingredients>().downArrow(-0.6007376f, 0.6722627f);
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
        }
        if (transform.name == "IceCreamBox")
        {
            GameObject.Find("Ingredient").GetComponent<Ingredients>().downArrow(-0.6007376f, 0.6722627f);
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
        }
        if (transform.name == "BakingPack")
        {
            GameObject.Find("Ingredient").GetComponent<Ingredients>().downArrow(-0.6007376f, 0.6722627f);
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
        }
        if (transform.name == "Egg1")
        {
            GameObject.Find("Ingredient").GetComponent<Ingredients>().downArrow(-0.6007376f, 0.6722627f);
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
        }
        if (transform.name == "Egg2")
        {
            GameObject.Find("Ingredient").GetComponent<Ingredients>().downArrow(-0.6007376f, 0.6722627f);
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
        }
        if (transform.name == "BBowl1")
        {
            GameObject.Find("Ingredient").GetComponent<Ingredients>().downArrow(-0.6007376f, 0.6722627f);
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
            // The bowl's linked sprites go to 51, one above the bowl's 50, so they stay drawn on
            // top of it while the bowl is dragged.
            GameObject.Find("Butter1").GetComponent<tk2dSprite>().SortingOrder = 51;
            GameObject.Find("Butter2").GetComponent<tk2dSprite>().SortingOrder = 51;
            GameObject.Find("Butter3").GetComponent<tk2dSprite>().SortingOrder = 51;
            GameObject.Find("Butter4").GetComponent<tk2dSprite>().SortingOrder = 51;
            GameObject.Find("BBowl2").GetComponent<tk2dSprite>().SortingOrder = 51;
        }
        if (transform.name == "SaltPack")
        {
            GameObject.Find("Ingredient").GetComponent<Ingredients>().downArrow(-0.6007376f, 0.6722627f);
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
        }

        // ドラッグ開始イベント
        if (this.ActionDownEvent != null)
        {
            // The null check covers the case with no subscribers, where the event field is null
            // and invoking it would throw.
            this.ActionDownEvent();
        }
    }

    /// <summary>
    /// Runs every frame while the button stays held after a press on this collider. The drop is
    /// detected here, during the drag, not on release.
    /// </summary>
    void OnMouseDrag()
    {
        /// <summary>
        /// Draggableオブジェクトを画面に表示する機能の所
        /// </summary>
        Vector3 screenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.screenPoint.z);
        // The new world position is the cursor's world point plus the offset stored on press.
        // Continuing the example, a cursor mapping to (-1, 0) with offset (0.5, 0.5) gives (-0.5,
        // 0.5).
        Vector3 newPos = Camera.main.ScreenToWorldPoint(screenPos) + offset;
        // Z is forced to 0, so the object stays on that plane whatever depth ScreenToWorldPoint
        // returns.
        gameObject.transform.position = new Vector3(newPos.x, newPos.y, 0);

        //ドラッグしてるオブジェクトの座標がX軸-1.8 Y軸-0.85、X軸0.89 Y軸1.31の範囲内だったら、
        //矢印を透明にして、Dragコンポーネントとコライダーが外されます。(これによりドラッグ落とした後にもう一回ドラッグすることが出来なくなる)
        //その後、オブジェクトごとに決められた場所に移動。
        //最後、Ingredientsスクリプトの対応するメソッドが発動します。
        if (transform.name == "MilkPack")
        {
            // All four comparisons are strict, so a position exactly on an edge such as x = -1.8
            // does not count as a drop. The example position (-0.5, 0.5) passes all four tests.
            if (gameObject.transform.position.x > -1.8f)
            {
                if (gameObject.transform.position.y > -0.85f)
                {
                    if (gameObject.transform.position.x < 0.89f)
                    {
                        if (gameObject.transform.position.y < 1.31f)
                        {
                            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            // Destroy takes effect at the end of the frame, so the rest of this
                            // method still runs, including the Ingredients call and
                            // ActionMoveEvent. From the next frame this component and its collider
                            // are gone, so the object can no longer be grabbed.
                            Destroy(gameObject.GetComponent<Drag>());
                            Destroy(gameObject.GetComponent<BoxCollider>());
                            // The test above uses world position, but the snap sets localPosition,
                            // which is relative to the parent. The stored coordinates only land
                            // correctly under the parent the object has in the scene.
                            gameObject.transform.localPosition = new Vector3(0.9304767f, 0.7502399f, 0);
                            // Each name has its own Ingredients method, and it is called after the
                            // object has been snapped into place.
                            GameObject.Find("Ingredient").GetComponent<Ingredients>().MilkR();
                        }
                    }
                }
            }
        }
        if (transform.name == "SugarPack")
        {
            if (gameObject.transform.position.x > -1.8f)
            {
                if (gameObject.transform.position.y > -0.85f)
                {
                    if (gameObject.transform.position.x < 0.89f)
                    {
                        if (gameObject.transform.position.y < 1.31f)
                        {
                            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            Destroy(gameObject.GetComponent<Drag>());
                            Destroy(gameObject.GetComponent<BoxCollider>());
                            gameObject.transform.localPosition = new Vector3(-1.19f, 1.042628f, 0);
                            GameObject.Find("Ingredient").GetComponent<Ingredients>().SugarR();
                        }
                    }
                }
            }
        }
        if (transform.name == "FlourPack")
        {
            if (gameObject.transform.position.x > -1.8f)
            {
                if (gameObject.transform.position.y > -0.85f)
                {
                    if (gameObject.transform.position.x < 0.89f)
                    {
                        if (gameObject.transform.position.y < 1.31f)
                        {
                            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            Destroy(gameObject.GetComponent<Drag>());
                            Destroy(gameObject.GetComponent<BoxCollider>());
                            gameObject.transform.localPosition = new Vector3(-2.430976f, 1.337773f, 0);
                            GameObject.Find("Ingredient").GetComponent<Ingredients>().FlourR();
                        }
                    }
                }
            }
        }
        if (transform.name == "VanillaPack")
        {
            if (gameObject.transform.position.x > -1.8f)
            {
                if (gameObject.transform.position.y > -0.85f)
                {
                    if (gameObject.transform.position.x < 0.89f)
                    {
                        if (gameObject.transform.position.y < 1.31f)
                        {
                            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            Destroy(gameObject.GetComponent<Drag>());
                            Destroy(gameObject.GetComponent<BoxCollider>());
                            gameObject.transform.localPosition = new Vector3(-2.532516f, 0.44594f, 0);
                            GameObject.Find("Ingredient").GetComponent<Ingredients>().VanillaR();
                        }
                    }
                }
            }
        }
        if (transform.name == "IceCreamBox")
        {
            if (gameObject.transform.position.x > -1.8f)
            {
                if (gameObject.transform.position.y > -0.85f)
                {
                    if (gameObject.transform.position.x < 0.89f)
                    {
                        if (gameObject.transform.position.y < 1.31f)
                        {
                            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            Destroy(gameObject.GetComponent<Drag>());
                            Destroy(gameObject.GetComponent<BoxCollider>());
                            gameObject.transform.localPosition = new Vector3(-2.305367f, 0.9090419f, 0);
                            GameObject.Find("Ingredient").GetComponent<Ingredients>().CreamR();
                        }
                    }
                }
            }
        }
        if (transform.name == "BakingPack")
        {
            if (gameObject.transform.position.x > -1.8f)
            {
                if (gameObject.transform.position.y > -0.85f)
                {
                    if (gameObject.transform.position.x < 0.89f)
                    {
                        if (gameObject.transform.position.y < 1.31f)
                        {
                            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            Destroy(gameObject.GetComponent<Drag>());
                            Destroy(gameObject.GetComponent<BoxCollider>());
                            gameObject.transform.localPosition = new Vector3(1.209151f, 1.010344f, 0);
                            GameObject.Find("Ingredient").GetComponent<Ingredients>().BakingR();
                        }
                    }
                }
            }
        }
        if (transform.name == "Egg1")
        {
            if (gameObject.transform.position.x > -1.8f)
            {
                if (gameObject.transform.position.y > -0.85f)
                {
                    if (gameObject.transform.position.x < 0.89f)
                    {
                        if (gameObject.transform.position.y < 1.31f)
                        {
                            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            Destroy(gameObject.GetComponent<Drag>());
                            Destroy(gameObject.GetComponent<BoxCollider>());
                            gameObject.transform.localPosition = new Vector3(-0.9853576f, 0.5647403f, 0);
                            GameObject.Find("Ingredient").GetComponent<Ingredients>().Egg1R();
                        }
                    }
                }
            }
        }
        if (transform.name == "Egg2")
        {
            if (gameObject.transform.position.x > -1.8f)
            {
                if (gameObject.transform.position.y > -0.85f)
                {
                    if (gameObject.transform.position.x < 0.89f)
                    {
                        if (gameObject.transform.position.y < 1.31f)
                        {
                            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            Destroy(gameObject.GetComponent<Drag>());
                            Destroy(gameObject.GetComponent<BoxCollider>());
                            gameObject.transform.localPosition = new Vector3(-0.1162354f, 0.5047839f, 0);
                            GameObject.Find("Ingredient").GetComponent<Ingredients>().Egg2R();
                        }
                    }
                }
            }
        }
        if (transform.name == "BBowl1")
        {
            if (gameObject.transform.position.x > -1.8f)
            {
                if (gameObject.transform.position.y > -0.85f)
                {
                    if (gameObject.transform.position.x < 0.89f)
                    {
                        if (gameObject.transform.position.y < 1.31f)
                        {
                            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            Destroy(gameObject.GetComponent<Drag>());
                            Destroy(gameObject.GetComponent<BoxCollider>());
                            gameObject.transform.localPosition = new Vector3(0.3839568f, 1.035755f, 0);
                            // The bowl triggers BowlRotate rather than a method named after the
                            // item. Its butter and second-bowl sprites keep the order 51 set on
                            // press, because no release restore runs once this component is
                            // destroyed.
                            GameObject.Find("Ingredient").GetComponent<Ingredients>().BowlRotate();
                        }
                    }
                }
            }
        }
        if (transform.name == "SaltPack")
        {
            if (gameObject.transform.position.x > -1.8f)
            {
                if (gameObject.transform.position.y > -0.85f)
                {
                    if (gameObject.transform.position.x < 0.89f)
                    {
                        if (gameObject.transform.position.y < 1.31f)
                        {
                            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            Destroy(gameObject.GetComponent<Drag>());
                            Destroy(gameObject.GetComponent<BoxCollider>());
                            gameObject.transform.localPosition = new Vector3(0.1572318f, 1.064158f, 0);
                            // Salt calls SaltW, the only method here whose name does not end in R
                            // or Rotate.
                            GameObject.Find("Ingredient").GetComponent<Ingredients>().SaltW();
                        }
                    }
                }
            }
        }
        // ドラッグ中イベント
        if (this.ActionMoveEvent != null)
        {
            // Raised on every drag frame, including the frame in which a drop happened, because
            // the Destroy above is still pending.
            this.ActionMoveEvent();
        }

    }

    /// <summary>
    /// After a successful drop this component has been destroyed and no longer receives messages.
    /// The return-to-start steps below therefore apply only to releases outside the drop rectangle.
    /// </summary>
    void OnMouseUp()
    {
        //カーソルを表示させる
        Cursor.visible = true;

        //Ingredientsスクリプトが発動します。
        GameObject.Find("Ingredient").GetComponent<Ingredients>().up();

        //ドラッグしてる所のオブジェクトの名前が"MilkPack"だったら、
        //矢印が元の位置に戻る。
        //ドラッグしたオブジェクトが元の位置に戻る(そのための変数は無し、ドラッグ開始直後ゲーム始まってから個々のpositionを求めています。)
        //ドラッグしたオブジェクトのSortingOrder変数に元の値(Sort)が代入される
        if (transform.name == "MilkPack")
        {
            // Each object sends its own coordinate pair to downArrow on release, unlike the single
            // shared pair used on press.
            GameObject.Find("Ingredient").GetComponent<Ingredients>().downArrow(4.263233f, 0.7684429f);
            // Pos holds the local position taken in Start, so an object released outside the
            // rectangle returns to its starting spot.
            gameObject.transform.localPosition = Pos;
            // The order saved in Start replaces the 50 set in OnMouseDown.
            gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;
        }
        if (transform.name == "SugarPack")
        {
            GameObject.Find("Ingredient").GetComponent<Ingredients>().downArrow(3.43f, 1.28f);
            gameObject.transform.localPosition = Pos;
            gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;
        }
        if (transform.name == "FlourPack")
        {
            GameObject.Find("Ingredient").GetComponent<Ingredients>().downArrow(-4.09f, 1.28f);
            gameObject.transform.localPosition = Pos;
            gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;
        }
        if (transform.name == "VanillaPack")
        {
            GameObject.Find("Ingredient").GetComponent<Ingredients>().downArrow(-2.422984f, 0.3703117f);
            gameObject.transform.localPosition = Pos;
            gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;
        }
        if (transform.name == "IceCreamBox")
        {
            GameObject.Find("Ingredient").GetComponent<Ingredients>().downArrow(-2.727785f, 1.309793f);
            gameObject.transform.localPosition = Pos;
            gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;
        }
        if (transform.name == "BakingPack")
        {
            GameObject.Find("Ingredient").GetComponent<Ingredients>().downArrow(1.75f, -0.19f);
            gameObject.transform.localPosition = Pos;
            gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;
        }
        if (transform.name == "Egg1")
        {
            GameObject.Find("Ingredient").GetComponent<Ingredients>().downArrow(-4.104458f, -0.3994659f);
            gameObject.transform.localPosition = Pos;
            gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;
        }
        if (transform.name == "Egg2")
        {
            GameObject.Find("Ingredient").GetComponent<Ingredients>().downArrow(-3.301534f, -0.4936347f);
            gameObject.transform.localPosition = Pos;
            gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;
        }
        if (transform.name == "BBowl1")
        {
            GameObject.Find("Ingredient").GetComponent<Ingredients>().downArrow(1.924247f, 1.188659f);
            gameObject.transform.localPosition = Pos;
            gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;
            // The linked sprites get the bowl's saved Sort, not a value of their own, because this
            // component stores only one sorting order.
            GameObject.Find("Butter1").GetComponent<tk2dSprite>().SortingOrder = Sort;
            GameObject.Find("Butter2").GetComponent<tk2dSprite>().SortingOrder = Sort;
            GameObject.Find("Butter3").GetComponent<tk2dSprite>().SortingOrder = Sort;
            GameObject.Find("Butter4").GetComponent<tk2dSprite>().SortingOrder = Sort;
            GameObject.Find("BBowl2").GetComponent<tk2dSprite>().SortingOrder = Sort;
        }
        if (transform.name == "SaltPack")
        {
            // Salt follows the same restore pattern as the other single-sprite objects.
            GameObject.Find("Ingredient").GetComponent<Ingredients>().downArrow(3.239741f, 0.008935049f);
            gameObject.transform.localPosition = Pos;
            gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;
        }
        // ドラッグ終了イベント
        if (this.ActionUpEvent != null)
        {
            // Raised last, after the position, sorting order and Ingredients call have been reset,
            // with the same null check as the other two events.
            this.ActionUpEvent();
        }
    }
}
