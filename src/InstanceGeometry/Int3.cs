/*
 * Mutable value type holding three integers, v1 to v3, assigned together by the constructor.
 */
namespace RALMETIA.WebViewer.Model.InstanceGeometry
{
    public struct Int3
    {
        public int v1;
        public int v2;
        public int v3;
        public Int3(int _v1, int _v2, int _v3)
        {
            v1 = _v1; v2 = _v2; v3 = _v3;
        }
    }
}
