/*
 * Static helpers used across the game: id generation, component and transform extensions, texture
 * creation and drawing, time formatting, copying a few component properties, an angle calculation,
 * and AES string encryption with Base64 text. The class holds no fields, so every method works
 * only on its arguments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class GameUtil
{
    public static string NewGuid()
    {
        return CSharpVitamins.ShortGuid.NewGuid();
    }

    /// <summary>
    /// Reads the first 8 of the GUID's 16 bytes as a long in machine byte order, so the value can
    /// be negative.
    /// </summary>
    public static long NewGuidLong()
    {
        return BitConverter.ToInt64(System.Guid.NewGuid().ToByteArray(), 0);
    }

    /// <summary>
    /// Hard-coded to false, so callers that branch on it always take the non-development path.
    /// </summary>
    public static bool IsUnityDevelopmentBuild()
    {
        return false;
    }

    /// <summary>
    /// 游戏对象的获得组件，没有则添加，有则获取
    /// </summary>
    /// <param name="obj"></param>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public static T GetOrAddComponent<T>(this GameObject obj) where T : Component
    {
        var t = obj.GetComponent<T>();
        if (t == null)
        {
            t = obj.AddComponent<T>();
        }
        return t;
    }
    /// <summary>
    /// 把所有value 拷贝给另一个集合
    /// </summary>
    /// <param name="obj">源集合</param>
    /// <param name="other">目标集合</param>
    /// <typeparam name="T">集合类型</typeparam>
    public static void CopyValuesTo<T>(this ICollection<T> obj, ICollection<T> other)
    {
        // The target is cleared first, so it ends up holding exactly the source's items in
        // enumeration order.
        other.Clear();
        foreach (var item in obj)
        {
            other.Add(item);
        }
    }

    public static Color getColorFromString(string htmlValue)
    {
        Color cl;
        if (ColorUtility.TryParseHtmlString(htmlValue, out cl))
        {
            return cl;
        }
        return Color.white;
    }

    /// <summary>
    /// Unity defers Destroy to the end of the frame, so every child is still present while the loop
    /// enumerates them.
    /// </summary>
    public static Transform Clear(this Transform transform)
    {
        IEnumerator enumerator = transform.GetEnumerator();
        while (enumerator.MoveNext())
        {
            Transform child = (Transform)enumerator.Current;
            UnityEngine.Object.Destroy(child.gameObject);
        }
        return transform;
    }

    /// <summary>
    /// Returns direct children only, in sibling order, as a list snapshot that later reparenting
    /// does not change.
    /// </summary>
    public static IList<Transform> getAllChildren(this Transform transform)
    {
        List<Transform> transforms = new List<Transform>();
        IEnumerator iEnumerator = transform.GetEnumerator();
        while (iEnumerator.MoveNext())
        {
            Transform child = (Transform)iEnumerator.Current;
            transforms.Add(child);
        }

        return transforms;
    }

    //等倍缩放
    public static Texture2D CeateTexture_With_Scale(Texture2D source, int rate)
    {
        // Nearest-neighbour upscale: each target pixel (j, i) samples source (j / rate, i / rate)
        // with integer division. With rate 2, target (5, 3) reads source (2, 1).
        int width = source.width * rate;
        int height = source.height * rate;
        var textureScale = new Texture2D(width, height, source.format, false);

        for (int i = 0; i < textureScale.height; i++)
        {
            for (int j = 0; j < textureScale.width; j++)
            {
                Color c = source.GetPixel(j / rate, i / rate);
                textureScale.SetPixel(j, i, c);
            }
        }

        textureScale.Apply();
        return textureScale;
    }

    public static void DrawRect(Texture2D texture, Rect rect, Color color)
    {
        // Fills a width-by-height block from the truncated rect origin, then calls Apply once.
        for (int y = 0; y < rect.height; y++)
        {
            for (int x = 0; x < rect.width; x++)
            {
                texture.SetPixel((int)rect.x + x, (int)rect.y + y, color);
            }
        }
        texture.Apply();
    }

    public static Texture2D LoadTexture(string FilePath)
    {
        // Load a PNG or JPG file from disk to a Texture2D
        // Returns null if load fails

        if (File.Exists(FilePath))
        {
            var fileData = File.ReadAllBytes(FilePath);
            var Tex2D = new Texture2D(2, 2);           // Create new "empty" texture
            if (Tex2D.LoadImage(fileData))           // Load the imagedata into the texture (size is set automatically)
                return Tex2D;                 // If data = readable -> return texture
        }
        return null;                     // Return null if load failed
    }

    /// <summary>
    /// Mirrors the transform on x while detached children keep their world placement. Every child
    /// whose tag differs from unFlipTags (all children when it is empty) is unparented, the x scale
    /// is negated, and those children are reparented. Matching-tag children stay attached and flip
    /// too.
    /// </summary>
    public static void FlipWithoutChildren(this Transform transform, string unFlipTags = null)
    {
        var loaclPositions = transform.getAllChildren();
        foreach (var item in loaclPositions)
        {
            if (string.IsNullOrEmpty(unFlipTags) || !unFlipTags.Equals(item.tag))
            {
                item.parent = null;
            }
        }
        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
        foreach (var item in loaclPositions)
        {
            if (string.IsNullOrEmpty(unFlipTags) || !unFlipTags.Equals(item.tag))
            {
                item.parent = transform;
            }
        }
    }
    /// <summary>
    /// Gives m:ss from one minute up and bare seconds below: 125 gives "2:05", and 45 gives "45".
    /// </summary>
    public static string ToMinuteSecondString(int Second)
    {
        int Minute = Second / 60;
        int S = Second % 60;
        if (Minute != 0)
        {
            return Minute + ":" + S.ToString("00");
        }
        else return S.ToString();

    }

    public static void GetCopyOf(this SpriteRenderer comp, SpriteRenderer other)
    {
        comp.sprite = other.sprite;
    }

    /// <summary>
    /// Copies only mass, drag, angular drag and gravity scale; all other body settings are left as
    /// they were.
    /// </summary>
    public static void GetCopyOf(this Rigidbody2D comp, Rigidbody2D other)
    {
        comp.mass = other.mass;
        comp.drag = other.drag;
        comp.angularDrag = other.angularDrag;
        comp.gravityScale = other.gravityScale;
    }

    public static void GetCopyOf(this PolygonCollider2D comp, PolygonCollider2D other)
    {
        comp.points = other.points;
    }

    // 自己定义的
    public static float GetAngle(float x, float y)
    {
        // Degrees measured from the +y axis, counter-clockwise positive: (0, 1) gives 0, (1, 0)
        // gives -90, and (-1, 0) gives 90.
        float angle = -Mathf.Atan2(x, y) / Mathf.PI * 180;
        return angle;
    }

    /// <summary>
    /// AES加密
    /// </summary>
    /// <param name="toEncrypt"></param>
    /// <param name="key"></param>
    /// <returns></returns>
    public static string Encrypt(string toEncrypt, string key)
    {
        // The UTF-8 bytes of key become the AES key, so key must encode to 16, 24 or 32 bytes. The
        // text is encrypted with ECB and PKCS7 padding and returned as Base64.
        byte[] keyArray = Encoding.UTF8.GetBytes(key);
        byte[] toEncryptArray = Encoding.UTF8.GetBytes(toEncrypt);
        var rDel = new RijndaelManaged();
        rDel.Key = keyArray;
        rDel.Mode = CipherMode.ECB;
        rDel.Padding = PaddingMode.PKCS7;
        var cTransform = rDel.CreateEncryptor();
        var resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
        return Convert.ToBase64String(resultArray, 0, resultArray.Length);
    }

    /// <summary>
    /// AES解密
    /// </summary>
    /// <param name="toDecrypt"></param>
    /// <param name="key"></param>
    /// <returns></returns>
    public static string Decrypt(string toDecrypt, string key)
    {
        // Reverses Encrypt: expects Base64 input and the same key, and returns the decrypted UTF-8
        // text.
        byte[] keyArray = Encoding.UTF8.GetBytes(key);
        byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);
        var rDel = new RijndaelManaged();
        rDel.Key = keyArray;
        rDel.Mode = CipherMode.ECB;
        rDel.Padding = PaddingMode.PKCS7;
        var cTransform = rDel.CreateDecryptor();
        var resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
        return Encoding.UTF8.GetString(resultArray);
    }
}
