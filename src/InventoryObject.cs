/*
 * Exposes two eye objects to other scripts through a static Instance.
 */
using UnityEngine;

public class InventoryObject : MonoBehaviour
{
    public static InventoryObject Instance;
    public GameObject EyeClose;
    public GameObject EyeCover;

    void Awake()
    {
        Instance = this;
    }
}
