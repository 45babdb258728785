/*
 * Axis-aligned box in double precision that grows by merging other boxes. The parameterless
 * constructor starts inverted, with Min at double.MaxValue and Max at double.MinValue, so IsValid
 * reports false until the first Extend.
 */
using System;
using System.Linq;

namespace RALMETIA.WebViewer.Model.InstanceGeometry
{
    public class BoundingBox
    {
        public BoundingBox(Double3 min, Double3 max)
        {
            this.Max = max;
            this.Min = min;
        }
        public BoundingBox()
        {
            // Because the box starts inverted, the first Extend takes the other box exactly:
            // Math.Min against MaxValue and Math.Max against MinValue always pick the other side.
            // Extending by such an empty box leaves this box unchanged.
            this.Max = new Double3(double.MinValue, double.MinValue, double.MinValue);
            this.Min = new Double3(double.MaxValue, double.MaxValue, double.MaxValue);
        }

        public Double3 Max { set; get; }
        public Double3 Min { set; get; }

        public bool IsValid()
        {
            // Equal bounds still count as valid, so a single-point box passes.
            if (this.Max.x < this.Min.x
                || this.Max.y < this.Min.y
                || this.Max.z < this.Min.z)
                return false;

            return true;
        }

        public void Extend(BoundingBox bbox)
        {
            this.Min = new Double3(Math.Min(this.Min.x, bbox.Min.x),
                                    Math.Min(this.Min.y, bbox.Min.y),
                                    Math.Min(this.Min.z, bbox.Min.z));
            this.Max = new Double3(Math.Max(this.Max.x, bbox.Max.x),
                                    Math.Max(this.Max.y, bbox.Max.y),
                                    Math.Max(this.Max.z, bbox.Max.z));
        }
    }
}
