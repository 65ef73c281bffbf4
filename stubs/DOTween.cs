// Stand-in for DOTween: sequences of z rotations and intervals, played in game time by a script of its own.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening;

public enum RotateMode
{
    Fast,
    LocalAxisAdd
}

public class Tween
{
    public Transform target; // none for an interval
    public float angle, duration;
    public RotateMode mode;
}

public class Sequence
{
    List<Tween> steps = new();
    int loops = 1, step;
    float elapsed, from, by;
    bool begun;

    public Sequence Append(Tween t)
    {
        steps.Add(t);
        return this;
    }

    public Sequence PrependInterval(float interval)
    {
        steps.Insert(0, new Tween { duration = interval });
        return this;
    }

    public Sequence SetLoops(int loops)
    {
        this.loops = loops;
        return this;
    }

    internal void Update(float deltaTime)
    {
        elapsed += deltaTime;
        while (step < steps.Count)
        {
            var t = steps[step];
            if (t.target && !begun)
            {
                begun = true;
                from = t.target.eulerAngles.z;
                by = t.mode == RotateMode.LocalAxisAdd ? t.angle : ((t.angle - from) % 360 + 540) % 360 - 180;
            }
            var duration = Math.Max(t.duration, 0);
            // Angles change linearly with elapsed time here, whereas DOTween eases tweens with
            // OutQuad by default, so angles partway through a step differ from DOTween's.
            t.target?.eulerAngles = new(0, 0, from + by * (elapsed < duration ? elapsed / duration : 1));
            if (elapsed < duration)
            {
                return;
            }
            elapsed -= duration;
            begun = false;
            if (++step == steps.Count && --loops != 0)
            {
                step = 0;
            }
        }
    }
}

public static class DOTween
{
    static List<Sequence> sequences = new();

    static DOTween()
    {
        new GameObject().AddComponent<Player>();
    }

    public static Sequence Sequence()
    {
        var s = new Sequence();
        sequences.Add(s);
        return s;
    }

    // DOTween completes no sequence that loops for ever, the only kind here
    public static void KillAll(bool complete = false) => sequences.Clear();

    public static Tween DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode) =>
        new Tween { target = target, angle = endValue.z, duration = duration, mode = mode };

    class Player : MonoBehaviour
    {
        void Update() => sequences.ForEach(s => s.Update(Time.deltaTime));
    }
}
