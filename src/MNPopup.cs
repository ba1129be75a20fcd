/*
 * Holds popup text and a result callback defaulting to a no-op.
 */
using System;
using UnityEngine;

public class MNPopup : MonoBehaviour
{
    public string title;
    public string message;
    public System.Action<MNDialogResult> OnComplete = delegate( MNDialogResult obj ){};
}
