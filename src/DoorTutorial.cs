/*
 * Acts as a one-shot tutorial trigger. When the player enters, it hands itself to the HUD and
 * deactivates. When a DoorManual collider overlaps, it stores that door and its pivot so DoorOpen
 * can later open it through DoorTutorialOpen.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class DoorTutorial : MonoBehaviour
{
    public GameObject doorPivot;
    private SoundManager soundObject;
    public DoorManual doorManual;

    // Start is called before the first frame update
    void Start()
    {
        soundObject = FindObjectOfType<SoundManager>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void DoorOpen()
    {
      
        // Uses whatever door the last overlap captured, or else the inspector value.
        doorManual.DoorTutorialOpen(doorPivot);
  
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag(Constant.TAG.PLAYER))
        {
            GameObject.FindGameObjectWithTag(Constant.TAG.HUD).GetComponent<HUD>().showDoorTutorial(this);
            gameObject.SetActive(false);

        }
        if (other.gameObject.GetComponent<DoorManual>())
        {
            doorPivot = other.GetComponent<DoorManual>().doorPivot;
            doorManual = other.GetComponent<DoorManual>();
        }
    }

    private void OnTriggerExit(Collider other)
    {
        // Any collider leaving resets the global time scale to normal speed.
        Time.timeScale = 1f;
    }
}
