// DOTween replacement: DG.Tweening.ShortcutExtensions, the tweens of engine objects that the game starts: fades, moves, scale, a path and typed text.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening {
  public static class ShortcutExtensions {
    public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) {
      return Tweener.To(target, () => target.alpha, x => target.alpha = x, endValue, duration);
    }

    public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) {
      return Tweener.To(target, () => target.localPosition, x => target.localPosition = x, endValue, duration);
    }

    public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration) {
      return Tweener.To(target, () => target.localPosition.x, x => {
        Vector3 position = target.localPosition;
        position.x = x;
        target.localPosition = position;
      }, endValue, duration);
    }

    public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) {
      return Tweener.To(target, () => target.position, x => target.position = x, endValue, duration);
    }

    public static Tweener DOMoveY(this Transform target, float endValue, float duration) {
      return Tweener.To(target, () => target.position.y, y => {
        Vector3 position = target.position;
        position.y = y;
        target.position = position;
      }, endValue, duration);
    }

    public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) {
      return Tweener.To(target, () => target.localScale, x => target.localScale = x, endValue, duration);
    }

    /// <summary>Moves along the path from where the target is through the waypoints, at an even speed. The path mode only orients a target that is set to look ahead, which nothing here asks for.</summary>
    public static Tweener DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode, int resolution) {
      Vector3[] line = null;
      return Tweener.To(target, () => target.localPosition, x => target.localPosition = x, path[path.Length - 1], duration,
        (start, end, p) => PointAt(line ?? (line = Polyline(start, path, pathType, resolution)), p), (a, b) => a + b);
    }

    /// <summary>Types the text in, character by character over the duration.</summary>
    public static Tweener DOText(this Text target, string endValue, float duration) {
      return Tweener.To(target, () => target.text, x => target.text = x, endValue, duration);
    }

    /// <summary>The path as straight pieces: the waypoints themselves, or resolution points on each Catmull-Rom segment.</summary>
    static Vector3[] Polyline(Vector3 start, Vector3[] waypoints, PathType pathType, int resolution) {
      var points = new List<Vector3> { start };
      points.AddRange(waypoints);
      if (pathType == PathType.Linear) return points.ToArray();
      var line = new List<Vector3> { start };
      for (int i = 0; i < points.Count - 1; i++) {
        Vector3 p0 = points[Math.Max(i - 1, 0)], p1 = points[i], p2 = points[i + 1], p3 = points[Math.Min(i + 2, points.Count - 1)];
        for (int j = 1; j <= resolution; j++) {
          float t = (float)j / resolution;
          line.Add((p1 * 2f + (p2 - p0) * t + (p0 * 2f - p1 * 5f + p2 * 4f - p3) * (t * t) + (p1 * 3f - p0 - p2 * 3f + p3) * (t * t * t)) * 0.5f);
        }
      }
      return line.ToArray();
    }

    /// <summary>The point at the fraction p of the line's length.</summary>
    static Vector3 PointAt(Vector3[] line, float p) {
      float length = 0f;
      for (int i = 1; i < line.Length; i++) length += Vector3.Distance(line[i - 1], line[i]);
      float left = p * length;
      for (int i = 1; i < line.Length; i++) {
        float piece = Vector3.Distance(line[i - 1], line[i]);
        if (piece > 0f && left <= piece) return line[i - 1] + (line[i] - line[i - 1]) * (left / piece);
        left -= piece;
      }
      return line[line.Length - 1];
    }
  }
}
