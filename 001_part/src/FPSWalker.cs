/*
 * Moves the CharacterController from axis input each frame. On the ground it rebuilds the velocity
 * from input and jump. In the air it keeps the last horizontal velocity and only adds gravity.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(CharacterController))]
public class FPSWalker : MonoBehaviour
{
	public float speed;
	public float jumpSpeed;
	public float gravity;
	private Vector3 moveDirection;
	private bool grounded;
	public FPSWalker()
	{
		this.speed = 6f;
		this.jumpSpeed = 8f;
		this.gravity = 20f;
		this.moveDirection = Vector3.zero;
	}

	public virtual void Update()
	{
		// Grounded comes from the previous frame's Move and starts false, so the first frame only
		// falls.
		if (this.grounded)
		{
			this.moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0f, Input.GetAxis("Vertical"));
			// Clamping keeps diagonal input from being faster than straight input; smaller input walks slower.
			this.moveDirection = base.transform.TransformDirection(Vector3.ClampMagnitude(this.moveDirection, 1f));
			this.moveDirection *= this.speed;
			if (Input.GetButton("Jump"))
			{
				this.moveDirection.y = this.jumpSpeed;
			}
		}
		// Gravity is subtracted every frame, so in the air y keeps decreasing until a grounded
		// frame rebuilds it.
		this.moveDirection.y -= this.gravity * Time.deltaTime;
		CharacterController component = (CharacterController)this.GetComponent(typeof(CharacterController));
		CollisionFlags collisionFlags = component.Move(this.moveDirection * Time.deltaTime);
		this.grounded = ((collisionFlags & CollisionFlags.Below) != 0);
	}
}
