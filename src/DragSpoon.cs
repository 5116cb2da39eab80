using UnityEngine;

/// <summary>
/// Lets the player drag the spoon; CollisionScript removes it during a pour and adds it back.
/// </summary>
public class DragSpoon : MonoBehaviour {

	private Vector3 offset;

	void OnMouseDown () {
		offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
	}

	void OnMouseDrag () {
		Vector3 newPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0)) + offset;
		transform.position = new Vector3(newPos.x, newPos.y, 0);
	}
}
