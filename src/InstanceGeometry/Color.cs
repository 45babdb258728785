/*
 * RGBA color held as four public floats, with a tolerance-based comparison.
 */
using System;

namespace RALMETIA.WebViewer.Model.InstanceGeometry
{
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;
        public Color(float _r, float _g, float _b, float _a)
        {
            this.r = _r; this.g = _g; this.b = _b; this.a = _a;
        }
        /// <summary>
        /// Two colors match when each of r, g and b differs by less than RMath.EPSILON; the alpha
        /// channel a is not compared.
        /// </summary>
        bool isEqual(Color color)
        {
            if (Math.Abs(r - color.r) >= RMath.EPSILON)
                return false;
            if (Math.Abs(g - color.g) >= RMath.EPSILON)
                return false;
            if (Math.Abs(b - color.b) >= RMath.EPSILON)
                return false;

            return true;
        }
    }
}
