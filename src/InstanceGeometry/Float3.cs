/*
 * Mutable triple of floats.
 */
namespace RALMETIA.WebViewer.Model.InstanceGeometry
{
    public struct Float3
    {
        public float x;
        public float y;
        public float z;
        public Float3(float _x, float _y, float _z)
        {
            x = _x; y = _y; z = _z;
        }

        /// <summary>
        /// Set changes this value in place. Called on a copy, such as one returned by a property
        /// getter, it leaves the original untouched.
        /// </summary>
        public void Set(float _x, float _y, float _z)
        {
            this.x = _x;
            this.y = _y;
            this.z = _z;
        }
    }
}
