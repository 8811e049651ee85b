/*
 * Serializable rectangle of minimum and maximum x and y limits.
 */
using System;

[Serializable]
public struct Boundary {
    public float xMin, xMax, yMin, yMax;
}
