/*
 * A component whose constructor, Start and Update all do nothing.
 */
using UnityEngine;

public class BottumBar : MonoBehaviour
{
    public BottumBar()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
