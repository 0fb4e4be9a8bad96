/*
 * Holds a star sprite and star objects for one level button.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour
{
    public Sprite star;
    public GameObject[] stars;
}
