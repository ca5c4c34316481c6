/*
 * Loads the scene named "hills" as soon as this object wakes.
 */
using System;
using UnityEngine;

[Serializable]
public class loading : MonoBehaviour
{
    public void Awake()
    {
    Application.LoadLevel("hills");
        }

    public loading() { }
}
