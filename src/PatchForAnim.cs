/*
 * Only stores inspector references: an animator controller, a transform and two objects.
 */
using UnityEngine;

public class PatchForAnim : MonoBehaviour
{
    public RuntimeAnimatorController patchAnimator;
    public Transform patchTransform;
    public GameObject PatchLiverJack1, PatchLiverJack2;
}
