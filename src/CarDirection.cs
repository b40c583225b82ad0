/*
 * Lists four car movement modes: right, left, normal and static.
 */
using UnityEngine;

public enum CarDirection
{
    Right,
    Left,
    Normal,
    Static
}
