/*
 * After one frame, compares the sprite's aspect ratio with imageRect's and, past a 0.1 gap,
 * extends the image by offset on each side along one axis.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIImageRatioAdjuster : MonoBehaviour
{
  public Image image;
  public RectTransform imageRect;
  public int offset;

  void Start()
  {
    StartCoroutine(Init());
  }

  IEnumerator Init()
  {
    yield return new WaitForEndOfFrame();
    var imgRatio = image.sprite.rect.width / image.sprite.rect.height;
    var imgRectRatio = imageRect.rect.width / imageRect.rect.height;
    var ratioDiff = imgRectRatio - imgRatio;

    // Example: a 100x100 sprite (1.0) in a 200x100 rect (2.0) gives 1.0, so the image grows
    // vertically.
    if (ratioDiff > 0.1f)
    {
      image.rectTransform.offsetMin = new Vector2(0, -offset);
      image.rectTransform.offsetMax = new Vector2(0, offset);
    }

    if (ratioDiff < -0.1f)
    {
      image.rectTransform.offsetMin = new Vector2(-offset, 0);
      image.rectTransform.offsetMax = new Vector2(offset, 0);
    }
  }
}
