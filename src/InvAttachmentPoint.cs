/*
 * Keeps at most one spawned copy of a prefab under this transform. Attaching a different prefab
 * destroys the current child and spawns the new one. Attaching the same prefab again leaves the
 * existing child in place and returns it.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot = InvBaseItem.Slot.None;
	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Attach the specified prefab to this attachment point.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// Passing null with a prefab already set clears the child without spawning another.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				Transform ext = transform;
				// Spawned at the point's world pose, then parented and given identity local pose
				// and unit scale, so it sits exactly on the point.
				mChild = Instantiate(mPrefab, ext.position, ext.rotation) as GameObject;
				Transform t = mChild.transform;
				t.parent = ext;
				t.localPosition = Vector3.zero;
				t.localRotation = Quaternion.identity;
				t.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
