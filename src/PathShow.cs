/*
 * Editor-only gizmo that draws blue lines joining the transforms under this object, each to the
 * next in hierarchy order.
 */
using UnityEngine;

public class PathShow : MonoBehaviour {
public Transform[] AllPaths;
public Color Cgizmoz=Color.red;

void OnDrawGizmos(){
AllPaths = transform.GetComponentsInChildren<Transform>();
for(int i=0;i<AllPaths.Length;i++)
{
if(i>1)
if(AllPaths[i]!=transform)
{
		int prev=i-1;
			Gizmos.color = Color.blue;
			Gizmos.DrawLine(AllPaths[prev].position, AllPaths[i].position);
		}
	}
}


}
