using UnityEngine;

/// <summary>
/// States of a touch control scheme that decides from finger count and movement what a gesture
/// controls.
/// </summary>
[System.Serializable]
public enum ControlState
{
    WaitingForFirstTouch, // waiting for first touch to initiate a control
    WaitingForSecondTouch, // waiting for second touch to determine which control
    MovingCharacter, // current control is for moving a character
    WaitingForMovement, // determining what movement is major - needs to wait for a bit until it can decide
    ZoomingCamera, // trying to zoom
    RotatingCamera, // trying to rotate
    WaitingForNoFingers // waiting for all fingers to be off the device before initiating another control
}
