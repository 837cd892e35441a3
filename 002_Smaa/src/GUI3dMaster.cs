using UnityEngine;

/// <summary>
/// Finds the 3d GUI button under the mouse. Sits on the camera that shows the buttons.
/// </summary>
public class GUI3dMaster : MonoBehaviour
{
	/// <summary>
	/// The name of the object hit by a ray from the camera through the mouse position, while the left
	/// mouse button is held; string.Empty otherwise.
	/// </summary>
	public string GetClickedButtonName()
	{
		RaycastHit hit;
		if (Input.GetMouseButton(0) && Physics.Raycast(GetComponent<Camera>().ScreenPointToRay(Input.mousePosition), out hit))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
