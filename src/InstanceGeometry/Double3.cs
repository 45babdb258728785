/*
 * Mutable triple of doubles, used here for the Min and Max corners of BoundingBox.
 */
namespace RALMETIA.WebViewer.Model.InstanceGeometry
{
    public struct Double3
    {
        public double x;
        public double y;
        public double z;
        public Double3(double _x, double _y, double _z)
        {
            x = _x; y = _y; z = _z;
        }
    
    }

}
