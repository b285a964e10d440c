using UnityEngine;

/// <summary>
/// The neighbour: when he sees the player, the player is caught and the level fails.
/// </summary>
public class NeighbourController : MonoBehaviour
{
    public GameObject levelFail;

    public void Alert(GameObject target)
    {
        Debug.Log("The neighbour caught " + target.name);
        levelFail.SetActive(true);
    }
}
