using UnityEngine;

/// <summary>
/// This script should be attached to inventory item attachment points (Bip001 L Hand and such from the ejemplo project).
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
    /// <summary>
    ///这里是装备武器时，同时才在左手上显示武器模型，
    /// 资源的位置
    /// </summary>

    public InvBaseItem.Slot slot;

	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Instantiate the specified object and attach it to the current skin.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// Attaching the same prefab again keeps the existing instance and returns it. Passing a
		// different prefab, or null, destroys the current instance first.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				// In order for the prefab's scale, position and rotation to be remembered, it must be instantiated as a child of this object.
				// Instantiating it at the same position and rotation as this object just makes this object's transform remain intact.
				Transform t = transform;
				mChild = Instantiate(mPrefab, t.position, t.rotation) as GameObject;
				Transform tc = mChild.transform;
				// Parenting keeps the world pose, so the local values are reset afterwards to put
				// the model exactly on this point.
				tc.parent = t;
				tc.localPosition = Vector3.zero;
				tc.localRotation = Quaternion.identity;
				tc.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
