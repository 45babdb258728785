/*
 * Pair of double texture coordinates, u and v, set together.
 */
namespace RALMETIA.WebViewer.Model.InstanceGeometry
{
    public struct UV
    {
        public double u;
        public double v;
        public UV(double _u, double _v)
        {
            this.u = _u; this.v = _v;
        }
    }
}
