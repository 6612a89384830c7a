/*
 * Builds one 3D solid from the numeric parameters in d: four vertical four-corner cross-sections
 * are placed along the X axis, the first pair is lofted into one solid and the second pair into
 * another, and the two solids are unioned. The temporary section polylines are then deleted, the
 * solid is rotated about Z by the "北偏角" value and moved from the origin to the insertion point.
 * Every entry of s and d is then attached as extended data, and s["color"] sets its colour.
 */
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using System.Drawing;
using MainFormWithIterface;
using System.Web.UI.WebControls;

namespace DrawMethod_BBT_Z_BQ_R_N
{

    /*
    0、Y：东正西负，东零 
    1、X：南正北负，北零 
    2、W：桥墩总宽度 
    3、BQL：边墩底部宽度 
    4、BQW1：上部左悬臂 
    5、BQW2：上部右悬臂 
    6、BQW3：上部中部宽度 
    7、BQH1：墩身左侧高度 
    8、BQH2：墩身右侧高度 
    9、a：背墙坡度 
    10、P：胸坡 
    
    Z=5； 
    BQW=BQW1+BQW2；
    BQH=BQH1+BQH2；
    x=BQL/SIN（a）; 
    BQ1=Z-（BQW-W）/SIN（a）*TAN（P）; 
    BQ2=Z-（BQW-W）/SIN（a）*TAN（P）+BQW3/SIN（a）*TAN（P）; 
    BQ3=Z-（BQW-W）/SIN（a）*TAN（P）+（BQW-BQW1）/SIN（a）*TAN（P）; 
    Y1=BQW*TAN|a-90|; 
    Y2=BQW3*TAN|a-90|; 
    Y3=（BQW-BQW1）*TAN|a-90|; 
    Y/X/Z是获取接口参数，对应的东西北
    */
    public class DrawMethod_BBT_Z_BQ_R_N : IDrawMethod
    {

        /// <summary>
        /// Returns the single key "BBT_Z_BQ_R_N" paired with the drawing delegate; the delegate
        /// must find every key it reads in d, and "color" in s, or dictionary lookup throws
        /// KeyNotFoundException.
        /// </summary>
        public (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<UInt64>>) DrawMethod()
        {

            return (new string[] { "BBT_Z_BQ_R_N" }, (s, d, tempIds) =>

            {

                double BQL = d["BQL"];
                double BQH1 = d["BQH1"];
                double BQH2 = d["BQH2"];
                double BQW1 = d["BQW1"];
                double BQW2 = d["BQW2"];
                double BQW3 = d["BQW3"];
                // P and a arrive in degrees and are converted to radians for Math.Tan and
                // Math.Sin.
                double tanP = Math.Tan(d["P"] * Math.PI / 180);
                double W = d["W"];
                double a = d["a"] * Math.PI / 180;
                // Z only appears as BQn-Z below, so it cancels out of every point coordinate.
                double Z = 5;

                double BQW = BQW1 + BQW2;
                double BQH = BQH1 + BQH2;

                // Section depth along Y, stretched by the skew angle; for a=90° it equals BQL, for
                // a=30° it is 2·BQL.
                double X = BQL / Math.Sin(a);
                // For BQW=4, W=3, a=90°, P=45°, BQ1-Z=-1, so the first section's base sits 1 below
                // zero.
                double BQ1 = Z - (BQW - W) / Math.Sin(a) * tanP;
                double BQ2 = Z - (BQW - W) / Math.Sin(a) * tanP + BQW3 / Math.Sin(a) * tanP;
                double BQ3 = Z - (BQW - W) / Math.Sin(a) * tanP + (BQW - BQW1) / Math.Sin(a) * tanP;

                // At a=90° all three Y offsets are 0; at a=60° with BQW=4 the tangent of 30° gives
                // Y1≈2.31.
                double Y1 = BQW * Math.Tan(Math.Abs(a - Math.PI / 2));
                double Y2 = BQW3 * Math.Tan(Math.Abs(a - Math.PI / 2));
                double Y3 = (BQW - BQW1) * Math.Tan(Math.Abs(a - Math.PI / 2));

                // The move target below is built as (d["x"], d["y"], d["z"]), despite the local
                // names.
                double Yt = d["x"];
                double Xt = d["y"];
                double Zt = d["z"];
                double beipianjiao = d["北偏角"];


                // Outer section at x=-BQW, full height BQH; the points run top-front,
                // bottom-front, bottom-back, top-back.
                Mrx.Plugin.Point[] tempPoints0 = new Mrx.Plugin.Point[]
                {
                            new Mrx.Plugin.Point(-BQW, -Y1+X, BQ1-Z+BQH),
                            new Mrx.Plugin.Point(-BQW, -Y1+X, BQ1-Z),
                            new Mrx.Plugin.Point(-BQW, -Y1, BQ1-Z),
                            new Mrx.Plugin.Point(-BQW, -Y1, BQ1-Z+BQH)
                };
                Mrx.Plugin.Point[] tempPoints1 = new Mrx.Plugin.Point[]
                {
                            new Mrx.Plugin.Point(-BQW+BQW3, -Y1+Y2+X, BQ2-Z+BQH),
                            new Mrx.Plugin.Point(-BQW+BQW3, -Y1+Y2+X, BQ2-Z),
                            new Mrx.Plugin.Point(-BQW+BQW3, -Y1+Y2, BQ2-Z),
                            new Mrx.Plugin.Point(-BQW+BQW3, -Y1+Y2, BQ2-Z+BQH)
                };

                // Same plane and base as section 1 but only BQH1 tall, so the second loft is lower
                // than the first.
                Mrx.Plugin.Point[] tempPoints2 = new Mrx.Plugin.Point[]
                {
                            new Mrx.Plugin.Point(-BQW+BQW3, -Y1+Y2+X, BQ2-Z+BQH1),
                            new Mrx.Plugin.Point(-BQW+BQW3, -Y1+Y2+X, BQ2-Z),
                            new Mrx.Plugin.Point(-BQW+BQW3, -Y1+Y2, BQ2-Z),
                            new Mrx.Plugin.Point(-BQW+BQW3, -Y1+Y2, BQ2-Z+BQH1)
                };

                Mrx.Plugin.Point[] tempPoints3 = new Mrx.Plugin.Point[]
                {
                            new Mrx.Plugin.Point(-BQW1, Y3-Y1+X, BQ3-Z+BQH1),
                            new Mrx.Plugin.Point(-BQW1, Y3-Y1+X, BQ3-Z),
                            new Mrx.Plugin.Point(-BQW1, Y3-Y1, BQ3-Z),
                            new Mrx.Plugin.Point(-BQW1, Y3-Y1, BQ3-Z+BQH1)
                };

                // Each call receives the first array element by reference plus the element count.
                UInt64 tempPt0 = CCreateObject.CreatePline(ref tempPoints0[0], tempPoints0.Length, true);
                UInt64 tempPt1 = CCreateObject.CreatePline(ref tempPoints1[0], tempPoints1.Length, true);
                UInt64 tempPt2 = CCreateObject.CreatePline(ref tempPoints2[0], tempPoints2.Length, true);
                UInt64 tempPt3 = CCreateObject.CreatePline(ref tempPoints3[0], tempPoints3.Length, true);

                UInt64[] temps01 = new UInt64[] { tempPt0, tempPt1 };
                UInt64[] temps23 = new UInt64[] { tempPt2, tempPt3 };
                // Sections 0–1 and 2–3 are lofted separately, so each solid spans its own pair of
                // planes.
                UInt64 Solid01 = CCreateObject.LoftSolid(ref temps01[0], temps01.Length);
                UInt64 Solid23 = CCreateObject.LoftSolid(ref temps23[0], temps23.Length);

                UInt64[] temps = new UInt64[] { Solid01, Solid23};
                UInt64 SolidAll = CCreateObject.BoolUnion(ref temps[0], temps.Length);

                // The sections are deleted only after lofting, because the lofts read them.
                CCreateObject.ObjectDelete(tempPt0);
                CCreateObject.ObjectDelete(tempPt1);
                CCreateObject.ObjectDelete(tempPt2);
                CCreateObject.ObjectDelete(tempPt3);
                // Rotation happens at the origin before the move, so the solid turns about its own
                // local origin, not the insertion point.
                CCreateObject.ObjectTransform_Z(SolidAll, beipianjiao);
                CCreateObject.ObjectMove(SolidAll, new Mrx.Plugin.Point(0, 0, 0), new Mrx.Plugin.Point(Yt, Xt, Zt));
                foreach (var item in s)
                {
                    Tools.AddXData(SolidAll, item.Key, item.Value);
                }
                foreach (var item in d)
                {
                    Tools.AddXData(SolidAll, item.Key, item.Value.ToString());
                }
                // WebColorConverter parses s["color"] as an HTML colour name or hex string; only
                // the RGB channels are applied.
                var tempColor = (Color)new WebColorConverter().ConvertFromString(s["color"]);
                Tools.SetObjectColor(SolidAll, tempColor.R, tempColor.G, tempColor.B);
            });
        }
    }
}
