/*
 * Holds one float per item, which SelectedFreeGame reads as that page's scroll target.
 */
using UnityEngine;

public class FreeGameItem : MonoBehaviour
{
    public float thevalue;
}
