using UnityEngine;
namespace UnityStandardAssets.SceneUtils
{
    public class PlaceTargetWithMouse : MonoBehaviour
    {
#pragma warning disable 649
        public GameObject setTargetOn;      // Specify the object to receive messages that the target has moved (helps with a chasecam).
        public float surfaceOffset = 1.5f;  // Small distance offset from the surface to reduce chance of clipping into the ground.
#pragma warning restore 649

        // Update is called once per frame
        private void Update()
        {
            // Only act when the mouse button is pressed
            if (!Input.GetMouseButtonDown(0))
            {
                return;
            }

            // We need a ray going from the camera through the mouse cursor
            var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            // A click that hits no collider leaves the target where it was.
            if (!Physics.Raycast(ray, out hit))
            {
                return;
            }

            // Lifts the target off the surface along its normal: a hit on flat ground at y 0 with
            // offset 1.5 puts it at y 1.5.
            transform.position = hit.point + hit.normal * surfaceOffset;

            if (setTargetOn != null)
            {
                // With the default options, SendMessage logs an error if the receiver has no
                // SetTarget method.
                setTargetOn.SendMessage("SetTarget", transform);
            }
        }
    }
}
