using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A short message over the scene, hidden again after the given seconds.
/// </summary>
public class Toast : MonoBehaviour
{
    public static Toast current;
    public Text message;

    void Awake()
    {
        current = this;
    }

    public void Show(string text, float seconds)
    {
        message.text = text;
        message.gameObject.SetActive(true);
        Invoke("Hide", seconds);
    }

    void Hide()
    {
        message.gameObject.SetActive(false);
    }
}
