using System;
using UnityEngine;

/// <summary>
/// Defines the different settings required to smoothfollow an object.
/// </summary>
[Serializable]
public class CameraSmoothFollowSettings
{
	/// <summary>
	/// The distance of the camera from the target.
	/// </summary>
	public float distance =  10.0f ;
	
	/// <summary>
	/// The height above the target the camera needs to be.
	/// </summary>
	public float height   =  5.0f  ;
	
	/// <summary>
	/// The ratio between the view height and the height of the camera.
	/// </summary>
	public float viewHeightRatio = .5f;
	
	/// <summary>
	/// How fast the camera adjusts to react to the height of the target.
	/// </summary>
	[Space( 5 ) ]
	public float heightDamping    =  2.0f ;
	
	/// <summary>
	/// The speed at which the camera turns to face the target.
	/// </summary>
	public float rotationDamping  =  3.0f ;
	
	/// <summary>
	/// Whether or not the camera needs to follow the object's velocity.
	/// </summary>
	[Space( 5 ) ]
	public bool  followVelocity   =  true ;
	
	/// <summary>
	/// How fast the camera adjusts to react to the velocity of the target.
	/// </summary>
	public float velocityDamping  =  5.0f ;
}
