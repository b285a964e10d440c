using UnityEngine;

/// <summary>
/// The gameplay buttons: the door button of the door the player stands at, and the door tutorial.
/// </summary>
public class HUD : MonoBehaviour
{
    public GameObject doorOpenButton, doorCloseButton, doorTutorialPanel;
    DoorManual door;
    DoorTutorial doorTutorial;

    public void showDoorOpenButton(DoorManual doorManual)
    {
        door = doorManual;
        doorOpenButton.SetActive(true);
    }

    public void showDoorCloseButton(DoorManual doorManual)
    {
        door = doorManual;
        doorCloseButton.SetActive(true);
    }

    public void hideDoorButton(DoorManual doorManual)
    {
        doorOpenButton.SetActive(false);
        doorCloseButton.SetActive(false);
    }

    public void OnDoorButtonPressed()
    {
        door.InterActDoor();
    }

    public void showDoorTutorial(DoorTutorial tutorial)
    {
        doorTutorial = tutorial;
        doorTutorialPanel.SetActive(true);
        Time.timeScale = 0f;
    }

    public void OnDoorTutorialPressed()
    {
        doorTutorial.DoorOpen();
        doorTutorialPanel.SetActive(false);
        Time.timeScale = 1f;
    }
}
