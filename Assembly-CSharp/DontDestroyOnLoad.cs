/*
 * Keeps the GameObject carrying this component alive across scene loads, marking it during Awake.
 */
using UnityEngine;
using System;

[Serializable]
public class DontDestroyOnLoad : MonoBehaviour
{
    public DontDestroyOnLoad()
    {
    }

    public virtual void Awake()
    {
        UnityEngine.Object.DontDestroyOnLoad(this.transform.gameObject);
    }

    public virtual void Main()
    {
    }
}
