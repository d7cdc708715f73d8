/*
 * Draws editor gizmos for the object it sits on. It always draws a yellow two-unit line along its
 * local up axis, and when the object is selected it draws a red wire box around its renderer's
 * bounds.
 */
using Cultivate;
using UnityEngine;

namespace AuEditor
{
    public class DeviceChild : MonoBehaviour
    {
        private void Awake()
        {
        }

        private void OnEnable()
        {
            
        }
        private void Start()
        {
        }
        private void OnDisable()
        {
        }
        private void OnDestroy()
        {
        }

        private void OnDrawGizmos()
        {
            Gizmos.color = Color.yellow;
            Gizmos.DrawLine(transform.position, transform.position + transform.up * 2.0f);
        }

        private void OnDrawGizmosSelected()
        {
            Gizmos.color = Color.red;
            // This needs a Renderer on the same object, and it fetches that Renderer twice.
            Gizmos.DrawWireCube(GetComponent<Renderer>().bounds.center, GetComponent<Renderer>().bounds.size);
        }
    }
}
