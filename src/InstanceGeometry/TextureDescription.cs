/*
 * Each new instance gets a fresh random GUID as its Id.
 */
using System;

namespace RALMETIA.WebViewer.Model.InstanceGeometry
{
    public class TextureDescription
    {
        public Guid Id = Guid.NewGuid();
    }
}
