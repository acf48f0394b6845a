/*
 * Asset holding a spawn position and a flag, kept across scene loads.
 */
using UnityEngine;

[CreateAssetMenu()]
public class PlayerDatas : ScriptableObject
{
    public Vector2 spawPos;
    public bool isServBreak;
}
