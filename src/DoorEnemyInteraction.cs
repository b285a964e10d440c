/*
 * Swings a door pivot open when an enemy-tagged collider enters this trigger and shut when it
 * leaves, using one-second iTween local rotations.
 */
using UnityEngine;

public class DoorEnemyInteraction : MonoBehaviour
{
    public DoorManual doorObj;
    public GameObject doorPivot;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OpenDoor()
    {
        
        // Rotation is local, so 90 degrees about Y is measured against the pivot's parent, not
        // world space.
        iTween.RotateTo(doorPivot, iTween.Hash("rotation", new Vector3(0f, 90f, 0f), "time", 1f, "islocal", true));
    }

    public void CloseDoor()
    {
        
        iTween.RotateTo(doorPivot, iTween.Hash("rotation", new Vector3(0f, 0f, 0f), "time", 1f, "islocal", true));
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == Constant.TAG.ENEMY)
        {
            OpenDoor();
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == Constant.TAG.ENEMY)
        {
            CloseDoor();
        }
    }
}
