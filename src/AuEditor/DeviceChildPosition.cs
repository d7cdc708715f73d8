/*
 * A component with empty Start and Update that adds no behaviour.
 */
using AuEditor;
using UnityEngine;

namespace AuEditor
{
    public class DeviceChildPosition : MonoBehaviour
    {
        private void Start()
        {
            
        }
        private void Update()
        {
        }
    }
}
