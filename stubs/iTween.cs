// Stand-in for the iTween package: RotateTo with rotation, time, islocal and oncomplete. It turns the
// target to the given local angles over that time in scaled time, then sends oncomplete to the target.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from, to;
    float time, elapsed;
    string oncomplete;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Destroy(target.GetComponent<iTween>());
        iTween tween = target.AddComponent<iTween>();
        tween.from = target.transform.localEulerAngles;
        tween.to = (Vector3)args["rotation"];
        tween.time = (float)args["time"];
        tween.oncomplete = args["oncomplete"] as string;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        transform.localEulerAngles = Vector3.Lerp(from, to, elapsed / time);
        if (elapsed < time) return;
        Destroy(this);
        if (oncomplete != null) gameObject.SendMessage(oncomplete);
    }
}
