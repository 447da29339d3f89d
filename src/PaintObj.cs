/*
 * A data-only component with no methods: runtime state for the most recently placed object,
 * toggles, a set of prefabs, and two-entry arrays for random rotation, offset and scale.
 */
using UnityEngine;
public class PaintObj : MonoBehaviour {
    /// <summary>
    /// These auto-properties are not serialized by Unity, so they are not kept in the inspector or
    /// in saved scenes.
    /// </summary>
    public Transform recentObj { get; set; }
    public int recentIndex { get; set; }
    public Vector3 objRotate { get; set; }
    public float objRotateY { get; set; }
    public Vector3 objMove { get; set; }
    /// <summary>
    /// The tooltip lists the modifier-key bindings shown in the inspector.
    /// </summary>
    [Tooltip("CAPSLOCK (ON)\t= Repeat last object \nCMD\t\t\t\t\t= Move on Y \nCMD + SHIFT\t\t= Move on XZ \nALT\t\t\t\t\t= Rotate Around Y \nALT + SHIFT\t\t= Rotate Around XZ \nCTRL\t\t\t\t\t= Scale uniform \nSHIFT\t\t\t\t\t= Scale on Y \nCTRL + SHIFT\t\t= Scale on XZ")]
    public bool Active;
    public bool AlignNormal;
    public bool Sequential;
    [Header("Paint Objects")]
    public GameObject[] Objs;
    [Header("Transform Randomization Settings")]
    public Vector3[] RandomRotate = { Vector3.zero, new Vector3(0, 360, 0) };
    public Vector3[] RandomMove = { Vector3.zero, Vector3.zero };
    public float[] RandomScaleUniform = { 1, 1 };
    public Vector3[] RandomScaleNonUniform = { Vector3.one, Vector3.one };
    
}
