/*
 * Runs the BBT_Z_BQ_R_N draw method against the in-memory drawing and checks what it adds. Run
 * notes the ids already in the static, shared Objects, runs the action with the fixed numbers from
 * Numbers, and returns only the new objects. One test checks that a single solid results, along
 * with its vertices, xdata and colour. The other checks that an empty string dictionary makes the
 * action throw.
 */
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tests
{
    public class DrawMethodTests
    {
        // a=30, P=45, BQL=1, BQW1=1, BQW2=2, BQW3=1, W=2 give X=2, BQ1-Z=-2, BQ2-Z=0, BQ3-Z=2,
        // Y1=3√3, Y2=√3, Y3=2√3; the solid then turns by 90° and moves to (100, 200, 10).
        static Dictionary<string, double> Numbers()
        {
            return new Dictionary<string, double>
            {
                { "W", 2 }, { "BQL", 1 }, { "BQW1", 1 }, { "BQW2", 2 }, { "BQW3", 1 }, { "BQH1", 4 }, { "BQH2", 1 },
                { "a", 30 }, { "P", 45 }, { "x", 100 }, { "y", 200 }, { "z", 10 }, { "北偏角", 90 }
            };
        }

        static List<KeyValuePair<UInt64, DrawingObject>> Run(Dictionary<string, string> s)
        {
            // Objects is static and outlives each test, so any object from an earlier run would
            // otherwise be counted here.
            var before = CCreateObject.Objects.Keys.ToList();
            var (names, action) = new DrawMethod_BBT_Z_BQ_R_N.DrawMethod_BBT_Z_BQ_R_N().DrawMethod();
            Assert.Equal(new[] { "BBT_Z_BQ_R_N" }, names);
            action(s, Numbers(), new List<UInt64>());
            return CCreateObject.Objects.Where(o => !before.Contains(o.Key)).ToList();
        }

        static void AssertVertex(double x, double y, double z, Point p)
        {
            // With precision 6 both values are rounded to six decimal places before comparing, so
            // an expected 103.196152 matches a computed 103.1961524.
            Assert.Equal(x, p.X, 6);
            Assert.Equal(y, p.Y, 6);
            Assert.Equal(z, p.Z, 6);
        }

        [Fact]
        public void DrawsOneTurnedAndMovedSolid()
        {
            var solid = Assert.Single(Run(new Dictionary<string, string> { { "color", "#FF8000" }, { "name", "wall" } })).Value;

            Assert.Equal(16, solid.Vertices.Count);
            AssertVertex(103.196152, 197, 13, solid.Vertices[0]);
            AssertVertex(103.464102, 198, 10, solid.Vertices[6]);
            AssertVertex(101.464102, 198, 14, solid.Vertices[8]);
            AssertVertex(101.732051, 199, 16, solid.Vertices[15]);
            Assert.Equal(15, solid.XData.Count);
            Assert.Contains(new KeyValuePair<string, string>("name", "wall"), solid.XData);
            Assert.Contains(new KeyValuePair<string, string>("北偏角", 90.ToString()), solid.XData);
            Assert.Equal(new[] { 255, 128, 0 }, solid.Color);
        }

        [Fact]
        public void ThrowsWithoutColor()
        {
            // With no string parameters but the same numbers, the action must fail with
            // KeyNotFoundException instead of drawing.
            Assert.Throws<KeyNotFoundException>(() => Run(new Dictionary<string, string>()));
        }
    }
}
