using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class levelCompleteMusic : MonoBehaviour
{
    public levelCompleteMusic() { }
}
