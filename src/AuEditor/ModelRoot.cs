/*
 * A component whose only method, Awake, is empty.
 */
using AuEditor;
using UnityEngine;

namespace AuEditor
{
    public class ModelRoot : MonoBehaviour
    {
        private void Awake()
        {
            
        }
    }
}
