/*
 * Draws a path in the Scene view. Each time gizmos are drawn, it rebuilds path_objs from this
 * object's direct children in hierarchy order, joins consecutive points with lines in raycolor,
 * and marks each point after the first with a small wire sphere.
 */
using System.Collections.Generic;
using UnityEngine;

public class Gizmopathscript : MonoBehaviour
{
    private Transform pathRoot;
    public Color raycolor = Color.blue;
    public List<Transform> path_objs = new List<Transform>();
    void OnDrawGizmos()
    {
        Gizmos.color = raycolor;


        // GetComponentInChildren checks this object first, so it returns this transform, and the
        // loop below walks its direct children.
        pathRoot = GetComponentInChildren<Transform>();
        path_objs.Clear();
        foreach (Transform path_obj in pathRoot)
        {
            if (path_obj != this.transform)
            {
                path_objs.Add(path_obj);
            }
        }

        // Drawing starts at the second point so each segment links a point to the one before it;
        // with three children, two lines and two spheres are drawn.
        for (int i = 0; i <= path_objs.Count - 1; i++)
        {
            Vector3 v1 = path_objs[i].position;

            if (i > 0)
            {
                Vector3 v2 = path_objs[i - 1].position;
                Gizmos.DrawLine(v2, v1);
                Gizmos.DrawWireSphere(v1, 0.3f);
            }
        }
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
