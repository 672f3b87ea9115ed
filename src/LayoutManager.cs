/*
 * Holds references to the start and level selection screens.
 */
using UnityEngine;
using UnityEngine.UI;

public class LayoutManager : MonoBehaviour 
{
    public GameObject StartScreen;
    public GameObject LevelSelectionScreen;
}
