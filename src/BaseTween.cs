using UnityEngine;

/// <summary>
/// The base of the tween components.
/// </summary>
public class BaseTween : MonoBehaviour
{
}
