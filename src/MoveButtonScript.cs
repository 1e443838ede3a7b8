/*
 * Pressing this button sets cms.moveUp or moveDown and releasing clears it, so the cannon moves
 * only while the button is held.
 */
using UnityEngine;

public class MoveButtonScript : MonoBehaviour {

	public bool IsMoveUpButton;
	public CannonMoveScript cms;

	void OnMouseDown() {
		if (IsMoveUpButton) {
			cms.moveUp = true;
		} else {
			cms.moveDown = true;
		}
	}
	void OnMouseUp() {
		if (IsMoveUpButton) {
			cms.moveUp = false;
		} else {
			cms.moveDown = false;
		}
	}
}
