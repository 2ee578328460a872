/*
 * Bobs this UI element up and down without end. goUp tweens it 40 units above its starting local
 * position over 1.2 s, and a Timer callback of the same length then calls goDown. goDown tweens it
 * back and schedules goUp again.
 */
using UnityEngine;
using DG.Tweening;

public class ShouZhiTiaoDong : MonoBehaviour
{
    #region 不设置会变小
    void Start()
    {
        float PositionX=this. gameObject.transform.localPosition.x;
        float PositionY = this.gameObject.transform.localPosition.y;
        goUp(PositionX, PositionY);
    }

    void goUp(float xx, float yy)
    {
        this.gameObject.GetComponent<RectTransform>().DOLocalMove(new Vector3(xx, yy + 40f), 1.2f, false);
        Timer.Wait(1.2f, () =>
        {
            goDown(xx, yy);
        }

            );
    }

    void goDown(float xx,float yy)
    {
        this.gameObject.GetComponent<RectTransform>().DOLocalMove(new Vector3(xx,yy), 1.2f, false);
        Timer.Wait(1.2f, () =>
        {
            goUp(xx,yy);
        }

            );

    } 
    #endregion


}
