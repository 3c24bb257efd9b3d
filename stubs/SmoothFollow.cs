// Small working replacement of SmoothFollow, an outside camera script that no registry serves:
// each LateUpdate it puts its camera behind and above the target, looking at it.
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	public Transform target;
	public float distance = 10;
	public float height = 5;

	void LateUpdate () {
		if (!target) return;
		transform.position = target.position - target.forward * distance + new Vector3 (0, height, 0);
		transform.rotation = Quaternion.LookRotation (target.position - transform.position);
	}
}
