/*
 * Cycles through objects so that only one is active at a time, wrapping from the last back to
 * index 0, and shows the active object's name in text. OnEnable reads objects[0] first, so the
 * array must not be empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraSwitch : MonoBehaviour {

#pragma warning disable 649

	public GameObject[] objects;
	public Text text;

    int m_CurrentActiveObject;


    void OnEnable()
    {
        text.text = objects[m_CurrentActiveObject].name;
    }

    public void NextCamera()
    {
        int nextactiveobject = m_CurrentActiveObject + 1 >= objects.Length ? 0 : m_CurrentActiveObject + 1;
        for (int i = 0; i < objects.Length; i++)
        {
            objects[i].SetActive(i == nextactiveobject);
        }

        m_CurrentActiveObject = nextactiveobject;
        text.text = objects[m_CurrentActiveObject].name;
    }
}
