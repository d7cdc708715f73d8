/*
 * Exposes the shared state field as a read-write property; setting it only stores the value, with
 * no checks or notifications.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG;

public partial class GameManager : MonoBehaviour
{
    public GameState curGameState
    {
        get
        {
            return state;
        }
        set
        {
            state = value;
        }
    }
}
