/*
 * One upgrade level, pairing a value with its coin price; serializable for inspector arrays.
 */
using UnityEngine;
[System.Serializable]
public class SingleData  {

    public float value = 0;
    public float money = 0;
}
