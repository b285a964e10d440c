/*
 * Drives a player-operated door from HUD buttons. When the player's front trigger enters, the HUD
 * offers open or close based on isOpen, and InterActDoor toggles between the two. Opening plays a
 * sound, disables the door collider, swings the pivot to 90 degrees and swaps the HUD buttons.
 * Closing swings it back and turns the collider on again only when iTween reports the rotation
 * finished. Start must run first because the HUD and sound lookups happen there.
 */
using UnityEngine;
using TMPro;

public class DoorManual : MonoBehaviour
{
    private HUD mHud;
    public bool isOpen;
    public GameObject doorPivot;
    public MeshCollider doorCollider;
    public string doorkey;
    private SoundManager soundObject;

    void Start()
    {
        // Throws if no HUD-tagged object exists, because FindGameObjectWithTag then returns null.
        mHud = GameObject.FindGameObjectWithTag(Constant.TAG.HUD).GetComponent<HUD>();
        soundObject = FindObjectOfType<SoundManager>();
    }

    // Update is called once per frame
    void Update()
    {
     
    }

    public void InterActDoor()
    {
        if (isOpen)
        {
            CloseDoor();
        }
        else
        {
            OpenDoor();
        }
    }

    /// <summary>
    /// Sets isOpen and rotates the pivot it is given, but plays no sound and changes neither the
    /// HUD nor the collider.
    /// </summary>
    public void DoorTutorialOpen(GameObject doorPivot)
    {
        isOpen = true;
        iTween.RotateTo(doorPivot, iTween.Hash("rotation", new Vector3(0f, 90f, 0f), "time", 1f, "islocal", true));
    }

    public void OpenDoor()
    {
        soundObject.PlaySound(SoundManager.SoundEfect.OPENDOOR);
        isOpen = true;
        // The collider stays off for the whole time the door is open.
        doorCollider.enabled = false;
        iTween.RotateTo(doorPivot, iTween.Hash("rotation", new Vector3(0f, 90f, 0f), "time", 1f, "islocal", true));
        mHud.hideDoorButton(GetComponent<DoorManual>());
        mHud.showDoorCloseButton(GetComponent<DoorManual>());
    }

    public void enableDoorCollider()
    {
        doorCollider.enabled = true;
    }
    public void CloseDoor()
    {
        soundObject.PlaySound(SoundManager.SoundEfect.CLOSEDOOR);
        isOpen = false;
        // iTween sends enableDoorCollider by name when the one-second swing ends, so the collider
        // stays off until the door is shut.
        iTween.RotateTo(doorPivot, iTween.Hash("rotation", new Vector3(0f, 0f, 0f), "time", 1f, "islocal", true, "oncomplete", "enableDoorCollider"));
        mHud.hideDoorButton(GetComponent<DoorManual>());
        mHud.showDoorOpenButton(GetComponent<DoorManual>());

    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == Constant.TAG.PLAYER_FRONT)
        {
            // The button offered matches the current state, so entering an open door shows close.
            if (!isOpen)
            {
                mHud.showDoorOpenButton(GetComponent<DoorManual>());
            }
            else
            {
                mHud.showDoorCloseButton(GetComponent<DoorManual>());
            }
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == Constant.TAG.PLAYER_FRONT)
        {
            // Hides the door button whatever its state.
            mHud.hideDoorButton(GetComponent<DoorManual>());
        }
    }
}
