/*
 * Loads the "GamePlay" level when this object's collider is clicked.
 */
using UnityEngine;

[System.Serializable]
public class StartBtn : MonoBehaviour
{
    public virtual void OnMouseDown() => Application.LoadLevel("GamePlay");
}
