/*
 * Pulses the renderer's _Outline shader value while shouldAnimate is set. magnitude grows by speed
 * per second and Mathf.PingPong folds it into 0..limit; for example, 0.15 with limit 0.1 gives
 * 0.05.
 */
using UnityEngine;

public class ChangeOutlineScript : MonoBehaviour
{
    [SerializeField] private bool shouldAnimate;
    [SerializeField] private float magnitude;
    [SerializeField] private float speed;
    [SerializeField] private float limit = .1f;

    void Update()
    {
        if (shouldAnimate)
        {
            magnitude += Time.deltaTime * speed;
            GetComponent<Renderer>().material.SetFloat("_Outline", Mathf.PingPong(magnitude, limit));
        }
    }
}
