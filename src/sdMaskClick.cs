/*
 * Runs the onClick delegates when a left click, cast from the world map camera, hits this object's
 * collider first.
 */
using UnityEngine;
using System.Collections.Generic;

public class sdMaskClick : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = sdGameLevel.instance.worldmapCamera.camera.ScreenPointToRay(Input.mousePosition);
			
			RaycastHit hit = new RaycastHit();
			
			if(Physics.Raycast(ray, out hit))
			{
                if (hit.collider.gameObject == gameObject)
                {
                    EventDelegate.Execute(onClick);
                    // Clearing makes the delegates fire only once until new ones are added.
                    onClick.Clear();
                }
			}
		}
	}

}
