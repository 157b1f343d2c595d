/*
 * Wraps Math.Cos and Math.Sin so callers pass float radians and get float results back, narrowing
 * from double.
 */
using System;

namespace Drawings
{
    static class FloatMath
    {
        public static float cosf(float fAngle)
        {
            return (float)Math.Cos(fAngle);
        }

        public static float sinf(float fAngle)
        {
            return (float)Math.Sin(fAngle);
        }
    }
}
