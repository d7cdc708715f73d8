/*
 * Pops an icon in by scaling it from zero and runs a click callback only after that scale-in
 * completes. Show and Hide each kill the previous scale tween before starting their own, so a late
 * completion never fires.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 监听点击物体缩放动画
/// </summary>
[RequireComponent(typeof(EventSystem))]
[RequireComponent(typeof(StandaloneInputModule))]
[RequireComponent(typeof(BoxCollider))]
public class TriggerCompent_WaitToClick : MonoBehaviour, IBeginDragHandler, IEventSystemHandler, IDragHandler, IEndDragHandler, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
    //缩放动画
    [Range(0.1f, 0.5f)] public float speed = 0.3f;
    /// <summary>
    /// The one running scale tween; its onComplete either enables clicks or deactivates the object.
    /// </summary>
    private Tween tweenAnimation;
    /// <summary>
    /// Null until the scale-in completes, so clicks during the animation are ignored.
    /// </summary>
    private Handlers callBack_OnClick;

    private SpriteRenderer icon;
    private SpriteRenderer GetIcon
    {
        get
        {
            if (icon == null)
            {
                icon = transform.Find("T/EmojiSprite_Bg/Icon").GetComponent<SpriteRenderer>();
            }
            return icon;
        }
    }

    public void Show(string iconName, float targetSize, Handlers callBack_OnClick)
    {
        this.callBack_OnClick = null;
        // Loads a new sprite only when the name differs.
        if (GetIcon.sprite.name != iconName)
        {
            GetIcon.sprite = SingletonTemplate<LoadAssetManager>.inst.LoadUISprite(iconName);
        }
        if (gameObject && !gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        tweenAnimation?.Pause();
        tweenAnimation?.Kill();
        // Always grows from zero: with targetSize 1 and speed 0.3, scale goes 0 to 1 in 0.3 s.
        transform.localScale = Vector3.zero;
        tweenAnimation = transform.DOScale(targetSize, speed);
        tweenAnimation.onComplete = () =>
        {
            this.callBack_OnClick = callBack_OnClick;
        };
    }

    public void Hide()
    {
        // Cleared first so a click during shrink does nothing; a Show before the shrink ends kills
        // this tween, so the object stays active.
        callBack_OnClick = null;
        tweenAnimation?.Pause();
        tweenAnimation?.Kill();
        tweenAnimation = transform.DOScale(0f, speed);
        tweenAnimation.onComplete = () =>
        {
            if (gameObject && gameObject.activeSelf)
            {
                gameObject.SetActive(false);
            }
        };
    }

    private void OnDestroy()
    {
        // Kills the tween so it does not keep running after this object is destroyed.
        tweenAnimation?.Pause();
        tweenAnimation?.Kill();
    }

    public void OnBeginDrag(PointerEventData eventData) { }

    public void OnDrag(PointerEventData eventData) { }

    public void OnEndDrag(PointerEventData eventData) { }

    public void OnPointerClick(PointerEventData eventData)
    {
        callBack_OnClick?.Invoke();
    }

    public void OnPointerEnter(PointerEventData eventData) { }

    public void OnPointerExit(PointerEventData eventData) { }
}
