/*
 * Empty MonoBehaviour with no fields or methods, so attaching it adds no behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class levelCompleteMusic : MonoBehaviour
{
    public levelCompleteMusic() { }
}
