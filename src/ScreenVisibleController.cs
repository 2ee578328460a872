/*
 * Every frame, shows each listed RectTransform only while its screen rectangle overlaps this
 * object's, and hides it otherwise.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ScreenVisibleController : MonoBehaviour
{
    public List<RectTransform> list = new List<RectTransform>();
    RectTransform rectTransform;

    void Start()
    {
        rectTransform = GetComponent<RectTransform>();
    }

    void Update()
    {
        var screenRect = RectTransformToScreenSpace(rectTransform);
        foreach (var item in list)
        {
            var itemRect = RectTransformToScreenSpace(item);
            item.gameObject.SetActive(itemRect.Overlaps(screenRect));
        }
    }

    /// <summary>
    /// Uses the world position as screen pixels with y flipped to a top-left origin, then shifts
    /// from the pivot to the top-left corner. For example, size 100x50, pivot (0.5,0.5), position
    /// (200,300) and screen height 800 give x 150, y 475, width 99 and height 49.
    /// </summary>
    public static Rect RectTransformToScreenSpace(RectTransform transform)
    {
        Vector2 size = Vector2.Scale(transform.rect.size, transform.lossyScale);
        Rect rect = new Rect(transform.position.x, Screen.height - transform.position.y,
                             size.x - 1, size.y - 1);
        rect.x -= (transform.pivot.x * size.x);
        rect.y -= ((1.0f - transform.pivot.y) * size.y);
        return rect;
    }
}
