namespace RALMETIA.WebViewer.Model.InstanceGeometry


{
    public class RMath
    {
        // A very small number
        public static readonly double EPSILON = 1e-8;

        public RMath() {
        }
    }
}
