/*
 * Models a sphere, or a capsule as a segment from point along the unit vector dir for length, with
 * a radius. The fields are filled from Unity colliders. The sphere test measures the distance from
 * a point to that segment. The capsule test checks the other capsule's end points, rejects by
 * projection and near-parallel axes, then tests the point of the other axis nearest this axis
 * line.
 */
using UnityEngine;
using System;

public class sdCapsuleShape
{
	public Vector3 point;
	public Vector3 dir;
	public ShapeType type;
	public float length;
	public float radius;
	
	/// <summary>
	/// x is the offset's projection onto the axis, and y is its perpendicular distance from the
	/// axis line, found by Pythagoras.
	/// </summary>
	private Vector2 GetPoint(Vector3 p)
	{
		Vector2 v = new Vector2();
		Vector3 vOff = p - point;
		v.x = Vector3.Dot( vOff, dir );
		float v2 = vOff.magnitude;
		v.y = Mathf.Sqrt(v2 * v2 - v.x * v.x);
		return v;
	}

	/// <summary>
	/// Points before the start are measured to point, points past the end to the far end, and
	/// points in between by their distance from the axis. With radius 0.5 and r 0.3, a point 0.8
	/// off the axis fails the strict test, so exact touching is no hit.
	/// </summary>
	public bool IsIntersect( Vector3 p, float r )
	{

        Vector3 vOff = p - point;
        float yP = Vector3.Dot(vOff, dir);
        float dist = vOff.magnitude;
        float dist2 = r + radius;
        if (yP <= 0.0f)
        {
            return dist < dist2;
        }
        else if (yP >= length)
        {
            return Vector3.Distance(point + dir * length, p) < dist2;
        }
        else
        {
            float xP = Mathf.Sqrt(dist * dist - yP * yP);
            return xP < dist2;
        }
    }

	public bool IsIntersect( sdCapsuleShape c )
	{
		Vector3 vDirC = c.dir;
        Vector3 vDir = dir;
        // p and p2 are the other capsule's two end points, relative to this capsule's start.
        Vector3 p = (c.point - point);
		Vector3 p2 = p + c.dir * c.length;

		bool bIntersect = IsIntersect( p + point, c.radius );

		if( bIntersect )
		{
			return true;
		}

		bIntersect = IsIntersect( p2 + point, c.radius );
		if( bIntersect )
		{
			return true;
		}
		 
		float yP = Vector3.Dot( p, vDir );
		float yP2 = Vector3.Dot( p2, vDir );
		float Dist = radius + c.radius;
        // Both end points lie beyond the same end by more than the combined radii, so the shapes
        // cannot meet.
        if( ( yP <= -Dist && yP2 <= -Dist ) ||
			( yP >= (length + Dist) && yP2 >= (length + Dist) ) )
		{
			return false;
		}
		
		float cosA = Vector3.Dot( vDirC, vDir );
		// Near-parallel axes (|cos| above 0.9999) would give a degenerate cross product, so once
		// the end-point tests have missed this returns false.
		if( cosA > 0.9999f || cosA < -0.9999f )
		{
			return false;
		}
				
		Vector3 v = Vector3.Cross(vDirC, vDir);
		v.Normalize();
		// Dist2 is the gap between the two infinite axis lines, measured along their common normal
		// v.
		float yP3 = Vector3.Dot( p, v );
		float Dist2 = Mathf.Abs( yP3 );
		if( Dist2 > length + Dist )
		{
			return false;
		}
				
		Vector3 xDir = Vector3.Cross(vDir, v);
		xDir.Normalize();
		// Projecting onto xDir and v drops the component along this axis, which puts this axis at
		// the 2D origin.
		Vector2 point1 = new Vector2( Vector3.Dot( p, xDir ), Vector3.Dot( p, v ) );
		Vector2 point2 = new Vector2( Vector3.Dot( p2, xDir ), Vector3.Dot( p2, v ) );
		Vector2 segment = point2 - point1;
		float dist = segment.magnitude;
		segment.Normalize();
		// cross is how far along the other segment the foot of the perpendicular from the origin
		// lies. Outside the segment, the end points already tested are the nearest.
		float cross = Vector2.Dot(-point1, segment);
		if( cross <= 0.0f )
		{
			return false;
		}
		if( cross >= dist )
		{
			return false;
		}

		// use point on line
		Vector3 p3 = c.point + c.dir * c.length * cross / dist;
		bIntersect = IsIntersect( p3, c.radius);
		
		return bIntersect;
	}
	
	public void SetInfo(Collider collider)
	{
		if( null != collider )
		{
			if( collider.GetType() == typeof(CapsuleCollider))
			{
				CapsuleCollider capsule = (CapsuleCollider)collider;
				// Height 4 gives length 2, and the shift below makes a segment running from the
				// center minus dir to the center plus dir. Colliders other than capsules and
				// spheres leave every field unchanged.
				length = capsule.height * 0.5f;
				radius = capsule.radius;
				point = capsule.transform.TransformPoint(capsule.center);
				if( 0 == capsule.direction ) // x
				{
					dir  = capsule.transform.TransformDirection(new Vector3(-1, 0, 0));
				}
				else if( 1 == capsule.direction ) // y
				{
					dir  = capsule.transform.TransformDirection(new Vector3(0, -1, 0));
				}
				else if( 2 == capsule.direction ) // z
				{
					dir  = capsule.transform.TransformDirection(new Vector3(0, 0, -1));
				}
				point -= (dir * length * 0.5f);
				type = ShapeType.eCapsule;
			}
			else if( collider.GetType() == typeof(SphereCollider))
			{
				SphereCollider sphere = (SphereCollider)collider;
				point = sphere.transform.TransformPoint(sphere.center);
				radius = sphere.radius;
				type = ShapeType.eSphere;
			}
		}
	}

	public void SetCCDInfo(Collider collider, Vector3 lastPosition)
	{
		if( null != collider )
		{
			if( collider.GetType() == typeof(CapsuleCollider))
			{
				SetInfo( collider );
			}
			else if( collider.GetType() == typeof(SphereCollider))
			{
				SphereCollider sphere = (SphereCollider)collider;
				point = sphere.transform.TransformPoint(sphere.center);
				radius = sphere.radius;
				// The sphere swept from its current center to lastPosition becomes a capsule.
				// Equal positions give length 0, and normalized returns a zero vector.
				Vector3 dir2 = (lastPosition - point);
				length = dir2.magnitude;
				dir = dir2.normalized;
				type = ShapeType.eCapsule;
			}
		}
	}
	
	public void SetInfo(CharacterController colli)
	{
		if (null == colli)
			return;

		// Height 2 and radius 0.5 give length 1, a segment centred on the controller along local
		// -Y. Its caps then reach the full height.
		length = colli.height - colli.radius*2.0f;
		radius = colli.radius;
		point = colli.transform.TransformPoint(colli.center);
		dir = colli.transform.TransformDirection(new Vector3(0, -1, 0));
		point -= (dir * length * 0.5f);
		type = ShapeType.eCapsule;
	}
}
