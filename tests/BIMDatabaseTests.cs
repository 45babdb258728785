using System.Collections.Generic;
using Autodesk.Revit.DB;
using RALMETIA.WebViewer.Model.BIMDatabase;
using Xunit;

namespace RALMETIA.WebViewer.Model.Tests
{
    public class BIMDatabaseTests
    {
        [Fact]
        public void AnElementHoldsItsParametersAndFamilyParametersComeFromNames()
        {
            ElementData element = new ElementData("e1");
            element.Parameters.Add(new ParameterData { Name = "Width", Value = 0.3, ValueString = "300 mm" });
            FamilyParameterGroup group = new FamilyParameterGroup { GroupName = "Dimensions", Params = new List<FamilyParameter> { "Width", "Height" } };

            Assert.Equal("300 mm", element.Parameters[0].ValueString);
            Assert.Equal(new[] { "Width", "Height" }, group.Params.ConvertAll(p => p.Name));
        }

        [Fact]
        public void FromXYZTakesAnyObjectWithDoubleXYZAndRefusesOthers()
        {
            ViewData view = new ViewData();

            Assert.True(view.Eye.FromXYZ(new XYZ(1, 2, 3)));
            Assert.Equal(new[] { 1.0, 2.0, 3.0 }, new[] { view.Eye.X, view.Eye.Y, view.Eye.Z });
            Assert.False(view.Up.FromXYZ(new { X = 1, Y = 2, Z = 3 }));
            Assert.False(view.Up.FromXYZ("no coordinates"));
            Assert.False(view.Up.FromXYZ(null));
            Assert.Equal(0.0, view.Up.X);
        }
    }
}
