/*
 * Static geometry helpers: a camera size derived from screen aspect, and evenly spaced points
 * along a segment. getArrPointsOnSegment walks the segment length in fixed steps and asks
 * getPointOnSegment for each point by linear interpolation.
 */
using System.Collections;
using UnityEngine;

public class ClassMath : MonoBehaviour
{


    /// <summary>
    /// Orthographic size from the aspect ratio, clamped to the constant range; with the minimum of
    /// 3.5 on a 16:9 landscape screen, 7/1.78 gives 3.94.
    /// </summary>
    public static float GetSizeForCamera()
    {
        float size = (2.0f * ClassConstants.MIN_SIZE_CAMERA) / ((float)Screen.width / Screen.height);
        return Mathf.Clamp(size, ClassConstants.MIN_SIZE_CAMERA, ClassConstants.MAX_SIZE_CAMERA);
    }

    public static ArrayList getArrPointsOnSegment(Vector3 start, Vector3 end, float step = 1)
    {
        // Scaling by 100 makes step a distance in hundredths of a world unit. For example, start
        // (0,0), end (0.03,0) and step 1 give a distance of 3 and points at x 0, 0.01 and 0.02.
        start *= 100;
        end *= 100;

        ArrayList arrPoints = new ArrayList();
        float distance = Vector3.Distance(start, end);
        float stepforDistance = 0;
        // The start point is included and the end point is not; a zero-length segment returns an
        // empty list.
        while (stepforDistance < distance)
        {
            Vector3 point = getPointOnSegment(start, end, stepforDistance);
            point /= 100;
            arrPoints.Add(point);
            stepforDistance += step;
        }
        return arrPoints;
    }


    /// <summary>
    /// Returns the point distance units from start toward end, using only x and y. When the result
    /// is interpolated, z is left at 0. A distance of 0 or a zero-length segment returns start
    /// unchanged, z included.
    /// </summary>
    public static Vector3 getPointOnSegment(Vector3 start, Vector3 end, float distance)
    {
        Vector3 pos = new Vector3();

        if (distance == 0)
        {
            pos = start;
        }
        else
        {
            float distSegment = Mathf.Sqrt((start.x - end.x) * (start.x - end.x) + (start.y - end.y) * (start.y - end.y));
            if (distSegment == 0)
            {
                pos = start;
            }
            else
            {
                // distSegment now holds the fraction of the segment covered. A fraction above 1
                // places the point past end on the same line.
                distSegment = distance / distSegment;
                pos.x = start.x + distSegment * (end.x - start.x);
                pos.y = start.y + distSegment * (end.y - start.y);
            }

        }

        return pos;
    }


}// class ClassMath
