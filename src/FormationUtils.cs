/*
 * Computes a follower aircraft's offset in a formation from the formation type and the follower's
 * index, then scales it. Each layout steps DefaultDistance (3) per slot. Vertical stacks along z;
 * horizontal and triangle alternate left and right in pairs; arrow is the triangle with slot 4
 * moved to the front. The cross layouts run along a diagonal, and an unknown format logs an error
 * and returns zero.
 */
using UnityEngine;

public class FormationUtils
{
    public const float DefaultDistance = 3;

    public static Vector3 GeneratePosFromFormat(Formation.Format format, int index, float scale)
    {
        switch (format)
        {
            case Formation.Format.Vertical:
                // Scale multiplies the whole offset, so Vertical index 0 with scale 2 is at z 6.
                return GenerateFromVerticalFormation(index) * scale;

            case Formation.Format.Horizontal:
                return GenerateFromHorizontalFormation(index) * scale;

            case Formation.Format.Triangle:
                return GenerateFromTriangleFormation(index) * scale;

            case Formation.Format.Arrow:
                return GenerateFromArrowFormation(index) * scale;

            case Formation.Format.CrossLeft:
                return GenerateFromCrossLeftFormation(index) * scale;

            case Formation.Format.CrossRight:
                return GenerateFromCrossRightFormation(index) * scale;

            default:
                Utils.LogError("GeneratePosFromFormat() error: format not found");
                return Vector3.zero;
        }
    }

    public static Vector3 GenerateFromVerticalFormation(int index)
    {
        Vector3 pos = new Vector3();
        // Slots start one step out, so index 0 is at z 3 and index 2 at z 9.
        pos.Set(0, 0, (index + 1) * DefaultDistance);
        return pos;
    }

    public static Vector3 GenerateFromHorizontalFormation(int index)
    {
        Vector3 pos = new Vector3();
        // because index start at 0, we need to plus the first aicraft is also counted, it means another plus 1
        // Ex: index = 0, 1 ; index / 2 = 0 => (index / 2 + 1) == 1
        // Ex: index = 2, 3 ; index / 2 = 1 => (index / 2 + 1) == 2
        pos.Set((index / 2 + 1) * DefaultDistance, 0, 0);
        // Even indices go to negative x: index 0 is at x -3, index 1 at x 3 and index 2 at x -6.
        if (index % 2 == 0)
        {
            pos.x *= -1;
        }
        return pos;
    }

    public static Vector3 GenerateFromTriangleFormation(int index)
    {
        Vector3 pos = new Vector3();
        // Like horizontal, but each pair also moves one step further in z to form a V, so index 3
        // is at (6, 0, 6).
        pos.Set((index / 2 + 1) * DefaultDistance, 0, (index / 2 + 1) * DefaultDistance);
        if (index % 2 == 0)
        {
            pos.x *= -1;
        }
        return pos;
    }

    public static Vector3 GenerateFromArrowFormation(int index)
    {
        Vector3 pos = new Vector3();
        // because we have one less formation than other, we use 4 as Top of the Triangle Formation
        if (index != 4)
        {
            pos.Set((index / 2 + 1) * DefaultDistance, 0, (index / 2 + 1) * DefaultDistance);
            if (index % 2 == 0)
            {
                pos.x *= -1;
            }
        }
        else
        {
            // Slot 4 is placed on the centre line at z 4.5 instead of at the triangle's (-9, 0,
            // 9).
            pos.Set(0, 0, 4.5f);
        }

        return pos;
    }

    public static Vector3 GenerateFromCrossLeftFormation(int index)
    {
        Vector3 pos = new Vector3();

        // Runs diagonally toward negative x and positive z, so index 1 is at (-6, 0, 6).
        pos.Set(-(index + 1) * DefaultDistance, 0, (index + 1) * DefaultDistance);

        return pos;
    }

    public static Vector3 GenerateFromCrossRightFormation(int index)
    {
        Vector3 pos = new Vector3();

        // Mirrors the left cross, so index 1 is at (6, 0, 6).
        pos.Set((index + 1) * DefaultDistance, 0, (index + 1) * DefaultDistance);

        return pos;
    }
}
