/*
 * Holds the dialog text shown when the player enters an NPC trigger.
 */
using UnityEngine;

public class NPCDialog : MonoBehaviour
{
    [TextArea]
    public string content;
}
