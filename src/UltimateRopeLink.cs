/*
 * Holds one public Inspector flag and has no behaviour of its own.
 */
using UnityEngine;

public class UltimateRopeLink : MonoBehaviour
{
    public bool ExtensibleKinematic = false;
}
