// Stand-in for the iTween animation library: MoveTo moves an object's position to a target over
// the given seconds, a step each frame, as a component on that object.
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from, to;
    float seconds, elapsed;

    // A move to the target that the object already moves to is left running.
    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        iTween tween = target.GetComponent<iTween>();
        if (tween != null && tween.to == position)
        {
            return;
        }
        if (tween == null)
        {
            tween = target.AddComponent<iTween>();
        }
        tween.from = target.transform.position;
        tween.to = position;
        tween.seconds = time;
        tween.elapsed = 0;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float done = System.Math.Min(elapsed / seconds, 1);
        transform.position = from + (to - from) * done;
    }
}
