/*
 * One sampled trail point with its forward and normal vectors and a time value.
 */
using UnityEngine;

struct TrailSection
{
	public Vector3 point;
	public Vector3 forward;
	public Vector3 normal;
	public float time;
}
