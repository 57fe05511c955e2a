/*
 * Spins the object about its Y axis until pressed. While dragging, each OnDrag turns it a fixed
 * step whose direction follows the pointer, and release resumes the spin.
 */
using UnityEngine;
public class DragRotation : MonoBehaviour
{
	private Vector3 mouseLastPos;

	private Camera cam;

	private bool rotating = true;

	public float speed = 10f;

	public float speedDrag = 150f;

	private void Awake()
	{
		this.cam = base.GetComponentInParent<Camera>();
	}

	public void OnDown()
	{
		this.mouseLastPos = ControlFreak2.CF2Input.mousePosition;
		this.rotating = false;
	}

	public void OnDrag()
	{
        // Only the sign matters: a move with no rightward motion, including none, turns the
        // positive way.
        float direction = (ControlFreak2.CF2Input.mousePosition.x - this.mouseLastPos.x > 0f) ? -1.01f: 1.01f;
        base.transform.Rotate(new Vector3(0f, direction * Time.deltaTime * this.speedDrag, 0f));
        this.mouseLastPos = ControlFreak2.CF2Input.mousePosition;
	}

	public void OnUp()
	{
		this.rotating = true;
	}

	private void Update()
	{
		if (this.rotating)
		{
            base.transform.Rotate(new Vector3(0f, -1.01f * Time.deltaTime * this.speed, 0f));
		}
	}
}
