/*
 * Detects the player for a neighbour. A coroutine polls every interval seconds, and when the
 * player is within distance and the raycast toward it first hits a player-tagged collider, Alert
 * flags the catch and hands the target to NController. The static hidePlayer and playerCaught
 * flags are shared by every instance and reset in Start.
 */
using UnityEngine;
using System.Collections;

public class AlertComponent : MonoBehaviour {

    public string Target_Tag;

    public GameObject target;

    public NeighbourController NController;

    bool foundPlayer = false;

    public static bool hidePlayer = false;
    public static bool playerCaught = false;

    SoundManager soundManager;

    public AudioSource footSteps;

    public float distance = 5.0f;
    public float interval = 0.2f;

    Coroutine lookRoutine;

    void Start()
    {
        hidePlayer = false;
        playerCaught = false;
        Target_Tag = Constant.TAG.PLAYER;
        target = GameObject.FindGameObjectWithTag(Constant.TAG.PLAYER);
        lookRoutine = StartCoroutine(LookForTarget());
        soundManager = FindObjectOfType<SoundManager>();
    }
    void Update()
    {
    }

    IEnumerator LookForTarget()
    {
        // hidePlayer is read only at the top of each pass, so setting it ends the loop on the next
        // tick. Once foundPlayer is set it is never cleared, so a later StartLookingForTarget
        // exits at once.
        while (!foundPlayer && !hidePlayer)
        {

            if (Vector3.Distance(transform.position, target.transform.position) < distance)
            {
                RaycastHit hit;
                // Only the ray's first hit counts as sight, so any collider between the two blocks
                // detection.
                if (Physics.Raycast(transform.position, target.transform.position - transform.position, out hit))
                {

                    if (hit.collider.gameObject.tag == Constant.TAG.PLAYER)
                    {
                        foundPlayer = true;
                        Alert(target);
                    }

                }
            }
            yield return new WaitForSeconds(interval);
        }
    }
    public void StartLookingForTarget()
    {
        lookRoutine = StartCoroutine(LookForTarget());
    }
    public void StopLookingForTarget()
    {
        if (lookRoutine != null)
        {
            StopCoroutine(lookRoutine);
        }
    }


    void Alert(GameObject target)
    {
        GetComponent<SphereCollider>().enabled = false;
        playerCaught = true;
        NController.Alert(target);
    }

    void playFootStepSound()
    {
        footSteps.Play();
    }
}
